/*
 * Raises a finger-down event, through a C# event and through a message named MessageName, on the
 * frame a finger first touches.
 */
using UnityEngine;

[AddComponentMenu( "FingerGestures/Finger Events/Finger Down Detector" )]
public class FingerDownDetector : FingerEventDetector<FingerDownEvent>
{
	public string MessageName = "OnFingerDown";
	
	public event FingerEventHandler OnFingerDown;
	
	protected override void ProcessFinger( FingerGestures.Finger finger )
    {
		// Only the first frame of contact passes; a finger that stays down is ignored.
		if( finger.IsDown && !finger.WasDown )
		{
			FingerDownEvent evt = GetEvent( finger.Index );
			
			evt.Name = MessageName;
			
			UpdateSelection( evt );
			
			// fire unity event
			if( OnFingerDown != null )
				OnFingerDown( evt );
			
			// fire messages
			TrySendMessage( evt );
		}
    }
}
