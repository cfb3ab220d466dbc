// Stand-in for the iTween tweening plug-in, which no registry serves: ScaleTo, MoveTo and
// PunchScale as a component on the target that waits "delay", tweens the named axes over "time"
// (scaled time unless "ignoretimescale", linear easing), sets the exact end value and sends
// "oncomplete".
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutBack, easeInBack, easeOutBounce, easeInOutBounce, easeInOutElastic }
	public enum LoopType { none }

	string kind;
	Dictionary<string, object> args;
	float elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		// An odd trailing argument is silently dropped here, where iTween logs an error and
		// returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punch", args); }

	static void Launch(GameObject target, string kind, Hashtable table)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in table) tween.args[(string)e.Key] = e.Value;
	}

	float Get(string key, float fallback)
	{
		object value;
		return args.TryGetValue(key, out value) ? Convert.ToSingle(value) : fallback;
	}

	void Update()
	{
		object real;
		elapsed += args.TryGetValue("ignoretimescale", out real) && (bool)real ? Time.unscaledDeltaTime : Time.deltaTime;
		float delay = Get("delay", 0), time = Get("time", 1);
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			from = kind == "move" ? transform.position : transform.localScale;
			Vector3 rest = kind == "punch" ? Vector3.zero : from;
			to = new Vector3(Get("x", rest.x), Get("y", rest.y), Get("z", rest.z));
		}
		float p = time > 0 ? Mathf.Clamp01((elapsed - delay) / time) : 1;
		// A punch rises and falls once along a sine curve, where iTween's punch swings back and
		// forth with a fading amplitude.
		Vector3 value = kind == "punch" ? (p < 1 ? from + to * (float)Math.Sin(p * Math.PI) : from) : Vector3.Lerp(from, to, p);
		if (kind == "move") transform.position = value;
		else transform.localScale = value;
		if (p < 1) return;
		Destroy(this);
		object method, target;
		if (args.TryGetValue("oncomplete", out method))
			(args.TryGetValue("oncompletetarget", out target) ? (GameObject)target : gameObject).SendMessage((string)method);
	}
}
