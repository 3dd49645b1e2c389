// Stand-in for the FingerGestures plug-in's swipe recognizer: a finger that goes down, travels at
// least MinDistance pixels at MinVelocity pixels a second or more, within MaxDeviation degrees of
// an axis, and lifts, makes a swipe in that direction (event OnGesture, message "OnSwipe").
using System.Collections.Generic;
using UnityEngine;

public class SwipeGesture : Gesture
{
	public FingerGestures.SwipeDirection Direction { get; internal set; }
	public Vector2 Move { get; internal set; }
	public float Velocity { get; internal set; }
}

public class SwipeRecognizer : GestureRecognizer
{
	public float MinDistance = 50f;
	public float MinVelocity = 150f;
	public float MaxDeviation = 25f;
	public string EventMessageName = "OnSwipe";

	public event System.Action<SwipeGesture> OnGesture;

	protected override void ProcessFingers(IList<FingerGestures.Finger> fingers)
	{
		foreach (FingerGestures.Finger f in fingers)
		{
			if (f.IsDown || !f.WasDown) continue;
			Vector2 move = f.Position - f.StartPosition;
			float elapsed = Mathf.Max(Time.unscaledTime - f.StarTime, Time.unscaledDeltaTime);
			float distance = move.magnitude;
			if (distance < MinDistance || distance / elapsed < MinVelocity) continue;
			FingerGestures.SwipeDirection dir;
			float deviation;
			if (Mathf.Abs(move.x) >= Mathf.Abs(move.y))
			{
				dir = move.x > 0f ? FingerGestures.SwipeDirection.Right : FingerGestures.SwipeDirection.Left;
				deviation = Mathf.Atan2(Mathf.Abs(move.y), Mathf.Abs(move.x)) * Mathf.Rad2Deg;
			}
			else
			{
				dir = move.y > 0f ? FingerGestures.SwipeDirection.Up : FingerGestures.SwipeDirection.Down;
				deviation = Mathf.Atan2(Mathf.Abs(move.x), Mathf.Abs(move.y)) * Mathf.Rad2Deg;
			}
			if (deviation > MaxDeviation) continue;
			SwipeGesture g = new SwipeGesture();
			g.Recognizer = this;
			g.StartPosition = f.StartPosition;
			g.Position = f.Position;
			g.StartTime = f.StarTime;
			g.ElapsedTime = elapsed;
			g.Direction = dir;
			g.Move = move;
			g.Velocity = distance / elapsed;
			if (OnGesture != null) OnGesture(g);
			TrySendMessage(EventMessageName, g);
		}
	}
}
