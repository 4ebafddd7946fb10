/*
 * Walks through the menu scenes (Start, Home, Help, Credits, Loading, Intro, Scoring and Outro),
 * clicking buttons with Do and waiting for scenes with Until. Many checks depend on fade timing: a
 * click starts a fade and the scene changes only after it. The manager and background sound player
 * stay alive across scenes, so the music checks read that shared player.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void StartOpensHomeWhichFadesInWithTheHomeMusic()
	{
		// A sound player left from an earlier test is stopped so Home has to start its music from
		// the beginning.
		GameObject.FindGameObjectWithTag("BackGroundSoundPlayer")?.GetComponent<BackgroundSoundPlayer>().Stop();
		Open("Start");
		Assert.Equal("Start", Runtime.SceneName);
		Until("Home");
		RawImage black = Get<ScreenFader>("ScreenFader").BlackScreen;
		// On arrival Home is still mostly black and its music quiet; 1.1 s later both fades have
		// finished.
		Assert.InRange(black.color.a, 0.7f, 1);
		Assert.Equal("Music_Home", Music.clip.name);
		Assert.InRange(Music.volume, 0, 0.5f);
		Runtime.Run(1.1f);
		Assert.Equal(0, black.color.a);
		Assert.Equal(1, Music.volume);
		Assert.True(Music.isPlaying);
	}

	[Fact]
	public void HelpStepsThroughItsImagesAndReturnsHomeWithTheMusicGoingOn()
	{
		Open("Home", 1);
		Do("click Help");
		Runtime.Run(0.5f);
		// Half a second after the click the fade is still running, so the scene is still Home.
		Assert.Equal("Home", Runtime.SceneName);
		Until("Help");
		string[] images = { "Image2", "Image3" };
		Do("click Next");
		Runtime.Run(1.1f);
		Assert.Equal(new[] { 1f, 0f }, images.Select(Alpha));
		Do("click Next");
		Runtime.Run(1.1f);
		Assert.Equal(new[] { 1f, 1f }, images.Select(Alpha));
		Do("click Next");
		Runtime.Run(1.1f);
		// The third Next hides images 2 and 3 again and leaves Image1 showing.
		Assert.Equal(new[] { 0f, 0f }, images.Select(Alpha));
		Assert.Equal(1, Alpha("Image1"));
		Do("click Home");
		Until("Home");
		Assert.Equal("Music_Home", Music.clip.name);
		Assert.Equal(1, Music.volume);
	}

	[Fact]
	public void CreditsOpensTheSocialPageAndReturnsHome()
	{
		Open("Home", 1);
		Do("click Credits");
		Until("Credits");
		// The page is opened through Application.OpenURL, which prints the address, so the
		// captured console output is checked instead.
		Assert.Contains("https://social.example/game-page/", Printed("click Facebook"));
		Do("click Home");
		Until("Home");
	}

	[Fact]
	public void EscapeQuits()
	{
		Open("Home", 0.1f);
		Assert.False(Runtime.Quitting);
		Do("press escape");
		// Escape calls Application.Quit, which only sets Runtime.Quitting.
		Assert.True(Runtime.Quitting);
	}

	[Fact]
	public void ManagersLiveOnAndEachSceneFindsItsOwnFader()
	{
		Open("Home", 1.1f);
		ApplicationManager manager = ApplicationManager.Instance;
		ScreenFader homeFader = manager.screenFader;
		Do("click Credits");
		Until("Credits");
		Assert.Same(manager, ApplicationManager.Instance);
		string[] lines = Program.Look().Split('\n');
		// After a scene change there is still exactly one manager and one sound player, not a
		// second copy made by the new scene.
		Assert.Single(lines, line => line.StartsWith("ApplicationManager "));
		Assert.Single(lines, line => line.StartsWith("BackgroundSoundPlayer "));
		// The Home fader is destroyed with its scene, and Unity's Object tests false once
		// destroyed.
		Assert.False(homeFader);
		Assert.Same(Get<ScreenFader>("ScreenFader"), manager.screenFader);
	}

	[Fact]
	public void LoadingPreloadsTheNextSceneThenFadesOutAndOpensIt()
	{
		Open("Home", 1);
		Do("click Play");
		Until("Loading");
		Assert.Equal("Intro", SceneLoader.sceneToPreload);
		AudioSource sound = Get<AudioSource>("SceneLoader");
		Assert.True(sound.isPlaying);
		Runtime.Run(0.9f);
		// The background load has not begun by 0.9 s but has started by 1.1 s.
		Assert.False(Application.isLoadingLevel);
		Runtime.Run(0.2f);
		Assert.True(Application.isLoadingLevel);
		Runtime.Run(1.6f);
		Assert.Equal(0, sound.volume);
		// Within 1.6 s more, the loading sound has faded to silence and the screen is fully black.
		Assert.Equal(1, Get<ScreenFader>("ScreenFader").BlackScreen.color.a);
		Runtime.Run(0.8f);
		// The scene is still Loading after 0.8 s more and switches to Intro within the next 0.2 s.
		Assert.Equal("Loading", Runtime.SceneName);
		Runtime.Run(0.2f);
		Assert.Equal("Intro", Runtime.SceneName);
	}

	[Fact]
	public void IntroShowsItsSlidesThenOpensTheHeldLevel()
	{
		Open("Intro");
		// Intro was opened directly, so its music is started by hand as Home would have done.
		ApplicationManager.Instance.backgroundSoundPlayer.PlayHomeIntroMusic();
		// Intro starts loading the level as soon as it opens.
		Assert.True(Application.isLoadingLevel);
		Assert.Equal(0, Alpha("Skip"));
		Runtime.Run(1.2f);
		// Skip is hidden at first and fully shown within 1.2 s.
		Assert.Equal(1, Alpha("Skip"));
		for (int i = 2; i <= 4; i++)
		{
			Do("click Next");
			Runtime.Run(1.1f);
			Assert.Equal(1, Alpha("Image" + i));
		}
		Assert.Null(Program.Find("Next"));
		// After the last slide, Next and Skip are removed, leaving Play.
		Assert.Null(Program.Find("Skip"));
		Do("click Play");
		Runtime.Run(0.9f);
		Assert.Equal("Intro", Runtime.SceneName);
		// Play stops the music at once, but the level opens only after the fade.
		Assert.False(Music.isPlaying);
		Until("Level01");
		Runtime.Run(0.5f);
		Assert.Equal("Level01", Runtime.SceneName);
	}

	[Fact]
	public void ScoringShowsTheLastScoreAndGoesToOutro()
	{
		Open("Home");
		// The arguments are the monsters killed, the meters reached and whether the player died,
		// as the labels below show.
		ApplicationManager.Instance.SetScore(3, 42, false);
		Open("Scoring", 0.1f);
		Assert.Equal("3", Get<Text>("LabelNbMonsters").text);
		Assert.Equal("42 m", Get<Text>("LabelNbMeters").text);
		Assert.NotNull(Program.Find("ImageWon"));
		Assert.Null(Program.Find("ImageLost"));
		Assert.Equal("Music_Victory", Music.clip.name);

		ApplicationManager.Instance.SetScore(0, 7, true);
		Open("Scoring", 0.1f);
		Assert.Null(Program.Find("ImageWon"));
		Assert.NotNull(Program.Find("ImageLost"));
		// A lost run shows the lost image and plays the end music instead of the victory music.
		Assert.Equal("Music_End", Music.clip.name);
		Do("click Home");
		// From Scoring, Home goes to Outro first.
		Until("Outro");
	}

	[Fact]
	public void OutroFadesTheMusicOutAndHomeStartsItsOwnAgain()
	{
		Open("Outro");
		ApplicationManager.Instance.backgroundSoundPlayer.PlayEndMusicWon();
		Runtime.Run(1);
		Assert.Contains("https://social.example/game-page/", Printed("click Facebook"));
		Do("click Home");
		Runtime.Run(0.8f);
		// Home from Outro fades the music out within 0.8 s before leaving.
		Assert.False(Music.isPlaying);
		Until("Home");
		Assert.Equal("Music_Home", Music.clip.name);
		// Home then starts its own music again from a low volume.
		Assert.InRange(Music.volume, 0, 0.5f);
	}
}
