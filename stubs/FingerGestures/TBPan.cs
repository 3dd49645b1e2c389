// Stand-in for the FingerGestures toolbox's pan component: one finger dragging moves this object
// over the ground plane (x and z) against the drag, kept inside moveArea's bounds; FlyTo glides it
// to a point. Disabling the component stops the panning.
using System.Collections.Generic;
using UnityEngine;

public class TBPan : MonoBehaviour, FingerGestures.IConsumer
{
	public float sensitivity = 0.05f;	// world units per pixel of drag
	public float flyTime = 0.5f;
	public BoxCollider moveArea;

	bool flying;
	Vector3 flyFrom, flyTarget;
	float flyElapsed;

	void OnEnable() { FingerGestures.Register(this); }
	void OnDisable() { FingerGestures.Unregister(this); }

	void FingerGestures.IConsumer.ProcessFingers(IList<FingerGestures.Finger> fingers)
	{
		FingerGestures.Finger drag = null;
		foreach (FingerGestures.Finger f in fingers)
			if (f.IsDown) { if (drag != null) return; drag = f; }
		if (drag == null || !drag.WasDown || drag.DeltaPosition == Vector2.zero) return;
		flying = false;
		Vector2 d = drag.DeltaPosition * sensitivity;
		transform.position = Constrain(transform.position - new Vector3(d.x, 0f, d.y));
	}

	public void FlyTo(Vector3 target)
	{
		flyFrom = transform.position;
		flyTarget = target;
		flyElapsed = 0f;
		flying = true;
	}

	void Update()
	{
		if (!flying) return;
		flyElapsed += Time.deltaTime;
		float t = flyTime > 0f ? Mathf.Clamp01(flyElapsed / flyTime) : 1f;
		transform.position = Vector3.Lerp(flyFrom, flyTarget, t);
		if (t >= 1f) flying = false;
	}

	Vector3 Constrain(Vector3 p)
	{
		if (moveArea == null) return p;
		Bounds b = moveArea.bounds;
		return new Vector3(Mathf.Clamp(p.x, b.min.x, b.max.x), p.y, Mathf.Clamp(p.z, b.min.z, b.max.z));
	}
}
