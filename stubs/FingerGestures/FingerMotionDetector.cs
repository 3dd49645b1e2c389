// Stand-in for the FingerGestures plug-in's finger-motion detector and event: a held finger that
// moves raises Started (once) and Updated (each frame it moves); lifting it ends the motion.
using UnityEngine;

public class FingerMotionEvent : FingerEvent
{
	public FingerMotionPhase Phase { get; internal set; }
}

public class FingerMotionDetector : FingerEventDetector<FingerMotionEvent>
{
	public string MessageName = "OnFingerMove";

	public event FingerEventHandler OnFingerMove;

	protected override void ProcessFinger(FingerGestures.Finger finger)
	{
		FingerMotionEvent evt = GetEvent(finger.Index);
		bool moving = evt.Phase == FingerMotionPhase.Started || evt.Phase == FingerMotionPhase.Updated;
		if (finger.IsDown && finger.WasDown && finger.DeltaPosition != Vector2.zero)
		{
			if (!moving) Raise(evt, FingerMotionPhase.Started);
			Raise(evt, FingerMotionPhase.Updated);
		}
		else if (!finger.IsDown && moving)
			Raise(evt, FingerMotionPhase.Ended);
	}

	void Raise(FingerMotionEvent evt, FingerMotionPhase phase)
	{
		evt.Name = MessageName;
		evt.Phase = phase;
		UpdateSelection(evt);
		if (OnFingerMove != null) OnFingerMove(evt);
		TrySendMessage(evt);
	}
}
