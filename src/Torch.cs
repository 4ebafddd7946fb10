/*
 * Keeps the torch on its parent anchor each frame and makes the light flicker by easing its height
 * toward a fresh random target; e.g. at 1.0 with target 1.6 and LightLerp 0.5 it moves to 1.3.
 */
using UnityEngine;

public class Torch : MonoBehaviour {

	public Transform ParentTransform;
	public Transform Light;

	private AudioSource _audioSource;
	public AudioClip SoundBurn1;
	public AudioClip SoundBurn2;

	public float LightMinY = 1f;
	public float LightMaxY = 1.8f;

	public float LightLerp = 0.5f;

	public string sortingLayer = "TorchBG";
	// Use this for initialization
	void Start () {
		_audioSource = GetComponent<AudioSource>();
	}

	public void PlaySoundBurn() {
		// Integer Random.Range excludes 2, so each clip has an even chance.
		AudioClip soundToPlay = Mathf.Floor( Random.Range( 0, 2 ) ) == 0 ?  SoundBurn1 : SoundBurn2;
		_audioSource.PlayOneShot( soundToPlay );
	}

	// Update is called once per frame
	void Update () {
		if( ParentTransform != null ) {
			transform.position = ParentTransform.transform.position;

			float finalLightY = Random.Range( LightMinY, LightMaxY );

			Vector3 lightpos = Light.transform.localPosition;
			lightpos.y = Mathf.Lerp(lightpos.y, finalLightY , LightLerp );
			Light.transform.localPosition = lightpos;
		}

	}
}
