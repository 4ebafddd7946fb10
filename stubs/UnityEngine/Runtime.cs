// Stand-in for the Unity engine's player loop, scene loading, time, input and screen: it builds the
// registered scenes and runs their behaviours frame by frame, with no drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Runtime
	{
		public const float FrameTime = 1f / 60;

		/// <summary>
		/// The editor: Application.isPlaying is false and only [ExecuteInEditMode] behaviours run.
		/// </summary>
		public static bool EditMode;
		public static bool Quitting { get; internal set; }
		public static string SceneName { get; private set; }
		public static event Action<string> SceneLoaded;

		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static string _pending;
		internal static AsyncOperation _async;

		static readonly Dictionary<string, (string name, Action build)> _scenes = new Dictionary<string, (string, Action)>(StringComparer.OrdinalIgnoreCase);
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float until, int frame)> _routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
		static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider2D, Collider2D)> _touching = new HashSet<(Collider2D, Collider2D)>();

		public static void AddScene(string __name, Action __build)
		{
			_scenes[__name] = (__name, __build);
		}

		/// <summary>
		/// Drops any load in flight, sets time back to normal and opens the scene on the next frame.
		/// </summary>
		public static void Start(string __scene)
		{
			_async = null;
			_pending = __scene;
			Quitting = false;
			Time.timeScale = 1;
		}

		public static void Run(float __seconds)
		{
			for (int i = 0; i < (int)Math.Round(__seconds / FrameTime) && !Quitting; i++) Step();
		}

		public static void Step()
		{
			Time.frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time._time += Time.deltaTime;
			Time._realtime += FrameTime;
			Input.NextFrame();

			_switchScene();
			_wake();
			if (!EditMode) _triggers();
			_each("Update");
			if (!EditMode) _resumeRoutines();
			_each("LateUpdate");
		}

		/// <summary>
		/// Sends the message to every active object, as the phone does with OnApplicationPause.
		/// </summary>
		public static void Broadcast(string __methodName, object __value)
		{
			foreach (GameObject go in Objects.ToArray())
				if (go.activeInHierarchy) go.SendMessage(__methodName, __value);
		}

		static void _switchScene()
		{
			string next = _pending;
			if (next == null && _async != null)
			{
				if (_async.progress < 0.9f) _async.progress = 0.9f;
				else if (_async.allowSceneActivation) next = _async._scene;
			}
			if (next == null) return;

			_pending = null;
			if (_async != null && next == _async._scene) _async = null;
			if (!_scenes.TryGetValue(next, out var scene))
			{
				Debug.Log("Scene '" + next + "' couldn't be loaded");
				return;
			}
			foreach (GameObject go in Objects.ToArray())
				if (!go._keep && go.transform.parent == null) Object.DestroyImmediate(go);
			SceneName = scene.name;
			scene.build();
			SceneLoaded?.Invoke(SceneName);
		}

		static bool _runs(Behaviour __behaviour)
		{
			return !EditMode || __behaviour.GetType().IsDefined(typeof(ExecuteInEditMode), true);
		}

		/// <summary>
		/// Lazy: each behaviour is checked just before it is handed on, so one destroyed or
		/// deactivated by an earlier call is skipped.
		/// </summary>
		static IEnumerable<Behaviour> _live()
		{
			foreach (GameObject go in Objects.ToArray())
				foreach (Behaviour behaviour in go._components.OfType<Behaviour>().ToArray())
					if (!behaviour._destroyed && go.activeInHierarchy && _runs(behaviour)) yield return behaviour;
		}

		/// <summary>
		/// Awake once an object is active, then every pending Start of enabled behaviours, again
		/// until neither creates more.
		/// </summary>
		static void _wake()
		{
			bool again = true;
			while (again)
			{
				again = false;
				foreach (Behaviour behaviour in _live().Where(b => !b._awakeCalled))
				{
					behaviour._awakeCalled = again = true;
					Call(behaviour, "Awake");
				}
				foreach (Behaviour behaviour in _live().Where(b => b.enabled && !b._startCalled))
				{
					behaviour._startCalled = again = true;
					Call(behaviour, "Start");
				}
			}
		}

		static void _each(string __methodName)
		{
			foreach (Behaviour behaviour in _live())
				if (behaviour.enabled && behaviour._startCalled) Call(behaviour, __methodName);
		}

		/// <summary>
		/// Boxes centred on their transforms: Enter on the first frame of an overlap, Stay after.
		/// </summary>
		static void _triggers()
		{
			BoxCollider2D[] colliders = Objects.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.GetComponents<BoxCollider2D>()).Where(c => c.enabled).ToArray();
			HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					BoxCollider2D a = colliders[i], b = colliders[j];
					Vector3 d = a.transform.position - b.transform.position;
					if (a.gameObject == b.gameObject || Math.Abs(d.x) * 2 >= a.size.x + b.size.x || Math.Abs(d.y) * 2 >= a.size.y + b.size.y)
						continue;
					touching.Add((a, b));
					string message = _touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
					if (a) a.gameObject.SendMessage(message, b);
					if (b) b.gameObject.SendMessage(message, a);
				}
			_touching = touching;
		}

		internal static void Resume(MonoBehaviour __owner, IEnumerator __routine)
		{
			if (!__routine.MoveNext()) return;
			float wait = __routine.Current is WaitForSeconds w ? w.seconds : 0;
			_routines.Add((__owner, __routine, Time.time + wait, Time.frameCount));
		}

		static void _resumeRoutines()
		{
			foreach (var routine in _routines.ToArray())
			{
				if (routine.owner.gameObject._destroyed) _routines.Remove(routine);
				else if (routine.frame < Time.frameCount && Time.time >= routine.until)
				{
					_routines.Remove(routine);
					Resume(routine.owner, routine.routine);
				}
			}
		}

		/// <summary>
		/// Calls a method by name on the behaviour's class or a base class, whatever its
		/// visibility; an exception is logged and the frame goes on, as in Unity.
		/// </summary>
		internal static void Call(Behaviour __behaviour, string __methodName, object __value = null)
		{
			Type type = __behaviour.GetType();
			if (!_methods.TryGetValue((type, __methodName), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == __methodName && m.GetParameters().Length <= 1);
				_methods[(type, __methodName)] = method;
			}
			if (method == null) return;
			try
			{
				method.Invoke(__behaviour, method.GetParameters().Length == 0 ? null : new[] { __value });
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}

	public static class Time
	{
		internal static double _time;
		internal static double _realtime;

		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)_time; } }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { Space, Escape }

	public static class Input
	{
		static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>();
		static HashSet<KeyCode> _last = new HashSet<KeyCode>(), _down = new HashSet<KeyCode>(), _up = new HashSet<KeyCode>();
		static bool _mouseHeld;

		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode __key) { return _held.Contains(__key); }
		public static bool GetKeyDown(KeyCode __key) { return _down.Contains(__key); }
		public static bool GetKeyUp(KeyCode __key) { return _up.Contains(__key); }
		public static bool GetMouseButton(int __button) { return __button == 0 && _mouseHeld; }

		/// <summary>
		/// Set by the console and tests; the frame after a change sees it as down or up.
		/// </summary>
		public static void SetKey(KeyCode __key, bool __held)
		{
			if (__held) _held.Add(__key);
			else _held.Remove(__key);
		}

		public static void SetMouse(bool __held, Vector3 __position)
		{
			_mouseHeld = __held;
			mousePosition = __position;
		}

		internal static void NextFrame()
		{
			_down = new HashSet<KeyCode>(_held.Except(_last));
			_up = new HashSet<KeyCode>(_last.Except(_held));
			_last = new HashSet<KeyCode>(_held);
		}
	}

	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
		public static float dpi { get { return 96; } }
	}

	public static class Application
	{
		public static bool isPlaying { get { return !Runtime.EditMode; } }
		public static bool isLoadingLevel { get { return Runtime._pending != null || Runtime._async != null; } }

		public static void LoadLevel(string __name)
		{
			Runtime._pending = __name;
		}

		/// <summary>
		/// Loaded (progress 0.9) from the next frame; it opens the frame after allowSceneActivation.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(string __name)
		{
			return Runtime._async = new AsyncOperation { _scene = __name };
		}

		public static void Quit()
		{
			Runtime.Quitting = true;
		}

		public static void OpenURL(string __url)
		{
			Console.WriteLine("open " + __url);
		}
	}

	public class AsyncOperation
	{
		internal string _scene;
		public float progress { get; internal set; }
		public bool allowSceneActivation = true;
	}
}
