// Stand-in for the FingerGestures plug-in's per-finger event detectors: the base that
// FingerDownDetector (src) and the up and motion detectors build on, the per-finger events, the
// selection under the finger (a ray from the main camera) and the message to the target.
using System.Collections.Generic;
using UnityEngine;

public class ScreenRaycastData
{
	public RaycastHit Hit3D;
	public GameObject GameObject { get { return Hit3D.collider != null ? Hit3D.collider.gameObject : null; } }
}

public abstract class FingerEventDetector : MonoBehaviour, FingerGestures.IConsumer
{
	public bool UseSendMessage = true;
	public GameObject MessageTarget;	// null: this object

	protected virtual void OnEnable() { FingerGestures.Register(this); }
	protected virtual void OnDisable() { FingerGestures.Unregister(this); }

	void FingerGestures.IConsumer.ProcessFingers(IList<FingerGestures.Finger> fingers)
	{
		foreach (FingerGestures.Finger finger in fingers) ProcessFinger(finger);
	}

	protected abstract void ProcessFinger(FingerGestures.Finger finger);

	protected void UpdateSelection(FingerEvent e)
	{
		if (e.Raycast == null) e.Raycast = new ScreenRaycastData();
		e.Selection = null;
		e.Raycast.Hit3D = new RaycastHit();
		Camera cam = Camera.main != null ? Camera.main : FindObjectOfType<Camera>();
		RaycastHit hit;
		if (cam != null && Physics.Raycast(cam.ScreenPointToRay(e.Position), out hit))
		{
			e.Raycast.Hit3D = hit;
			e.Selection = hit.collider.gameObject;
		}
	}

	protected void TrySendMessage(FingerEvent e)
	{
		if (UseSendMessage) (MessageTarget != null ? MessageTarget : gameObject).SendMessage(e.Name, e, SendMessageOptions.DontRequireReceiver);
	}
}

public abstract class FingerEventDetector<T> : FingerEventDetector where T : FingerEvent, new()
{
	public delegate void FingerEventHandler(T eventData);

	readonly Dictionary<int, T> events = new Dictionary<int, T>();

	protected T GetEvent(int fingerIndex)
	{
		T e;
		if (!events.TryGetValue(fingerIndex, out e))
		{
			e = new T();
			e.Detector = this;
			e.Finger = FingerGestures.GetFinger(fingerIndex);
			events[fingerIndex] = e;
		}
		return e;
	}
}
