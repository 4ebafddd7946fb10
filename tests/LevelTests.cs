/*
 * Plays Level01 on the runtime's fixed 1/60 s frames and checks walking, key and touch input, the
 * torch arm, the score at the end, pause, replay and the ambient sound. Scenes are opened and
 * driven with Play's Open, Do and Until, and state is read from the live objects after a counted
 * number of frames, so each expected range depends on those counts.
 */
using System.Collections.Generic;
using Lean;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class LevelTests
{
	/// <summary>
	/// Looked up on every use so it follows the Player of the scene currently open.
	/// </summary>
	static PlayerAnimator Animator { get { return Player.GetComponent<PlayerAnimator>(); } }
	static Transform Torch { get { return Program.Find("Torch").transform; } }

	[Fact]
	public void HectorWalksFromTheStartWithStepsCameraParallaxAndTorch()
	{
		Open("Level01", 0.1f);
		Assert.InRange(Player.transform.position.x, 0, 0.2f);
		AudioSource steps = Player.GetComponents<AudioSource>()[0];
		Light light = Program.Find("Light").GetComponent<Light>();
		List<string> played = new List<string>();
		HashSet<float> intensities = new HashSet<float>();
		// 240 frames is 4 s of walking, so x between 6 and 6.5 is about 1.5 to 1.6 units a second.
		for (int i = 0; i < 240; i++)
		{
			bool wasPlaying = steps.isPlaying;
			Runtime.Step();
			// A step is counted on each frame where the steps source starts playing.
			if (steps.isPlaying && !wasPlaying) played.Add(steps.lastPlayed.name);
			intensities.Add(light.intensity);
		}
		float x = Player.transform.position.x;
		Assert.InRange(x, 6, 6.5f);
		Assert.Equal(Mathf.Floor(x) + " m", Get<Text>("NbMeters").text);
		Assert.Equal("0", Get<Text>("NbMonstersKilled").text);
		Assert.InRange(played.Count, 7, 9);
		// Consecutive steps never use the same clip.
		for (int i = 1; i < played.Count; i++) Assert.NotEqual(played[i - 1], played[i]);
		// More than 100 distinct intensities in 240 frames shows the light flickers every frame or
		// so.
		Assert.True(intensities.Count > 100);
		Assert.Equal(Animator.TorchParentMainWalkRightTransform.position.x, Torch.position.x, 3);
		// The background layer scrolls at half the player's speed, the opposite way.
		Assert.Equal(-x * 0.5f, Program.Find("Layer2").transform.position.x, 3);
		Assert.InRange(Program.Find("Camera").transform.position.x, x + 4, x + 6);

		Do("press space");
		Runtime.Run(3);
		// Holding space for 3 s (180 frames) zooms the camera in to a size of about 3.6.
		Assert.InRange(Program.Find("Camera").GetComponent<Camera>().orthographicSize, 3.5f, 3.7f);
	}

	[Fact]
	public void SpaceOrALeftTouchHaltsHimFacingLeft()
	{
		Open("Level01", 1);
		Do("press space");
		float x = Player.transform.position.x;
		Runtime.Run(0.5f);
		// Space stops him at once: the position is unchanged after 30 frames.
		Assert.Equal(x, Player.transform.position.x);
		Assert.Equal("idle_g", Player.animator.state);
		Assert.Same(Animator.TorchParentExternalLeftTransform, Animator.CurrentTorchParentTransform);
		Do("release space");
		Runtime.Run(0.5f);
		Assert.True(Player.transform.position.x > x);
		Assert.Equal("walk_d", Player.animator.state);

		Do("touch 300 300");
		Assert.True(Player.fingerLeftStopMoving);
		// The touch at y 1000 counts as the right-hand finger and moves the arm instead of
		// stopping him.
		Do("lift", "touch 300 1000");
		Assert.False(Player.fingerLeftStopMoving);
		Assert.True(Player.fingerRightMoveArm);
	}

	[Fact]
	public void ARightDragSwingsTheTorchArm()
	{
		Open("Level01", 1);
		Do("touch 1500 500", "drag 1440 575");
		// Dragging from (1500, 500) to (1440, 575) gives a ratio of (0.6, 0.5).
		Assert.Equal(new Vector2(0.6f, 0.5f), Player.rightFingerRatio);
		Transform arm = Animator.leftArmExternalTransform;
		Assert.True(arm.gameObject.activeSelf);
		Assert.Equal(45, arm.localRotation.eulerAngles.z, 3);
		Assert.Equal("attack_d", arm.GetComponent<Animator>().state);
		// The attack animation is held at the horizontal ratio, 0.6.
		Assert.Equal(0.6f, arm.GetComponent<Animator>().normalizedTime, 3);
		Assert.Equal(10, Animator.headTransform.localRotation.eulerAngles.z, 3);
		Assert.Equal(-0.2f, Animator.shadowTransform.localPosition.x, 3);

		AudioSource torchSound = Player.GetComponents<AudioSource>()[1];
		Assert.StartsWith("Sound_Torch", torchSound.lastPlayed.name);
		Runtime.Run(0.2f);
		Do("drag 1400 575");
		Runtime.Run(0.12f);
		// A second drag, 0.2 s later and 40 px further, leaves the torch sound stopped 0.12 s
		// afterwards.
		Assert.False(torchSound.isPlaying);
	}

	[Fact]
	public void ReachingTheEndRecordsTheScoreAndOpensScoring()
	{
		Open("Level01", 0.1f);
		Do("place Player 77 0");
		Runtime.Run(2);
		Assert.False(Player.active);
		// Placed at 77 and run for 2 s, he reaches the end and the score is recorded as 79 m.
		Assert.Equal(79, ApplicationManager.Instance.lastScoreMeters);
		Assert.False(ApplicationManager.Instance.lastScorePlayerDied);
		Runtime.Run(2.5f);
		// The scoring scene does not open until more than 4.5 s after arrival, so Until waits for
		// it.
		Assert.Equal("Level01", Runtime.SceneName);
		Until("Scoring");
		Assert.NotNull(Program.Find("ImageWon"));
	}

	[Fact]
	public void PauseStopsTimeUntilResumedEvenFromTheBackground()
	{
		Open("Level01", 1);
		AudioSource music = Get<AudioSource>("LevelManager");
		Do("touch 1500 500", "click Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.False(music.isPlaying);
		Assert.NotNull(Program.Find("PauseScreen"));
		float x = Player.transform.position.x;
		Do("lift", "touch 1500 500");
		// Touches are ignored while paused, so the arm does not move.
		Assert.False(Player.fingerRightMoveArm);
		Do("lift", "click Resume");
		Assert.Null(Program.Find("PauseScreen"));
		Runtime.Run(0.1f);
		// Time scale ramps back: partway after 6 frames, full after 24.
		Assert.InRange(Time.timeScale, 0.1f, 0.99f);
		Runtime.Run(0.3f);
		Assert.Equal(1, Time.timeScale);
		Assert.True(music.isPlaying);
		Assert.True(Player.transform.position.x > x);

		Do("background", "foreground");
		// Going to the background and back keeps the game paused rather than resuming it.
		Assert.True(LevelManager.Instance.Paused);
		Do("click Home");
		// Leaving through Home sets time scale back to 1 before the menu opens.
		Assert.Equal(1, Time.timeScale);
		Until("Home");
	}

	[Fact]
	public void ReplayGivesAFreshLevelWithOnlyTheNewPlayersTouchHandlers()
	{
		Open("Level01", 0.1f);
		Open("Scoring", 0.1f);
		Do("click Replay");
		Until("Loading");
		Assert.Equal("level01", SceneLoader.sceneToPreload);
		Until("Level01");
		// Exactly one finger-down handler, owned by the new Player; a handler left by the old
		// player would make the list hold two.
		Assert.Same(Player, Assert.Single(LeanTouch.OnFingerDown.GetInvocationList()).Target);
	}

	[Fact]
	public void TheAmbientSoundFadesBetweenItsDistances()
	{
		Open("Level01", 0.1f);
		AudioSource sound = Get<AudioSource>("AmbientSound");
		// Space keeps him from walking, so each placement stays where it was put.
		Do("press space");
		float[] volumes = new float[3];
		float[] places = { 31.5f, 36, 40 };
		for (int i = 0; i < 3; i++)
		{
			Do("place Player " + places[i] + " 0");
			// One frame lets the sound read the new position before its volume is checked.
			Runtime.Step();
			volumes[i] = sound.volume;
		}
		// Full volume at 31.5, half at 36 and silent at 40.
		Assert.Equal(new[] { 1, 0.5f, 0 }, volumes);
	}
}
