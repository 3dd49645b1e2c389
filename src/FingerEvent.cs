/*
 * Carries the data of one finger event: its name, the detector that raised it, the finger, the
 * selected object and the raycast result. The setters are internal, so only code in the same
 * assembly fills these values.
 */
using UnityEngine;
using System;

public class FingerEvent
{
	string name = string.Empty;
	FingerEventDetector detector;

	FingerGestures.Finger finger;

	GameObject selection;

    ScreenRaycastData raycast = new ScreenRaycastData();

	public string Name
	{
		get { return name; }
		internal set { name = value; }
	}
	
	public FingerEventDetector Detector
	{
		get { return detector; }
		internal set { detector = value; }
	}

    public FingerGestures.Finger Finger
    {
        get { return finger; }
        internal set { finger = value; }
    }

	public virtual Vector2 Position
	{
		get { return finger.Position; }
		// Position is always read from the finger and cannot be set here; setting it throws
		// NotSupportedException.
		internal set { throw new NotSupportedException( "Setting position is not supported on " + GetType() ); }
	}


	public GameObject Selection
	{
		get { return selection; }
		internal set { selection = value; }
	}

    public ScreenRaycastData Raycast
    {
        get { return raycast; }
        internal set { raycast = value; }
    }
}
