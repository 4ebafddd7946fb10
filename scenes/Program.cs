/*
 * Runs the game from a console. Main registers every scene, loads the one named on the command
 * line (Start by default), then reads commands until input ends or the runtime quits. Each line
 * goes to Command, which splits it into words, parses the numbers and drives Runtime and Input;
 * the key and mouse commands step one frame so that scripts see the change. Find and Look let
 * commands name objects and print the scene tree.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Spriter2UnityDX;
using SpriterDotNetUnity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The program's start: registers the scenes, opens the first one and runs the console that stands
/// in for the phone's screen and touch, one command a line.
/// </summary>
public static class Program
{
	public static void Register()
	{
		Runtime.AddScene("Start", Scenes.Start);
		Runtime.AddScene("Home", Scenes.Home);
		Runtime.AddScene("Help", Scenes.Help);
		Runtime.AddScene("Credits", Scenes.Credits);
		Runtime.AddScene("Loading", Scenes.Loading);
		Runtime.AddScene("Intro", Scenes.Intro);
		Runtime.AddScene("Level01", Scenes.Level01);
		Runtime.AddScene("Scoring", Scenes.Scoring);
		Runtime.AddScene("Outro", Scenes.Outro);
		Runtime.AddScene("AnimationTest", Scenes.AnimationTest);
	}

	static void Main(string[] __args)
	{
		// With the invariant culture, the "0.##" numbers printed by Look and the floats typed in
		// use a dot whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		string scene = "Start";
		// Any argument other than the two flags names the scene; when several do, the last one
		// wins.
		foreach (string arg in __args)
		{
			if (arg == "--debug") Scenes.DebugToggles = true;
			else if (arg == "--edit") Runtime.EditMode = true;
			else scene = arg;
		}
		// Scenes are registered before Start, which loads one by name.
		Register();
		Runtime.SceneLoaded += __name => Console.WriteLine("scene " + __name);
		Runtime.Start(scene);
		Runtime.Step();

		string line;
		while (!Runtime.Quitting && (line = Console.ReadLine()) != null)
		{
			string error = Command(line);
			if (error != null) Console.WriteLine(error);
		}
	}

	/// <summary>
	/// Runs one console command; returns what was wrong with it, or null.
	/// </summary>
	public static string Command(string __line)
	{
		string[] words = __line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return null;
		// rest keeps the inner spaces, so "click Blob idle" finds the button named "Blob idle".
		string rest = __line.Trim().Substring(words[0].Length).Trim();
		// Each word after the first becomes a float, or NaN if it does not parse. hasNumbers needs
		// at least one number and no NaN; "touch 100 200" gives [100, 200].
		float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
		bool hasNumbers = numbers.Length > 0 && !numbers.Any(float.IsNaN);

		// A case whose when clause fails falls through to the end, so "wait" with no number or
		// with two numbers returns "bad command".
		switch (words[0])
		{
			case "wait" when hasNumbers && numbers.Length == 1:
				Runtime.Run(numbers[0]);
				return null;
			case "click":
				Button button = Find(rest)?.GetComponent<Button>();
				if (button == null) return "no active button " + rest;
				button.onClick.Invoke();
				return null;
			case "press":
			case "release":
				if (!Enum.TryParse(rest, true, out KeyCode key)) return "unknown key " + rest;
				Input.SetKey(key, words[0] == "press");
				Runtime.Step();
				return null;
			// touch and drag do the same thing: hold the button at the point and step a frame, so
			// whether this counts as a press or a drag depends on whether the button was already
			// down.
			case "touch" when hasNumbers && numbers.Length == 2:
			case "drag" when hasNumbers && numbers.Length == 2:
				Input.SetMouse(true, new Vector3(numbers[0], numbers[1]));
				Runtime.Step();
				return null;
			case "lift":
				// lift releases the button at the last position.
				Input.SetMouse(false, Input.mousePosition);
				Runtime.Step();
				return null;
			case "background":
			case "foreground":
				Runtime.Broadcast("OnApplicationPause", words[0] == "background");
				return null;
			// numbers lines up with the words after the first, so numbers[1] and numbers[2] are
			// the coordinates, while numbers[0], the name, may be NaN: "place Player 10 0" gives
			// [NaN, 10, 0]. The name must be one word here, and z is kept.
			case "place" when words.Length == 4 && !float.IsNaN(numbers[1]) && !float.IsNaN(numbers[2]):
				GameObject placed = Find(words[1]);
				if (placed == null) return "no active object " + words[1];
				placed.transform.position = new Vector3(numbers[1], numbers[2], placed.transform.position.z);
				return null;
			case "look":
				// An empty rest prints the whole scene.
				GameObject target = rest == "" ? null : Find(rest);
				if (rest != "" && target == null) return "no active object " + rest;
				Console.Write(Look(target));
				return null;
		}
		return "bad command: " + __line.Trim();
	}

	public static GameObject Find(string __name)
	{
		// When names repeat, the first active match in Runtime.Objects wins, and that list keeps
		// creation order, since each GameObject adds itself when it is made.
		return Runtime.Objects.FirstOrDefault(go => go.name == __name && go.activeInHierarchy);
	}

	/// <summary>
	/// The scene's name, then a line per active object (or the one named and what is under it):
	/// position, scale when not 1, and what its components show.
	/// </summary>
	public static string Look(GameObject __target = null)
	{
		StringBuilder text = new StringBuilder("scene " + Runtime.SceneName + "\n");
		// Without a target only root objects are walked, and _look reaches their children.
		foreach (GameObject go in __target == null ? Runtime.Objects.Where(go => go.transform.parent == null) : new[] { __target })
			_look(text, go, "");
		return text.ToString();
	}

	static void _look(StringBuilder __text, GameObject __go, string __indent)
	{
		// An inactive object is skipped together with all its children, even the active ones.
		if (!__go.activeSelf) return;
		// UI objects show their anchoredPosition, other objects their world position; 1.5 prints
		// as "1.5" and 2 as "2".
		Vector3 p = __go.transform is RectTransform rect ? rect.anchoredPosition : __go.transform.position;
		__text.Append(__indent).Append(__go.name).Append($" ({p.x:0.##}, {p.y:0.##})");
		// Only the x scale is checked and shown.
		if (__go.transform.localScale.x != 1) __text.Append($" scale {__go.transform.localScale.x:0.##}");
		// One fragment per component, in the order they were added; a type with no case adds
		// nothing.
		foreach (Component component in __go.GetComponents<Component>())
			__text.Append(component switch
			{
				Text t => $" text \"{t.text}\"",
				Image i => $" alpha {i.color.a:0.##}",
				RawImage r => $" alpha {r.color.a:0.##}",
				AudioSource a => $" audio {a.lastPlayed?.name ?? a.clip?.name ?? "-"} volume {a.volume:0.##} {(a.isPlaying ? "playing" : "stopped")}",
				Animator a => $" animation {a.state ?? "-"}{(a.enabled ? "" : " (paused)")}",
				SpriterDotNetBehaviour s => $" animation {s.Animator.CurrentAnimation ?? "-"}",
				EntityRenderer e => $" renderer {(e.enabled ? "on" : "off")} alpha {e.Color.a:0.##}",
				SpriteRenderer s => $" sprite {(s.enabled ? "on" : "off")} alpha {s.color.a:0.##}",
				Camera c => $" size {c.orthographicSize:0.##}",
				Light l => $" light {l.intensity:0.##}",
				ParticleSystem s => s.isPlaying ? " particles" : "",
				Canvas c => c.enabled ? "" : " hidden",
				_ => ""
			});
		__text.Append('\n');
		foreach (Transform child in __go.transform._children)
			_look(__text, child.gameObject, __indent + "  ");
	}
}
