/*
 * Daily reward window that uses DeadHunter.dayslogged. Start shows the streak as one more than
 * dayslogged, records a new best in lastMaxDayLogged and turns on one check per day up to that
 * best. cerrar grants the reward for the day that set a new best: explorer unlocks, consumables,
 * or weapon 5 with 8 missiles. It reloads main only for the weapon.
 */
using UnityEngine;

public class ticketsdailyExplorer : MonoBehaviour {
	public tk2dTextMesh daysleft_text;

	int dia_premiado;

	bool reloadscene=false;
	
	public GameObject[] 	checkdays;
	
	// Use this for initialization
	void Start () {
		daysleft_text.text = LoadLanguage.gettext("Dias consecutivos jugados")+":"+(DeadHunter.dayslogged+1);
		daysleft_text.Commit();
		
		Debug.Log("TICKETDAILY:"+DeadHunter.dayslogged);
		
		int lastMaxDayLogged=PlayerPrefs.GetInt("lastMaxDayLogged",0);
		// A reward is pending only when dayslogged beats the stored best. Otherwise dia_premiado
		// keeps its default 0, and cerrar runs the day-0 case.
		if(DeadHunter.dayslogged>lastMaxDayLogged){
			dia_premiado=DeadHunter.dayslogged;
			lastMaxDayLogged=DeadHunter.dayslogged;
			PlayerPrefs.SetInt("lastMaxDayLogged",lastMaxDayLogged);
		}
		
		DeadHunter.is_ui_window_opened = true;
		for(int i=0;i<checkdays.Length;i++){
			// Example: a best of 2 turns on checks 0, 1 and 2.
			if(i<=lastMaxDayLogged)checkdays[i].SetActive(true);
		}
		
		
		if(DeadHunter.ALLOW_LOGGER)ScreenCapture.logger_add_line("SE ABRE REGALO DIARIO. DIA LOGUEADO:"+DeadHunter.dayslogged);
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void cerrar()
	{
		DeadHunter.is_ui_window_opened=false;
		DeadHunter.show_daily_reward = false;
		
		Debug.Log("TICKETDAILY, dia premiado:"+dia_premiado);
		
		
		// Days above 5 match no case and grant nothing.
		switch (dia_premiado)
		{
			case 0:
				PlayerPrefs.SetInt("ExplorerAvailable1",1);
				GameObject mypushexplorer = GameObject.Find("ui_explorer");
				// The explorer window is created only if no object named ui_explorer exists yet.
				if(mypushexplorer== null)
				{
					GameObject temp= (GameObject) Instantiate(Resources.Load("Prefabs/ui_explorer"));
				}
				break;
			case 1:
				
				int myconsumables = SaveLoadData.loadInt("spankys",0);
				myconsumables+=3;
				SaveLoadData.saveInt("spankys",myconsumables,false);
				upadte_consumibles_ui();
				// 3 matasanos
				break;
			case 2:
				PlayerPrefs.SetInt("ExplorerAvailable2",1);
				break;
			case 3:
				int myconsumables2 = SaveLoadData.loadInt("bullets_hollow",0);
				myconsumables2+=3;
				SaveLoadData.saveInt("bullets_hollow",myconsumables2,false);
				upadte_consumibles_ui();
				// 3 balas expansivas
				break;
			case 4:
				// desbloguear ametralladora y dar 8 misiles.
				SaveLoadData.saveInt("weapon_5_unlocked",1,false);
				SaveLoadData.saveInt("id_arma_secundaria",5,false);
				WeaponsManager.id_arma_secundaria = 5;
				
				int myoro = SaveLoadData.loadInt("missiles",0);
				myoro+=8;
				SaveLoadData.saveInt("missiles",myoro,true);
				
				// Only the weapon reward reloads the scene. Every other case just hides the
				// window.
				reloadscene=true;
				break;
			case 5:
				PlayerPrefs.SetInt("ExplorerAvailable3",1);
				break;
		}

		if(reloadscene)Application.LoadLevel("main");
		else gameObject.SetActive(false);
	}
	
	private void upadte_consumibles_ui()
	{

		// Refreshes every ui_consumibles in the scene so the shown counts match the new saved
		// values.
		ui_consumibles[] consumables = FindObjectsOfType( typeof(ui_consumibles) )as ui_consumibles[];
		foreach(ui_consumibles temp in consumables)
		{
			if(temp) temp.update_values();
		}
	}
}
