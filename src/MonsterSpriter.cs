/*
 * Monster variant for Spriter animations: the SpriterDotNetBehaviour is looked up on Sprite at
 * WakeUp, animations play and pause through its Animator, and fades store an alpha that LateUpdate
 * pushes onto every child SpriteRenderer.
 */
using UnityEngine;

using SpriterDotNetUnity;

public class MonsterSpriter : Monster {

	protected SpriterDotNetBehaviour	_spriterBehavior;
	
	protected float _alpha = 1;
	public float alpha
	{
		get { return _alpha; }
	}

	/// <summary>
	/// Reapplies the stored alpha to all child sprites every frame, in white, so fades from _Die or
	/// Spectre persist.
	/// </summary>
	private void LateUpdate() {
	
		if (_spriterBehavior == null)
			return ;
		
		var spriteRenderers = _spriterBehavior.GetComponentsInChildren<SpriteRenderer>();
		
		foreach(SpriteRenderer spriteRenderer in spriteRenderers)
			spriteRenderer.color = new Color(1,1,1,_alpha);
	}
	
	override protected void _updateAlpha(float __alpha)
	{
		_alpha = __alpha;
	}
	
	override public void WakeUp()
	{
		_spriterBehavior = Sprite.GetComponent<SpriterDotNetUnity.SpriterDotNetBehaviour>();
		
		base.WakeUp();
	}
	
	
	override protected void _setCurrentAnimation(string __animation)
	{
		if (_currentAnimation == __animation)
			return ;
		
		_currentAnimation = __animation;
		_spriterBehavior.Animator.Play(__animation);
		
		_resumeAnimation();
	}
	
	/// <summary>
	/// Before WakeUp the behaviour is null and this returns early, so the pause called from
	/// Monster.Awake does nothing.
	/// </summary>
	override protected void _pauseAnimation()
	{
		// only for spriter animation
		if (_spriterBehavior == null)
		  return ;
		
		_spriterBehavior.Animator.Speed = 0;
	}

	override protected void _resumeAnimation()
	{
		// only for spriter animation
		if (_spriterBehavior == null)
		  return ;
		
		_spriterBehavior.Animator.Speed = 1;
	}
}
