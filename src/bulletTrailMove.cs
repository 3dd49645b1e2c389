using UnityEngine;

/// <summary>
/// A single tracer that flies forward and turns itself off after half a second.
/// </summary>
public class bulletTrailMove : MonoBehaviour {

	private float speed = 700;
	// Use this for initialization
	void Start () {
		Invoke("hide", 0.5f);
	}
	
	
	// Update is called once per frame
	void Update () {
		// The movement is per frame, not scaled by deltaTime, so the distance covered depends on
		// the frame rate.
		transform.position += transform.forward * 0.01f * speed;
	}
	
	void hide(){
		gameObject.SetActive(false);
		enabled = false;
	}
}
