// Stand-in for the UltimateJoystick on-screen stick: JoystickPosition is where the stick is pushed
// (-1..1 on each axis, inside the unit circle), set by the host or a test; zero when untouched.
using UnityEngine;

public class UltimateJoystick : MonoBehaviour
{
	Vector2 position;

	public Vector2 JoystickPosition
	{
		get { return position; }
		set { position = Vector2.ClampMagnitude(value, 1f); }
	}
}
