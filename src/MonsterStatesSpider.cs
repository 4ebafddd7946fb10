/*
 * Spider states: attack plays once, then waits for the player to move beyond DistanceToAttack
 * before switching to walk; the toro state stays frozen, facing the player, until the player is
 * within ToroDistanceToStart, then charges in its facing direction.
 */
using UnityEngine;

// OBJECTS ABSTRACT

public class Abstract_Spider_State : AbstractMonsterState {
	protected Spider _spider
	{
		get { return _monster as Spider;}
	}
}


public class Spider_Attack_State : Abstract_Spider_State {

	private float _timeAtStart;

	public override void Start ()
	{
		_timeAtStart = Time.time;
		
		_spider.SetCurrentAnimation(_spider.ANIM_ATTACK);
		
		_spider.FaceToPlayer();
		
		_spider.PlaySound(_spider.SoundAttack, 0, false);
	}

	public override void Stop ()
	{

	}

	public override void Update ()
	{
		float timeSpentAttacking = Time.time - _timeAtStart;

		if (timeSpentAttacking > _spider.AttackDuration)
		{
			if (_monster.GetPlayerDistanceX() > _spider.DistanceToAttack)
				_monster.SetCurrentState(typeof(Spider_Walk_State));

		}
	
	}
}


///////////////////////////
// SPIDER TORO
//////////////////////////

public class Spider_Toro_State : Abstract_Spider_State {
	
	private bool _started;
	
	public override void Start ()
	{
		_started = false;
		
		_spider.FaceToPlayer();
		
		// WakeUp resumed the animation before _Start, so this pause is what keeps the spider
		// frozen; SetCurrentAnimation resumes it later.
		_spider.PauseAnimation();
	}
	
	public override void Stop ()
	{	
	}
	
	public override void Update ()
	{
		// Movement begins on the frame after the trigger, through the else branch.
		if (!_started && _spider.GetPlayerDistanceX() < _spider.ToroDistanceToStart)
		{
			_started = true;
			
			_spider.SetCurrentAnimation(_spider.ANIM_WALK);
			
			_spider.PlaySound(_spider.SoundMove,0, true);
		}
		else if (_started)
		{
			_spider.MoveToro();
		}
	}
}
