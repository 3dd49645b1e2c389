// Stand-in for the iTween tweening plug-in: each tween is an iTween component on its target that
// moves the value each frame by Time.deltaTime (time, delay, easetype, looptype from the Hash args)
// and at the end sends "oncomplete"; ValueTo sends "onupdate" each frame. Hash keys are read
// without regard to case. CameraFadeTo draws nothing.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only six ease curves; real iTween has many more, such as easeInQuad and easeOutElastic, and
	/// those names fail to parse here and fall back to linear.
	/// </summary>
	public enum EaseType { linear, easeInOutQuad, easeOutCubic, easeInBack, easeOutBack, spring }
	public enum LoopType { none, loop, pingPong }

	public bool isRunning;

	string type, method;
	Hashtable args;
	float time = 1f, delay, percentage;
	/// <summary>
	/// Linear when no easetype is given, while real iTween's default ease is easeOutExpo.
	/// </summary>
	EaseType easeType = EaseType.linear;
	LoopType loopType = LoopType.none;
	bool started, reverse;
	Vector3 fromV, toV, addedRotation;
	Quaternion fromQ, toQ;
	Color fromC, toC;
	float fromF, toF;
	object valueKind;
	AudioSource audioSource;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[((string)args[i]).ToLowerInvariant()] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", "to"); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, "move", "from"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", "to"); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, "scale", "from"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", "to"); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, "rotate", "add"); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value", "to"); }
	public static void AudioTo(GameObject target, Hashtable args) { Launch(target, args, "audio", "to"); }
	public static void CameraFadeTo(float amount, float time) { }

	public static void Stop(GameObject target)
	{
		if (target == null) return;
		foreach (iTween t in target.GetComponents<iTween>()) { t.isRunning = false; Destroy(t); }
	}

	public bool NeedToRestart() { return loopType != LoopType.none || percentage < 1f; }

	static void Launch(GameObject target, Hashtable raw, string type, string method)
	{
		if (target == null) return;
		Hashtable args = new Hashtable();
		foreach (DictionaryEntry e in raw) args[((string)e.Key).ToLowerInvariant()] = e.Value;
		iTween t = target.AddComponent<iTween>();
		t.type = type;
		t.method = method;
		t.args = args;
		// Only time, delay, easetype and looptype are read here; real iTween's speed,
		// ignoretimescale and islocal keys have no effect, so a tween given speed instead of time
		// runs for the default one second.
		if (args.Contains("time")) t.time = Convert.ToSingle(args["time"]);
		if (args.Contains("delay")) t.delay = Convert.ToSingle(args["delay"]);
		if (args.Contains("easetype")) t.easeType = args["easetype"] is EaseType et ? et : Enum.TryParse((string)args["easetype"], true, out EaseType es) ? es : EaseType.linear;
		if (args.Contains("looptype")) t.loopType = args["looptype"] is LoopType lt ? lt : Enum.TryParse((string)args["looptype"], true, out LoopType ls) ? ls : LoopType.none;
		t.isRunning = true;
	}

	void OnEnable() { if (percentage < 1f || loopType != LoopType.none) isRunning = true; }
	void OnDisable() { isRunning = false; }

	void Update()
	{
		if (!isRunning) return;
		if (!started)
		{
			delay -= Time.deltaTime;
			if (delay > 0f) return;
			Begin();
		}
		percentage += time > 0f ? Time.deltaTime / time : 1f;
		if (percentage < 1f) { Apply(reverse ? 1f - percentage : percentage); return; }
		Apply(reverse ? 0f : 1f);
		if (loopType == LoopType.none)
		{
			percentage = 1f;
			isRunning = false;
			Destroy(this);
			Callback("oncomplete");
			return;
		}
		if (loopType == LoopType.pingPong) reverse = !reverse;
		percentage = 0f;
		addedRotation = Vector3.zero;
	}

	// The start values are taken when the delay ends, and an earlier tween of the same kind on the
	// object stops then, so a delayed tween follows the one before it.
	void Begin()
	{
		started = true;
		foreach (iTween other in GetComponents<iTween>())
			if (other != this && other.started && other.isRunning && other.type == type) { other.isRunning = false; Destroy(other); }
		Transform tr = transform;
		switch (type)
		{
			case "move":
				fromV = tr.position;
				toV = Target(fromV, "position");
				if (method == "from") { Vector3 v = fromV; fromV = toV; toV = v; tr.position = fromV; }
				break;
			case "scale":
				fromV = tr.localScale;
				toV = Target(fromV, "scale");
				if (method == "from") { Vector3 v = fromV; fromV = toV; toV = v; tr.localScale = fromV; }
				break;
			case "rotate":
				fromQ = tr.rotation;
				if (method == "add") toV = Target(Vector3.zero, "amount");
				else
				{
					object r = args["rotation"];
					Vector3 euler = r is Transform rt ? rt.eulerAngles : r is Vector3 rv ? rv : Target(tr.eulerAngles, "rotation");
					toQ = Quaternion.Euler(euler);
				}
				break;
			case "value":
				valueKind = args["from"];
				// Only Color and Vector3 get their own case; any other from value is read as a
				// number, whereas real iTween's ValueTo also interpolates Vector2 and Rect.
				if (valueKind is Color c) { fromC = c; toC = (Color)args["to"]; }
				else if (valueKind is Vector3 v3) { fromV = v3; toV = (Vector3)args["to"]; }
				else { fromF = Convert.ToSingle(args["from"]); toF = Convert.ToSingle(args["to"]); }
				break;
			case "audio":
				audioSource = args["audiosource"] as AudioSource ?? GetComponent<AudioSource>();
				if (audioSource != null)
				{
					fromV = new Vector3(audioSource.volume, audioSource.pitch, 0f);
					toV = new Vector3(args.Contains("volume") ? Convert.ToSingle(args["volume"]) : fromV.x, args.Contains("pitch") ? Convert.ToSingle(args["pitch"]) : fromV.y, 0f);
				}
				break;
		}
	}

	Vector3 Target(Vector3 current, string whole)
	{
		object w = args[whole];
		Vector3 v = w is Transform wt ? (whole == "scale" ? wt.localScale : wt.position) : w is Vector3 wv ? wv : current;
		if (args.Contains("x")) v.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) v.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) v.z = Convert.ToSingle(args["z"]);
		return v;
	}

	void Apply(float p)
	{
		float e = Ease(easeType, p);
		Transform tr = transform;
		switch (type)
		{
			case "move": tr.position = Vector3.LerpUnclamped(fromV, toV, e); break;
			case "scale": tr.localScale = Vector3.LerpUnclamped(fromV, toV, e); break;
			case "rotate":
				if (method == "add") { Vector3 now = toV * e; tr.Rotate(now - addedRotation, Space.Self); addedRotation = now; }
				else tr.rotation = Quaternion.SlerpUnclamped(fromQ, toQ, e);
				break;
			case "audio":
				if (audioSource != null) { audioSource.volume = Mathf.LerpUnclamped(fromV.x, toV.x, e); audioSource.pitch = Mathf.LerpUnclamped(fromV.y, toV.y, e); }
				break;
			case "value":
				object value = valueKind is Color ? Color.LerpUnclamped(fromC, toC, e) : valueKind is Vector3 ? Vector3.LerpUnclamped(fromV, toV, e) : (object)Mathf.LerpUnclamped(fromF, toF, e);
				Callback("onupdate", value);
				break;
		}
	}

	void Callback(string name) { Callback(name, args[name + "params"]); }
	void Callback(string name, object value)
	{
		if (!(args[name] is string message) || message == "") return;
		GameObject to = args[name + "target"] as GameObject ?? gameObject;
		if (to != null) to.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
			case EaseType.easeOutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
			case EaseType.easeInBack: return t * t * (2.70158f * t - 1.70158f);
			case EaseType.easeOutBack: { float u = t - 1f; return 1f + u * u * (2.70158f * u + 1.70158f); }
			case EaseType.spring: return 1f - Mathf.Cos(t * Mathf.PI * 2.5f) * Mathf.Exp(-5f * t) * (1f - t);
			default: return t;
		}
	}
}
