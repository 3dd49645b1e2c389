// Stand-in for the camera-path plug-in's path: the control points in order (its children's
// control points when none are listed), sampled by straight lines between them; target, when
// set, is what the camera looks at along the path.
using System.Collections.Generic;
using UnityEngine;

public class CameraPathBezier : MonoBehaviour
{
	public Transform target;
	public List<CameraPathBezierControlPoint> controlPoints = new List<CameraPathBezierControlPoint>();

	public int numberOfControlPoints { get { return Points.Count; } }

	bool gathered;

	List<CameraPathBezierControlPoint> Points
	{
		get
		{
			controlPoints.RemoveAll(p => p == null);
			if (!gathered && controlPoints.Count == 0)
				foreach (CameraPathBezierControlPoint p in GetComponentsInChildren<CameraPathBezierControlPoint>())
					if (p.gameObject != gameObject) controlPoints.Add(p);
			gathered = true;
			return controlPoints;
		}
	}

	// t from 0 (first point) to 1 (last point), evenly over the segments.
	public Vector3 GetPathPosition(float t)
	{
		List<CameraPathBezierControlPoint> pts = Points;
		if (pts.Count == 0) return transform.position;
		int i; float f;
		Segment(pts.Count, t, out i, out f);
		return i + 1 < pts.Count ? Vector3.Lerp(pts[i].transform.position, pts[i + 1].transform.position, f) : pts[i].transform.position;
	}

	public Quaternion GetPathRotation(float t)
	{
		List<CameraPathBezierControlPoint> pts = Points;
		if (pts.Count == 0) return transform.rotation;
		int i; float f;
		Segment(pts.Count, t, out i, out f);
		return i + 1 < pts.Count ? Quaternion.Slerp(pts[i].transform.rotation, pts[i + 1].transform.rotation, f) : pts[i].transform.rotation;
	}

	static void Segment(int count, float t, out int i, out float f)
	{
		float s = Mathf.Clamp01(t) * Mathf.Max(0, count - 1);
		i = Mathf.Min((int)s, Mathf.Max(0, count - 2));
		f = s - i;
	}

	public CameraPathBezierControlPoint AddPoint(Vector3 position, Quaternion rotation)
	{
		GameObject go = new GameObject("point" + Points.Count);
		go.transform.parent = transform;
		go.transform.position = position;
		go.transform.rotation = rotation;
		CameraPathBezierControlPoint p = go.AddComponent<CameraPathBezierControlPoint>();
		controlPoints.Add(p);
		return p;
	}

	// A point past the end is added, so a path can be laid out from nothing.
	public void ChangePosition(int index, Vector3 position)
	{
		while (Points.Count <= index) AddPoint(position, transform.rotation);
		controlPoints[index].transform.position = position;
	}

	public void ChangePositionAndRotation(int index, Vector3 position, Quaternion rotation)
	{
		ChangePosition(index, position);
		controlPoints[index].transform.rotation = rotation;
	}

	public void DeletePoint(int index, bool destroyObject)
	{
		List<CameraPathBezierControlPoint> pts = Points;
		if (index < 0 || index >= pts.Count) return;
		CameraPathBezierControlPoint p = pts[index];
		pts.RemoveAt(index);
		if (destroyObject && p.gameObject != gameObject) Destroy(p.gameObject);
	}
}
