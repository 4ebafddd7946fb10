/*
 * A Spriter monster that can fade out and in. Appear and Disappear tween its alpha, which also
 * drives the sound volume during the fade, and only a fully shown spectre can be killed by the
 * torch or validate an attack. The walk and attack states use MoveTowardPlayer,
 * TeleportToPlayerLeft and disappearTime.
 */
using UnityEngine;

public class Spectre : MonsterSpriter {

	private const float		SPEED = 2.5f;
	
	public AudioClip		SoundAttack;
	public AudioClip		SoundMove;
	
	public float			speed = 1;
	public float			DistanceToAttack = 4.5f;
	public float			DistanceToDisappearOrNot = 3.5f;
	public float			AttackDuration = 2;
	public float			AppearDuration = 1;
	public float			DisappearDuration = 1;
	public float			TimeToBeInvisible = 2;
	
	private bool			_fading;
	private bool			_visible = true;
	public bool visible
	{
		// Requires alpha to equal 1 exactly, so a spectre that is partly faded counts as not
		// visible.
		get { return _visible && _alpha == 1; }
	}
	
	public float			DistanceToReappearAtLeft = 4;
	public float			ComingFromLeftSpeedMultiplicator = 3;
	
	private float					_disappearTime;
	public float disappearTime
	{
		get { return _disappearTime; }
	}
	
	public static string TYPE {
		get {
			return "Spectre";
		}
	}
	
	override protected void _Start( ) {
		_monsterType = TYPE;
		
		_visible = true;
		_alpha = 1;
		// Resets what an earlier wake may have left behind after a disappearance.
		_goindLeftScale = 1;
			
		SetCurrentState(typeof(Spectre_Walk_State));
	}
	
	override protected void _Update ( )
	{
		base._Update();
	}
	
	override protected bool _validateTorchTouchDeath ( )
	{
		return visible;
	}
	
	override public bool ValidateAttack()
	{
		return visible;
	}
	
	public void Appear(bool __fading = true)
	{
		_visible = true;
		
		float duration = (__fading) ? AppearDuration : 0f;
		
		_fading = true;
		
		iTween.ValueTo( gameObject, iTween.Hash(
			"from", 0,
			"to"	, 1,
			"time"	, duration,
			"easeType"		, iTween.EaseType.easeInCirc,
			"onupdate"		, "_changeAlpha",
			"oncomplete"	, "_changeAlphaComplete"
		));
	}
	
	
	
	public void Disappear(bool __fading = true)
	{
		_disappearTime = Time.time;

		_visible = false;
		
		_fading = true;
		
		float duration = (__fading) ? DisappearDuration : 0f;
		
		iTween.ValueTo( gameObject, iTween.Hash(
			"from", 1,
			"to"	, 0,
			"time"	, duration,
			"easeType"		, iTween.EaseType.easeInCirc,
			"onupdate"		, "_changeAlpha",
			"oncomplete"	, "_changeAlphaComplete"
		));
	}
	
	private void _changeAlphaComplete()
	{
		_fading = false;
	}
	
	private void _changeAlpha(float __alpha)
	{
		_alpha = __alpha;
		
		// Volume follows alpha only while a tween is running; _changeAlphaComplete clears the
		// flag.
		if (_fading)
			_audioSource.volume = __alpha;
	}
	
	
	public void TeleportToPlayerLeft()
	{
		Vector3 pos = Sprite.transform.position;
		
		// Example: with DistanceToReappearAtLeft 4, the spectre lands 4 units left of a moving
		// player and 5.6 units left of a still one.
		float offsetRatio = (_player.isMoving) ? 1 : 1.4f;
		
		pos.x = _player.transform.position.x - (DistanceToReappearAtLeft * offsetRatio);
		
		Sprite.transform.position = pos;
	}
	
	public void MoveTowardPlayer()
	{		
		float playerPosX = _player.transform.position.x;
		float monsterPosX = Sprite.transform.position.x;
		
		float dir = (playerPosX < monsterPosX) ? -1 : 1;
		
		float radX 	= speed;
		
		// Example: speed 1, SPEED 2.5 and a 0.02 s frame give 0.05 units; heading right after a
		// moving player, the factor 3 makes that 0.15.
		if (dir > 0 && _player.isMoving)
			radX *= ComingFromLeftSpeedMultiplicator;
		
		float offsetX = dir * ( SPEED * radX * Time.deltaTime);
		Sprite.transform.Translate(new Vector3(offsetX,0,0));
	}
}
