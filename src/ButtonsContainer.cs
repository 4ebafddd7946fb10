using UnityEngine;

public class ButtonsContainer : MonoBehaviour
{
    public RectTransform reference;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Copied every frame so this container follows the reference's size as it changes.
        GetComponent<RectTransform>().sizeDelta = reference.sizeDelta;
	}
}
