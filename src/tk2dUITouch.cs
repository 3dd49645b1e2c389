using UnityEngine;

/// <summary>
/// Structure which represents a single finger touch point.
/// </summary>
public struct tk2dUITouch
{
    /// <summary>
    /// Emulated Finger id for mouse pointer
    /// </summary>
    public const int MOUSE_POINTER_FINGER_ID = 9999;
    
    /// <summary>
    /// Phase of the touch point.
    /// </summary>
    public TouchPhase phase;
    /// <summary>
    /// Holds MOUSE_POINTER_FINGER_ID (9999) when the touch is emulated from the mouse.
    /// </summary>
    public int fingerId;
    public Vector2 position;
    public Vector2 deltaPosition;
    public float deltaTime;
    
    public tk2dUITouch(TouchPhase _phase, int _fingerId, Vector2 _position, Vector2 _deltaPosition, float _deltaTime)
    {
        this.phase = _phase;
        this.fingerId = _fingerId;
        this.position = _position;
        this.deltaPosition = _deltaPosition;
        this.deltaTime = _deltaTime;
    }
    
    /// <summary>
    /// Copies every field from a Unity Touch, so real finger input and mouse-emulated input share
    /// one type.
    /// </summary>
    public tk2dUITouch(Touch touch)
    {
        this.phase = touch.phase;
        this.fingerId = touch.fingerId;
        this.position = touch.position;
        this.deltaPosition = touch.deltaPosition;
        this.deltaTime = touch.deltaTime;
    }
    
    public override string ToString()
    {
        // Gives the comma-separated fields in declaration order, useful for logging.
        return phase.ToString() + "," + fingerId + "," + position + "," + deltaPosition + "," + deltaTime;
    }
}
