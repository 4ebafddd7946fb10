/*
 * Base for monster behaviour states: Monster.SetCurrentState calls Init and then Start,
 * Monster.Update calls Update once per frame, and Stop runs when the state is replaced.
 */
using UnityEngine;

public class AbstractMonsterState {
	
	protected PlayerController	_playerController;
	protected Monster			_monster;
	
	public void Init(Monster __monster, PlayerController __playerController)
	{
		_monster = __monster;
		_playerController = __playerController;
	}
	
	virtual public void Start(){}
	virtual public void Stop(){}
	virtual public void Update(){}
}
