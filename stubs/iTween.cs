// Stand-in for the iTween plug-in (MoveTo, ScaleTo) and for Boo.Lang.Hash, the argument table it is
// called with (no registry serves Boo.Lang). The object really reaches the target over "time" seconds.
using System;
using System.Collections;
using UnityEngine;

namespace Boo.Lang
{
	public class Hash : Hashtable { }
}

public class iTween : MonoBehaviour
{
	Hashtable args;
	bool scale, local;
	Vector3 from, to;
	float time, elapsed;
	string ease;

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }

	static void Launch(GameObject target, Hashtable args, bool scale)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.scale = scale;
		tween.local = scale || args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.ease = args.ContainsKey("easetype") ? args["easetype"].ToString().ToLowerInvariant() : "easeoutexpo";
		tween.from = tween.Current;
		tween.to = tween.from;
		// Only the x, y, z, time, easetype and islocal keys are read in this stub; keys iTween
		// itself honours, such as delay, oncomplete or position, are ignored here.
		foreach (string axis in new[] { "x", "y", "z" })
			if (args.ContainsKey(axis)) tween.to["xyz".IndexOf(axis)] = Convert.ToSingle(args[axis]);
	}

	Vector3 Current
	{
		get { return scale ? transform.localScale : local ? transform.localPosition : transform.position; }
		set { if (scale) transform.localScale = value; else if (local) transform.localPosition = value; else transform.position = value; }
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case "linear": return t;
			case "easeoutcubic": t -= 1; return t * t * t + 1;
			case "easeoutback": t -= 1; return t * t * (2.70158f * t + 1.70158f) + 1;
			default: return t >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * t);
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1 : Mathf.Clamp01(elapsed / time);
		Current = from + (to - from) * Ease(t);
		if (t >= 1) Destroy(this);
	}
}
