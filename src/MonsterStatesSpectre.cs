/*
 * Spectre states: walking follows the player and may, once per walk, vanish and reappear to the
 * player's left; attacking chases for AttackDuration, then holds until the player is beyond
 * DistanceToAttack, when walking resumes.
 */
using UnityEngine;

// OBJECTS ABSTRACT

public class Abstract_Spectre_State : AbstractMonsterState {
	protected Spectre _spectre
	{
		get { return _monster as Spectre;}
	}
}


public class Spectre_Attack_State : Abstract_Spectre_State {

	private float _timeAtStart;

	public override void Start ()
	{
		_timeAtStart = Time.time;
		
		_spectre.SetCurrentAnimation(_spectre.ANIM_ATTACK);
		
		_spectre.FaceToPlayer();
		
		_spectre.PlaySound(_spectre.SoundAttack, 0, false);
	}

	public override void Stop ()
	{

	}

	public override void Update ()
	{
		float timeSpentAttacking = Time.time - _timeAtStart;

		if (timeSpentAttacking > _spectre.AttackDuration)
		{
			// After the attack window the spectre stands still while the player stays within
			// DistanceToAttack.
			if (_monster.GetPlayerDistanceX() > _spectre.DistanceToAttack)
				_monster.SetCurrentState(typeof(Spectre_Walk_State));

		}
		else
		{
			_spectre.MoveTowardPlayer();
		}
	}
}

public class Spectre_Walk_State : Abstract_Spectre_State {

	private bool	_hasMadeChoiceToDisappearOrNot = false;
	private bool	_hasChoosenToDisappear = false;
	private bool	_hasDisappeared = false;

	private bool	_hasReappeared = false;

	public override void Start ()
	{
		_spectre.FaceToPlayer();
		
		_spectre.PlaySound(_spectre.SoundMove, 0, true);
	}

	public override void Stop ()
	{

	}

	public override void Update ()
	{
		// DISAPPEAR OR NOT
		if (!_hasReappeared && (_monster.GetPlayerDistanceX() < _spectre.DistanceToDisappearOrNot))
		{
			if (!_hasMadeChoiceToDisappearOrNot)
			{
				// The integer overload of Random.Range returns 0 or 1, so this is an even coin
				// flip made once per state instance.
				_hasChoosenToDisappear = (Mathf.Floor(Random.Range(0,2)) == 1);
				_hasMadeChoiceToDisappearOrNot = true;
			}

			if (_hasChoosenToDisappear)
			{
				if (!_hasDisappeared)
				{
					_spectre.Disappear();
					_hasDisappeared = true;
				}
				else if (!_hasReappeared && Time.time > (_spectre.disappearTime + _spectre.TimeToBeInvisible))
				{
					// Reached once disappearTime plus TimeToBeInvisible has passed, so the
					// fade-out counts toward that wait.
					_spectre.TeleportToPlayerLeft();
					_spectre.FaceToPlayer();
					_spectre.Appear();
					
					_hasReappeared = true;
				}
				else
				{
						
						// si on est encore sur la ppartie invisible...
						// wait
				}
				
				
			}
			else
			{
				// no more looking to disapear
				_hasReappeared = true;
			}
		}
		//////////////////////
		
		// ATTACK
		if (_monster.GetPlayerDistanceX() < _spectre.DistanceToAttack)
		{
			// visible requires the fade-in to be finished, so an invisible or still-fading spectre
			// within attack range stands still until it is fully shown.
			if (_spectre.visible)
				_spectre.SetCurrentState(typeof(Spectre_Attack_State));
		}

		// WALK
		else
		{
			_spectre.FaceToPlayer();
			_spectre.MoveTowardPlayer();
			
			_spectre.SetCurrentAnimation(_spectre.ANIM_WALK);
		}
	}
}
