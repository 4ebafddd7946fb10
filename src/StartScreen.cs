using UnityEngine;

public class StartScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Entry scene that loads Home on its first frame.
		Application.LoadLevel("Home");
	}
}
