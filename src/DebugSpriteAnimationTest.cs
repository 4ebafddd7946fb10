/*
 * Hand-triggered helpers that force animations on a referenced monster through its Unity Animator;
 * the death particles are shown and played only for the death animation, and are stopped and
 * hidden for every other one.
 */
using UnityEngine;

public class DebugSpriteAnimationTest : MonoBehaviour {
	
	public Monster		monster;
	
	public string		walkAnimationName = "walk";
	public string		attackAnimationName = "attack";
	public string		deathAnimationName = "death";
	
	public void animWalk()
	{
		// Enabling comes first because Monster keeps this Animator disabled while paused or
		// asleep.
		monster.animator.enabled = true;
		monster.animator.Play(monster.ANIM_WALK, 0);
		
		monster.particles.gameObject.SetActive(false);
		monster.particles.Stop();
	}
	
	public void animAttack()
	{
		monster.animator.enabled = true;
		monster.animator.Play(monster.ANIM_ATTACK, 0);
		
		monster.particles.gameObject.SetActive(false);
		monster.particles.Stop();
	}
	
	public void animDeath()
	{
		monster.animator.enabled = true;
		Debug.Log("anim death "+monster.ANIM_DIE);
		monster.animator.Play(monster.ANIM_DIE, 0);
		
		monster.particles.gameObject.SetActive(true);
		monster.particles.Play();
	}
	
	public void BlobAnimIdle()
	{
		monster.animator.enabled = true;
		// BlobAnimIdle and BlobAnimVanish need monster to be a Blob, since the cast result is used
		// without a check.
		monster.animator.Play((monster as Blob).ANIM_IDLE01);
		
		monster.particles.gameObject.SetActive(false);
		monster.particles.Stop();
	}
	
	public void BlobAnimAttack()
	{
		monster.animator.enabled = true;
		monster.animator.Play(monster.ANIM_ATTACK);
		
		monster.particles.gameObject.SetActive(false);
		monster.particles.Stop();
	}
	
	public void BlobAnimVanish()
	{
		monster.animator.enabled = true;
		monster.animator.Play((monster as Blob).ANIM_VANISH);
		
		monster.particles.gameObject.SetActive(false);
		monster.particles.Stop();
	}
}
