
/*
 * Turns PlayerController state into visuals each frame. Update points the torch at an anchor
 * transform and plays walk or idle body clips by facing. LateUpdate, which runs after the Animator
 * has posed the rig, swaps the resting arms for an external arm, aims and scrubs it from the
 * finger drag ratio, slides the shadow, tilts the head and picks the torch's sorting layer. Torch
 * and death sounds share the second AudioSource.
 */
using UnityEngine;


public class PlayerAnimator : MonoBehaviour {

	private PlayerController _playerController;
	private Animator _animator;
	private AudioSource _audioSourceTorch;


	public Transform TorchParentMainWalkRightTransform;
	public Transform TorchParentMainWalkLeftTransform;
	public Transform TorchParentMainIdleRightTransform;
	public Transform TorchParentMainIdleLeftTransform;
	public Transform TorchParentDeadTransform;
	public Transform TorchParentExternalLeftTransform;
	public Transform TorchParentExternalRightTransform;
	public Transform TorchParticlesTransform;
	public Transform headTransform;
	public Transform headTransform2;
	public Transform headTransform3;

	public float headMinRotationRight;
	public float headMaxRotationRight;
	public float headMinRotationLeft;
	public float headMaxRotationLeft;
	public float headMinRotationLeftStanding = 361f;

	public Transform leftArmRootTransform;
	public Transform rightArmRootTransform;
	public Transform leftArmExternalTransform;
	public Transform rightArmExternalTransform;

	public float leftArmMinAngle;
	public float rightArmMinAngle;

	public Transform shadowTransform;
	private float _initShadowX;
	public float shadowMoveRadius = 0.4f;

	public AudioClip[] TorchSounds;
	public AudioClip DeathSound;



	void Start() {

		_playerController = GetComponent<PlayerController>();
		_animator = _playerController.animator;
		// Needs at least two AudioSources; PlayerController plays steps on index 0.
		_audioSourceTorch = GetComponents<AudioSource>()[1];
		_initShadowX = shadowTransform.localPosition.x;
		// Rest rotation, restored whenever the head is not being aimed.
		_head2InitRotZ = headTransform2.localRotation.eulerAngles.z;




	}


	public Transform CurrentTorchParentTransform {
		get {
			// Checked in priority order, so the right finger wins when both are held.
			if ( !_playerController.active && !_playerController.dead  ) return TorchParentMainIdleRightTransform;
			else if ( _playerController.dead  ) return TorchParentDeadTransform;
			else if ( _playerController.fingerRightMoveArm  ) return TorchParentExternalRightTransform;
			else if ( _playerController.fingerLeftStopMoving ) return TorchParentExternalLeftTransform;
			else return TorchParentMainWalkRightTransform;
		}
	}

	public Transform currentArmRootTransform {
		get {
			// Facing left poses the right-side arm, facing right the left one.
			if( _playerController.isOrientedLeft ) return rightArmRootTransform;
			return leftArmRootTransform;
		}
	}

	public Transform currentArmTransform {
		get {
			if( _playerController.isOrientedLeft ) return rightArmExternalTransform;
			return leftArmExternalTransform;
		}
	}




	void Update () {

		// Runs before the early return so the torch keeps following its anchor while idle or dead.
		TorchParticlesTransform.GetComponent<Torch>().ParentTransform = CurrentTorchParentTransform;


		if( !_playerController.active || _playerController.dead ) {
			return;
		}


		if( _playerController.isMoving ) {
			if( _playerController.isOrientedRight ) {
				_animator.Play("walk_d", 0);
			}
			else {

				_animator.Play("walk_g", 0);
			}
		}
		else {
			if( _playerController.isOrientedRight ) {
				_animator.Play("idle_d", 0);
			}
			else {
				_animator.Play("idle_g", 0);
			}

		}
	}


	float _head2InitRotZ;



