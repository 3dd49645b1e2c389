/*
 * Builds the in-game pause screen. Start pauses music and helicopter audio, enlarges the UI
 * camera, saves the game status and replaces it with 99, and fills the mission texts. Shortly
 * afterwards start2 copies the zombie panel and freezes time. reanudar restores everything Start
 * changed and destroys the pause object, while menuprincipal leaves for another scene instead.
 */
using UnityEngine;
using System.Collections;

public class ControlPause : MonoBehaviour {
	public Transform posref;
	private createmutantes mycreatemutantes;
	private AutoFireCS myautofire;
	
	/// <summary>
	/// Status saved by Start and put back by reanudar.
	/// </summary>
	private int oldstatus;
	
	public tk2dTextMesh mission_description;
	public tk2dTextMesh zombieslefttext;
	
	public GameObject uiuppermenu_prefab;
	private GameObject uppermenu;
	
	public Camera uicamera;
	
	private AudioSource music;
	private HelicopterController myhelicopter;
	void Start () {
		GameObject musicObject=GameObject.Find("music");
		// Music pauses only when its volume is above zero; reanudar resumes it under the same
		// condition.
		if(musicObject && DeadHunter.music_volumen>0){
			music=musicObject.GetComponent<AudioSource>();
			if(music){
				music.Pause();
			}
		}
		myhelicopter=FindObjectOfType<HelicopterController>();
		if(myhelicopter){
			myhelicopter.pause_audio();
		}
		mycreatemutantes=FindObjectOfType<createmutantes>();
		myautofire=FindObjectOfType<AutoFireCS>();
		//escondemos en cas ode que este bajando la ui de los zombies
		iTween.Stop(myautofire.zombies_uipanel_obj);		
		
		if(uicamera){
			uicamera.orthographicSize=70;
		}
		
		oldstatus=DeadHunter.status_game;
		DeadHunter.status_game=99;
		DeadHunter.is_ui_window_opened=true;
		
		// Objective minus DeadHunter.zombies_objetivo. For example, 10 − 7 gives "3 zombies left",
		// and exactly 1 uses the singular text.
		int getcurrosives=LoadMission.mission_zombies_objetive - DeadHunter.zombies_objetivo;
		if(getcurrosives==1){
			zombieslefttext.text=getcurrosives+" "+LoadLanguage.gettext("zombie left");
		}else{
			zombieslefttext.text=getcurrosives+" "+LoadLanguage.gettext("zombies left");
		}
		zombieslefttext.Commit();

		string ct_zombies;
		if(LoadMission.mission_zombies_objetive==1){
			ct_zombies=LoadLanguage.gettext("one zombie");
		}else{
			ct_zombies=LoadMission.mission_zombies_objetive+ " "+LoadLanguage.gettext("zombies");
		}
		string ct_humans;
		if(LoadMission.human_died_permitted==1){
			ct_humans=LoadLanguage.gettext("a human dies");
		}else{
			ct_humans=LoadMission.human_died_permitted+ " "+LoadLanguage.gettext("humans die");
		}
		
		// Reads, for example, "Kill 10 zombies before a human dies", built from translated pieces.
		mission_description.text=LoadLanguage.gettext("Kill")+" "+ct_zombies+" "+LoadLanguage.gettext("before")+" "+ct_humans+string.Empty;
		mission_description.Commit();
		
		
		//lanzamos con invoke
		Invoke("start2",0.01f);

		StartCoroutine(press_android_to_false());
	}
	private void start2(){
		Debug.Log("+++ ControlPause.start2");
		AdTool.Instance.startPauseAdTimer();
		
		GameObject uib_ui_zombies=myautofire.zombies_uipanel_obj;
		// The copy of the zombie panel is parented under posref so it shows on the pause screen.
		GameObject uib_s=(GameObject)Instantiate(uib_ui_zombies,posref.position,Quaternion.identity);
		uib_s.transform.parent= posref;
		
		// Freezes scaled time; reanudar restores DeadHunter.TimeScaleGame.
		Time.timeScale=0;
	}
	/// <summary>
	/// Holds press_android_button for one real second. realtimeSinceStartup keeps the wait
	/// independent of the changed timeScale.
	/// </summary>
	IEnumerator press_android_to_false(){
		DeadHunter.press_android_button=true;
		float pauseTime = 1f;
		Time.timeScale = 0.1f;
		float pauseEndTime = Time.realtimeSinceStartup + pauseTime;
		while (Time.realtimeSinceStartup < pauseEndTime) {
			yield return 0;
		}
		DeadHunter.press_android_button=false;
		Debug.Log("restablecido a false android");
	}
	// Update is called once per frame
	void Update () {
	
	}
	private void reanudar(){
		Debug.Log("+++ ControlPause.reanudar");
		AdTool.Instance.stopPauseAdTimer();
		if(music && DeadHunter.music_volumen>0){
			music.Play();
		}
		if(uicamera){
			uicamera.orthographicSize=100;
		}
		Time.timeScale=DeadHunter.TimeScaleGame;
		if(myhelicopter){
			myhelicopter.start_audio();
		}
		DeadHunter.status_game=oldstatus;
		DeadHunter.is_ui_window_opened=false;
		Destroy(this.gameObject);
	}
	/// <summary>
	/// Test-map mode returns to ServerMaps, and level-test mode returns to the editor scene.
	/// Otherwise it loads "main" and records play time metrics.
	/// </summary>
	private void menuprincipal(){
		Debug.Log("+++ ControlPause.menipricipal");
		AdTool.Instance.stopPauseAdTimer();
		Time.timeScale=1;
		DeadHunter.status_game=1;
		DeadHunter.is_ui_window_opened=false;
		
		if(DeadHunter.MODE_TEST_LOCALMISSION){
			DeadHunter.MODE_TEST_LOCALMISSION=false;
			Application.LoadLevel("ServerMaps");
		}else{		
			if(!DeadHunter.MODE_LEVEL_TEST){
				Application.LoadLevel("main");
				//GUARDAMOS ESTADISTICA
				Metricas.played_tiempo_final=Time.time;			
				Metricas.played_tiempousado=Metricas.played_tiempo_final-Metricas.played_tiempo_inicial;
				Metricas.played_mission_completada=4;
				Metricas.add_datos_to_file();
			}else{
				DeadHunter.MODE_LEVEL_TEST=false;
				DeadHunter.MODE_LEVEL_EDITOR=true;
				Application.LoadLevel(LoadMission.scenename);
			}
		}
	}
}
