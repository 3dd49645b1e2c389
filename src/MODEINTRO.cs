/*
 * Drives the intro cutscene. Awake flags cutscene mode and mutes ambient audio. Start shows the
 * continue button at 2 s and seats two zombies on the cars at 1 s. Comienza plays music and the
 * camera path, activates zombies, hides the weapons and polls Updating every 0.1 s. Once the last
 * camera path passes 75%, or saltar_intro skips, final fades out, final2 fades back at 0.9 s and
 * final1b starts the game at 1.1 s.
 */
using UnityEngine;



public class MODEINTRO : MonoBehaviour 
{
	
	GameObject camblack;
	createmutantes mycreatemutantes;
	AutoFireCS myautofirecs;

	public Animation cutscene_cars;
	public GameObject humo;
	public CameraPathBezierAnimator primeraanimationcam;
	public CameraPathBezierAnimator ultimaanimation;
	bool unavez;
	public AudioSource mymusic;
	/// <summary>
	/// This guards final1b so the game-start calls run at most once.
	/// </summary>
	bool activaUI;

	public GameObject CameraTrailer;
	public GameObject CameraGUI;

	public GameObject introtext;
	public GameObject boton_continua;
	public GameObject boton_saltar;

	public Transform linkcar;
	public Transform linkcar2;

	/// <summary>
	/// Holds person19 from start_zombieCar so cae_zombiecar can later knock it off its car.
	/// </summary>
	GameObject zombiecar_quesecaera;
	bool iszombiecarcae;

	void Awake () 
	{
		DeadHunter.MODE_CUTSCENE=true;

		GameObject auudio_intro=GameObject.Find("ambientfx");
		if(auudio_intro)
		{
			AudioSource mysou=(AudioSource)auudio_intro.GetComponent<AudioSource>();
			mysou.mute=true;
		}


		mycreatemutantes=FindObjectOfType<createmutantes> ();
	}

	void Start () 
	{
		Invoke("comienza0",2);
		Invoke("start_zombieCar",1f);
	}

	void comienza0()
	{
		boton_continua.SetActive(true);
	}



	void Comienza()
	{
		introtext.SetActive(false);
		boton_continua.SetActive(false);

		mymusic.Play();
		primeraanimationcam.Play();

		if(mycreatemutantes) mycreatemutantes.activarZombies();

		myautofirecs=FindObjectOfType<AutoFireCS>();
		if(myautofirecs)
		{
			Debug.Log("OCULTA ARMAS");
			myautofirecs.weapon_models.SetActive(false);
			myautofirecs.desactivaButtonsTutorial();
		}


		InvokeRepeating("Updating", 0.5f, 0.1f);
		Invoke("start_cars",1.5f);
	}

	void addbotonsaltar()
	{
		boton_saltar.SetActive(true);
	}


	void start_cars()
	{	
		if(cutscene_cars)
			cutscene_cars.Play();
	}


	void start_humo()
	{	
		if(humo)
			humo.SetActive(true);
	}




	void start_zombieCar()
	{
		GameObject zoombi1=GameObject.Find ("person18");
		if(zoombi1)
		{
			// The zombie is placed at the link point and then parented to it, so it rides along
			// with the car.
			zoombi1.transform.position=linkcar.position;
			zoombi1.transform.parent=linkcar;
			
			
			PersonControl2 mycontrol=(PersonControl2)zoombi1.GetComponent<PersonControl2>();
			if(mycontrol)
			{
				Animator anim00=(Animator)mycontrol.GetComponent<Animator>();
				if(anim00)
					anim00.SetTrigger("bitgrounddown");
			}		
		}



		GameObject zoombi2=GameObject.Find ("person19");
		if(zoombi2)
		{
			zombiecar_quesecaera=zoombi2;

			zoombi2.transform.position=linkcar2.position;
			zoombi2.transform.parent=linkcar2;
			
			
			PersonControl2 mycontrol2=(PersonControl2)zoombi2.GetComponent<PersonControl2>();
			if(mycontrol2)
			{
				Animator anim01=(Animator)mycontrol2.GetComponent<Animator>();
				if(anim01)
					anim01.SetTrigger("bitgrounddown");
			}		
		}
	
	}



	void cae_zombiecar()
	{
		if(zombiecar_quesecaera)
		{
			PersonControl2 mycontrol2=(PersonControl2)zombiecar_quesecaera.GetComponent<PersonControl2>();
			if(mycontrol2)
			{
				// It is unparented first so the body is freed from the car instead of moving with
				// it.
				zombiecar_quesecaera.transform.parent=null;
				mycontrol2.activaBody(1000,0.1f,new Vector3(0,0,-2.1f),mycontrol2.pecho,mycontrol2.pecho.position+new Vector3(0,0,2),3);
				// This cancels any pending desactivaBody invoke on that component.
				mycontrol2.CancelInvoke ("desactivaBody");
			}
		}
	}



	void ralentizaZombie()
	{
		GameObject zom4=GameObject.Find ("person7");
		if(zom4)
		{
			PersonControl2 mycontrol=(PersonControl2)zom4.GetComponent<PersonControl2>();
			// This slows person7 by setting its actualspeed to 0.5.
			if(mycontrol)mycontrol.actualspeed=0.5f;
		}
	}




	void Updating()
	{
		// ultimaanimation must be assigned; the check runs every 0.1 s from 0.5 s after Comienza.
		if(ultimaanimation.percentage>=0.75f)
		{
			Invoke("final", 0.1f);
			// Cancelling here keeps final from being scheduled again on later polls.
			CancelInvoke("Updating");
		}
	}


	void saltar_intro()
	{
		// Pending calls are cancelled so final does not run a second time after the skip.
		CancelInvoke("Updating");
		CancelInvoke("start_humo");
		CancelInvoke("final");

		final();
	}



	void final()
	{
		camblack=GameObject.Find("CameraBlack");
		// DontRequireReceiver avoids an error if CameraBlack has no such handler.
		if(camblack)camblack.SendMessage("activar_SLOW",SendMessageOptions.DontRequireReceiver);

		Invoke("final2",0.9f);
		// The fade back at 0.9 s runs before the game starts at 1.1 s.
		Invoke("final1b",1.1f);


	}

	void final1b()
	{
		if(mycreatemutantes && activaUI==false)
		{
			mycreatemutantes.autofirecs.end_cutscene_02();
			activaUI=true;

			CameraGUI.SetActive(false);

			mycreatemutantes.autofirecs.startgame();
		}

		if(myautofirecs)
		{
			myautofirecs.weapon_models.SetActive(true);
			myautofirecs.ReactivaButtonsTutorial();
		}

		enabled=false;
		// The trailer camera is turned off once control goes to gameplay.
		CameraTrailer.SetActive(false);
	}


	void final2()
	{
		if(camblack)camblack.SendMessage("activarfromblackSLOW",SendMessageOptions.DontRequireReceiver);
		// This cancels polling again in case final was reached without Updating cancelling itself.
		CancelInvoke("Updating");
	}
}
