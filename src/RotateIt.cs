/*
 * Spins this object about its local Z axis at ten degrees per second.
 */
using UnityEngine;

public class RotateIt : MonoBehaviour {
	
	void Update () {
		transform.Rotate(Vector3.forward * Time.deltaTime * 10);
	}
}
