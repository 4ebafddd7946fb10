/*
 * A monster that flies horizontally in one direction fixed at wake-up and plays a looping flight
 * sound; Bat_Walk_State drives it each frame through MoveToward and IsOutOfVision.
 */
using UnityEngine;

public class Bat : Monster {
	
	private const float		SPEED = 2.5f;
	
	public bool				RandomFlight;
	public AudioClip		SoundBatFly;
	
	public float			speed = 1;

	public float			ComingFromLeftSpeedMultiplicator = 2;

	public float			MaxTopOffset = 10;
	public float			MaxBottomOffset = 10;
	public float			VerticalSpeed = 1;
	
	private float			_dir;

	public static string TYPE {
		get {
			return "Bat";
		}
	}

	override protected void _Start( ) {
		_monsterType = TYPE;
		
		_goindLeftScale 	= -1;
		// The direction is sampled only here, so the bat keeps flying the same way after it passes
		// the player.
		_dir 				= _player.transform.position.x < Sprite.transform.position.x ? -1 : 1;
		PlaySound(SoundBatFly, 0f, true);
		
		SetCurrentState(typeof(Bat_Walk_State));
	}
	
	override protected void _Update ( )
	{
		base._Update();
		
		if ( !_started ) return;
	}
	
	public void MoveToward()
	{		
		float radX 	= speed;
		
		if (_dir > 0 && _player.isMoving)
			radX *= ComingFromLeftSpeedMultiplicator;
		
		// Example: speed 1, SPEED 2.5 and a 0.02 s frame give 0.05 units; flying right while the
		// player moves doubles that to 0.1.
		float offsetX = _dir * ( SPEED * radX * Time.deltaTime);
		Sprite.transform.Translate(new Vector3(offsetX,0,0));
	}
	
	public bool IsOutOfVision()
	{
		float dirPlayer = _player.transform.position.x < Sprite.transform.position.x ? -1 : 1;
		
		// True once the player is behind the flight direction and more than 10 units away in x;
		// Bat_Walk_State then puts the bat to sleep.
		if (dirPlayer != _dir && GetPlayerDistanceX() > 10)
			return true;
		
		return false;
	}
	
	override protected void _Die()
	{
		if (!_alive)
			return;
		
		base._Die();
		// Moves the death particles under the sprite's local position, replacing the placement the
		// base method set.
		_particles.transform.localPosition = Sprite.transform.localPosition;
	}
	
}
