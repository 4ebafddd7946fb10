/*
 * Builds each menu scene, and the objects every scene shares, from a few helpers: Make for plain
 * objects, UI, Canvas, Picture, Label and Button for the interface, Clip, Clips and Sound for
 * blank audio, and Box for colliders. Each scene method starts with Managers, then creates its
 * screen script and hands it the images, labels and button callbacks it uses. A button is wired by
 * passing a method of the screen script, which is added as the button's click listener.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code: each method creates a scene's objects and sets their fields,
/// as the scene file does in Unity. Art is blank: clips are blank, images plain colours.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// The inspector's debug toggles (--debug).
	/// </summary>
	public static bool DebugToggles;

	//---- MENUS ------------------------------------//

	public static void Start()
	{
		// The Start scene has no screen fader.
		Managers(false);
		Make("StartScreen").AddComponent<StartScreen>();
	}

	public static void Home()
	{
		Managers();
		HomeScreen home = Make("HomeScreen").AddComponent<HomeScreen>();
		Transform canvas = Canvas("UI");
		// This background is sized 1104 by 621 and serves as the reference of ButtonsContainer.
		Image background = Picture("Background", canvas);
		background.gameObject.AddComponent<ImageScaller>();
		((RectTransform)background.transform).sizeDelta = new Vector2(1104, 621);
		GameObject container = UI("ButtonsContainer", canvas);
		container.AddComponent<ButtonsContainer>().reference = (RectTransform)background.transform;
		// The three buttons sit in the container, each with a ButtonScaller.
		Button("Play", container.transform, home.Button_Play, 0, -100).gameObject.AddComponent<ButtonScaller>();
		Button("Credits", container.transform, home.Button_Credits, -300, -250).gameObject.AddComponent<ButtonScaller>();
		Button("Help", container.transform, home.Button_Help, 300, -250).gameObject.AddComponent<ButtonScaller>();
		// The debug view sits near the top-left corner at (-800, 500), with an FPS label.
		DebugView debugView = UI("DebugView", canvas, -800, 500).AddComponent<DebugView>();
		debugView.FpsLabel = Label("FpsLabel", debugView.transform);
		Picture("Guide", canvas).gameObject.AddComponent<ForceHideGameobject>();
	}

	public static void Help()
	{
		Managers();
		HelpScreen help = Make("HelpScreen").AddComponent<HelpScreen>();
		Transform canvas = Canvas("UI");
		// Image1 starts opaque; Image2 and Image3 start at alpha 0.
		help.image1 = Picture("Image1", canvas);
		help.image2 = Picture("Image2", canvas, 0);
		help.image3 = Picture("Image3", canvas, 0);
		Button("Next", canvas, help.ButtonNext, 700, -450);
		Button("Home", canvas, help.ButtonHome, -700, -450);
	}

	public static void Credits()
	{
		Managers();
		CreditsScreen credits = Make("CreditsScreen").AddComponent<CreditsScreen>();
		HomeAndFacebook(credits.LoadHome, credits.Button_Facebook);
	}

	public static void Outro()
	{
		Managers();
		OutroScreen outro = Make("OutroScreen").AddComponent<OutroScreen>();
		HomeAndFacebook(outro.Button_Home, outro.Button_Facebook);
	}

	/// <summary>
	/// Credits and Outro: a background with the Home and Facebook buttons.
	/// </summary>
	static void HomeAndFacebook(Action __home, Action __facebook)
	{
		Transform canvas = Canvas("UI");
		Picture("Background", canvas);
		Button("Home", canvas, __home, -700, -450);
		Button("Facebook", canvas, __facebook, 700, -450);
	}

	public static void Loading()
	{
		Managers();
		GameObject loader = Make("SceneLoader");
		loader.AddComponent<SceneLoader>();
		// The loading sound is a 4 s looping clip on the loader's object.
		Sound(loader, "Sound_Loading", 4, true);
	}

	public static void Intro()
	{
		Managers();
		IntroductionScreen intro = Make("IntroductionScreen").AddComponent<IntroductionScreen>();
		Transform canvas = Canvas("UI");
		intro.images = new Image[4];
		for (int i = 0; i < intro.images.Length; i++)
			intro.images[i] = Picture("Image" + (i + 1), canvas, i == 0 ? 1 : 0);
		intro.ButtonSkip = Button("Skip", canvas, intro.Button_Skip, 700, 450).gameObject;
		// The Skip image is fully transparent but keeps its Button, so a click still reaches
		// Button_Skip.
		intro.ButtonSkip.GetComponent<Image>().color = new Color(1, 1, 1, 0);
		// Next and Play share the same spot, (700, -450).
		intro.ButtonNext = Button("Next", canvas, intro.Button_Next, 700, -450).gameObject;
		intro.ButtonPlay = Button("Play", canvas, intro.Button_Play, 700, -450).gameObject;
	}

	public static void Scoring()
	{
		Managers();
		ScoringScreen scoring = Make("ScoringScreen").AddComponent<ScoringScreen>();
		Transform canvas = Canvas("UI");
		scoring.ImageWon = Picture("ImageWon", canvas);
		scoring.ImageLost = Picture("ImageLost", canvas);
		scoring.LabelNbMonsters = Label("LabelNbMonsters", canvas);
		scoring.LabelNbMeters = Label("LabelNbMeters", canvas);
		Button("Home", canvas, scoring.Button_Home, -700, -450);
		Button("Replay", canvas, scoring.Button_Replay, 700, -450);
	}

	//---- SHARED BY EVERY SCENE ------------------------------------//

	/// <summary>
	/// The first scene's managers live on; PermanentGameObject destroys the later copies.
	/// </summary>
	static void Managers(bool __fader = true, bool __blackAtStart = true)
	{
		GameObject app = Make("ApplicationManager");
		app.AddComponent<PermanentGameObject>().objectId = "ApplicationManager";
		// ApplicationManager gets the --debug flag.
		app.AddComponent<ApplicationManager>().debug = DebugToggles;

		// The tag is spelled "BackGroundSoundPlayer", with a capital G, unlike the object's name;
		// a tag lookup must use that spelling.
		GameObject music = Make("BackgroundSoundPlayer", null, 0, 0, "BackGroundSoundPlayer");
		music.AddComponent<PermanentGameObject>().objectId = "BackgroundSoundPlayer";
		// The source loops but gets no clip here; the three 60 s clips go to
		// BackgroundSoundPlayer.
		music.AddComponent<AudioSource>().loop = true;
		BackgroundSoundPlayer player = music.AddComponent<BackgroundSoundPlayer>();
		player.Music_Home = Clip("Music_Home", 60);
		player.Music_End = Clip("Music_End", 60);
		player.Music_Victory = Clip("Music_Victory", 60);

		// With false, as Start passes, the managers stop here without a fader.
		if (!__fader) return;
		GameObject fader = Make("ScreenFader", null, 0, 0, "ScreenFader");
		ScreenFader screenFader = fader.AddComponent<ScreenFader>();
		screenFader.BlackAtStart = __blackAtStart;
		// The fader's canvas is its child, and the canvas's RawImage is the black screen.
		Transform canvas = Canvas("Canvas", fader.transform);
		screenFader.BlackScreen = canvas.gameObject.AddComponent<RawImage>();
	}

	//---- BUILDING BLOCKS ------------------------------------//

	static GameObject Make(string __name, Transform __parent = null, float __x = 0, float __y = 0, string __tag = "Untagged")
	{
		GameObject go = new GameObject(__name);
		go.tag = __tag;
		// The parent is set first, then localPosition, so x and y are relative to the parent:
		// Make("Head", body, 0, 0.8f) is 0.8 above Hector.
		go.transform.SetParent(__parent);
		go.transform.localPosition = new Vector3(__x, __y);
		return go;
	}

	static GameObject UI(string __name, Transform __parent, float __x = 0, float __y = 0)
	{
		// Passing typeof(RectTransform) makes the transform a RectTransform, which the cast below
		// needs.
		GameObject go = new GameObject(__name, typeof(RectTransform));
		go.transform.SetParent(__parent);
		((RectTransform)go.transform).anchoredPosition = new Vector2(__x, __y);
		return go;
	}

	static Transform Canvas(string __name, Transform __parent = null)
	{
		GameObject go = UI(__name, __parent);
		go.AddComponent<Canvas>();
		return go.transform;
	}

	static Image Picture(string __name, Transform __parent, float __alpha = 1)
	{
		Image image = UI(__name, __parent).AddComponent<Image>();
		// Alpha 1 is opaque white; 0 keeps the image in the scene but invisible.
		image.color = new Color(1, 1, 1, __alpha);
		return image;
	}

	static Text Label(string __name, Transform __parent, string __text = "")
	{
		Text text = UI(__name, __parent).AddComponent<Text>();
		text.text = __text;
		return text;
	}

	/// <summary>
	/// A UIButtonPrefab: an image, a button that calls the method, a label and its shadow.
	/// </summary>
	static Button Button(string __name, Transform __parent, Action __onClick, float __x = 0, float __y = 0)
	{
		GameObject go = UI(__name, __parent, __x, __y);
		go.AddComponent<Image>();
		Button button = go.AddComponent<Button>();
		button.onClick.AddListener(__onClick);
		UIButtonPrefab prefab = go.AddComponent<UIButtonPrefab>();
		// The caption is the button's name, the same name the console's click command looks for.
		prefab.label = __name;
		// The shadow label is made first, so it comes before the label among the children.
		prefab.labelShadowGO = Label("LabelShadow", go.transform);
		prefab.labelGO = Label("Label", go.transform);
		return button;
	}

	static AudioClip Clip(string __name, float __seconds = 1)
	{
		// Mono at 44.1 kHz, so the sample count is the seconds times 44100, truncated: 0.3 s gives
		// 13230 samples and 60 s gives 2646000.
		return AudioClip.Create(__name, (int)(__seconds * 44100), 1, 44100, false);
	}

	static AudioClip[] Clips(string __name, int __count)
	{
		AudioClip[] clips = new AudioClip[__count];
		// Names are numbered from 1, so Clips("Sound_Torch", 3) gives Sound_Torch1 to
		// Sound_Torch3, each 0.3 s long.
		for (int i = 0; i < __count; i++) clips[i] = Clip(__name + (i + 1), 0.3f);
		return clips;
	}

	static AudioSource Sound(GameObject __go, string __clip = null, float __seconds = 1, bool __loop = false)
	{
		AudioSource source = __go.AddComponent<AudioSource>();
		// With no name, the source has no clip.
		source.clip = __clip == null ? null : Clip(__clip, __seconds);
		source.loop = __loop;
		return source;
	}

	static BoxCollider2D Box(GameObject __go, float __width, float __height)
	{
		BoxCollider2D box = __go.AddComponent<BoxCollider2D>();
		// Only the size is set, so the box stays centred on its object.
		box.size = new Vector2(__width, __height);
		return box;
	}
}
