using UnityEngine;

public abstract class FGInputProvider : MonoBehaviour
{
	// maximum number of supported simulatenous fingers
    public abstract int MaxSimultaneousFingers { get; }
    /// <summary>
    /// Reports, for one finger index, whether it is down and where.
    /// </summary>
    public abstract void GetInputState( int fingerIndex, out bool down, out Vector2 position );
}
