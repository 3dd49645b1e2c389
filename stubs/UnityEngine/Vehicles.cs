// Stand-in for Unity's wheel collider: stores the torque and steering set on it; rpm follows them
// (a wheel turns while driven and stops when the torque is taken off or braked).
namespace UnityEngine
{
	public class WheelCollider : Collider
	{
		public float motorTorque { get; set; }
		public float brakeTorque { get; set; }
		public float steerAngle { get; set; }
		public float radius { get; set; } = 0.5f;
		public float rpm { get { return brakeTorque > 0f ? 0f : motorTorque; } }
	}
}
