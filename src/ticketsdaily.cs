/*
 * Daily login reward window. Start updates the consecutive-day count and picks which weapon reward
 * to show: weapon 5 at 4 days, then weapon 22 at 8. It unlocks the weapon once the count is
 * reached, lays out one marker per required day and chooses today's resource reward for days 0 to
 * 3. cerrar closes the window, pays the pending rewards to the money, gold and consumable stores,
 * and reloads the main scene when a weapon was unlocked.
 */
using UnityEngine;

public class ticketsdaily : MonoBehaviour {
	
	public Transform arma_ref_pos;
	public tk2dTextMesh daysleft_text;
	public tk2dTextMesh weaponname_text;
	
	public GameObject waittext_obj;
	public GameObject rewardtext_obj;
	
	
	int install_date;
	int actualday;
	int dayslogged;
	int lastdaylogged;

	/// <summary>
	/// Set in Start when a weapon is unlocked. cerrar then reloads the scene instead of hiding.
	/// </summary>
	bool reloadscene=false;
	
	public GameObject template_diasmarcados;
	public GameObject daysobj;
	public	tk2dTextMesh	weaponname_text_days;
	public	tk2dTextMesh	weaponname2_text;
	public GameObject[] 	checkdays;
	/// <summary>
	/// Pending reward amounts chosen in Start and paid in cerrar. Zero means nothing is given.
	/// </summary>
	int						dineropremio;
	int						spankyspremio;
	int						hollowbulletspremio;
	int						radarpremio;
	int						goldpremio;
	/// <summary>
	/// Days needed for the first and second weapon rewards.
	/// </summary>
	int						dia1premio = 4;
	int						dia2premio = 8;
	
	public tk2dTextMesh day0_text;
	public tk2dTextMesh day1_text;
	public tk2dTextMesh day2_text;
	public tk2dTextMesh day3_text;
	public tk2dTextMesh day4_text;

