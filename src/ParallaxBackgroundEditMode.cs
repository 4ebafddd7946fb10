using UnityEngine;

/// <summary>
/// Lets the parallax layers update in the editor too, while autoScroll is on.
/// </summary>
[ExecuteInEditMode]
public class ParallaxBackgroundEditMode : MonoBehaviour
{
    public bool autoScroll = true;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (autoScroll)
            GetComponent<ParallaxBackground>().UpdateLayersPositions();
	}

}
