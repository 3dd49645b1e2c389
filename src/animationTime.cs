using UnityEngine;

/// <summary>
/// Jumps the named Animation clip to a start time, so copies of one clip can run out of step.
/// </summary>
public class animationTime : MonoBehaviour {
	public string animationstring= "recorrido";
	public float pointToStart=0f;
	// Use this for initialization
	void Awake () {
	}
	void Start () {
	updatePoint();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void updatePoint(){
		Animation myanim=GetComponent<Animation>();
		myanim[animationstring].time=pointToStart;	
	}
}
