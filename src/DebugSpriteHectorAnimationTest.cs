/*
 * Debug handlers that switch the monster Animator to a named state and hide the sprite only for
 * the frame of the switch. Each handler records the current frame count and sets the
 * EntityRenderer color to transparent white. Update restores full alpha once a later frame begins.
 */
using UnityEngine;

/// <summary>
/// Debug buttons that play Hector's animation states by name on layer 0.
/// </summary>
public class DebugSpriteHectorAnimationTest : MonoBehaviour {

	public string		walkAnimationName = "walk_d";
	public string idleAnimationName = "idle_d";
    public string walkLAnimationName = "walk_g";
    public string idleLAnimationName = "idle_g";
    public string deathAnimationName = "death";
	public Animator 	monster;

	/// <summary>
	/// Holds a frame count, not a time, because Update compares it with Time.frameCount.
	/// </summary>
	private float 		_time;

	public void animWalk() {
		_time = Time.frameCount;
		monster.Play (walkAnimationName, 0);
		// Alpha 0 hides the sprite while the new state is applied during this frame.
		monster.GetComponent<Spriter2UnityDX.EntityRenderer> ().Color = new Color (1, 1, 1, 0);
	}

	public void animIdle() {
		_time = Time.frameCount;
        monster.Play (idleAnimationName, 0);
        monster.GetComponent<Spriter2UnityDX.EntityRenderer>().Color = new Color(1, 1, 1, 0);
    }

    public void animWalkL()
    {
        _time = Time.frameCount;
        monster.Play(walkLAnimationName, 0);
        monster.GetComponent<Spriter2UnityDX.EntityRenderer>().Color = new Color(1, 1, 1, 0);
    }

    public void animIdleL()
    {
        _time = Time.frameCount;
        monster.Play(idleLAnimationName, 0);
        monster.GetComponent<Spriter2UnityDX.EntityRenderer>().Color = new Color(1, 1, 1, 0);
    }

    public void animDeath()
    {
        _time = Time.frameCount;
        monster.Play(deathAnimationName, 0);
        monster.GetComponent<Spriter2UnityDX.EntityRenderer>().Color = new Color(1, 1, 1, 0);
    }

    void Update() {
		// The strict comparison keeps the sprite hidden for the rest of the frame in which a
		// handler ran; after that, the color is rewritten on every frame.
		if (Time.frameCount > _time) {
			monster.GetComponent<Spriter2UnityDX.EntityRenderer> ().Color = new Color (1, 1, 1, 1);
		}
	}

}
