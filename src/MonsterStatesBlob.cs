/*
 * Blob cycle: the hidden state shows idle01, then the attack state plays its sound and attack
 * animation and settles into idle02 after 0.6 s, then a 0.3 s vanish leads back to hidden; both
 * the hidden and the shown duration add the blob's random offset.
 */
using UnityEngine;

// OBJECTS ABSTRACT

public class Abstract_Blob_State : AbstractMonsterState {
	protected Blob _blob
	{
		get { return _monster as Blob;}
	}
}

public class Blob_Attack_State : Abstract_Blob_State {

	float	_timeAtStart;
	
	public override void Start( ) {
		_timeAtStart = Time.time;
		_blob.PlaySound(_blob.SoundAttack, 0, false);
		_blob.SetCurrentAnimation(_blob.ANIM_ATTACK);
	}
	
	public override void Stop () {
	}
	
	public override void Update( ) {
		if (Time.time > (_timeAtStart + 0.6f))
			_blob.SetCurrentAnimation(_blob.ANIM_IDLE02);
		
		// Example: ShownTime 2.5 and an offset of 0.5 keep the blob out for 3 s before it hides,
		// and with HiddenTime 4 it stays hidden for 4.5 s.
		if (Time.time > (_timeAtStart + _blob.ShownTime + _blob.RealRandomOffset ))
			_blob.SetCurrentState(typeof(Blob_Hide_State));
	}
}

public class Blob_Hidden_State : Abstract_Blob_State {
	
	float	_timeAtStart;
	
	public override void Start( ) {
		_timeAtStart = Time.time;
		
		_blob.SetCurrentAnimation(_blob.ANIM_IDLE01);
	}
	
	public override void Stop () {
	}
	
	public override void Update( ) {
		if (Time.time > (_timeAtStart + _blob.HiddenTime + _blob.RealRandomOffset))
			_blob.SetCurrentState(typeof(Blob_Attack_State));
	}
}

public class Blob_Hide_State : Abstract_Blob_State {
	
	float	_timeAtStart;
	
	public override void Start( ) {
		_timeAtStart = Time.time;
		
		_blob.PlaySound(_blob.SoundVanish, 0, false);
		
		_blob.SetCurrentAnimation(_blob.ANIM_VANISH);
	}
	
	public override void Stop () {
	}
	
	public override void Update( ) {
		if (Time.time > (_timeAtStart + 0.3f))
			_blob.SetCurrentState(typeof(Blob_Hidden_State));
	}
	
}
