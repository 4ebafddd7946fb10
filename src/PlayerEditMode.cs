using UnityEngine;

/// <summary>
/// Also runs in the editor. Update returns early when active is off.
/// </summary>
[ExecuteInEditMode]
public class PlayerEditMode : MonoBehaviour {



	public ParallaxBackground background;

	public bool active = true;


	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		if( ! active ) return;

	}
}
