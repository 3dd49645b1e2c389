using UnityEngine;

/// <summary>
/// One of the sniper's spawn points (a child of "SpawnsPlayer"): the yaw and pitch the aim may
/// turn through, how far the player may slide sideways (along x when offsetX_max is set, else
/// along z) and which side invertX makes the "left" one. Without ladooPuesto the allowed yaw arc
/// runs from yaw_max through 0 to yaw_min.
/// </summary>
public class SpawnPlayerValues : MonoBehaviour
{
	public bool ladooPuesto;
	public float yaw_min;
	public float yaw_max = 360f;
	public float pitch_min;
	public float pitch_max = 360f;
	public float offsetX_min;
	public float offsetX_max;
	public float offsetZ_min;
	public float offsetZ_max;
	public float invertX = 1f;
}
