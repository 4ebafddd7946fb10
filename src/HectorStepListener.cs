/*
 * Forwards each Step call to the level's player, which plays one footstep sound.
 */
using UnityEngine;

public class HectorStepListener : MonoBehaviour {

	public void Step() {

		LevelManager.Instance.Player.WalkStep();
	}
}
