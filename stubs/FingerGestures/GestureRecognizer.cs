// Stand-in for the FingerGestures plug-in's gesture recognizers: the gesture data and the base
// that is fed the fingers each frame and hands a recognized gesture to its event and message.
using System.Collections.Generic;
using UnityEngine;

public class Gesture
{
	public GestureRecognizer Recognizer { get; internal set; }
	public Vector2 StartPosition { get; internal set; }
	public Vector2 Position { get; internal set; }
	public float StartTime { get; internal set; }
	public float ElapsedTime { get; internal set; }
}

public abstract class GestureRecognizer : MonoBehaviour, FingerGestures.IConsumer
{
	public bool UseSendMessage = true;
	public GameObject EventMessageTarget;	// null: this object

	protected virtual void OnEnable() { FingerGestures.Register(this); }
	protected virtual void OnDisable() { FingerGestures.Unregister(this); }

	void FingerGestures.IConsumer.ProcessFingers(IList<FingerGestures.Finger> fingers) { ProcessFingers(fingers); }

	protected abstract void ProcessFingers(IList<FingerGestures.Finger> fingers);

	protected void TrySendMessage(string messageName, Gesture gesture)
	{
		if (UseSendMessage) (EventMessageTarget != null ? EventMessageTarget : gameObject).SendMessage(messageName, gesture, SendMessageOptions.DontRequireReceiver);
	}
}
