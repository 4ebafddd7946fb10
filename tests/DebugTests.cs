/*
 * Checks the debug switches, the animation test scene, the editor mode and two maths helpers by
 * opening scenes with Play's helpers and stepping the runtime frame by frame. The debug flags and
 * Runtime.EditMode are static and outlive a test, so each test that sets them clears them in a
 * finally block and then reopens a scene to show the normal behaviour is back.
 */
using Spriter2UnityDX;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class DebugTests
{
	[Fact]
	public void DebugTogglesShowTheFpsTheBoundsAndSleepingMonsters()
	{
		try
		{
			Scenes.DebugToggles = true;
			Open("Home");
			ApplicationManager.Instance.debug = true;
			// The flag is set on the instance made by the first opening, and Home is opened again
			// so the rebuilt scene sees it.
			Open("Home");
			Text label = Get<Text>("FpsLabel");
			// The runtime steps exactly 1/60 s per frame and its Screen reports 96 dpi, so the
			// first reading is exact.
			Assert.Equal("FPS - 60.00    -    DPI : 96", label.text);
			label.text = "";
			// Run(0.4) is 24 frames and Run(0.2) 12 more, so the label is rewritten somewhere
			// between 0.4 and 0.6 s after being cleared.
			Runtime.Run(0.4f);
			Assert.Equal("", label.text);
			Runtime.Run(0.2f);
			Assert.StartsWith("FPS - ", label.text);

			Open("Level01");
			Assert.Equal(1, Get<SpriteRenderer>("StartPoint").color.a);
			Spider spider = Get<Spider>("Spider");
			Assert.True(spider.Sprite.GetComponent<EntityRenderer>().enabled);
			Assert.True(spider.ContactCollider.GetComponent<SpriteRenderer>().enabled);
		}
		finally
		{
			// Reset even when an assert fails, or every later test would run with debug views on.
			Scenes.DebugToggles = false;
			ApplicationManager.Instance.debug = false;
		}
		Open("Home");
		Assert.Null(Program.Find("DebugView"));
		Open("Level01");
		Assert.Equal(0, Get<SpriteRenderer>("EndPoint").color.a);
		Assert.False(Get<Spider>("Spider").Sprite.GetComponent<EntityRenderer>().enabled);
	}

	[Fact]
	public void AnimationTestButtonsPlayTheirStates()
	{
		Open("AnimationTest");
		Assert.Equal(0, Get<UnityEngine.UI.RawImage>("Canvas").color.a);
		Blob blob = Get<Blob>("Blob");
		// Parallel arrays: clicking buttons[i] must leave the blob in states[i].
		string[] buttons = { "Walk", "Attack", "Blob idle", "Blob attack", "Blob vanish", "Death" };
		string[] states = { "walk", "attack", "idle01", "attack", "vanish", "die" };
		for (int i = 0; i < buttons.Length; i++)
		{
			Do("click " + buttons[i]);
			Assert.Equal(states[i], blob.animator.state);
			Assert.True(blob.animator.enabled);
			// Only Death activates and plays the particles, and each other button turns them off
			// again.
			Assert.Equal(buttons[i] == "Death", blob.particles.gameObject.activeSelf);
			Assert.Equal(buttons[i] == "Death", blob.particles.isPlaying);
		}

		Animator hector = Get<Animator>("Hector");
		EntityRenderer renderer = hector.GetComponent<EntityRenderer>();
		buttons = new[] { "walk", "idle", "walk left", "idle left", "death" };
		states = new[] { "walk_d", "idle_d", "walk_g", "idle_g", "death" };
		for (int i = 0; i < buttons.Length; i++)
		{
			Do("click Hector " + buttons[i]);
			Assert.Equal(states[i], hector.state);
			// A click leaves Hector transparent for the frame, and one Step later he is opaque.
			Assert.Equal(0, renderer.Color.a);
			Runtime.Step();
			Assert.Equal(1, renderer.Color.a);
		}

		float x = Program.Find("MonsterTestSpeed").transform.position.x;
		Runtime.Run(1);
		// The speed test monster moves left one unit over the 60 frames of Run(1).
		Assert.Equal(x - 1, Program.Find("MonsterTestSpeed").transform.position.x, 3);
	}

	[Fact]
	public void TheEditorRunsOnlyItsOwnBehaviours()
	{
		try
		{
			// In edit mode only [ExecuteInEditMode] behaviours run and the runtime skips triggers
			// and coroutines, so the player stays where it was placed.
			Runtime.EditMode = true;
			Open("Level01", 0.1f);
			Assert.False(Application.isPlaying);
			Do("place Player 20 0");
			Runtime.Run(2);
			Assert.Equal(20, Program.Find("Player").transform.position.x);
			Assert.InRange(Program.Find("Camera").transform.position.x, 21, 22);
			Assert.Equal(5, Get<Camera>("Camera").orthographicSize);
			// Parallax at half speed: -20 * 0.5 = -10.
			Assert.Equal(-10, Program.Find("Layer2").transform.position.x, 3);

			Open("Home", 0.1f);
			RectTransform play = (RectTransform)Program.Find("Play").transform;
			// 1920 is the screen width reported by the runtime.
			Assert.Equal(1920f / 2208, play.localScale.x, 3);
			Assert.Equal(new Vector2(0, -100), play.anchoredPosition);
			RectTransform background = (RectTransform)Program.Find("Background").transform;
			Assert.Equal(0.5164627f * 1920 / 1104, background.localScale.x, 3);
		}
		finally
		{
			Runtime.EditMode = false;
		}
		Open("Home", 0.1f);
		// When playing, the offset is scaled by screen height: -100 * 1080 / 621 ≈ -173.9, while
		// in edit mode it stayed -100.
		Assert.Equal(-100 * 1080 / 621f, ((RectTransform)Program.Find("Play").transform).anchoredPosition.y, 2);
	}

	[Fact]
	public void MathAndScreenUtilitiesGiveTheirStatedValues()
	{
		Assert.Equal(Mathf.PI / 4, MathUtil.AngleBetweenPointsInRadians(new Vector2(1, 1), new Vector2(3, 3)), 5);
		Assert.Equal(-90, MathUtil.AngleBetweenPointsInDegrees(new Vector2(0, 0), new Vector2(0, -2)), 3);
		// Atan2 of (0, -1) gives +π, so the angle is 180 rather than -180.
		Assert.Equal(180, MathUtil.AngleBetweenPointsInDegrees(new Vector2(0, 0), new Vector2(-1, 0)), 3);
		// The diagonal of 1920 × 1080 is √4852800 ≈ 2202.9 pixels, divided by 96 dpi.
		Assert.Equal(2202.9f / 96, ScreenUtil.getScreenInches(), 2);
		Assert.Equal(10, ScreenUtil.convertValueBetweenScreens(5, 10, 5), 5);
	}
}
