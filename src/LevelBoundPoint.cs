/*
 * Shows its sprite at full opacity when debug is set and at zero alpha otherwise, keeping its RGB
 * color.
 */
using UnityEngine;

public class LevelBoundPoint : MonoBehaviour
{
    public bool debug;

	// Use this for initialization
	void Start ()
    {
        Color color = GetComponent<SpriteRenderer>().color;

        if (debug) color.a = 1;
        else color.a = 0;

        GetComponent<SpriteRenderer>().color = color;
	}
}
