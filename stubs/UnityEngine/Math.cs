// Stand-in for the Unity engine's maths types (UnityEngine): vectors, Euler rotations, colours,
// Mathf and Random, with only the members the game uses.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float __x, float __y) { x = __x; y = __y; }

		public static Vector2 one { get { return new Vector2(1, 1); } }

		public static Vector2 operator -(Vector2 __a, Vector2 __b) { return new Vector2(__a.x - __b.x, __a.y - __b.y); }
		public static implicit operator Vector3(Vector2 __v) { return new Vector3(__v.x, __v.y, 0); }
		public static implicit operator Vector2(Vector3 __v) { return new Vector2(__v.x, __v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float __x, float __y, float __z = 0) { x = __x; y = __y; z = __z; }

		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 operator +(Vector3 __a, Vector3 __b) { return new Vector3(__a.x + __b.x, __a.y + __b.y, __a.z + __b.z); }
		public static Vector3 operator -(Vector3 __a, Vector3 __b) { return new Vector3(__a.x - __b.x, __a.y - __b.y, __a.z - __b.z); }
		public static Vector3 operator *(Vector3 __a, float __d) { return new Vector3(__a.x * __d, __a.y * __d, __a.z * __d); }
	}

	/// <summary>
	/// Keeps the Euler angles it was made from; eulerAngles reads them back in 0..360.
	/// </summary>
	public struct Quaternion
	{
		private Vector3 _euler;

		public static Quaternion identity { get { return default(Quaternion); } }

		public static Quaternion Euler(float __x, float __y, float __z)
		{
			return new Quaternion { _euler = new Vector3(__x, __y, __z) };
		}

		public Vector3 eulerAngles
		{
			get { return new Vector3(_wrap(_euler.x), _wrap(_euler.y), _wrap(_euler.z)); }
		}

		static float _wrap(float __angle)
		{
			return (__angle % 360 + 360) % 360;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float __r, float __g, float __b, float __a) { r = __r; g = __g; b = __b; a = __a; }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Abs(float __f) { return Math.Abs(__f); }
		public static float Max(float __a, float __b) { return Math.Max(__a, __b); }
		public static float Min(float __a, float __b) { return Math.Min(__a, __b); }
		public static float Floor(float __f) { return (float)Math.Floor(__f); }
		public static float Sqrt(float __f) { return (float)Math.Sqrt(__f); }
		public static float Sin(float __f) { return (float)Math.Sin(__f); }
		public static float Atan2(float __y, float __x) { return (float)Math.Atan2(__y, __x); }

		public static float Lerp(float __a, float __b, float __t)
		{
			return __a + (__b - __a) * Math.Clamp(__t, 0, 1);
		}
	}

	public static class Random
	{
		static System.Random _random = new System.Random();

		/// <summary>
		/// A seed makes the sequence repeat here, as in Unity, but System.Random gives different
		/// numbers from Unity's generator for the same seed, so seeded values will not match
		/// Unity's.
		/// </summary>
		public static void InitState(int __seed)
		{
			_random = new System.Random(__seed);
		}

		/// <summary>
		/// The int overload leaves max out; the float one may return it.
		/// </summary>
		public static int Range(int __min, int __max)
		{
			return __max <= __min ? __min : _random.Next(__min, __max);
		}

		public static float Range(float __min, float __max)
		{
			return __min + (float)_random.NextDouble() * (__max - __min);
		}
	}
}
