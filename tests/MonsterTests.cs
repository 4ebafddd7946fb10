/*
 * Checks how Level01's monsters wake, move, attack, die and kill Hector, driving the game only
 * through the static Play helpers. Each test opens or reopens the level, places the player with
 * console commands, steps frames and then asserts on monster state, animations, sounds, rendering
 * and score. Meet and RunWhile hold the shared setup and the bounded frame loops. Frame counts
 * assume 60 steps per second.
 */
using System.Collections.Generic;
using System.Linq;
using Spriter2UnityDX;
using SpriterDotNetUnity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MonsterTests
{
	/// <summary>
	/// Tests compare this x before and after running frames to tell whether the sprite has moved.
	/// </summary>
	static float X(Monster __monster)
	{
		return __monster.Sprite.transform.position.x;
	}

	/// <summary>
	/// Opens Level01 and puts Hector at x, one frame before the monster meets him.
	/// </summary>
	static T Meet<T>(string __monster, float __x)
	{
		Open("Level01", 0.1f);
		T monster = Get<T>(__monster);
		// The float is concatenated into the command text; Play's static constructor sets the
		// invariant culture, so 19.7 is written with a dot.
		Do("place Player " + __x + " 0");
		Runtime.Step();
		return monster;
	}

	static void RunWhile(System.Func<bool> __condition, float __seconds)
	{
		// The condition is checked before every step, so at most seconds * 60 frames run (60 for
		// one second). If the condition never turns false the loop just ends, which is why callers
		// assert afterwards.
		for (int i = 0; i < __seconds * 60 && __condition(); i++) Runtime.Step();
	}

	[Fact]
	public void EnteringAContactColliderWakesItsMonster()
	{
		Open("Level01", 0.1f);
		Spider spider = Get<Spider>("Spider");
		EntityRenderer renderer = spider.Sprite.GetComponent<EntityRenderer>();
		Do("press space", "place Player 3.5 0");
		Runtime.Step();
		Assert.False(spider.alive);
		Assert.False(renderer.enabled);
		// At 3.5 the spider stays asleep and unrendered; the small move to 3.7 enters its contact
		// collider, and it wakes on the next step.
		Do("place Player 3.7 0");
		Runtime.Step();
		Assert.True(spider.alive);
		Assert.True(renderer.enabled);
		Assert.Equal("walk", spider.animator.state);
	}

	[Fact]
	public void TheSpiderFreezesBeforeAttackingFromTheRightButNotFromTheLeft()
	{
		Spider spider = Meet<Spider>("Spider", 8);
		float x = X(spider);
		RunWhile(() => spider.GetPlayerDistanceX() >= spider.DistanceToAttack, 1);
		Assert.True(X(spider) < x - 0.5f);
		// Once in range the animator and sound stop. The attack comes after about one second:
		// still "walk" at 0.9 s, "attack" at 1.1 s.
		Runtime.Step();
		Assert.False(spider.animator.enabled);
		Assert.False(spider.GetComponent<AudioSource>().isPlaying);
		Runtime.Run(0.9f);
		Assert.Equal("walk", spider.animator.state);
		Runtime.Run(0.2f);
		Assert.Equal("attack", spider.animator.state);

		// Out of range before the wait ends, then back in: the wait starts over.
		spider = Meet<Spider>("Spider", 8);
		Do("press space");
		RunWhile(() => spider.GetPlayerDistanceX() >= spider.DistanceToAttack, 1);
		Runtime.Run(0.5f);
		// Leaving range after only 0.5 s of waiting and coming back must cost a full 0.9 to 1.1 s
		// wait again, not just the remaining half second.
		Do("place Player " + (X(spider) - 8) + " 0");
		RunWhile(() => spider.GetPlayerDistanceX() >= spider.DistanceToAttack, 3);
		Runtime.Run(0.9f);
		Assert.Equal("walk", spider.animator.state);
		Runtime.Run(0.2f);
		Assert.Equal("attack", spider.animator.state);

		// From this start the spider goes straight from walking to attacking at 3 to 3.5 units,
		// with its animator still enabled, so there is no freeze.
		spider = Meet<Spider>("Spider", 18);
		Assert.Equal("walk", spider.animator.state);
		RunWhile(() => spider.animator.state == "walk", 1);
		Assert.Equal("attack", spider.animator.state);
		Assert.InRange(spider.GetPlayerDistanceX(), 3, 3.5f);
		Assert.True(spider.animator.enabled);
	}

	[Fact]
	public void TheToroSpiderWaitsThenCharges()
	{
		Spider toro = Meet<Spider>("ToroSpider", 19.7f);
		float x = X(toro);
		// For one second the toro must not move at all. It charges only once Hector is inside
		// ToroDistanceToStart, covering more than one unit in 0.5 s.
		Runtime.Run(1);
		Assert.True(toro.alive);
		Assert.Equal(x, X(toro));
		RunWhile(() => toro.GetPlayerDistanceX() >= toro.ToroDistanceToStart, 2);
		Runtime.Run(0.5f);
		Assert.True(X(toro) < x - 1);
		Assert.Equal("walk", toro.animator.state);
		Assert.Equal("Sound_SpiderMove", toro.GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void TheBatFliesAtHimBobbingAndSleepsOncePastAndFar()
	{
		Open("Level01", 0.1f);
		Bat bat = Get<Bat>("Bat");
		Do("press space", "place Player 29.7 0");
		float x = X(bat);
		List<float> heights = new List<float>();
		// Sixty frames of heights: a spread above 0.5 shows bobbing. The x check rounds to one
		// decimal place.
		for (int i = 0; i < 60; i++)
		{
			Runtime.Step();
			heights.Add(bat.Sprite.transform.position.y);
		}
		Assert.Equal(x - 2.5f, X(bat), 1);
		Assert.True(heights.Max() - heights.Min() > 0.5f);
		AudioSource sound = bat.GetComponent<AudioSource>();
		Assert.Equal("Sound_BatFly", sound.clip.name);
		Assert.True(sound.isPlaying);

		// Nine units past, the bat is still awake; at 10.5 it sleeps, which stops its sound and
		// hides its renderer.
		Do("place Player " + (X(bat) + 9) + " 0");
		Runtime.Step();
		Assert.True(bat.alive);
		Do("place Player " + (X(bat) + 10.5f) + " 0");
		Runtime.Step();
		Assert.False(bat.alive);
		Assert.False(sound.isPlaying);
		Assert.False(bat.Sprite.GetComponent<EntityRenderer>().enabled);
	}

	[Fact]
	public void TheBlobHidesAttacksAndVanishesKillingOnlyWhenShown()
	{
		Open("Level01", 0.1f);
		Blob blob = Get<Blob>("Blob");
		SpriterAnimator animator = blob.Sprite.GetComponent<SpriterDotNetBehaviour>().Animator;
		Do("press space", "place Player 55 0");
		Runtime.Step();
		Do("place Player 53.2 0");
		Runtime.Run(0.1f);
		Assert.True(blob.alive);
		Do("place Player 52.8 0");

		List<string> animations = new List<string> { animator.CurrentAnimation };
		bool aliveAt3s = false;
		// Only changes of animation are recorded. The loop also stops when Hector's death leaves
		// Level01; frame 180 records whether he was still alive at three seconds.
		for (int i = 0; i < 600 && Runtime.SceneName == "Level01"; i++)
		{
			Runtime.Step();
			if (animations.Last() != animator.CurrentAnimation) animations.Add(animator.CurrentAnimation);
			if (i == 3 * 60) aliveAt3s = !Player.dead;
		}
		Assert.True(aliveAt3s);
		Assert.True(Player.dead);
		Assert.Equal(new[] { "idle01", "attack", "idle02", "vanish", "idle01" }, animations.Take(5));
	}

	[Fact]
	public void TheSpectreMayVanishAndComeBackOnHisLeftHarmlessUntilVisible()
	{
		Spectre spectre = null;
		// Each seed makes the spectre's random choice repeatable. Seeds are tried until one makes
		// it vanish within three seconds.
		for (int seed = 0; seed < 20 && (spectre == null || spectre.visible); seed++)
		{
			Random.InitState(seed);
			spectre = Meet<Spectre>("Spectre", 55.5f);
			RunWhile(() => spectre.visible && !Player.dead, 3);
		}
		Assert.True(spectre.GetPlayerDistanceX() < spectre.DistanceToDisappearOrNot);
		// While the finger is down the spectre fades to alpha 0. After reappearing on Hector's
		// left it has not killed him, and it attacks once the finger is lifted.
		Do("touch 1500 500");
		Runtime.Run(1.05f);
		Assert.Equal(0, spectre.alpha);
		RunWhile(() => !spectre.visible, 3);
		Assert.True(spectre.alive);
		Assert.False(Player.dead);
		Assert.True(X(spectre) < Player.transform.position.x);
		Do("lift");
		RunWhile(() => spectre.GetPlayerDistanceX() >= spectre.DistanceToAttack, 2);
		Runtime.Step();
		Assert.Equal("attack", spectre.Sprite.GetComponent<SpriterDotNetBehaviour>().Animator.CurrentAnimation);
	}

	[Fact]
	public void TheTorchKillsWhatItTouchesWhileAFingerIsDown()
	{
		Open("Level01", 0.1f);
		Spider spider = Get<Spider>("Spider");
		// Holding a touch while walking into the spider kills it. The test then checks the death
		// sound, the particles, the 0.4 s fade to alpha 0 and the kill counter "1".
		Do("touch 1500 500", "place Player 8 0");
		Runtime.Step();
		RunWhile(() => spider.alive, 3);
		Assert.False(spider.alive);
		Runtime.Step();
		Assert.Equal("Sound_MonsterDeath", spider.GetComponent<AudioSource>().lastPlayed.name);
		Assert.True(spider.particles.isPlaying);
		Runtime.Run(0.4f);
		Assert.Equal(0, spider.Sprite.GetComponent<EntityRenderer>().Color.a);
		Assert.Equal("1", Get<Text>("NbMonstersKilled").text);

		Spider toro = Get<Spider>("ToroSpider");
		// The first touch is lifted before the new one so the toro is also killed before it
		// reaches him, raising the count to 2.
		Do("lift", "touch 300 300", "place Player 31 0");
		Runtime.Step();
		RunWhile(() => toro.alive, 2);
		Assert.False(toro.alive);
		Assert.False(Player.dead);
		Assert.Equal(2, LevelManager.Instance.NbMonstersKilled);
	}

	[Fact]
	public void AMonsterTouchingHimKillsHimAndScoringShowsTheLoss()
	{
		Meet<Spider>("Spider", 8);
		// The player's second AudioSource plays his death sound. His x stays fixed for 2.5 s, and
		// Scoring shows it floored in metres with no monsters killed.
		RunWhile(() => !Player.dead, 5);
		Assert.True(Player.dead);
		Assert.Equal("death", Player.animator.state);
		Assert.Equal("Sound_HectorDeath", Player.GetComponents<AudioSource>()[1].lastPlayed.name);
		float x = Player.transform.position.x;
		Runtime.Run(2.5f);
		Assert.Equal(x, Player.transform.position.x);
		Assert.True(ApplicationManager.Instance.lastScorePlayerDied);
		Until("Scoring");
		Assert.NotNull(Program.Find("ImageLost"));
		Assert.Equal(Mathf.Floor(x) + " m", Get<Text>("LabelNbMeters").text);
		Assert.Equal("0", Get<Text>("LabelNbMonsters").text);
	}
}
