// Stand-in for the FingerGestures plug-in's finger-up detector and event: raised on the frame a
// finger lifts, with what is under it.
using UnityEngine;

public class FingerUpEvent : FingerEvent
{
	public float TimeHeldDown { get; internal set; }
}

public class FingerUpDetector : FingerEventDetector<FingerUpEvent>
{
	public string MessageName = "OnFingerUp";

	public event FingerEventHandler OnFingerUp;

	protected override void ProcessFinger(FingerGestures.Finger finger)
	{
		if (finger.IsDown || !finger.WasDown) return;
		FingerUpEvent evt = GetEvent(finger.Index);
		evt.Name = MessageName;
		evt.TimeHeldDown = Time.unscaledTime - finger.StarTime;
		UpdateSelection(evt);
		if (OnFingerUp != null) OnFingerUp(evt);
		TrySendMessage(evt);
	}
}
