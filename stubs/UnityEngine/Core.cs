// Stand-in for the Unity engine's object model (UnityEngine): objects, components, transforms and
// behaviours, with only the members the game's scripts, scenes and console use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement { }

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool _destroyed;

		/// <summary>
		/// A destroyed or missing object reads as false, as in Unity.
		/// </summary>
		public static implicit operator bool(Object __object)
		{
			return __object is not null && !__object._destroyed;
		}

		/// <summary>
		/// Unity also takes a component here and keeps its object; this stub casts to GameObject,
		/// so a component throws.
		/// </summary>
		public static void DontDestroyOnLoad(Object __target)
		{
			((GameObject)__target)._keep = true;
		}

		public static void Destroy(Object __target)
		{
			// Unity delays Destroy to the end of the frame; this stub destroys at once.
			DestroyImmediate(__target);
		}

		public static void DestroyImmediate(Object __target)
		{
			if (__target._destroyed) return;
			__target._destroyed = true;
			if (__target is Component component)
			{
				// A behaviour destroyed alone gets no OnDestroy here, where Unity calls it for one
				// that had awoken.
				component.gameObject._components.Remove(component);
				return;
			}
			GameObject go = (GameObject)__target;
			foreach (Transform child in go.transform._children.ToArray())
				DestroyImmediate(child.gameObject);
			foreach (Component component2 in go._components)
			{
				if (component2 is Behaviour behaviour && behaviour._awakeCalled) Runtime.Call(behaviour, "OnDestroy");
				component2._destroyed = true;
			}
			go.transform.SetParent(null);
			Runtime.Objects.Remove(go);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _keep;
		private bool _active = true;

		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string __name, params Type[] __components)
		{
			name = __name;
			transform = (Transform)_attach(__components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			Runtime.Objects.Add(this);
		}

		Component _attach(Component __component)
		{
			__component.gameObject = this;
			_components.Add(__component);
			return __component;
		}

		/// <summary>
		/// Awake waits for the frame's Awake pass, so a scene's fields are set before it runs.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			return (T)_attach(new T());
		}

		public void SetActive(bool __value)
		{
			// Unlike Unity's, SetActive itself calls no OnEnable or OnDisable.
			_active = __value;
		}

		public T GetComponent<T>() { return _components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return _components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return _inChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return _inChildren<T>().ToArray(); }

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
				foreach (T found in t.gameObject._components.OfType<T>()) return found;
			return default(T);
		}

		/// <summary>
		/// This object, then its active descendants, depth first.
		/// </summary>
		IEnumerable<T> _inChildren<T>()
		{
			return _components.OfType<T>().Concat(transform._children
				.Where(child => child.gameObject.activeSelf)
				.SelectMany(child => child.gameObject._inChildren<T>()));
		}

		/// <summary>
		/// Calls the named method, private or inherited, on every behaviour of this object.
		/// </summary>
		public void SendMessage(string __methodName, object __value = null)
		{
			foreach (Behaviour behaviour in _components.OfType<Behaviour>().ToArray())
				Runtime.Call(behaviour, __methodName, __value);
		}

		public static GameObject FindGameObjectWithTag(string __tag)
		{
			return Runtime.Objects.FirstOrDefault(go => go.tag == __tag && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
	}

	/// <summary>
	/// World position is the parent's position plus localPosition; rotation and scale are only
	/// stored.
	/// </summary>
	public class Transform : Component
	{
		private Transform _parent;
		internal readonly List<Transform> _children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return _parent; } set { SetParent(value); } }

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public void SetParent(Transform __parent, bool __worldPositionStays = true)
		{
			Vector3 world = position;
			_parent?._children.Remove(this);
			_parent = __parent;
			_parent?._children.Add(this);
			if (__worldPositionStays) position = world;
		}

		public void Translate(Vector3 __translation)
		{
			position += __translation;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool _awakeCalled;
		internal bool _startCalled;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine to its first yield now; the frame loop resumes it later.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator __routine)
		{
			Runtime.Resume(this, __routine);
			// Returns null, where Unity returns a Coroutine.
			return null;
		}
	}

	public sealed class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float __seconds)
		{
			seconds = __seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	public static class Debug
	{
		public static void Log(object __message)
		{
			Console.Error.WriteLine(__message);
		}
	}
}
