using System.Globalization;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program as the console does: opens a scene, runs frames, types commands.
/// </summary>
static class Play
{
	static Play()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Program.Register();
	}

	public static void Open(string __scene, float __seconds = 0)
	{
		Input.SetMouse(false, default(Vector3));
		Input.SetKey(KeyCode.Space, false);
		Input.SetKey(KeyCode.Escape, false);
		Runtime.Start(__scene);
		Runtime.Step();
		Runtime.Run(__seconds);
	}

	public static void Do(params string[] __commands)
	{
		foreach (string command in __commands) Assert.Null(Program.Command(command));
	}

	/// <summary>
	/// Runs frames until the scene opens (at most 10 s), then its first frame.
	/// </summary>
	public static void Until(string __scene)
	{
		for (int i = 0; i < 600 && Runtime.SceneName != __scene; i++) Runtime.Step();
		Assert.Equal(__scene, Runtime.SceneName);
		Runtime.Step();
	}

	/// <summary>
	/// What the command prints.
	/// </summary>
	public static string Printed(string __command)
	{
		System.IO.StringWriter output = new System.IO.StringWriter();
		System.IO.TextWriter console = System.Console.Out;
		System.Console.SetOut(output);
		try { Do(__command); }
		finally { System.Console.SetOut(console); }
		return output.ToString();
	}

	public static T Get<T>(string __name)
	{
		return Program.Find(__name).GetComponent<T>();
	}

	public static float Alpha(string __name)
	{
		return Get<UnityEngine.UI.Image>(__name).color.a;
	}

	public static PlayerController Player
	{
		get { return LevelManager.Instance.Player; }
	}

	public static AudioSource Music
	{
		get { return ApplicationManager.Instance.backgroundSoundPlayer.GetComponent<AudioSource>(); }
	}
}
