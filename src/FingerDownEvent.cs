/*
 * Adds nothing to FingerEvent; FingerDownDetector uses it as its event type.
 */
using UnityEngine;

public class FingerDownEvent : FingerEvent
{
}
