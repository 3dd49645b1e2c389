/*
 * Plays the trailer music and polls once per second from 60 s. After 85 s since level load it
 * fades to black, shows the final screen 3 s later and fades back 1 s after that. Eight seconds
 * later it clears the trailer flag and loads the main scene.
 */
using UnityEngine;



public class MODETRAILER : MonoBehaviour 
{
	
	GameObject camblack;

	public GameObject finalscreen;
	public Material finalscreen_material;


	bool unavez;
	
	public AudioSource mymusic;

	void Awake () 
	{
		finalscreen.SetActive(false);

		GameObject auudio_intro=GameObject.Find("ambientfx");
		if(auudio_intro)
		{
			AudioSource mysou=(AudioSource)auudio_intro.GetComponent<AudioSource>();
			mysou.mute=true;
		}
	}

	void Start () 
	{
		mymusic.Play();
		InvokeRepeating("Updating", 60, 1f);
	}
	
	
	
	void Updating()
	{
		// The unavez flag and the cancel together keep this branch from running more than once.
		if(Time.timeSinceLevelLoad>85f && unavez==false)
		{
			unavez=true;
			CancelInvoke("Updating");
			
			camblack=GameObject.Find("CameraBlack");
			// Without a CameraBlack object nothing further is scheduled, so main is not loaded
			// from this path.
			if(camblack)
			{
				camblack.SendMessage("activar_SLOW",SendMessageOptions.DontRequireReceiver);
				Invoke("final", 3f);
			}
		}
	}
	
	
	void final()
	{

		finalscreen.SetActive(true);


		Invoke("final2",1.0f);
	}
	
	
	void final2()
	{
		if(camblack)camblack.SendMessage("activarfromblackSLOW",SendMessageOptions.DontRequireReceiver);
		// This gives the final screen 8 s on view before the scene changes.
		Invoke("end", 8f);
	}
	
	void end()
	{
		CancelInvoke("Updating");
		DeadHunter.MODE_TRAILER=false;
		Application.LoadLevel("main");
	}
}
