/*
 * Keeps this object at the offset from target it had at Start, every frame.
 */
using UnityEngine;

public class progressbarfollow : MonoBehaviour {
	public Transform target;
	private Transform tr;
	Vector3 initialdiff;

	void Start () {
		tr = transform;
		initialdiff = target.position-tr.position;
	}
	
	void Update () {
		tr.position = target.position-initialdiff;
	}
}
