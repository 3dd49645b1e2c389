/*
 * Moves the object around its start position in the X-Z plane. Each axis swings up to 5 units as a
 * sine of time since level load, with its own random speed factor from 0.75 to 1.5 chosen in
 * Start, so several such objects drift out of step.
 */
using UnityEngine;

public class wintermove : MonoBehaviour {

	
	private Vector3 initialpos;
	private Vector3 sesgo = new Vector3(5,0,5);
	
	private float multiplicadorX=1f;
	private float multiplicadorY=1f;
	
	// Use this for initialization
	void Start () {
		initialpos = this.transform.position;
		
		multiplicadorX = Random.Range(0.75f,1.5f);
		multiplicadorY = Random.Range(0.75f,1.5f);
	}
	
	// Update is called once per frame
	void Update () {
		
	
		float posx = Mathf.Sin(Time.timeSinceLevelLoad *multiplicadorX)*sesgo.x;
		float posz = Mathf.Sin(Time.timeSinceLevelLoad *multiplicadorY)*sesgo.z;
	
		this.transform.position = initialpos + new Vector3(posx,0,posz);
		
	}
	
	
}
