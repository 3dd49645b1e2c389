// Stand-in for 2D Toolkit's drag item, fed by FingerGestures' fingers: a finger put down on its
// item's collider (as a camera of the scene sees it) moves the object with it, at its depth, until
// the finger lifts; the lift is the item's release (its release message to sendMessageTarget).
using System.Collections.Generic;
using UnityEngine;

public class tk2dUIDragItem : tk2dUIBaseItemControl, FingerGestures.IConsumer
{
	FingerGestures.Finger finger;
	Camera dragCamera;

	void OnEnable() { FingerGestures.Register(this); }
	void OnDisable() { FingerGestures.Unregister(this); finger = null; }

	void FingerGestures.IConsumer.ProcessFingers(IList<FingerGestures.Finger> fingers)
	{
		if (finger == null)
		{
			foreach (FingerGestures.Finger f in fingers)
				if (f.IsDown && !f.WasDown && (dragCamera = CameraOn(f.Position)) != null) { finger = f; return; }
			return;
		}
		Vector3 at = dragCamera.WorldToScreenPoint(transform.position);
		transform.position = dragCamera.ScreenToWorldPoint(at + (Vector3)finger.DeltaPosition);
		if (finger.IsDown) return;
		finger = null;
		if (uiItem.sendMessageTarget != null && uiItem.SendMessageOnReleaseMethodName != "")
			uiItem.sendMessageTarget.SendMessage(uiItem.SendMessageOnReleaseMethodName, uiItem, SendMessageOptions.RequireReceiver);
	}

	// the camera through which the screen point falls on the item's collider
	Camera CameraOn(Vector2 point)
	{
		Collider hit = uiItem.GetComponent<Collider>();
		foreach (Camera c in FindObjectsOfType<Camera>())
			if (hit != null && c.isActiveAndEnabled && hit.bounds.IntersectRay(c.ScreenPointToRay(point))) return c;
		return null;
	}
}
