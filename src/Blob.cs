/*
 * A Spriter monster that alternates between hiding and attacking through the Blob states; its
 * random offset is drawn once per wake and lengthens both the hidden and the shown phase.
 */
using UnityEngine;

public class Blob : MonsterSpriter {

	public AudioClip		SoundAttack;
	public AudioClip		SoundVanish;
	
	public string	ANIM_IDLE01 = "idle01";
	public string	ANIM_IDLE02 = "idle02";
	public string	ANIM_VANISH = "vanish";

	public float			HiddenTime = 4;
	public float			ShownTime = 2.5f;
	public float			RandomOffset = 1;

	private float _randomOffset;
	public float RealRandomOffset
	{
		get { return _randomOffset; }
	}

	public static string TYPE {
		get {
			return "Blob";
		}
	}

	override protected void _Start( ) {
		_monsterType = TYPE;
		_randomOffset = Random.Range (0f, RandomOffset);
		SetCurrentState(typeof(Blob_Hidden_State));
	}
	
	override protected void _Update ( )
	{
		base._Update();
	}
	
	override protected bool _validateTorchTouchDeath ( )
	{
		// While idle01, the pose of the hidden state, is playing, the torch cannot kill the blob
		// and ValidateAttack reports false.
		return (_currentAnimation != ANIM_IDLE01);
	}
	
	override public bool ValidateAttack()
	{
		return (_currentAnimation != ANIM_IDLE01);
	}
}
