/*
 * Persistent loading overlay. LoadScene picks a tip, shows the panel and starts an asynchronous
 * scene load. Update shows the progress as a percentage, and OnLevelWasLoaded clears the state and
 * hides the panel once the new scene arrives. DontDestroyOnLoad keeps the same instance alive
 * across scene changes.
 */
using UnityEngine;
using System.Collections;

public class ui_loading_scene : MonoBehaviour 
{
	private AsyncOperation async;
	public GameObject master;
	public tk2dTextMesh loading_text;
	private bool isloading=false;
	public tk2dTextMesh consejo;
	private float timetoload;

	public GameObject manos;
	void Start()
	{
		DontDestroyOnLoad(this);
		master.SetActive(false);
	}
	// Update is called once per frame
	void Update () 
	{
		if (async!=null && isloading)
		{
			// CeilToInt rounds up, so a progress of 0.45 shows 45% and 0.451 shows 46%.
			int numero=Mathf.CeilToInt(async.progress*100);
			loading_text.text=LoadLanguage.gettext("LOADING")+"... "+numero+"%";
			loading_text.Commit();


			if (async.progress<0.8f || timetoload+3.0f>Time.realtimeSinceStartup) return;
		}

	}

	/// <summary>
	/// Lets the pending load activate its scene. It does nothing if no load has started.
	/// </summary>
	private void press_continue()
	{
		if (async!=null)
		{
		isloading=false;
		async.allowSceneActivation=true;
		Load ();;
		}
	}

	private void OnLevelWasLoaded(int level)
    {
		async=null;
		isloading=false;
		master.SetActive(false);
		timetoload=0;
    }

	public void LoadScene(string scenename)
	{
		loading_text.text=LoadLanguage.gettext("LOADING")+"... ";
		loading_text.Commit();
		// The integer Random.Range excludes its upper bound, so tips run from 0 to
		// lastTipNumber-1. The first two missions of map 1, type 1 force tip 18, which also shows
		// the hands image, and bonus mode forces tip 2.
		int randomtip=UnityEngine.Random.Range(0,DeadHunter.lastTipNumber);
		if (LoadMission.mission_map==1 && LoadMission.mission_type==1 && LoadMission.number_mission<=2) randomtip=18; //los gestos
		
		if (DeadHunter.MODE_BONUS) randomtip=2; //sobrevive el mayor numero

		if (randomtip==18 && manos) manos.SetActive(true);
		else if (manos) manos.SetActive(false);
		consejo.text=LoadLanguage.gettext("tip"+randomtip);


		// On the zombie side of multiplayer, one of three zombie hints replaces the tip.
		// Range(0,3) yields 0, 1 or 2.
		if(DeadHunter.MODE_MULTIPLAYER && DeadHunter.MODE_MULTIPLAYER_ISZOMBIE)
		{
			switch(UnityEngine.Random.Range(0,3))
			{
			case 0: consejo.text=LoadLanguage.gettext("SE UN ZOMBIE")+": "+LoadLanguage.gettext("Ataca por detras para evitar que pidan ayuda al francotirador"); break;
			case 1: consejo.text=LoadLanguage.gettext("SE UN ZOMBIE")+": "+LoadLanguage.gettext("Morder a un humano y usar las catapultas dan tiempo extra");break;
			case 2: consejo.text=LoadLanguage.gettext("SE UN ZOMBIE")+": "+LoadLanguage.gettext("Coge las cajas de velocidad para ir mas rapido");break;
			}
		}
		consejo.Commit();
		master.SetActive(true);
		isloading=true;
		// The load's start time, in real seconds since startup.
		timetoload=Time.realtimeSinceStartup;
		async=Application.LoadLevelAsync(scenename);
		Load ();
	}
	
	private IEnumerator Load() 
	{
		yield return async;
	}
	
}
