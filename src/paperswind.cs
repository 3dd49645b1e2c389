/*
 * Plays a random gust every 2 to 14 seconds: activeWind gives the smoke system a random speed and
 * lifetime, plays the paper system too when it rolls one or two papers, and schedules itself
 * again.
 */
using UnityEngine;


public class paperswind : MonoBehaviour {
	
	public ParticleSystem smoke;
	public ParticleSystem papers;
	
	void Start () {
		Invoke("activeWind", Random.Range(2,15));
	}
	
	void Update () {
	}
	void activeWind()
	{
		int papeles = Random.Range(0,3);
		float velocidad = Random.Range(2.0f,5.0f);
		float vidaenaire = Random.Range(1.5f,3.0f);
		papers.maxParticles = papeles;
		if(papeles>0){
			papers.startSpeed = velocidad;
			papers.startLifetime = vidaenaire;
			papers.Play();
		}
		smoke.startLifetime=vidaenaire;
		smoke.startSpeed=velocidad;
		smoke.Play();
			
		Invoke("activeWind", Random.Range(2,15));
		
	}
	void OnDisable()
	{
		// Stops the self-rescheduling chain started in Start.
		CancelInvoke("activeWind");

	}
}
