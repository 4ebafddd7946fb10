/*
 * Holds the player's touch and movement state. Lean touch events, subscribed in Start and removed
 * in OnDestroy, set a left-side flag that halts walking and a right-side flag that raises the arm,
 * and turn drags into normalized ratios that PlayerAnimator reads. Update moves the player right
 * only after StartWalking and until StopWalking or death; trigger contacts with monsters can call
 * Die, and the level end point stops walking and reports completion.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	public AudioClip[] stepSounds;
	private int _currentStepIndex;

	public float moveOffset = 1f;
	public Animator animator;
	private AudioSource _audioSourceSteps;

	// Touch

	private bool _fingerLeftStopMoving;
	public bool fingerLeftStopMoving {
		get {
			return _fingerLeftStopMoving;
		}
	}

	private bool _fingerRightMoveArm;
	public bool fingerRightMoveArm {
		get {
			return _fingerRightMoveArm;
		}
	}

	private Vector2 _rightFingerRatio;
	public Vector2 rightFingerRatio {
		get {
			return _rightFingerRatio;
		}
	}

	private Vector2 _leftFingerRatio;
	public Vector2 leftFingerRatio {
		get {
			return _leftFingerRatio;
		}
	}

	/// <summary>
	/// Drag distance in pixels that maps to a full ratio of 1.
	/// </summary>
	private float _maxRadius = 150;
	private float _maxY      = 150;


	public bool isOrientedRight {
		get {
			// Facing right unless only the left-side flag is set.
			if ( !_fingerRightMoveArm && ! _fingerLeftStopMoving  ) return true;
			else if( _fingerRightMoveArm ) return true;
			else return false;
		}
	}
	public bool isOrientedLeft {
		get {
			return ! isOrientedRight;
		}
	}


	private bool _active;
	public bool active {
		get {
			return _active;
		}
	}

	private bool _dead;
	public bool dead {
		get {
			return _dead;
		}
	}

	private bool _moving;
	public bool isMoving {
		get {
			return _moving;
		}
	}

	// End Touch

	PlayerAnimator _playerAnimator;

	void Start() {
		_playerAnimator = GetComponent<PlayerAnimator>();

		// PlayerAnimator plays torch and death sounds on index 1.
		_audioSourceSteps = GetComponents<AudioSource>()[0];

		Lean.LeanTouch.OnFingerDown += 					_handler_FingerDown;
		Lean.LeanTouch.OnFingerUp += 						_handler_FingerUp;
		Lean.LeanTouch.OnFingerDrag += 					_handler_FingerDrag;
	}

	void OnDestroy() {
		Debug.Log("PlayerController - Destroy ");
		// The events are static, so handlers must be removed or they keep firing on a destroyed
		// object.
		Lean.LeanTouch.OnFingerDown -= 					_handler_FingerDown;
		Lean.LeanTouch.OnFingerUp -= 						_handler_FingerUp;
		Lean.LeanTouch.OnFingerDrag -= 					_handler_FingerDrag;
	}

	void Update () {

		if( !_active || _dead ) return;

		// Test
		if (Input.GetKeyDown(KeyCode.Space)) {
			// Space mimics holding a left-side touch.
			_fingerLeftStopMoving = true;
		}

		if (Input.GetKeyUp(KeyCode.Space)) {
			_fingerLeftStopMoving = false;

		}

		// Speed is moveOffset units per second; e.g. 1 at 60 fps moves about 0.017 per frame.
		_moving = !_fingerLeftStopMoving;
		if( _moving ) {
			Vector3 pos = transform.position;
			pos.x += moveOffset * Time.deltaTime;
			transform.position = pos;
		}


	}

	// Detect specific collider
	void OnTriggerEnter2D(Collider2D collider ) {

		if( collider.tag == "Torch" ) return;

		if( collider.tag == "MonsterCollider" ) {
			Monster monster = collider.GetComponent<MonsterCollider>().monster;

			if(monster.alive && monster.ValidateAttack()) {
				Die();
			}

		}

		if( collider.transform == LevelManager.Instance.EndPoint ) {
			StopWalking();
			LevelManager.Instance.LevelComplete();
		}
	}

	/// <summary>
	/// Only Blob monsters are rechecked while overlapping, so one that becomes able to attack
	/// mid-contact still kills.
	/// </summary>
	void OnTriggerStay2D(Collider2D collider ) {

		if( collider.tag == "Torch" ) return;

		if( collider.tag == "MonsterCollider" ) {
			Monster monster = collider.GetComponent<MonsterCollider>().monster;

			if( monster.MonsterType == Blob.TYPE ) {
				if( monster.alive && monster.ValidateAttack()) {
					Die();
				}
			}

		}

	}

	public void WalkStep() {
		int index = _currentStepIndex;
		// Rerolls until the clip differs from the previous one; with a single clip the loop is
		// skipped and that clip repeats.
		while( stepSounds.Length > 1 && index == _currentStepIndex ) {
			index = Random.Range( 0, stepSounds.Length );
		}

		_currentStepIndex = index;

		_audioSourceSteps.PlayOneShot( stepSounds[ _currentStepIndex ] );
	}

	public void StartWalking() {
		_active = true;
	}

	public void StopWalking() {
		_active = false;
	}

	public void Die() {

		// The guard limits GameOver and the death clip to a single call.
		if( _dead ) return;
		_dead = true;
		_playerAnimator.PlayDeathSound();
		animator.Play("death", 0);

		LevelManager.Instance.GameOver();
	}



	/******************************************************/
	private void _handler_FingerDown( Lean.LeanFinger finger ) {

		// Touching while paused clears both flags instead of setting one.
		if( LevelManager.Instance.Paused ) {
			_fingerRightMoveArm = false;
			_fingerLeftStopMoving = false;
			return;
		}

		if( _isPositionAtLeft( finger.ScreenPosition.x, finger.StartScreenPosition.y) ) {
			_fingerLeftStopMoving = true;
		}
		else {
			_fingerRightMoveArm = true;
		}

	}

	private void _handler_FingerUp( Lean.LeanFinger finger ) {
		if( LevelManager.Instance.Paused ) return;

		// Uses the start position so a finger that slid across the middle clears the same flag it
		// set.
		if( _isPositionAtLeft( finger.StartScreenPosition.x, finger.StartScreenPosition.y) ) {
			_fingerLeftStopMoving = false;
		}
		else {
			_fingerRightMoveArm = false;
		}

	}

	private void _handler_FingerDrag( Lean.LeanFinger finger ) {

		if( LevelManager.Instance.Paused ) return;
		_playerAnimator.PlayTorchSound();



		// Right side, dragging 60 px left and 75 px up: p.x = 150 - 60 = 90, ratio (0.6, 0.5);
		// with no horizontal drag ratio.x is 1. Left side, 30 px right: ratio.x = 1 - 0.2 = 0.8.
		Vector2 p = finger.StartScreenPosition - finger.ScreenPosition;


		p.y = -p.y;
		p.y = Mathf.Max(-_maxY, p.y);
		p.y = Mathf.Min(_maxY, p.y);

		if( _isPositionAtLeft( finger.StartScreenPosition.x, finger.StartScreenPosition.y) ) {
			p.x = -p.x;

		}
		else {
			p.x = _maxRadius - p.x;
		}

		p.x = Mathf.Max(0, p.x);
		p.x = Mathf.Min(_maxRadius, p.x);

		Vector2 ratio = new Vector2();
		ratio.x = p.x / _maxRadius;
		ratio.y = p.y / _maxY;





		if( _isPositionAtLeft( finger.StartScreenPosition.x, finger.StartScreenPosition.y) ) {
			ratio.x = 1 - ratio.x;
			_leftFingerRatio = ratio;
		}
		else {
			_rightFingerRatio = ratio;
		}

	}






	/// <summary>
	/// Left half below a 150-pixel band at the top; touches in that band count as right-side
	/// touches.
	/// </summary>
	private bool _isPositionAtLeft(float __positionX, float __positionY) {
		return __positionX < Screen.width / 2   &&  __positionY < Screen.height - 150;
	}

	private bool _isPositionAtRight(float __positionX, float __positionY) {
		return __positionX > Screen.width / 2  &&  __positionY < Screen.height - 150;
	}



}
