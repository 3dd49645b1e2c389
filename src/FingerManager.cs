/*
 * Turns finger drags into aim offsets on the linked AutoFireCS. While a drag updates and no scroll
 * zoom is active, each finger delta is added to posX and posY. When the motion is in any other
 * phase, both offsets return to zero and the zoom flag is cleared.
 */
using UnityEngine;

public class FingerManager : MonoBehaviour {
    public AutoFireCS myautofire;
    private float maxValue;
    private float actualValue;
    private string Gameobjectname;
    private float anteriorDelta = 0;
    private float diferenciaDeltaAnterior = 0;
    private float distanceBeforePoint = 0;
    private int movingFingerIndex = -1;

    void Start () {
    }

    void resetMax () {
        maxValue = 0f;
    }

    void Update()
    {
    }
    void OnFingerMove ( FingerMotionEvent e ) {
      
        if (myautofire != null) {
            if (e.Phase == FingerMotionPhase.Started) {
                if(myautofire != null && (myautofire.is_scroll_zooming || movingFingerIndex == -1))
                {
                   
                }
                else
                {
                    return;
                }
            }
            else if (e.Phase == FingerMotionPhase.Updated) {
                if (myautofire != null && myautofire.is_scroll_zooming == false)
                {
                    // Only the horizontal delta is tested: a delta of (30, -10) adds 30 and -10,
                    // while (120, 5) is dropped whole, y included.
                    if (Mathf.Abs(e.Finger.DeltaPosition.x) < 90)
                    {
                        myautofire.posX += e.Finger.DeltaPosition.x;
                        myautofire.posY += e.Finger.DeltaPosition.y;
                    }
                }
                
            }
            else {
                // Any phase other than Started or Updated resets the accumulated offsets here.
                myautofire.posX = 0;
                myautofire.posY = 0;
                myautofire.is_scroll_zooming = false;

                if(e.Finger.Index != movingFingerIndex)
                    return;
            }
        }
    }
    void OnFingerUp ( FingerUpEvent e ) {
    }
    
}
