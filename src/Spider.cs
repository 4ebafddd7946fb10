/*
 * A monster that walks or, with ModeTORO set, charges; _Start picks the first state, and the
 * states call MoveTowardPlayer or MoveToro each frame.
 */
using UnityEngine;

public class Spider : Monster {
	
	private const float		SPEED = 2.5f;
	
	public AudioClip		SoundMove;
	public AudioClip		SoundAttack;
	
	public bool				ModeTORO;
	
	public float			speed = 1;
	public float			DistanceToAttack = 4.5f;
	public float			AttackDuration = 2;
	public float			TimeBeforeAttack = 1;
	public float			ComingFromLeftSpeedMultiplicator = 3;
	
	public float			ToroDistanceToStart = 5;
	
	public static string TYPE {
		get {
			return "Spider";
		}
	}
	override protected void _Start( ) {
		_monsterType = TYPE;
		
		if (ModeTORO)
			SetCurrentState(typeof(Spider_Toro_State));
		else
			SetCurrentState(typeof(Spider_Walk_State));
	}
	
	override protected void _Update ( )
	{
		base._Update();
	}
	
	
	public void MoveToro()
	{
		int dir;
		
		// The direction follows the facing set by FaceToPlayer: with the default left sign, a
		// positive x scale means the player was on the left, so the charge goes left.
		if (Sprite.transform.localScale.x > 0)
			dir = -1;
		else
			dir = 1;
		
		
		float radX 	= speed;
		
		// As in MoveTowardPlayer, moving right while the player moves applies the multiplier, so
		// with the defaults 0.05 becomes 0.15.
		if (dir > 0 && _player.isMoving)
			radX *= ComingFromLeftSpeedMultiplicator;
		
		float offsetX = dir * ( SPEED * radX * Time.deltaTime);
		
		Debug.Log ("off "+offsetX);
		Sprite.transform.Translate(new Vector3(offsetX,0,0));
	}
	
	public void MoveTowardPlayer()
	{		
		float playerPosX = _player.transform.position.x;
		float monsterPosX = Sprite.transform.position.x;
		
		float dir = (playerPosX < monsterPosX) ? -1 : 1;
		
		float radX 	= speed;
		
		if (dir > 0 && _player.isMoving)
			radX *= ComingFromLeftSpeedMultiplicator;
		
		float offsetX = dir * ( SPEED * radX * Time.deltaTime);
		Sprite.transform.Translate(new Vector3(offsetX,0,0));
	}
}
