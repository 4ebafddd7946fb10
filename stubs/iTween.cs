// Stand-in for iTween: ValueTo tweens a number on a GameObject in scaled time, sending onupdate with
// each value (the exact "to" last), then oncomplete. Eases: easeOutExpo (the default), easeInCirc.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutExpo, easeInCirc }

	private Hashtable _args;
	private float _elapsed;

	public static Hashtable Hash(params object[] __args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < __args.Length; i += 2) hash[__args[i]] = __args[i + 1];
		return hash;
	}

	public static void ValueTo(GameObject __target, Hashtable __args)
	{
		__target.AddComponent<iTween>()._args = __args;
	}

	public static void StopByName(string __name)
	{
		foreach (iTween tween in Runtime.Objects.SelectMany(go => go.GetComponents<iTween>()).ToArray())
			if ((string)tween._args["name"] == __name) Destroy(tween);
	}

	void Update()
	{
		float from = _number("from"), to = _number("to"), time = _number("time");
		_elapsed += Time.deltaTime;
		float t = time > 0 ? Math.Min(1, _elapsed / time) : 1;
		float value = t >= 1 ? to
			: _args["easeType"] is EaseType.easeInCirc ? from - (to - from) * ((float)Math.Sqrt(1 - t * t) - 1)
			: from + (to - from) * (1 - (float)Math.Pow(2, -10 * t));
		gameObject.SendMessage((string)_args["onupdate"], value);
		if (t < 1) return;
		Destroy(this);
		if (_args["oncomplete"] is string complete) gameObject.SendMessage(complete);
	}

	float _number(string __key)
	{
		return Convert.ToSingle(_args[__key]);
	}
}
