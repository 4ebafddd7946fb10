/*
 * Bat states: the walk state flies the bat along its fixed direction, bounces it vertically
 * between randomized bounds and puts it to sleep once it leaves vision; the attack state's hooks
 * do nothing.
 */
using UnityEngine;

// OBJECTS ABSTRACT

public class Abstract_Bat_State : AbstractMonsterState {
	protected Bat _bat
	{
		get { return _monster as Bat;}
	}
}

public class Bat_Attack_State : Abstract_Bat_State {

	Vector3			_destPosition;
	
	float			_destPositionOffsetX = 2.5f;

	public override void Start( ) {
	
		
	}
	
	public override void Stop () {
		
	}
	
	public override void Update( ) {
	
	}
}

public class Bat_Walk_State : Abstract_Bat_State {

	private bool		_nextYIsTop = false;
	
	private float		_initY;
	
	private float		_topY;
	
	private float		_bottomY;
	
	public override void Start( ) {
		_initY = _bat.Sprite.transform.position.y;
		// Example: from y 0 with both offsets at 10, _topY is -10 and _bottomY is 10, and the bat
		// first moves toward _bottomY.
		_topY = _initY - _bat.MaxTopOffset;
		_bottomY = _initY + _bat.MaxBottomOffset;
		
		_bat.SetCurrentAnimation(_bat.ANIM_WALK);
		_bat.FaceToPlayer();
	}
	
	public override void Stop () {
	}
	
	public override void Update( ) {
		
		_bat.MoveToward();

		
		float currentY = _bat.Sprite.transform.position.y;
		
		// vertical movement
		
		float biasY = 0;
		
		if (_nextYIsTop)
			biasY = -1;
		else
			biasY = +1;
		
		// VerticalSpeed is applied per frame and is not scaled by Time.deltaTime.
		biasY *= _bat.VerticalSpeed;
		_bat.Sprite.transform.Translate( new Vector3(0,biasY,0) );
		
		// The bound check uses the y read before this frame's move.
		if (_nextYIsTop)
		{
			if (currentY < _topY)
				_switchYDirection();
		}
		else
		{
			if (currentY > _bottomY)
				_switchYDirection();
		}
		
		
		if (_bat.IsOutOfVision())
			_bat.Sleep();
	}
	
	private void _switchYDirection()
	{
		// The bound just reached is drawn again, between the start y and its maximum offset, for
		// the next pass in that direction.
		if (_nextYIsTop)
			_topY = _initY - Random.Range(0,_bat.MaxTopOffset);
		else
			_bottomY = _initY + Random.Range(0,_bat.MaxBottomOffset);
		
		_nextYIsTop = !_nextYIsTop;
	}
}