	// Use this for initialization
	void Start () {

		daysobj.SetActive(false);
	
		install_date = EncryptedPlayerPrefs.GetInt("install_date");
		actualday = DeadHunter.actualday;
		DeadHunter.is_ui_window_opened=true;
		dayslogged = PlayerPrefs.GetInt("dayslogged",0);
		lastdaylogged = PlayerPrefs.GetInt("lastdaylogged",0);
		
		
		bool ak47unlocked = (SaveLoadData.loadInt("weapon_5_unlocked",0)==1)?true:false;
		bool shotgununlocked = (SaveLoadData.loadInt("weapon_22_unlocked",0)==1)?true:false;
		
		int max= 0;
		int index=0;
		
		Debug.Log("actualday: "+actualday);
		Debug.Log("dayslogged: "+dayslogged);
		Debug.Log("lastdaylogged: "+lastdaylogged);

		// There are two counting schemes. With nuevoDaysLogged set, the streak follows the gap in
		// day numbers. Otherwise dayslogged rises by one whenever the day number exceeds it.
		if(PlayerPrefs.GetInt("nuevoDaysLogged",0) == 1)
		{
			// Compares the current day with lastdaylogged.
			if(actualday > lastdaylogged)
			{
				// Example: lastdaylogged 10 and actualday 11 gives 1 and extends the streak.
				// actualday 13 gives 3 and resets the streak to 0.
				int diaantes = actualday - lastdaylogged;
				Debug.Log("diaantes: "+diaantes);
				if(diaantes <= 1) dayslogged += 1;
				else{
					dayslogged = 0;
					int resetlogged = PlayerPrefs.GetInt("resetDaysLogged",0);
					resetlogged+=1;
					// From the second reset on, cerrar runs here before any reward amount is set.
					// On the first reset the keys d0 to d2 are cleared so those day rewards can be
					// claimed again.
					if(resetlogged >= 2) cerrar();
					else{
						PlayerPrefs.SetInt("resetDaysLogged",resetlogged);
						PlayerPrefs.DeleteKey("d0");
						PlayerPrefs.DeleteKey("d1");
						PlayerPrefs.DeleteKey("d2");
					}
						
				}
				// Saved only when the day advanced, so reopening on the same day keeps the count.
				PlayerPrefs.SetInt("lastdaylogged",actualday);
				PlayerPrefs.SetInt("dayslogged",dayslogged);
			}
		}
		else
		{
			if(actualday > dayslogged)
			{
				dayslogged+=1;
				PlayerPrefs.SetInt("dayslogged",dayslogged);
			}
		}
			
		// comprobar si quieve kalash
        if(dayslogged <dia1premio && !ak47unlocked)
        {
			// Branches are checked in order: first weapon locked and short of 4 days, first weapon
			// reached, then the same for weapon 22 at 8 days. With both weapons unlocked none
			// applies, and max stays 0 so no markers are made.
			showWeapon(5);
			// Example: dayslogged 1 shows 3 days left.
			daysleft_text.text = string.Empty+(dia1premio-dayslogged);
			daysleft_text.Commit();
			
			daysobj.SetActive(true);
			
			max = dia1premio;
			index = dayslogged;
		}
		else if(dayslogged>= dia1premio && !ak47unlocked)
		{
			showWeapon(5);

			waittext_obj.SetActive(false);
			rewardtext_obj.SetActive(true);
			
			// otorgar recompensa
			SaveLoadData.saveInt("weapon_5_unlocked",1,false);
			// Unlocking also makes it the secondary weapon. The branch adds 8 missiles to the
			// saved count and flags a reload for cerrar.
			SaveLoadData.saveInt("id_arma_secundaria",5,false);
			WeaponsManager.id_arma_secundaria = 5;
			reloadscene = true;
			
			daysobj.SetActive(true);
			int myoro = SaveLoadData.loadInt("missiles",0);
			myoro+= 8;
			SaveLoadData.saveInt("missiles",myoro,true);
			
		}
		else if(dayslogged<dia2premio && !shotgununlocked)
		{
			showWeapon(22);
			
			daysleft_text.text = string.Empty+(dia2premio-dayslogged);
			daysleft_text.Commit();
			
			max = dia2premio;
			index = dayslogged;
		}
		else if(dayslogged>= dia2premio && !shotgununlocked)
		{
			showWeapon(22);

			waittext_obj.SetActive(false);
			rewardtext_obj.SetActive(true);
			
			// otorgar recompensa
			SaveLoadData.saveInt("weapon_22_unlocked",1,false);
			SaveLoadData.saveInt("id_arma_secundaria",22,false);
			WeaponsManager.id_arma_secundaria = 22;
			reloadscene = true;
		}
		
		// One marker per required day, 9 units apart along x from the template, labelled max-i.
		// The first index markers are checked. Example: max 4 and index 1 give labels 4, 3, 2, 1
		// with only the first checked.
		for(int i = 0; i<max; i++)
		{
			GameObject space =
			(GameObject) Instantiate(template_diasmarcados,
				(template_diasmarcados.transform.position) +
				new Vector3(9*i, 0, 0),
                            Quaternion.identity);
			// Parented like the template so the markers share its layout.
			space.transform.parent = template_diasmarcados.transform.parent;
			diasmarcados temp = (diasmarcados) space.GetComponent("diasmarcados");
			if(temp)
			{
				if(i<index)
					temp.marcar((max-i).ToString(),true);
				else
					temp.marcar((max-i).ToString(),false);
			}
				
		}
		// The template is hidden after cloning so it does not show as an extra marker.
		template_diasmarcados.SetActive(false);
		// fin meter huecos

        Debug.Log("dia logueado= " + dayslogged);
		// Default labels. The switch swaps in TODAY or TOMORROW and enlarges tomorrow's label.
		day0_text.text = string.Empty;
		day1_text.text = LoadLanguage.gettext("DAY 1");
		day2_text.text = LoadLanguage.gettext("DAY 2");
		day3_text.text = LoadLanguage.gettext("DAY 3");

		dineropremio = 0;
		goldpremio = 0;
		spankyspremio = 0;
		hollowbulletspremio = 0;
		radarpremio = 0;
		
		// Days 0 to 2 set their reward once each, keyed by d0 to d2 through HasKey. Day 3 has no
		// key and sets its reward on every open. Counts of 4 or more match no case and leave all
		// rewards at zero.
		switch(dayslogged){
			case 0:
				if(!PlayerPrefs.HasKey("d0"))
				{
					PlayerPrefs.SetInt("d0",1);
					dineropremio = 500;
					spankyspremio = 0;
					hollowbulletspremio = 0;
					radarpremio = 0;
					goldpremio=10;
				}

				day0_text.text = LoadLanguage.gettext("TODAY");
				day1_text.text = LoadLanguage.gettext("TOMORROW");
				day1_text.scale = new Vector3(2.5f,2.5f,2.5f);
				// meter marca
				checkdays[0].SetActive(true);
				break;
			case 1:
				if(!PlayerPrefs.HasKey("d1"))
				{
					PlayerPrefs.SetInt("d1",1);
					dineropremio = 750;
					spankyspremio = 3;
					hollowbulletspremio = 0;
					radarpremio = 0;
					goldpremio=0;
				}
				// meter marca
				checkdays[0].SetActive(true);
				checkdays[1].SetActive(true);
				day2_text.text = LoadLanguage.gettext("TOMORROW");
				day2_text.scale = new Vector3(2.5f,2.5f,2.5f);
				break;
			case 2:
				if(!PlayerPrefs.HasKey("d2"))
				{
					PlayerPrefs.SetInt("d2",1);
					dineropremio = 1000;
					spankyspremio = 0;
					hollowbulletspremio = 0;
					radarpremio = 3;
				}
				// meter marca
				checkdays[0].SetActive(true);
				checkdays[1].SetActive(true);
				checkdays[2].SetActive(true);
				day3_text.text = LoadLanguage.gettext("TOMORROW");
				day3_text.scale = new Vector3(2.5f,2.5f,2.5f);
				break;
			case 3:
				dineropremio = 2000;
				spankyspremio = 0;
				hollowbulletspremio = 3;
				radarpremio = 0;
				// meter marca
				checkdays[0].SetActive(true);
				checkdays[1].SetActive(true);
				checkdays[2].SetActive(true);
				checkdays[3].SetActive(true);
				day4_text.text = LoadLanguage.gettext("TOMORROW");
				day4_text.scale = new Vector3(2.5f,2.5f,2.5f);
				break;
		}
		// All five labels are committed since any of them may have changed above.
		day0_text.Commit();
		day1_text.Commit();
		day2_text.Commit();
		day3_text.Commit();
		day4_text.Commit();
		
		if(DeadHunter.ALLOW_LOGGER)ScreenCapture.logger_add_line("SE ABRE REGALO DIARIO. DIA LOGUEADO:"+dayslogged);

	}
	
