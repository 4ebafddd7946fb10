/*
 * Moves the camera horizontally toward the player plus an offset every frame. In play mode it also
 * eases the orthographic size: toward the size read at Start while the player moves, and toward
 * _zoomedSize while the player stands still. Both eases apply Lerp with a fixed factor per frame,
 * so they close a constant fraction of the gap each frame rather than finishing in a set time.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraControl : MonoBehaviour
{
    public float MoveLerp;
    public float ZoomLerp;
    public PlayerController player;

    private float _initCameraSize;
    public float _zoomedSize;

    public float OffsetX
    {
        get
        {
            if (player.isMoving)
            {
                // While the player moves, the offset is screenRatioForPositionOffset percent of
                // the screen width, e.g. 0.3 on a 1000-pixel screen gives 3 units; while idle it
                // is 0.1 percent.
                return Screen.width * screenRatioForPositionOffset / 100;
            }
            else
            {
                return Screen.width * 0.1f / 100;
            }
        }
    }

    public bool editModeActive = true;
    public float screenRatioForPositionOffset = 0.3f;

    public float CameraSize
    {
        get
        {
            // This reads the player through LevelManager.Instance rather than the player field, so
            // it needs the level's Start to have run.
            if (LevelManager.Instance.Player.isMoving)
                return _initCameraSize;
            else
                return _zoomedSize;
        }
    }

    public float Left
    {
        get
        {
            // Screen width divided by 100, e.g. 1000 pixels puts this 10 units left of the player.
            return player.transform.position.x - (Screen.width/100);
        }
    }

	void Start ()
    {
        _initCameraSize = GetComponent<Camera>().orthographicSize;
	}
	
	// Update is called once per frame
	void Update ()
    {
        _followPlayerPosition();
        if (Application.isPlaying)
            _adjustZoom();
    }

    void _adjustZoom()
    {
        GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, CameraSize, ZoomLerp);
    }

    void _followPlayerPosition()
    {
        Vector3 pos = transform.position;
        pos.x = Mathf.Lerp(pos.x, player.transform.position.x + OffsetX, MoveLerp);
        transform.position = pos;
    }
}
