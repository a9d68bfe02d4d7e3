// Stand-in for the iTween library (not the real one), written from this project's calls: MoveTo
// and ScaleTo run over scaled time with an ease, end on the target, then send oncomplete. A new
// tween of the same kind on an object replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeOutExpo, easeOutCirc, easeInCirc, easeOutBounce }

	bool scale, running;
	Vector3 from, to;
	float time, elapsed;
	EaseType ease;
	string oncomplete;
	GameObject oncompletetarget;

	/// <summary>
	/// An odd last argument is silently dropped in this stub, whereas iTween logs an error and
	/// returns null for an odd count.
	/// </summary>
	public static Hashtable Hash(params object[] args) {
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) {
		Launch(target, false, position, time, EaseType.easeOutExpo, null, null);
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, true, (Vector3)args["scale"], Convert.ToSingle(args["time"]),
			args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo,
			(string)args["oncomplete"], (GameObject)args["oncompletetarget"]);
	}

	static void Launch(GameObject target, bool scale, Vector3 to, float time, EaseType ease, string oncomplete, GameObject oncompletetarget) {
		iTween tween = null;
		foreach (var c in target.components) {
			var t = c as iTween;
			if (t != null && t.scale == scale) tween = t;
		}
		if (tween == null) tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.from = scale ? target.transform.localScale : target.transform.position;
		tween.to = to;
		tween.time = time;
		tween.elapsed = 0;
		tween.ease = ease;
		tween.oncomplete = oncomplete;
		tween.oncompletetarget = oncompletetarget ?? target;
		tween.running = true;
	}

	void Update() {
		if (!running) return;
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1 : Math.Min(1f, elapsed / time);
		var value = t >= 1 ? to : from + (to - from) * Ease(t);
		if (scale) transform.localScale = value;
		else transform.position = value;
		if (t >= 1) {
			// The finished component stays on the object and is reused by the next tween of its
			// kind; iTween destroys its component when a tween ends.
			running = false;
			if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
		}
	}

	float Ease(float t) {
		switch (ease) {
			case EaseType.easeOutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
			case EaseType.easeInCirc: return 1f - (float)Math.Sqrt(1 - t * t);
			case EaseType.easeOutBounce:
				if (t < 1 / 2.75f) return 7.5625f * t * t;
				if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
			default: return 1f - (float)Math.Pow(2, -10 * t);
		}
	}
}
