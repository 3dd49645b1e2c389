/*
 * Drives a timed panel for playing as a zombie. Activar hides the panel and, once the tutorial
 * check passes and PlayerPrefs holds both the event flag and a saved last-play time, polls
 * Updating every second. Updating shows a countdown until 360 seconds have passed since that time.
 * It then slides the panel to pointB, finds or spawns a scene loader and sets the animators.
 * PlayEvent saves a new time, switches to zombie multiplayer and loads a room scene through that
 * loader.
 */
using UnityEngine;
using System;

public class eventoBeZombieUI : MonoBehaviour {
	
	public Animator anim_zombie;
	public Animator anim_human;
	
	public tk2dTextMesh coinstext;
	public tk2dTextMesh remembertext;
	private int lasttimeget;
	
	private int monedas_actuales;

	public Transform pointA;
	public Transform pointB;
	public GameObject master;
	public GameObject masterRem;
	private bool onPointB=false;

	private ui_loading_scene myloader;

	private int multiplierCoins = 10;
	private int MAXCoins = 3000;


	float coinsRateMinute = 1.0f;
	// Use this for initialization
	void Start () {

		Activar ();
	}

	/// <summary>
	/// Returns false if the last map, type or mission number is 0, or for map 1 type 1 missions
	/// below 5; otherwise it returns true.
	/// </summary>
	bool IsTutorialPassed(){
		if (LoadMission.last_map_played == 0)
						return false;
				if (LoadMission.last_type_mission_played == 0)
						return false;
				if (LoadMission.last_number_mission_played == 0)
						return false;

				if (LoadMission.last_map_played == 1 && LoadMission.last_type_mission_played == 1 && LoadMission.last_number_mission_played < 5)
						return false;

		return true;
	}
		

	public void Activar(){

		master.transform.position = pointA.position;
		master.SetActive (false);
		masterRem.SetActive(false);

		if(IsTutorialPassed()){

		int eventbezombie = PlayerPrefs.GetInt("eventoBeZombie",0);
		// Polling starts only when the flag is 1 and a time was saved, so the default time passed
		// to GetInt is never used.
		if(eventbezombie==1)
		if(PlayerPrefs.HasKey("lasteventoBeZombie")){
			lasttimeget = PlayerPrefs.GetInt("lasteventoBeZombie",(int)ConvertTime.convert_seconds(DateTime.Now));
			InvokeRepeating("Updating",0.0f,1.0f);
		}
		}

	}
	
	void Updating(){
		
		int currenttime =  (int)ConvertTime.convert_seconds(DateTime.Now);
		int timeout = currenttime - lasttimeget;
		int BeZombieTime = 360;
		// onPointB makes the slide-in and the loader lookup run once, until PlayEvent resets it.
		if (timeout >= BeZombieTime && !onPointB) {

			master.SetActive(true);
			iTween.MoveTo(master,iTween.Hash("position",pointB.position,"time",1,"delay",0.1f,"easetype", iTween.EaseType.easeInBack));
			onPointB = true;

			myloader = FindObjectOfType<ui_loading_scene>();
			if (!myloader) {
					// Spawns the loading prefab from Resources when the scene has none.
					GameObject myload = Instantiate (Resources.Load ("Prefabs/UI_LOADING_SCENE")) as GameObject;
					myloader = myload.GetComponent<ui_loading_scene> ();
			}


			if(anim_zombie.isActiveAndEnabled){
				Debug.Log("iszombie_!!!");
				anim_zombie.SetBool("isZombie",true);
			}

			anim_human.SetBool("isRunning",true);
			anim_human.SetBool("isZombie",false);

		}



		if (timeout < BeZombieTime) {
			
			masterRem.SetActive(true);
			// Example: a timeout of 100 leaves 260 seconds, shown as 4' 20s.
			int minutes = Mathf.FloorToInt((BeZombieTime-timeout)/60);
			int seconds = Mathf.FloorToInt((BeZombieTime-timeout)-(minutes*60));
			remembertext.text = LoadLanguage.gettext("PLAY AS A ZOMBIE EVERY 4 HOURS")+" ( "+minutes +"' "+seconds+"s"+ " "+LoadLanguage.gettext("LEFT") +" )";
			remembertext.Commit();

		}
		


	}
	
	public void PlayEvent(){
		lasttimeget = (int)ConvertTime.convert_seconds(DateTime.Now);
		PlayerPrefs.SetInt("lasteventoBeZombie",lasttimeget);

		// The loader is only looked up after the countdown ends; without it, only the new time is
		// saved.
		if (myloader) {
				
				DeadHunter.MODE_MULTIPLAYER = true;
				DeadHunter.MODE_MULTIPLAYER_ISZOMBIE = true;

				int region_selected  = 1;
				int region_unlocked2 = SaveLoadData.loadInt("region_unlocked_2",0);
				// With region 2 unlocked, each region has an equal chance; otherwise region 1 is
				// used.
				if(region_unlocked2 == 1 && UnityEngine.Random.Range(0,2)==0){
					region_selected = 2;
				}

			if(DeadHunter.sendGA)DeadHunter.counter_playbeZombie++;

			DeadHunter.region_multiplayer = region_selected;
			switch(region_selected){
			case 1:
				myloader.LoadScene("room");

				break;
			case 2:
				myloader.LoadScene("room2");
				break;
			}

			
			// Slides the panel back to pointA's height.
			iTween.MoveTo (master,iTween.Hash ("y", pointA.position.y, "time", 1, "delay", 0.1f,"easetype",iTween.EaseType.easeOutBack));
				onPointB = false;

		}

	}

}
