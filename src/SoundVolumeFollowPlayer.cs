using UnityEngine;

public class SoundVolumeFollowPlayer : MonoBehaviour
{
    public float VolumeMax = 1.0f;
    public float VolumeMin;
    public Transform TargetTransform;
    public float DistanceMin = 1.0f;
    public float DistanceMax = 10.0f;

	// Use this for initialization
	void Start ()
    {
        // Without a target, distance is measured from this object.
        if (TargetTransform == null)
            TargetTransform = transform;
	}
	
	// Update is called once per frame
	void Update ()
    {
        float distance = Mathf.Abs(LevelManager.Instance.Player.transform.position.x - TargetTransform.position.x);
        // Full volume up to DistanceMin, VolumeMin from DistanceMax on, e.g. 10 units for 1 to 10.
        float progress = (distance - DistanceMin) / (DistanceMax - DistanceMin);

        progress = Mathf.Max(0, progress);
        progress = Mathf.Min(1, progress);
        progress = 1.0f - progress;

        float volume = VolumeMin + (VolumeMax - VolumeMin) * progress;
        volume = Mathf.Max(0, volume);
        volume = Mathf.Min(1, volume);

        // Every AudioSource on this object gets the same volume.
        AudioSource[] sources = GetComponents<AudioSource>();
        foreach(AudioSource source in sources)
        {
            source.volume = volume;
        }
	}
}
