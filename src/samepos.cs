using UnityEngine;

public class samepos : MonoBehaviour {
	public Transform target;
	private Transform tr;
	public Vector3 initialoffset;
	// Use this for initialization
	void Start () {
		tr = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// The offset is added each frame, unlike progressbarfollow, which computes it once in
		// Start.
		tr.position = target.position+initialoffset;
	}
}