	// Update is called once per frame
	void Update () {

	}

	void cerrar()
	{
		DeadHunter.is_ui_window_opened=false;
		DeadHunter.show_daily_reward = false;

		// Money and gold go to the scene's component, and are skipped if none is found.
		// Consumables are saved directly and every ui_consumibles display is then refreshed.
		if( dineropremio > 0)
		{
			moneycontrol mymoney = FindObjectOfType( typeof(moneycontrol) ) as moneycontrol;
			if(mymoney)mymoney.sumacoins( dineropremio,true);
		}
		if( goldpremio > 0)
		{
			goldcontrol mygold = FindObjectOfType( typeof(goldcontrol) ) as goldcontrol;
			if(mygold)mygold.sumacoins( goldpremio,true);
		}
		if( spankyspremio > 0)
		{
			int myconsumables = SaveLoadData.loadInt("spankys",0);
			myconsumables+=spankyspremio;
			SaveLoadData.saveInt("spankys",myconsumables,false);
			upadte_consumibles_ui();
		}
		if( hollowbulletspremio > 0)
		{
			int myconsumables = SaveLoadData.loadInt("bullets_hollow",0);
			myconsumables+=hollowbulletspremio;
			SaveLoadData.saveInt("bullets_hollow",myconsumables,false);
			upadte_consumibles_ui();
		}
		if( radarpremio > 0)
		{
			int myconsumables = SaveLoadData.loadInt("radarcells",0);
			myconsumables+=radarpremio;
			SaveLoadData.saveInt("radarcells",myconsumables,false);
			upadte_consumibles_ui();
		}

		// Reloads main when Start unlocked a weapon. Otherwise the window only hides itself.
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
	
	/// <summary>
	/// Writes the weapon's name to three labels and spawns its Prefabs/&lt;name&gt;_menu model
	/// under arma_ref_pos. The model is put on layer 10 with all its children and spins 360 degrees
	/// every 15 seconds, looping.
	/// </summary>
	private void showWeapon(int id_arma)
	{
		weaponname_text.text  = WeaponsManager.arma_name[id_arma];
		weaponname_text.Commit();
		
		weaponname_text_days.text = WeaponsManager.arma_name[id_arma];
		weaponname_text_days.Commit();
		
		weaponname2_text.text = WeaponsManager.arma_name[id_arma];
		weaponname2_text.Commit();

		string loadweapon = "Prefabs/"+WeaponsManager.arma_prefab_name[id_arma]+"_menu"; 
		GameObject weapon = (GameObject) Instantiate(Resources.Load(loadweapon),arma_ref_pos.transform.position,Quaternion.Euler(new Vector3(9,223,16)));
		weapon.transform.parent = arma_ref_pos;
		
		Transform[] hijos = weapon.GetComponentsInChildren<Transform>();
		// Children are set one by one because setting the root's layer does not change them.
		foreach(Transform element in hijos) element.gameObject.layer = 10;
		weapon.layer = 10;
		
		iTween.RotateAdd (weapon,iTween.Hash("y",360,"time",15,"easetype","linear","looptype",iTween.LoopType.loop));
	}
}
