/*
 * Shifts each background layer horizontally by the player's distance from startPoint, scaled by
 * that layer's depth factor, and eases the layer toward that target by lerp on each call. It runs
 * from Update here and, in the editor, from ParallaxBackgroundEditMode.
 */
using UnityEngine;

public class ParallaxBackground : MonoBehaviour
{
    public Transform camera;
    public Transform playerTransform;
    public Transform[] layers;
    public float[] layersZOffsets;
    public Transform startPoint;
    public Transform endPoint;
    public float lerp = 1;
    public float speedMultiply = 1;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        UpdateLayersPositions();
	}

    public void UpdateLayersPositions()
    {
        float progress = playerTransform.position.x - startPoint.position.x;
        for (int i = 0; i < layers.Length; i++)
        {
            Transform moveTransform = layers[i];
            // layersZOffsets needs an entry for every layer, and a factor of 1 holds the layer at
            // x 0; e.g. 0.5 with 10 units of progress gives x = 5, while factors above 1 push the
            // layer toward negative x.
            float zoffset = layersZOffsets[i]-1;
            float moveValue = speedMultiply * (-progress * zoffset);
            Vector3 newPos = moveTransform.position;
            // A lerp of 1 snaps the layer to its target, and smaller values ease it there over
            // several frames.
            newPos.x = Mathf.Lerp(newPos.x, moveValue, lerp);
            moveTransform.position = newPos;
        }
    }
}
