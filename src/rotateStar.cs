using UnityEngine;

public class RotateStar : MonoBehaviour 
{
	public float timeToStart = 0.0f;
	public Vector3 rotationto = new Vector3( 0,360,0);
	public float delay = 2.5f;
	public float timerotate = 2.0f;
	public iTween.EaseType easetyper = iTween.EaseType.easeInBack; //easeInBack, easeInCubic, easeInCirc
	// Use this for initialization
	void Start () 
	{
		Play ();
	}

	public void Play()
	{
		Invoke( "rotateOBJ", timeToStart );
	}
	
	public void rotateOBJ()
	{
		// Waits timeToStart, then delay, before the first turn, then adds rotationto every
		// timerotate seconds, looping forever.
		iTween.RotateAdd (gameObject, iTween.Hash("amount", rotationto , "time", timerotate, "delay",delay,"easetype", easetyper, "looptype", iTween.LoopType.loop));	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
