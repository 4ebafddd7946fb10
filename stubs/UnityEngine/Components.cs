// Stand-in for the Unity engine's built-in components (UnityEngine): audio, animation, renderers,
// light, camera, particles, canvas and 2D colliders. Nothing is drawn or heard; each keeps the state
// the game sets and reads.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A blank clip: a name and a length.
	/// </summary>
	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string __name, int __lengthSamples, int __channels, int __frequency, bool __stream)
		{
			return new AudioClip { name = __name, length = (float)__lengthSamples / __frequency };
		}
	}

	/// <summary>
	/// Plays in real time: a clip until its end unless it loops, a one-shot for its own length.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool playOnAwake = true;

		private double _end = -1;
		private double _left;
		private bool _paused;

		/// <summary>
		/// The clip played last, by Play or PlayOneShot: what the console shows.
		/// </summary>
		public AudioClip lastPlayed { get; private set; }
		public bool isPlaying { get { return !_paused && Time._realtime < _end; } }

		void Awake()
		{
			if (playOnAwake) Play();
		}

		public void Play()
		{
			PlayDelayed(0);
		}

		public void PlayDelayed(float __delay)
		{
			if (clip == null) return;
			_paused = false;
			lastPlayed = clip;
			_end = loop ? double.MaxValue : Time._realtime + __delay + clip.length;
		}

		public void PlayOneShot(AudioClip __clip)
		{
			if (__clip == null) return;
			lastPlayed = __clip;
			_end = Math.Max(isPlaying ? _end : 0, Time._realtime + __clip.length);
			_paused = false;
		}

		public void Pause()
		{
			if (!isPlaying) return;
			_paused = true;
			_left = _end - Time._realtime;
		}

		public void UnPause()
		{
			if (!_paused) return;
			_paused = false;
			_end = Time._realtime + _left;
		}

		public void Stop()
		{
			_paused = false;
			_end = -1;
		}
	}

	/// <summary>
	/// Every state lasts one second; while enabled its normalized time advances and the events the
	/// scene gives a state are sent as the time passes them, loop after loop.
	/// </summary>
	public class Animator : Behaviour
	{
		private readonly List<(string state, float time, string function)> _events = new List<(string, float, string)>();

		public string state { get; private set; }
		public int layer { get; private set; }
		public float normalizedTime { get; private set; }

		/// <summary>
		/// Stands in for an animation event on a clip: the function is sent at that normalized time.
		/// </summary>
		public void AddEvent(string __state, float __time, string __function)
		{
			_events.Add((__state, __time, __function));
		}

		/// <summary>
		/// Playing the current state again keeps its time unless a time is given.
		/// </summary>
		public void Play(string __stateName, int __layer = -1, float __normalizedTime = float.NegativeInfinity)
		{
			bool keep = __stateName == state && float.IsNegativeInfinity(__normalizedTime);
			if (!keep) normalizedTime = float.IsNegativeInfinity(__normalizedTime) ? 0 : __normalizedTime;
			state = __stateName;
			layer = __layer;
		}

		/// <summary>
		/// A hash of 0 names no state: the current one starts over.
		/// </summary>
		public void Play(int __stateNameHash, int __layer = -1, float __normalizedTime = float.NegativeInfinity)
		{
			Play(state, __layer, float.IsNegativeInfinity(__normalizedTime) ? 0 : __normalizedTime);
		}

		void Update()
		{
			float from = normalizedTime;
			normalizedTime += Time.deltaTime;
			foreach (var e in _events.ToArray())
				if (e.state == state && Math.Floor(normalizedTime - e.time) > Math.Floor(from - e.time))
					gameObject.SendMessage(e.function);
		}
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
	}

	public class Canvas : Behaviour { }

	public class ParticleSystem : Component
	{
		public bool loop = true;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
	}
}
