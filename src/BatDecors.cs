/*
 * Plays a decorative animation at random intervals: the Animator starts disabled, and each time
 * the scheduled moment passes it is enabled, replays state 0 and waits 1 s plus a random 1 to 4 s.
 */
using UnityEngine;

public class BatDecors : MonoBehaviour {

	Animator					_animator;
	
	private float				_nextTimeToAnimate;
	
	private float				randomRangeMin = 1;
	private float				randomRangeMax = 4;

	// Use this for initialization
	void Start () {
		_animator = GetComponent<Animator>();
		_animator.enabled = false;
		_nextTimeToAnimate = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Time.time > _nextTimeToAnimate)
		{
			_animator.enabled = true;
			_animator.Play(0, 0);
			
			_nextTimeToAnimate = Time.time + 1 + Random.Range(randomRangeMin,randomRangeMax);
		}
	}
}
