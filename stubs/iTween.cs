// Stand-in for iTween, outside code that no registry serves: a small working tweener with only the
// calls these scripts make. A component on the target moves its position, angles or scale on the
// engine's scaled clock, and removes itself when done.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	/// <summary>
	/// Only five ease types and two loop types; iTween itself has many more ease types and a plain
	/// loop as well.
	/// </summary>
	public enum EaseType { linear, easeOutSine, easeInOutSine, easeInOutBack, easeOutBack }
	public enum LoopType { none, pingPong }

	char kind;
	bool local, punch;
	Vector3 from, to;
	float time, delay, elapsed;
	EaseType ease;
	LoopType loop;

	public static Hashtable Hash (params object[] args) {
		var h = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, args, 'p', false); }
	public static void MoveFrom (GameObject target, Hashtable args) { Launch (target, args, 'p', true); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, args, 'r', false); }
	public static void ScaleFrom (GameObject target, Hashtable args) { Launch (target, args, 's', true); }
	/// <summary>
	/// Swells the scale by the hash's amounts and settles back.
	/// </summary>
	public static void PunchScale (GameObject target, Hashtable args) { Launch (target, args, 's', false, true); }

	static void Launch (GameObject target, Hashtable args, char kind, bool backwards, bool punch = false) {
		var tw = target.AddComponent<iTween> ();
		tw.kind = kind;
		tw.punch = punch;
		tw.local = kind == 's' || args["islocal"] is true;
		tw.time = Num (args, "time", 1f);
		tw.delay = Num (args, "delay", 0f);
		tw.ease = args["easeType"] is EaseType e ? e : EaseType.linear;
		tw.loop = args["loopType"] is LoopType l ? l : LoopType.none;
		Vector3 now = tw.Value, rest = punch ? new Vector3 () : now;
		Vector3 given = new Vector3 (Num (args, "x", rest.x), Num (args, "y", rest.y), Num (args, "z", rest.z));
		tw.from = backwards ? given : now;
		tw.to = backwards ? now : given;
		tw.Value = tw.from;
	}

	static float Num (Hashtable args, string key, float def) { return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : def; }

	Vector3 Value {
		get {
			if (kind == 'p') return local ? transform.localPosition : transform.position;
			if (kind == 'r') return local ? transform.localEulerAngles : transform.eulerAngles;
			return transform.localScale;
		}
		set {
			if (kind == 's') transform.localScale = value;
			else if (kind == 'r' && local) transform.localEulerAngles = value;
			else if (kind == 'r') transform.eulerAngles = value;
			else if (local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update () {
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float p = Math.Min (1f, (elapsed - delay) / time);
		// A punch rises and falls along one sine arch and adds the given amounts, while iTween's
		// own punch shakes back and forth as it dies away.
		Value = punch ? from + to * (float) Math.Sin (Math.PI * p) : from + (to - from) * Ease (p);
		if (p < 1f) return;
		if (loop == LoopType.pingPong) {
			(from, to) = (to, from);
			elapsed = delay;
		} else {
			Destroy (this);
		}
	}

	float Ease (float p) {
		const float s = 1.70158f, s2 = s * 1.525f;
		switch (ease) {
		case EaseType.easeOutSine: return (float) Math.Sin (p * Math.PI / 2);
		case EaseType.easeInOutSine: return (float) (1 - Math.Cos (p * Math.PI)) / 2;
		case EaseType.easeOutBack: p -= 1; return p * p * ((s + 1) * p + s) + 1;
		case EaseType.easeInOutBack:
			p *= 2;
			if (p < 1) return p * p * ((s2 + 1) * p - s2) / 2;
			p -= 2;
			return (p * p * ((s2 + 1) * p + s2) + 2) / 2;
		default: return p;
		}
	}
}
