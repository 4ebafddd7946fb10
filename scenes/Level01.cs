/*
 * Builds the playable level and a debug scene in code, by creating objects and filling their
 * fields, so all the wiring between the level's scripts is set here. The LevelManager gets the
 * start and end bounds, the pause screen and the player controller. The camera, parallax
 * background and ambient sound are pointed at the player and the bounds. Five monsters are placed
 * along x by Monster<T>, which gives each one the same child layout and the same death sounds.
 * Fields can be set after AddComponent because a component's Awake waits for the frame's Awake
 * pass.
 */
using Lean;
using Spriter2UnityDX;
using SpriterDotNetUnity;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// The level runs from x 0 to x 80; Hector walks it in about 53 s, meeting one monster of
	/// each kind on the way.
	/// </summary>
	public static void Level01()
	{
		// Default arguments: the screen fader is built and the scene starts black.
		Managers();
		Make("LeanTouch").AddComponent<LeanTouch>();

		// LEVEL
		GameObject level = Make("LevelManager");
		LevelManager manager = level.AddComponent<LevelManager>();
		// The level music is a blank 60 s clip that loops, on the LevelManager's own object.
		Sound(level, "Music_Level01", 60, true);
		// Both bounds are children of the LevelManager at the origin, so their local x of 0 and 80
		// is also their world x.
		manager.StartPoint = BoundPoint("StartPoint", level.transform, 0);
		manager.EndPoint = BoundPoint("EndPoint", level.transform, 80);
		Box(manager.EndPoint.gameObject, 1, 10);

		// HUD AND PAUSE
		Transform canvas = Canvas("UI");
		Hud hud = UI("Hud", canvas).AddComponent<Hud>();
		hud.NbMettersText = Label("NbMeters", hud.transform, "0 m");
		hud.NbMonstersKilledText = Label("NbMonstersKilled", hud.transform, "0");
		// Resume on the pause screen calls the same hud.Pause as this button.
		Button("Pause", hud.transform, hud.Pause, 850, 450);
		manager.PauseScreen = UI("PauseScreen", canvas);
		Button("Resume", manager.PauseScreen.transform, hud.Pause, 0, 100);
		// Home goes through the LevelManager's LoadHome, not the HUD.
		Button("Home", manager.PauseScreen.transform, manager.LoadHome, 0, -100);

		// PLAYER
		GameObject player = Make("Player", null, -2, 0, "Player");
		Box(player, 0.8f, 2);
		// These two sources get no clip, so neither plays anything on awake.
		Sound(player);
		Sound(player);
		PlayerController controller = player.AddComponent<PlayerController>();
		controller.moveOffset = 1.5f;
		// Four 0.3 s clips named Sound_Step1 to Sound_Step4; the death sound below lasts 2 s.
		controller.stepSounds = Clips("Sound_Step", 4);
		PlayerAnimator animator = player.AddComponent<PlayerAnimator>();
		animator.TorchSounds = Clips("Sound_Torch", 3);
		animator.DeathSound = Clip("Sound_HectorDeath", 2);
		GameObject hector = Make("Hector", player.transform);
		controller.animator = hector.AddComponent<Animator>();
		// Both walk states send Step at a quarter and at three quarters of each loop; with the
		// one-second states of this program's Animator, that makes two steps a second. SendMessage
		// reaches the behaviours on Hector, which is why HectorStepListener sits on the same
		// object as the Animator.
		foreach (string walk in new[] { "walk_d", "walk_g" })
		{
			controller.animator.AddEvent(walk, 0.25f, "Step");
			controller.animator.AddEvent(walk, 0.75f, "Step");
		}
		hector.AddComponent<EntityRenderer>();
		hector.AddComponent<HectorStepListener>();
		Make("Body", hector.transform).AddComponent<SpriteRenderer>();
		// The anchors below hang off Hector itself, not off the Body child made just above.
		Transform body = hector.transform;
		animator.headTransform = Make("Head", body, 0, 0.8f).transform;
		animator.headTransform2 = Make("Head2", body, 0, 0.8f).transform;
		animator.headTransform3 = Make("Head3", body, 0, 0.8f).transform;
		// Only Head starts active.
		animator.headTransform2.gameObject.SetActive(false);
		animator.headTransform3.gameObject.SetActive(false);
		animator.headMinRotationRight = -20;
		animator.headMaxRotationRight = 20;
		// The left-facing range is written near 360 degrees, from 360 down to 330, while the
		// right-facing one runs from -20 to 20.
		animator.headMinRotationLeft = 360;
		animator.headMaxRotationLeft = 330;
		animator.leftArmRootTransform = Make("LeftArm", body, 0.2f, 0.3f).transform;
		animator.rightArmRootTransform = Make("RightArm", body, -0.2f, 0.3f).transform;
		animator.leftArmExternalTransform = Make("LeftArmExternal", body, 0.2f, 0.3f).transform;
		animator.rightArmExternalTransform = Make("RightArmExternal", body, -0.2f, 0.3f).transform;
		animator.leftArmExternalTransform.gameObject.AddComponent<Animator>();
		animator.rightArmExternalTransform.gameObject.AddComponent<Animator>();
		// The arm limits mirror each other: -30 on the right, 30 on the left.
		animator.rightArmMinAngle = -30;
		animator.leftArmMinAngle = 30;
		// Each pose has its own torch anchor, mirrored in x between facings: 0.4 when walking, 0.3
		// when idle, and one for death at (0.6, -0.9).
		animator.TorchParentMainWalkRightTransform = Make("TorchWalkRight", body, 0.4f, 0.2f).transform;
		animator.TorchParentMainWalkLeftTransform = Make("TorchWalkLeft", body, -0.4f, 0.2f).transform;
		animator.TorchParentMainIdleRightTransform = Make("TorchIdleRight", body, 0.3f, 0).transform;
		animator.TorchParentMainIdleLeftTransform = Make("TorchIdleLeft", body, -0.3f, 0).transform;
		animator.TorchParentDeadTransform = Make("TorchDead", body, 0.6f, -0.9f).transform;
		// The hand anchors sit under the external arms, so they follow them. As written, the
		// right-hand anchor is under the left external arm at x 1, and the left-hand one is under
		// the right external arm at x -1.
		animator.TorchParentExternalRightTransform = Make("TorchHandRight", animator.leftArmExternalTransform, 1, 0.5f).transform;
		animator.TorchParentExternalLeftTransform = Make("TorchHandLeft", animator.rightArmExternalTransform, -1, 0.5f).transform;
		// The shadow is on Player, not Hector, at y -1: the player's 2-tall box is centred on it,
		// so that is the box's bottom edge.
		animator.shadowTransform = Make("Shadow", player.transform, 0, -1).transform;

		// TORCH
		GameObject torchObject = Make("Torch", null, 0, 0, "TorchScript");
		Torch torch = torchObject.AddComponent<Torch>();
		Sound(torchObject);
		torch.SoundBurn1 = Clip("Sound_Burn1");
		torch.SoundBurn2 = Clip("Sound_Burn2");
		// The light sits 1.4 above the torch root, with intensity 2 and a flickering script.
		GameObject light = Make("Light", torchObject.transform, 0, 1.4f);
		light.AddComponent<Light>().intensity = 2;
		light.AddComponent<flickering>();
		torch.Light = light.transform;
		Box(Make("Flame", torchObject.transform, 0, 0, "Torch"), 0.6f, 0.6f);
		// The animator gets the torch root itself, not its Flame or Light child.
		animator.TorchParticlesTransform = torchObject.transform;

		manager.Player = controller;

		// CAMERA
		GameObject cameraObject = Make("Camera", null, 0, 0, "MainCamera");
		// 5 is the starting view; _zoomedSize below gives 3.5 for the zoomed one.
		cameraObject.AddComponent<Camera>().orthographicSize = 5;
		CameraControl cameraControl = cameraObject.AddComponent<CameraControl>();
		cameraControl.player = controller;
		cameraControl.MoveLerp = 0.1f;
		cameraControl.ZoomLerp = 0.05f;
		cameraControl._zoomedSize = 3.5f;

		// BACKGROUND
		GameObject background = Make("ParallaxBackground");
		ParallaxBackground parallax = background.AddComponent<ParallaxBackground>();
		parallax.camera = cameraObject.transform;
		parallax.playerTransform = player.transform;
		parallax.startPoint = manager.StartPoint;
		parallax.endPoint = manager.EndPoint;
		// One z offset per layer, in array order: Layer1 gets 1.2, Layer2 1.5 and Layer3 2.
		parallax.layersZOffsets = new[] { 1.2f, 1.5f, 2f };
		parallax.layers = new Transform[3];
		for (int i = 0; i < parallax.layers.Length; i++)
		{
			parallax.layers[i] = Make("Layer" + (i + 1), background.transform).transform;
			parallax.layers[i].gameObject.AddComponent<SpriteRenderer>();
		}
		// Both edit-mode helpers are added in every run; --edit sets Runtime.EditMode in Program.
		background.AddComponent<ParallaxBackgroundEditMode>();
		player.AddComponent<PlayerEditMode>().background = parallax;

		// The cave ambience loops at x 30, inside the level; its volume script gets a distance
		// band of 2 to 10.
		GameObject ambient = Make("AmbientSound", null, 30, 0);
		Sound(ambient, "Sound_Cave", 10, true);
		SoundVolumeFollowPlayer follow = ambient.AddComponent<SoundVolumeFollowPlayer>();
		follow.DistanceMin = 2;
		follow.DistanceMax = 10;

		for (int i = 0; i < 2; i++)
		{
			// Two decorative bats high up at y 4, at x 20 and x 45.
			GameObject decor = Make("BatDecor", null, 20 + 25 * i, 4);
			decor.AddComponent<Animator>();
			decor.AddComponent<BatDecors>();
		}

		// MONSTERS
		Spider spider = Monster<Spider>("Spider", 14, 0, 20, false);
		Spider toro = Monster<Spider>("ToroSpider", 28, 0, 16, false);
		// The same Spider class, with ModeTORO set.
		toro.ModeTORO = true;
		foreach (Spider s in new[] { spider, toro })
		{
			// Each spider gets its own clip objects, made under the same names.
			s.SoundMove = Clip("Sound_SpiderMove");
			s.SoundAttack = Clip("Sound_SpiderAttack");
		}

		Bat bat = Monster<Bat>("Bat", 40, 0, 20, false);
		// The sprite, and the MonsterCollider under it, is lifted 1.5 above the bat's root.
		bat.Sprite.transform.localPosition = new Vector3(0, 1.5f);
		bat.SoundBatFly = Clip("Sound_BatFly");
		bat.VerticalSpeed = 0.03f;
		bat.MaxTopOffset = 1;
		bat.MaxBottomOffset = 1;

		Blob blob = Monster<Blob>("Blob", 52, 0, 8, true);
		blob.SoundAttack = Clip("Sound_BlobAttack");
		blob.SoundVanish = Clip("Sound_BlobVanish");

		Spectre spectre = Monster<Spectre>("Spectre", 66, 0, 20, true);
		spectre.SoundAttack = Clip("Sound_SpectreAttack");
		spectre.SoundMove = Clip("Sound_SpectreMove");
		spectre.DistanceToAttack = 2;
		spectre.DistanceToDisappearOrNot = 4;
	}

	/// <summary>
	/// The x is local to the parent; LevelBoundPoint takes the --debug flag.
	/// </summary>
	static Transform BoundPoint(string __name, Transform __parent, float __x)
	{
		GameObject point = Make(__name, __parent, __x);
		point.AddComponent<SpriteRenderer>();
		point.AddComponent<LevelBoundPoint>().debug = DebugToggles;
		return point.transform;
	}

	/// <summary>
	/// A monster: its class and sound on the root; the Sprite child (an Animator and EntityRenderer,
	/// or a Spriter behaviour) carrying the MonsterCollider; Particles; the wide ContactCollider
	/// that wakes it.
	/// </summary>
	static T Monster<T>(string __name, float __x, float __y, float __contactWidth, bool __spriter, bool __animator = false) where T : Monster, new()
	{
		GameObject root = Make(__name, null, __x, __y);
		// T needs new() because AddComponent<T> demands it.
		T monster = root.AddComponent<T>();
		Sound(root);
		monster.debugMode = DebugToggles;
		monster.SoundDeath1 = Clip("Sound_MonsterDeath1");
		monster.SoundDeath2 = Clip("Sound_MonsterDeath2");
		// Every monster gets the same three death clips.
		monster.MainDeathSound = Clip("Sound_MonsterDeath");

		monster.Sprite = Make("Sprite", root.transform);
		// Without Spriter, the Sprite gets an Animator and an EntityRenderer. With Spriter, it
		// gets a SpriterDotNetBehaviour, plus an Animator only when __animator is true, as in
		// AnimationTest.
		if (__spriter) monster.Sprite.AddComponent<SpriterDotNetBehaviour>();
		if (!__spriter || __animator) monster.Sprite.AddComponent<Animator>();
		if (!__spriter) monster.Sprite.AddComponent<EntityRenderer>();
		Make("Body", monster.Sprite.transform).AddComponent<SpriteRenderer>();
		// The hit collider sits under Sprite so it moves with it, points back to its monster and
		// carries the "MonsterCollider" tag.
		GameObject hit = Make("MonsterCollider", monster.Sprite.transform, 0, 0, "MonsterCollider");
		hit.AddComponent<MonsterCollider>().monster = monster;
		Box(hit, 1, 1.6f);

		Make("Particles", root.transform).AddComponent<ParticleSystem>();

		monster.ContactCollider = Make("ContactCollider", root.transform);
		monster.ContactCollider.AddComponent<SpriteRenderer>();
		// The contact box is __contactWidth wide and 10 tall, centred on the monster's root.
		Box(monster.ContactCollider, __contactWidth, 10);
		monster.ContactCollider.AddComponent<MonsterContact>();
		return monster;
	}

	//---- DEBUG ------------------------------------//

	public static void AnimationTest()
	{
		// The fader is built, but the scene does not start black.
		Managers(__blackAtStart: false);
		Transform canvas = Canvas("UI");

		DebugSpriteAnimationTest monsterTest = Make("MonsterAnimationTest").AddComponent<DebugSpriteAnimationTest>();
		// This Blob at x -3 is the only monster built with both a Spriter behaviour and an
		// Animator; its contact box is 2 wide.
		monsterTest.monster = Monster<Blob>("Blob", -3, 0, 2, true, true);
		Button("Walk", canvas, monsterTest.animWalk, -700, 400);
		Button("Attack", canvas, monsterTest.animAttack, -700, 300);
		Button("Death", canvas, monsterTest.animDeath, -700, 200);
		Button("Blob idle", canvas, monsterTest.BlobAnimIdle, -700, 100);
		Button("Blob attack", canvas, monsterTest.BlobAnimAttack, -700, 0);
		Button("Blob vanish", canvas, monsterTest.BlobAnimVanish, -700, -100);

		// This Hector has no PlayerController and no torch, only a body, a renderer and the test
		// script.
		GameObject hector = Make("Hector", null, 3, 0);
		Make("Body", hector.transform).AddComponent<SpriteRenderer>();
		hector.AddComponent<EntityRenderer>();
		DebugSpriteHectorAnimationTest hectorTest = hector.AddComponent<DebugSpriteHectorAnimationTest>();
		hectorTest.monster = hector.AddComponent<Animator>();
		Button("Hector walk", canvas, hectorTest.animWalk, 700, 400);
		Button("Hector idle", canvas, hectorTest.animIdle, 700, 300);
		Button("Hector walk left", canvas, hectorTest.animWalkL, 700, 200);
		Button("Hector idle left", canvas, hectorTest.animIdleL, 700, 100);
		Button("Hector death", canvas, hectorTest.animDeath, 700, 0);

		// Sits at (0, -3), below the two test figures.
		Make("MonsterTestSpeed", null, 0, -3).AddComponent<MonsterTestSpeed>();
	}
}
