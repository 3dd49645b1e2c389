/*
 * Blinks a car's indicator renderer every 0.5 seconds through Invoke calls that schedule
 * themselves again. activa_alarma starts a blinking alarm with sound and ends it after 10 seconds
 * through desactiva_alarma. The alarmaactiva flag keeps a second trigger from starting a second
 * loop.
 */
using UnityEngine;

public class car_control : MonoBehaviour {
	
	public Renderer intermitentes;
	private AudioSource alarm_sound;
	private bool alarmaactiva;
	public bool activadointermitentesOnStart;
	// Use this for initialization
	void Start () {
		alarm_sound=GetComponent<AudioSource>();
		intermitentes.enabled= false;
		if (activadointermitentesOnStart) activate_intermitentes();		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void activa_alarma(){
		if(!alarmaactiva) {
			alarma();
			Invoke("desactiva_alarma",10);
			// The alarm sound plays only while the effects volume is above zero.
			if(alarm_sound && DeadHunter.effects_volumen>0) alarm_sound.Play();
		}
	}
	
	void activate_intermitentes(){
	if(intermitentes.enabled) intermitentes.enabled = false;
	else intermitentes.enabled = true;
	Invoke("activate_intermitentes",0.5f);
	}
	
	void alarma(){
		alarmaactiva = true;
		if(intermitentes.enabled) intermitentes.enabled = false;
		else intermitentes.enabled = true;
		Invoke("alarma",0.5f);
	}
	
	public void desactiva_alarma(){
		alarmaactiva = false;
		// Only the alarm loop is cancelled here, and the lights are left switched off.
		CancelInvoke("alarma");
		intermitentes.enabled = false;
		if(alarm_sound && DeadHunter.effects_volumen>0) alarm_sound.Stop();
	}
}