	void LateUpdate() {

		// Before walking starts: resting arms only, idle clip forced and head reset.
		if( !_playerController.active && !_playerController.dead) {
			leftArmRootTransform.gameObject.SetActive( true );
			rightArmRootTransform.gameObject.SetActive( true );
			leftArmExternalTransform.gameObject.SetActive( false );
			rightArmExternalTransform.gameObject.SetActive( false );
			_animator.Play("idle_d", 0);


			headTransform2.localRotation = Quaternion.Euler(0, 0, _head2InitRotZ);
			return;
		}



		bool showArmMovement = false;


		if( (_playerController.fingerRightMoveArm || _playerController.fingerLeftStopMoving) ) {

			if( !_playerController.dead ) {

				// Facing right hides the left resting arm and shows its external copy; facing left
				// mirrors this.
				if( _playerController.isOrientedRight ) {
					leftArmRootTransform.gameObject.SetActive( false );
					rightArmRootTransform.gameObject.SetActive( true );
					leftArmExternalTransform.gameObject.SetActive( true );

					rightArmExternalTransform.gameObject.SetActive( false );


				}
				else {
					leftArmRootTransform.gameObject.SetActive( true );
					rightArmRootTransform.gameObject.SetActive( false );
					leftArmExternalTransform.gameObject.SetActive( false );

					rightArmExternalTransform.gameObject.SetActive( true );

				}


				showArmMovement = true;

			}
		}

		if( !showArmMovement ) {
			leftArmRootTransform.gameObject.SetActive( true );
			rightArmRootTransform.gameObject.SetActive( true );
			leftArmExternalTransform.gameObject.SetActive( false );
			rightArmExternalTransform.gameObject.SetActive( false );
		}



		if ( !_playerController.dead && showArmMovement ) {
			// The right finger wins, matching isOrientedRight.
			Vector2 ratio = _playerController.fingerRightMoveArm ? _playerController.rightFingerRatio : _playerController.leftFingerRatio;

			currentArmTransform.position = currentArmRootTransform.position;


			// ratio.y in [-1, 1] gives -90 to 90 degrees; facing left the angle is negated and
			// capped above by leftArmMinAngle, e.g. ratio.y 0.5 gives 45, or -45 facing left.
			float angleDegree = 90 * ratio.y;

			if( _playerController.isOrientedRight ) {

				angleDegree = Mathf.Max( rightArmMinAngle,  angleDegree );
			}
			else {
				angleDegree = -angleDegree;
				angleDegree = Mathf.Min( leftArmMinAngle, angleDegree );
			}

			currentArmTransform.localRotation = Quaternion.Euler(0, 0, angleDegree );

			Animator armAnimator = currentArmTransform.GetComponent<Animator>();

			string armAnimName = "attack_";

			// ratio.x is the normalized time into the attack clip, at least 0.6 facing left.
			float animTime = ratio.x;
			if( _playerController.isOrientedLeft ) {
				armAnimName += "g";
				animTime = Mathf.Max( 0.6f, animTime);
			}
			else {
				armAnimName += "d";
			}

			armAnimator.Play( armAnimName, 0, animTime );

			// The shadow shifts most when the arm is level: ratio.y 0 moves it a full
			// shadowMoveRadius, 0.4 toward negative x facing right with the default radius, and
			// ratio.y ±1 leaves it in place.
			float offsetShadow = 1 - Mathf.Abs( ratio.y );
			if( _playerController.isOrientedRight ) {
				offsetShadow = -offsetShadow;
			}

			float shadowX = _initShadowX + offsetShadow * shadowMoveRadius;

			Vector3 shadowPos = shadowTransform.localPosition;
			shadowPos.x = shadowX;
			shadowTransform.localPosition = shadowPos;

			if( _playerController.isOrientedRight == true ) {
				TorchParticlesTransform.GetComponent<Torch>().sortingLayer = "TorchBG";
			}
			else {
				TorchParticlesTransform.GetComponent<Torch>().sortingLayer = "TorchFG";
			}

			// Maps ratio.y to t in [0, 1], e.g. 0.5 gives 0.75; facing right the head turns from
			// its min toward its max rotation, facing left from max toward min, capped at 350
			// degrees.
			float t = (ratio.y + 1) / 2;


			float rotRange, rot;

			if( _playerController.isOrientedRight ) {

				rotRange = headMaxRotationRight - headMinRotationRight;
				rot = headMinRotationRight + rotRange * t;
			}
			else {

				rotRange = headMinRotationLeft - headMaxRotationLeft;
				rot = headMaxRotationLeft + rotRange * t;
				rot = Mathf.Min(350, rot);
			}


			headTransform.localRotation = Quaternion.Euler(0, 0, rot);
			headTransform2.localRotation = Quaternion.Euler(0, 0, rot );

			headTransform2.gameObject.SetActive(true);



		}
		else {

			// No arm pose: the shadow goes back to rest and head2 to its rest rotation.
			Vector3 shadowPos = shadowTransform.localPosition;
			shadowPos.x = _initShadowX;
			shadowTransform.localPosition = shadowPos;

			if( _playerController.dead ) {
				TorchParticlesTransform.GetComponent<Torch>().sortingLayer = "TorchFG";
			}
			else {
				TorchParticlesTransform.GetComponent<Torch>().sortingLayer = "TorchBG";
			}


			headTransform2.localRotation = Quaternion.Euler(0, 0, _head2InitRotZ );


		}

		// Death shows the extra head parts regardless of the branches above.
		if ( _playerController.dead  ) {
			headTransform2.gameObject.SetActive(true);
			headTransform3.gameObject.SetActive(true);
		}

	}


	public void PlayDeathSound() {

		_audioSourceTorch.PlayOneShot( DeathSound );
	}

	public void PlayTorchSound() {
		// Skips while the source is busy, so repeated drag events don't stack sounds; Random.Range
		// with ints excludes the max, so any clip can be picked.
		if( _audioSourceTorch.isPlaying ) return;
		int index = Random.Range( 0, TorchSounds.Length );

		AudioClip soundToPLay = TorchSounds[ index ];

		_audioSourceTorch.PlayOneShot( soundToPLay );
	}


}
