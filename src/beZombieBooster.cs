/*
 * Rotating pickup that the first collider carrying a triggerMultiplayerZombie uses up, applying
 * one boost to that zombie's controller.
 */
using UnityEngine;

public class beZombieBooster : MonoBehaviour {
	
	Transform tr;
	bool activada=false;
	public bool booster_speed=false;
	public bool booster_life=false;
	public bool booster_time=false;
	
	// Use this for initialization
	void Start () {
		tr=transform;
		}
	
	void Update () {
		tr.Rotate(new Vector3(0.0f,0.85f,0.0f));
	}
	
	void OnTriggerEnter(Collider other){
		if(!activada){
			triggerMultiplayerZombie tmz=other.GetComponent<triggerMultiplayerZombie>();
			if(tmz && !activada){
				activada=true;
				// The flags are checked as speed, then time, then life; only the first set one
				// applies, and with none set the pickup is still used up.
				if(booster_speed)
					tmz.personcontrol.booster();
				else if(booster_time)
					tmz.personcontrol.addExtraTime(10);
				else if(booster_life)
					tmz.personcontrol.booster_life();
					
				gameObject.SetActive(false);
			}
		}
	}
}
