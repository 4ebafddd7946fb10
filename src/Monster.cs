/*
 * Shared base for monsters. Components are cached in Awake, and the monster stays hidden and
 * paused until WakeUp. From then on it runs one AbstractMonsterState at a time, plus the subclass
 * _Update, each frame. Subclasses choose their first state in _Start and may override the
 * animation, alpha and torch or attack checks. Death clears the state, plays sound, particles and
 * a fade, and reports the kill to LevelManager, while Sleep puts the monster back into its hidden,
 * paused condition.
 */
using UnityEngine;
using System.Collections;

public class Monster : MonoBehaviour {
	
	public bool					debugMode;
	
	public GameObject			Sprite; // sprite or SpriterDotNetUnity
	
	public GameObject			ContactCollider;
	
	protected PlayerController	_player;
	protected Animator			_animator; // Unity Animator
	public Animator animator
	{
		get { return _animator; }
	}

	protected Spriter2UnityDX.EntityRenderer			_entityRenderer;
	protected SpriteRenderer	_spriteRenderer;
	protected AudioSource		_audioSource;
	
	protected ParticleSystem	_particles;
	public ParticleSystem particles
	{
		get { return _particles; }
	}
	
	public AudioClip			SoundDeath1;
	public AudioClip			SoundDeath2;
	public AudioClip			MainDeathSound;
	
	public string				ANIM_WALK = "walk";
	public string				ANIM_ATTACK = "attack";
	public string				ANIM_DIE = "die";
	
	
	protected string			_currentAnimation;
	
	/// <summary>
	/// Set only by WakeUp and cleared by Sleep; alive and TorchTouch treat a monster that has not
	/// started as inactive.
	/// </summary>
	protected bool				_started = false;
	protected bool				_alive		= true;
	
	/// <summary>
	/// Sign that FaceToPlayer multiplies into the sprite's x scale when the player is on the left;
	/// the right-facing sign is its negation.
	/// </summary>
	protected int				_goindLeftScale = 1;
	protected int				_goindRightScale { get { return -_goindLeftScale; } }
	
	protected AbstractMonsterState	_currentState;
	
	protected Vector3			_particlesInitPosition;
	
	protected string			_monsterType;
	public string MonsterType
	{
		get
		{
			return _monsterType;
		}
	}
	
	
	//---- BEHAVIORS ------------------------------------//
	
	private void Awake()
	{
		_animator 				= GetComponentInChildren<Animator>();
		_particles 				= GetComponentInChildren<ParticleSystem>();
		_entityRenderer			= GetComponentInChildren<Spriter2UnityDX.EntityRenderer>();
		_spriteRenderer			= GetComponentInChildren<SpriteRenderer>();
		_audioSource			= GetComponent<AudioSource>();
		
		_particlesInitPosition 	= _particles.transform.localPosition;

		// The contact collider's sprite and the monster renderers stay visible only in debug mode
		// until WakeUp; Update keeps the collider sprite matched to debugMode.
		ContactCollider.GetComponent<SpriteRenderer>().enabled = debugMode;
		
		if (debugMode)
			_enableRenderer();
		else
			_disableRenderer();
		
		_particles.loop			= false;
		_particles.Stop();

		_pauseAnimation();
	}

	void Update()
	{
		// The state runs before the subclass hook and may replace itself through SetCurrentState
		// during this call.
		if (_currentState != null)
			_currentState.Update();

		ContactCollider.GetComponent<SpriteRenderer>().enabled = debugMode;

		_Update();
	}
	
	//---- PUBLIC INTERFACE FOR MONSTER CHILDREN CLASSES------------------------------------//
	
	public void SetCurrentAnimation (string __animation)
	{
		_setCurrentAnimation(__animation);
	}
	
	public void SetCurrentState(System.Type __stateClass)
	{
		if (_currentState != null)
			_currentState.Stop();
		
		if (__stateClass == null)
		{
			_currentState = null;
			return ;
		}
		
		// The type must derive from AbstractMonsterState and have a parameterless constructor,
		// because the cast result is used without a check.
		AbstractMonsterState newState = System.Activator.CreateInstance(__stateClass) as AbstractMonsterState;
		newState.Init(this, _player);
		
		_currentState = newState;
		_currentState.Start();
	}
	
	public float GetPlayerDistanceX()
	{
		return Mathf.Abs(Sprite.transform.position.x - _player.transform.position.x);
	}
	
	public bool IsPlayerAtLeft()
	{
		// IsPlayerAtLeft and IsPlayerAtRight are both false when the two x positions are equal.
		return Sprite.transform.position.x - _player.transform.position.x > 0;
	}
	
	public bool IsPlayerAtRight()
	{
		return Sprite.transform.position.x - _player.transform.position.x < 0;
	}
	
	public void FaceToPlayer()
	{
		Vector3 scale = Sprite.transform.localScale;
		
		// Example: with _goindLeftScale 1 and the player to the left, a scale.x of -2 becomes 2;
		// with the player to the right it becomes -2.
		if (_player.transform.position.x < Sprite.transform.position.x)
			scale.x = Mathf.Abs(scale.x) * _goindLeftScale;
		else
			scale.x = Mathf.Abs(scale.x) * _goindRightScale;
		
		Sprite.transform.localScale = scale;
	}
	
