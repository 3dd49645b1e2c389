// Stand-in for the FingerGestures plug-in's point-cloud gesture template: an asset holding the
// gesture's points in order.
using System.Collections.Generic;
using UnityEngine;

public class PointCloudGestureTemplate : Object
{
	readonly List<Vector2> points = new List<Vector2>();

	public int PointCount { get { return points.Count; } }
	public Vector2 GetPosition(int index) { return points[index]; }
	public void AddPoint(Vector2 position) { points.Add(position); }
}