	//---- SOUNDS ------------------------------------//
	
	public void PlaySound(AudioClip __clip, float __delay = 0, bool __loop = false)
	{
		// One AudioSource serves every sound, so a new clip cuts off the one before it.
		_audioSource.clip = __clip;
		_audioSource.loop = __loop;
		_audioSource.PlayDelayed(__delay);
	}
	
	public void StopSound()
	{
		_audioSource.Stop();
	}
	
	//---- ON/OFF SWITCH ------------------------------------//
	
	public bool alive
	{
		// Reads false before WakeUp and after Sleep, whatever _alive holds.
		get { return (!_started) ? false : _alive; }
	}
	
	public virtual void WakeUp()
	{
		_started = true;
		// The player must be fetched before _Start, because the first SetCurrentState passes it to
		// the new state's Init.
		_player = LevelManager.Instance.Player;
		
		_enableRenderer();
		_resumeAnimation();

		_Start();
	}
	
	public void Sleep()
	{
		_audioSource.Stop();
		
		SetCurrentState(null);
		
		_started = false;
		
		_disableRenderer();
		
		_pauseAnimation();
	}
	
	//---- COLLISIONS------------------------------------//
	
	public void TorchTouch()
	{
		if ( !_started ) return;
		
		// The torch only kills while at least one of these two player inputs is active.
		if ( !_player.fingerLeftStopMoving && !_player.fingerRightMoveArm ) return;
		
		if (!_validateTorchTouchDeath()) return;
		
		_Die();
	}
	
	//---- PAUSE / RESUME------------------------------------//
	
	public void PauseAnimation()
	{
		_pauseAnimation();
	}
	
	public void ResumeAnimation()
	{
		_resumeAnimation();
	}

	//---- TEMPLATE METHODS FOR SUBMONSTER CLASSES ------------------------------------//
	
	virtual protected bool _validateTorchTouchDeath ( )
	{
		return true;
	}
	
	virtual public bool ValidateAttack()
	{
		return true;
	}
	
	virtual protected void _Die()
	{
		// Guards against a repeated death, so the kill is counted once.
		if ( !_alive ) return;
		
		_alive = false;
		SetCurrentState(null);
		
		_audioSource.Stop();
		// This volume stays on the AudioSource after the death sound has played.
		_audioSource.volume = 0.6f;
		_audioSource.PlayOneShot( MainDeathSound );
		
		SetCurrentAnimation(ANIM_DIE);
		
		// X follows the sprite, while y and z keep the particle position recorded in Awake.
		Vector3 particlesPosition = new Vector3(
			Sprite.transform.localPosition.x,
			_particlesInitPosition.y,
			_particlesInitPosition.z
		); 
		
		_particles.transform.localPosition = particlesPosition;
		
		_particles.Play();
		StartCoroutine(_stopParticlesLater());

		// iTween calls _updateAlpha by name with values going from 1 to 0 over 0.35 s.
		iTween.ValueTo( gameObject, iTween.Hash(
			"from", 1,
			"to"	, 0,
			"time"	, 0.35f,
			"onupdate", "_updateAlpha"
		));
		
		LevelManager.Instance.AddOneMonsterKilled();
	}
	
	virtual protected void _updateAlpha(float __alpha)
	{
		// Uses the EntityRenderer on the Sprite object when there is one and otherwise its
		// SpriteRenderer; the colour is black with the given alpha.
		if (Sprite.GetComponent<Spriter2UnityDX.EntityRenderer>() != null)
			Sprite.GetComponent<Spriter2UnityDX.EntityRenderer>().Color = new Color(0,0,0, __alpha);
		else
			Sprite.GetComponent<SpriteRenderer>().color = new Color(0,0,0, __alpha);
	}
	
	protected IEnumerator _stopParticlesLater()
	{
		// Gives the death burst 0.6 s before emission stops, since looping was turned off in
		// Awake.
		yield return new WaitForSeconds(0.6f);
		_particles.Stop();
	}
	
	virtual protected void _Start()
	{}
	
	virtual protected void _Update()
	{}
	
	virtual protected void _setCurrentAnimation(string __animation)
	{
		// Skipping an unchanged name lets states request the same animation every frame without
		// restarting it.
		if (_currentAnimation == __animation)
			return ;
		
		_currentAnimation = __animation;
		_animator.Play(_currentAnimation, -1);
		
		_resumeAnimation();
	}
	
	virtual protected void _pauseAnimation()
	{
		_disableAnimator();
	}

	virtual protected void _resumeAnimation()
	{
		_enableAnimator();
	}
	
	protected void _disableAnimator()
	{
		_animator.enabled = false;
	}
	
	protected void _enableAnimator()
	{
		_animator.enabled = true;
	}
	
	protected void _disableRenderer()
	{
		if (_entityRenderer != null)
			_entityRenderer.enabled = false;
		
		if (_spriteRenderer != null)
			_spriteRenderer.enabled = false;
	}
	
	protected void _enableRenderer()
	{
		if (_entityRenderer != null)
			_entityRenderer.enabled = true;
		
		if (_spriteRenderer != null)
			_spriteRenderer.enabled = true;
	}
}
