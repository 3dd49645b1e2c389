/*
 * Drives the weapon improvement screen. Start makes sure the weapon tables and selection are
 * loaded, spawns the primary and secondary menu models at their hide anchors, and slides the
 * selected one to the centre with iTween. It then fills the stat texts, progress bars and upgrade
 * buttons. Swipes and the show_* methods change the static WeaponsManager.id_arma_selected, which
 * every other method reads, then refresh the screen. A money upgrade does not apply at once:
 * add_future_update saves a finish timestamp and target level and asks CheckUpgradeWeapons to
 * re-check, and while it is pending that stat shows a wait panel priced in gold. The *_now methods
 * pay that gold to finish it through CheckUpgradeWeapons.upgrade_now, and any shortfall opens the
 * lack-money popup.
 */
using System;
using UnityEngine;

public class MejoraArmaMenuControl : MonoBehaviour {
	/// <summary>
	/// Duration in seconds for every iTween.MoveTo here. Every move also uses a 0.1 s delay and
	/// default_ease, so the outgoing and incoming models start and end together.
	/// </summary>
	public const float ANIM_TIME_SECONDS = 0.5f;  //para las animaciones de las armas
	
	/// <summary>
	/// Off-screen anchors. Each model spawns at its own anchor and is sent back to that anchor's x
	/// when swapped out. Only x is tweened, so y and z stay at the spawn position.
	/// </summary>
	public Transform PrimaryWeaponHidePos;
	public Transform SecondWeaponHidePos;
	/// <summary>
	/// update_show_hide_buttons sets these. Right shows while the primary is on screen and a
	/// secondary exists, left shows while the secondary is on screen, and both are hidden when
	/// id_arma_secundaria is 0.
	/// </summary>
	public GameObject LeftArrow;
	public GameObject RightArrow;	
	
	/// <summary>
	/// The model currently on screen, either primaryWeapon or secondaryWeapon. The show_* methods
	/// tween it out before reassigning it, so the order of those two steps matters.
	/// </summary>
	public GameObject arma_selected;
	/// <summary>
	/// Only the x of this anchor is used, as the on-screen target of each slide-in.
	/// </summary>
	public Transform arma_pos_ref;
	public Transform arma_pos_ref_canon;
	public Transform arma_pos_ref_mira;
	public iTween.EaseType default_ease;

	//HUDs
	public tk2dTextMesh ui_weapon_name;
	
	/// <summary>
	/// Current stat values of the selected weapon, taken from the WeaponsManager.selected_* fields
	/// after update_parameters_selected.
	/// </summary>
	public tk2dTextMesh ui_power_value;
	public tk2dTextMesh ui_maxzoom_value;
	public tk2dTextMesh ui_stability_value;
	public tk2dTextMesh ui_capacity_value;
	public tk2dTextMesh ui_infrared_value;	
	
	/// <summary>
	/// Per-weapon ceilings read from WeaponsManager arrays indexed by the selected id. They are
	/// formatted the same way as the current values so the two can be compared.
	/// </summary>
	public tk2dTextMesh ui_max_power_value;		
	public tk2dTextMesh ui_max_capacity_value;
	public tk2dTextMesh ui_max_stability_value;
	public tk2dTextMesh ui_max_zoom_value;
	
	public tk2dTextMesh ui_upgrade_power_text;
	public tk2dTextMesh ui_upgrade_capacity_text;
	public tk2dTextMesh ui_upgrade_stability_text;
	public tk2dTextMesh ui_upgrade_zoom_text;
	
	/// <summary>
	/// updateBar gets the current upgrade level, and updateBarYellow gets the level the mission
	/// needs, or 0 to show no target.
	/// </summary>
	public ProgressBar ui_bar_power;
	public ProgressBar ui_bar_capacity;
	public ProgressBar ui_bar_stability;
	public ProgressBar ui_bar_zoom;
	
    /// <summary>
    /// Each button shows the money cost of the next level. Its parent GameObject is the whole
    /// button and is hidden once the level reaches DeadHunter.num_max_status.
    /// </summary>
    public tk2dTextMesh bt_upgrade_power;
    public tk2dTextMesh bt_upgrade_stability;
	public tk2dTextMesh bt_upgrade_zoom;
	public tk2dTextMesh bt_upgrade_capacity;

	/// <summary>
	/// Normal upgrade panels. update_show_hide_buttons swaps each one for its ui_wait_* twin while
	/// a timed upgrade of that stat is pending, so after that call exactly one of each pair is
	/// active.
	/// </summary>
	public GameObject ui_power;
	public GameObject ui_capacity;
	public GameObject ui_stability;
	public GameObject ui_zoom;
	
	public GameObject ui_wait_power;
	public GameObject ui_wait_capacity;
	public GameObject ui_wait_stability;
	public GameObject ui_wait_zoom;
		
	int status_upgrade_power;
	int status_upgrade_stability;
	int status_upgrade_zoom;
	int status_upgrade_capacity;
    
	/// <summary>
	/// Deducts money through restacoins. If it is not assigned in the inspector, Start finds it in
	/// the scene.
	/// </summary>
	public moneycontrol moneycontroller;

	public GameObject uiuppermenu_prefab;

	/// <summary>
	/// Found in Start and read by update_show_hide_buttons at the end of Start, so one must exist
	/// in the scene. Its parallel lists weapon_id, weapon_mejora and weapon_future_status describe
	/// the pending timed upgrades.
	/// </summary>
	CheckUpgradeWeapons checkupgradeweapons;

	//cosas asociadas al aviso de upgrade now realizado
	public GameObject ui_wait;
	public tk2dTextMesh waittimetext;
	public tk2dTextMesh upgradegoldnowtext;

	public tk2dTextMesh txttime_power;
	public tk2dTextMesh txttime_capacity;
	public tk2dTextMesh txttime_stability;
	public tk2dTextMesh txttime_zoom;

	/// <summary>
	/// Gold price for finishing a pending upgrade immediately, written by update_show_hide_buttons
	/// through golds_now.
	/// </summary>
	public tk2dTextMesh txtcountergold_power;
	public tk2dTextMesh txtcountergold_capacity;
	public tk2dTextMesh txtcountergold_stability;
	public tk2dTextMesh txtcountergold_zoom;

	public changeTextconditional texto_change;

	public GameObject ui_iap_prefab;

	float xDeg;
	float yDeg;

	/// <summary>
	/// Both models are instantiated once in Start and kept. Switching weapons only moves them.
	/// </summary>
	GameObject primaryWeapon;
	GameObject secondaryWeapon;

	/// <summary>
	/// open_IAP shows this popup only when it is assigned.
	/// </summary>
	public GameObject lackMoneyPopup;

	/// <summary>
	/// Awake runs before Start. The estadisticas_fileloaded guard loads the metric stats file only
	/// once however often the scene opens.
	/// </summary>
	void Awake() {              	
        //Cargamos estadisticas de metricas
        if (!Metricas.estadisticas_fileloaded) {
            Metricas.estadisticas_load_from_file();
        }

        LoadLanguage.check_language ();
		// Clearing this flag lets HandleOnSwipe act on swipes until a window sets it again.
		DeadHunter.is_ui_window_opened = false;
	}

	void Start () {
		checkupgradeweapons = FindObjectOfType<CheckUpgradeWeapons>();
		DeadHunter.ultima_pantalla_visitada = "ImproveWeapon Screen";
		DeadHunter.hasupdateeweapon = true;		

		//si no esta el upper menu, lo instanciamos
		GameObject uimenu = GameObject.Find("UIUpperMenu");
        // The prefab is instantiated only when no object with exactly the name "UIUpperMenu"
        // exists.
        if (!uimenu) {
            Instantiate(uiuppermenu_prefab);
        }

        //si no tiene moneycontroller, lo buscamos
        if (!moneycontroller) {
            moneycontroller = FindObjectOfType<moneycontrol>();
        }

        //si no se han cargado las armas, cargalas yatusabes
        if (WeaponsManager.weapons_loaded == false || WeaponsManager.id_arma_selected == -1) {
            WeaponsManager.Load_armas();
            WeaponsManager.id_arma_selected = SaveLoadData.loadInt("id_arma_selected", 1);
        }

        //Si el arma cargada es para la que no tenemos desbloqueado el slot, pillamos la de al lado yatusabes.
        if (SaveLoadData.loadInt("weapon_" + WeaponsManager.id_arma_selected + "_unlocked", 0) == 0) {
            WeaponsManager.id_arma_selected = WeaponsManager.id_arma_primaria;
        }

        Debug.Log("arma cargada:"+WeaponsManager.id_arma_selected+"  -  "+WeaponsManager.arma_name[WeaponsManager.id_arma_selected]);

		//cargamos el arma del tipo 1
		string prefabname = "Prefabs/"+WeaponsManager.arma_prefab_name[WeaponsManager.id_arma_primaria] + "_menu";
		primaryWeapon = Instantiate(Resources.Load(prefabname), PrimaryWeaponHidePos.position, Quaternion.Euler(new Vector3(9, 223, 16))) as GameObject;
		
		//cargamos el arma del tipo 2. eclavao
		prefabname = "Prefabs/"+WeaponsManager.arma_prefab_name[WeaponsManager.id_arma_secundaria] + "_menu";
		// The secondary is instantiated even when id_arma_secundaria is 0. The arrows and the
		// swipe checks then keep it off screen.
		secondaryWeapon = Instantiate(Resources.Load(prefabname), SecondWeaponHidePos.position, Quaternion.Euler(new Vector3(9, 223, 16))) as GameObject;
		
		//cuando llevabamos cargadas ambas, pillamos la de primera
        if (WeaponsManager.id_arma_selected == WeaponsManager.id_arma_primaria) {
            arma_selected = primaryWeapon;
        }
        else {
            arma_selected = secondaryWeapon;
        }

		//y la seleccionamos y desplazamos a pantalla
		iTween.MoveTo(arma_selected, iTween.Hash("x",arma_pos_ref.position.x,
		                                         "time",ANIM_TIME_SECONDS, "delay",0.1f, "easetype",default_ease));


		//actualizamos textos
		update_show_hide_buttons();
		updateWeaponTexts();
		check_tutorial();

        if (DeadHunter.ALLOW_LOGGER) {
            ScreenCapture.logger_add_line("MENU MEJORAR ARMA");
        }
	}

    /// <summary>
    /// Swipe right brings back the primary only while the secondary is shown. Swipe left brings in
    /// the secondary only while the primary is shown and a secondary exists (id not 0). This
    /// mirrors the arrow rules in update_show_hide_buttons. Swipes are ignored while
    /// DeadHunter.is_ui_window_opened is set.
    /// </summary>
    void HandleOnSwipe(SwipeGesture gesture) {
        if (DeadHunter.is_ui_window_opened)
        {
            //do nothing
        }
        else
        {
            if (gesture.Direction == FingerGestures.SwipeDirection.Right)
            {
                if (WeaponsManager.id_arma_selected == WeaponsManager.id_arma_secundaria)
                    show_firstweapon();
            }
            else if (gesture.Direction == FingerGestures.SwipeDirection.Left)
            {
                if (WeaponsManager.id_arma_selected == WeaponsManager.id_arma_primaria && WeaponsManager.id_arma_secundaria != 0)
                    show_secondweapon();
            }
        }
    }

	void check_tutorial() {
		// The saved key acts as a one-shot flag. It is deleted only after a ModeTutorial component
		// is found on the spawned prefab, so if the component is missing the key stays and the
		// check runs again on the next visit.
		if (SaveLoadData.exist("show_improve_tutorial")) {
			GameObject go = Instantiate(Resources.Load("Prefabs/MODE_TUTORIAL")) as GameObject;
			go.name = "MODE_TUTORIAL";
			ModeTutorial mt = go.GetComponent<ModeTutorial>();
			if (mt) {
				SaveLoadData.deleteKey("show_improve_tutorial", false);
				mt.ActivarTutorialImprove();
			}
		}
	}
	
	void Update() {}

	//cambiamos de arma y la mostramos
	public void show_firstweapon() {
		//ocultamos arma anterior y acercamos arma posterior
		WeaponsManager.id_arma_selected = WeaponsManager.id_arma_primaria;   //cargamos estadisticas de arma primaria
		// The global selection changes first so that updateWeaponTexts reads the primary's stats.
		// The outgoing model is tweened to the secondary's hide x before arma_selected is
		// reassigned.
		iTween.MoveTo(arma_selected, iTween.Hash("x",SecondWeaponHidePos.position.x,
		                                         "time",ANIM_TIME_SECONDS, "delay",0.1f, "easetype",default_ease));
		arma_selected = primaryWeapon;
		iTween.MoveTo(arma_selected, iTween.Hash("x",arma_pos_ref.position.x,
		                                         "time",ANIM_TIME_SECONDS, "delay",0.1f, "easetype",default_ease));
		
		//actualizamos textos
		updateWeaponTexts(); 
		update_show_hide_buttons();
	}
	
	//cambiamos de arma y la mostramos
	public void show_secondweapon() {
		//ocultamos arma anterior y acercamos arma posterior
		WeaponsManager.id_arma_selected = WeaponsManager.id_arma_secundaria;   //cargamos estadisticas de arma secundaria
		// Mirror of show_firstweapon: the primary leaves towards PrimaryWeaponHidePos and the
		// secondary slides to arma_pos_ref.
		iTween.MoveTo(arma_selected, iTween.Hash("x",PrimaryWeaponHidePos.position.x,
		                                         "time",ANIM_TIME_SECONDS, "delay",0.1f, "easetype",default_ease));
		
		arma_selected = secondaryWeapon;
		iTween.MoveTo(arma_selected, iTween.Hash("x",arma_pos_ref.position.x,
		                                         "time",ANIM_TIME_SECONDS, "delay",0.1f, "easetype",default_ease));
		
		//actualizamos textos
		updateWeaponTexts();        
		update_show_hide_buttons();
	}

	/// <summary>
	/// Must run after any change of id_arma_selected. update_parameters_selected is called before
	/// any WeaponsManager.selected_* value is read, and texto_change is refreshed right after it.
	/// </summary>
	public void updateWeaponTexts() {
        //cargamos estadisticas y lo pasamos a HUD 
        ui_weapon_name.text = WeaponsManager.arma_name[WeaponsManager.id_arma_selected]+"";
        ui_weapon_name.Commit();
        WeaponsManager.update_parameters_selected();
        texto_change.UpdateText();

        //actualizamos textos de botones
        
        bt_upgrade_power.text = WeaponsManager.mejora_power_selected(WeaponsManager.selected_status_upgrade_power)+"";
        bt_upgrade_power.Commit();

        bt_upgrade_stability.text = WeaponsManager.mejora_stability_selected(WeaponsManager.selected_status_upgrade_stability)+"";
        bt_upgrade_stability.Commit();

        bt_upgrade_zoom.text = WeaponsManager.mejora_zoom_selected(WeaponsManager.selected_status_upgrade_zoom)+"";
        bt_upgrade_zoom.Commit();

        bt_upgrade_capacity.text = WeaponsManager.mejora_capacity_selected(WeaponsManager.selected_status_upgrade_capacity)+"";
        bt_upgrade_capacity.Commit();

		//si hemos alcanzado maximo, hidden
		if (WeaponsManager.selected_status_upgrade_power >= DeadHunter.num_max_status)
			bt_upgrade_power.transform.parent.gameObject.SetActive(false);
		else
			bt_upgrade_power.transform.parent.gameObject.SetActive(true);

		if (WeaponsManager.selected_status_upgrade_stability >= DeadHunter.num_max_status)
			bt_upgrade_stability.transform.parent.gameObject.SetActive(false);
		else
			bt_upgrade_stability.transform.parent.gameObject.SetActive(true);

		if (WeaponsManager.selected_status_upgrade_zoom >= DeadHunter.num_max_status)
			bt_upgrade_zoom.transform.parent.gameObject.SetActive(false);
		else
			bt_upgrade_zoom.transform.parent.gameObject.SetActive(true);

		if (WeaponsManager.selected_status_upgrade_capacity >= DeadHunter.num_max_status)
			bt_upgrade_capacity.transform.parent.gameObject.SetActive(false);
		else
			bt_upgrade_capacity.transform.parent.gameObject.SetActive(true);
		
		
		//actualizamos textos de potencia
		ui_power_value.text = WeaponsManager.selected_actual_power+"";
		ui_power_value.Commit();
		ui_bar_power.updateBar(WeaponsManager.selected_status_upgrade_power);
		// For the secondary weapon, outside mission_type 3, the yellow target is 0, so no
		// requirement is marked. Otherwise it is the level from status_power_needed. The stability
		// and capacity bars use the same rule.
		if (WeaponsManager.id_arma_selected == WeaponsManager.id_arma_secundaria && LoadMission.mission_type != 3) {
            ui_bar_power.updateBarYellow(0);
        }
        else {
            ui_bar_power.updateBarYellow(WeaponsManager.status_power_needed());
        }
        ui_max_power_value.text = ""+WeaponsManager.damageShoot_max[WeaponsManager.id_arma_selected];
		ui_max_power_value.Commit();
		
		//actualizamos textos de zoom		
		float realzoom = (DeadHunter.zoom_max_value-WeaponsManager.selected_actual_zoom)*0.5f;
		ui_maxzoom_value.text = realzoom.ToString("n1")+"x";
		ui_maxzoom_value.Commit();
		ui_bar_zoom.updateBar(WeaponsManager.selected_status_upgrade_zoom);
		// The zoom target is updated only when the mission recommends a zoom other than 0.
		// Otherwise the bar keeps whatever yellow value it already had.
		if (LoadMission.mission_recomended_zoom != 0f) {
            if (WeaponsManager.id_arma_selected == WeaponsManager.id_arma_secundaria && LoadMission.mission_type != 3)
                ui_bar_zoom.updateBarYellow(0);
            else
                ui_bar_zoom.updateBarYellow(WeaponsManager.status_zoom_needed());
        }
        // Same formula applied to the weapon's zoom_max, so it gives the best magnification this
        // weapon can reach.
        float zoommax = (DeadHunter.zoom_max_value - WeaponsManager.zoom_max[WeaponsManager.id_arma_selected]) * 0.5f;
        ui_max_zoom_value.text = string.Empty+zoommax.ToString("n1")+"x";
		ui_max_zoom_value.Commit();
		
		//actualizamos textos de estabilidad
		ui_stability_value.text = (100-Mathf.CeilToInt(100*(WeaponsManager.selected_actual_stability/DeadHunter.stability_max_value)))+"%";
		ui_stability_value.Commit();	
		ui_bar_stability.updateBar(WeaponsManager.selected_status_upgrade_stability);
		if (WeaponsManager.id_arma_selected == WeaponsManager.id_arma_secundaria && LoadMission.mission_type != 3)
            ui_bar_stability.updateBarYellow(0);
        else
            ui_bar_stability.updateBarYellow(WeaponsManager.status_stability_needed());
        // The ceiling uses only the x component of the weapon's stability_amplitude_max vector.
        ui_max_stability_value.text = string.Empty+(100-Mathf.CeilToInt(100*(WeaponsManager.stability_amplitude_max[WeaponsManager.id_arma_selected].x/DeadHunter.stability_max_value)))+"%";
		ui_max_stability_value.Commit();
		
		//actualizamos textos de municion
		ui_capacity_value.text = WeaponsManager.selected_actual_capacity+"";
		ui_capacity_value.Commit();
		ui_bar_capacity.updateBar(WeaponsManager.selected_status_upgrade_capacity);
		if (WeaponsManager.id_arma_selected == WeaponsManager.id_arma_secundaria && LoadMission.mission_type != 3)
            ui_bar_capacity.updateBarYellow(0);
        else
            ui_bar_capacity.updateBarYellow(WeaponsManager.status_capacidad_needed());
        ui_max_capacity_value.text = ""+WeaponsManager.bullets_max_max[WeaponsManager.id_arma_selected];
		ui_max_capacity_value.Commit();
	}
	
	/// <summary>
	/// Every pair is reset to the normal panel first, so a pending stat from the previously shown
	/// weapon does not stay visible after a swap.
	/// </summary>
	public void update_show_hide_buttons() {
		ui_wait_power.SetActive(false);
		ui_wait_capacity.SetActive(false);
		ui_wait_stability.SetActive(false);
		ui_wait_zoom.SetActive(false);
		
		ui_power.SetActive(true);
		ui_stability.SetActive(true);
		ui_zoom.SetActive(true);
		ui_capacity.SetActive(true);
		
		// weapon_id, weapon_mejora and weapon_future_status are parallel lists, so index i
		// describes one pending upgrade. Several entries for the same weapon can switch several
		// stats, and an unrecognised mejora string changes nothing.
		for (int i=0; i<checkupgradeweapons.weapon_id.Count; i++) {
			if (checkupgradeweapons.weapon_id[i] == WeaponsManager.id_arma_selected) {
				//aqui tenemos lo buscado, buscarmos si tiene power o mejora
				string tipomejora = checkupgradeweapons.weapon_mejora[i];
				switch(tipomejora) {
				case "power":
					ui_wait_power.SetActive(true);
					ui_power.SetActive(false);
					// The price is computed for the stored target level and prorated by the
					// remaining time; golds_now shows the arithmetic.
					txtcountergold_power.text = ""+golds_now(checkupgradeweapons.weapon_future_status[i], "power");
					txtcountergold_power.Commit();
					break;
				case "stability":
					ui_wait_stability.SetActive(true);
					ui_stability.SetActive(false);
					txtcountergold_stability.text = ""+golds_now(checkupgradeweapons.weapon_future_status[i], "stability");
					txtcountergold_stability.Commit();
					break;
				case "zoom":
					ui_wait_zoom.SetActive(true);
					ui_zoom.SetActive(false);
					txtcountergold_zoom.text = ""+golds_now(checkupgradeweapons.weapon_future_status[i], "zoom");
					txtcountergold_zoom.Commit();
					break;
				case "capacity":
					ui_wait_capacity.SetActive(true);
					ui_capacity.SetActive(false);
					txtcountergold_capacity.text = ""+golds_now(checkupgradeweapons.weapon_future_status[i], "capacity");
					txtcountergold_capacity.Commit();
					break;
				}
			}
		}


		// Arrow visibility follows the same conditions as HandleOnSwipe.
		if (WeaponsManager.id_arma_secundaria != 0) {
			if (WeaponsManager.id_arma_selected == WeaponsManager.id_arma_primaria) {
				LeftArrow.SetActive(false);
				RightArrow.SetActive(true);
			}
			else {
				LeftArrow.SetActive(true);
				RightArrow.SetActive(false);
			}
		}
		else {
			LeftArrow.SetActive(false);
			RightArrow.SetActive(false);
		}
	}

	//añadimos una mejora para que el arma suba de nivel de forma diferida
	private void add_future_update(int futurestatus, string mejora) {		
		// Finish time is the current time in seconds from ConvertTime plus the upgrade duration
		// for the target level. Example: weapon 3, "power", target 2, now 1000 and
		// upgrade_times_2[3] = 600 save future_weapon_3_power_timestamp = 1600 and
		// future_weapon_3_power_futurestatus = 2.
		int thetime = (int)ConvertTime.convert_seconds(System.DateTime.Now) + upgrade_time(futurestatus);
		Debug.Log("future_weapon_"+WeaponsManager.id_arma_selected + "_"+mejora+"_timestamp"+thetime);
		SaveLoadData.saveInt("future_weapon_"+WeaponsManager.id_arma_selected + "_"+mejora+"_timestamp", thetime, false);
		SaveLoadData.saveInt("future_weapon_"+WeaponsManager.id_arma_selected + "_"+mejora+"_futurestatus", futurestatus, false);

		// updateCheckings comes before the UI refresh because update_show_hide_buttons reads the
		// lists it rebuilds. The refresh is what turns the stat's panel into its wait panel.
		checkupgradeweapons.updateCheckings();
		update_show_hide_buttons();
		updateWeaponTexts();

        //introducir estadisticas para metricas
        int sectoupgrade = upgrade_time(futurestatus);
        string thearmaselected = WeaponsManager.arma_name[WeaponsManager.id_arma_selected];
        // The key is the weapon name and the mejora joined with no separator. Only the first
        // schedule for each key appends to the four DeadHunter lists, which are appended in step
        // so they stay aligned by index.
        string horario = thearmaselected + "" + mejora;
        if (!DeadHunter.notif_id.Contains(horario)) {   //si no has añadido anteriormente esta misma notificacion
	        // This is measured from Time.realtimeSinceStartup, the seconds since the app started,
	        // not from the wall-clock time saved above.
	        int howlong = sectoupgrade + (int)Time.realtimeSinceStartup;
	        DeadHunter.notif_upgrade_weapon.Add(howlong);
	        DeadHunter.notif_upgrade_mejoraname.Add(LoadLanguage.gettext(mejora));
	        DeadHunter.notif_upgrade_mejoraarmaname.Add(thearmaselected);
	        DeadHunter.notif_id.Add(horario);
    	}

    	Metricas.flurry_logMejoraArma(WeaponsManager.arma_name[WeaponsManager.id_arma_selected],mejora,futurestatus.ToString());

        if (DeadHunter.sendGA) {
            string str = WeaponsManager.arma_name[WeaponsManager.id_arma_selected] + "_" + mejora;
        }
    }

	//upgrade por DINEROS
	private void upgrade_power() {
		// Money comes from the saved "money" key, and the cost comes from the current level. Both
		// enough money and a level below num_max_status are required. If either fails, the
		// lack-money popup opens with type 1.
		string str = "status_weapon_"+WeaponsManager.id_arma_selected+"_power";
		int costemejora = WeaponsManager.mejora_power_selected(WeaponsManager.selected_status_upgrade_power); //costemejora variable
		int money = SaveLoadData.loadInt("money", 0);
		int status = WeaponsManager.selected_status_upgrade_power;
		Debug.Log("actual_status:"+status);

		if (money >= costemejora && status < DeadHunter.num_max_status) {
			money -= costemejora;
			
			// The status is already below the maximum here, so the Min keeps the next level
			// exactly current + 1.
			status = Mathf.Min(DeadHunter.num_max_status, ++status);

			// The upgrade is scheduled before the coins are taken. The actual deduction goes
			// through moneycontroller.restacoins.
			add_future_update(status, "power");

			moneycontroller.restacoins(costemejora);
        	// The local metrics file gets a record only when DeadHunter.REGISTRY_METRICAS_LOCALLY
        	// is set.
        	if (DeadHunter.REGISTRY_METRICAS_LOCALLY) Metricas.add_mejora_to_file(WeaponsManager.arma_name[WeaponsManager.id_arma_selected], "power", status, costemejora);

			if (DeadHunter.ALLOW_LOGGER) {
				ScreenCapture.logger_add_line("MEJORAS POTENCIA DEL ARMA "+WeaponsManager.arma_name[WeaponsManager.id_arma_selected]+" A NIVEL "+status);
			}
		}
		else {
            open_IAP(1);
            Debug.Log("no tienes dinero para comprar este articulo");
		}
	}

	/// <summary>
	/// Finishes a pending power upgrade with gold. The target level is current + 1 capped at
	/// num_max_status, and its price comes from golds_now with the remaining time. If there is
	/// enough saved "gold", CheckUpgradeWeapons.upgrade_now completes it and the goldcontrol found
	/// in the scene deducts the price. Otherwise the popup opens with type 2.
	/// </summary>
	private void upgrade_power_now() {
		int money = SaveLoadData.loadInt("gold", 0);
		int num2 = WeaponsManager.selected_status_upgrade_power;
		num2 = Mathf.Min(DeadHunter.num_max_status, ++num2);
		int num3 = this.golds_now(num2, "power");
		if (money >= num3)
		{
			Debug.Log(string.Concat(new object[]
	        {
            	"+++ upgrade_power_now,num== ",
            	money,
            	" ,num2== ",
            	num2,
            	" ,num3== ",
            	num3
       		}));
			checkupgradeweapons.upgrade_now(WeaponsManager.id_arma_selected, "power");
			// Looked up on every call, so a goldcontrol must exist in the scene when this runs.
			goldcontrol gc = FindObjectOfType<goldcontrol>();
			gc.restacoins(num3);

			//estadisticas de flurry	
            Metricas.flurry_logMejoraArmaNow(WeaponsManager.arma_name[WeaponsManager.id_arma_selected],"power",num2.ToString(), num3.ToString());

            if (DeadHunter.sendGA) {
                string str = WeaponsManager.arma_name[WeaponsManager.id_arma_selected] + "_power";
            }

            if (DeadHunter.ALLOW_LOGGER)
            {
                ScreenCapture.logger_add_line("CONSUMES ORO PARA POTENCIA DEL ARMA " + WeaponsManager.arma_name[WeaponsManager.id_arma_selected] + " A NIVEL " + num2);
            }
		}
		else
		{
			this.open_IAP(2);
			Debug.Log("no tienes gold");
		}
	}

	/// <summary>
	/// Same gold flow as upgrade_power_now, applied to stability.
	/// </summary>
	private void upgrade_stability_now() {
		int money = SaveLoadData.loadInt("gold", 0);
		int num2 = WeaponsManager.selected_status_upgrade_stability;
		num2 = Mathf.Min(DeadHunter.num_max_status, ++num2);
		int num3 = this.golds_now(num2, "stability");
		if (money >= num3)
		{	
			checkupgradeweapons.upgrade_now(WeaponsManager.id_arma_selected, "stability");
			goldcontrol gc = FindObjectOfType<goldcontrol>();
			gc.restacoins(num3);
			
			//estadisticas de flurry	
            Metricas.flurry_logMejoraArmaNow(WeaponsManager.arma_name[WeaponsManager.id_arma_selected],"stability",num2.ToString(),num3.ToString());

            if (DeadHunter.sendGA) {
                string str = WeaponsManager.arma_name[WeaponsManager.id_arma_selected] + "_stability";
            }

            if (DeadHunter.ALLOW_LOGGER)
            {
                ScreenCapture.logger_add_line("CONSUMES ORO PARA ESTABILIDAD DEL ARMA " + WeaponsManager.arma_name[WeaponsManager.id_arma_selected] + " A NIVEL " + num2);
            }
		}
		else
		{
			this.open_IAP(2);
			Debug.Log("no tienes gold");
		}
	}

	/// <summary>
	/// Same money flow as upgrade_power, applied to stability. It also calls updateWeaponTexts
	/// again after the deduction.
	/// </summary>
	private void upgrade_stability()
	{
		string str = "status_weapon_" + WeaponsManager.id_arma_selected + "_stability";
		int num = WeaponsManager.mejora_stability_selected(WeaponsManager.selected_status_upgrade_stability);
		int num2 = SaveLoadData.loadInt("money", 0);
		int num3 = WeaponsManager.selected_status_upgrade_stability;
		if (num2 >= num && num3 < DeadHunter.num_max_status)
		{
			num2 -= num;
			num3 = Mathf.Min(DeadHunter.num_max_status, ++num3);

			this.add_future_update(num3, "stability");

			this.moneycontroller.restacoins(num);
			this.updateWeaponTexts();

        	if (DeadHunter.REGISTRY_METRICAS_LOCALLY) Metricas.add_mejora_to_file(WeaponsManager.arma_name[WeaponsManager.id_arma_selected], "stability", num3, num);

			if (DeadHunter.ALLOW_LOGGER)
			{
				ScreenCapture.logger_add_line("MEJORAS ESTABILIDAD DEL ARMA " + WeaponsManager.arma_name[WeaponsManager.id_arma_selected] + " A NIVEL " + num3);
			}
		}
		else
		{
            this.open_IAP(1);
			Debug.Log("no tienes dinero para comprar este articulo");
		}
	}

	/// <summary>
	/// Same money flow as upgrade_stability, applied to zoom.
	/// </summary>
	private void upgrade_zoom()
	{
		string str = "status_weapon_" + WeaponsManager.id_arma_selected + "_zoom";
		int num = WeaponsManager.mejora_zoom_selected(WeaponsManager.selected_status_upgrade_zoom);
		int num2 = SaveLoadData.loadInt("money", 0);
		int num3 = WeaponsManager.selected_status_upgrade_zoom;
		if (num2 >= num && num3 < DeadHunter.num_max_status)
		{
			num2 -= num;
			num3 = Mathf.Min(DeadHunter.num_max_status, ++num3);

			this.add_future_update(num3, "zoom");

			this.moneycontroller.restacoins(num);
			this.updateWeaponTexts();

        	if (DeadHunter.REGISTRY_METRICAS_LOCALLY) Metricas.add_mejora_to_file(WeaponsManager.arma_name[WeaponsManager.id_arma_selected], "zoom", num3, num);

			if (DeadHunter.ALLOW_LOGGER)
			{
				ScreenCapture.logger_add_line("MEJORAS ZOOM DEL ARMA " + WeaponsManager.arma_name[WeaponsManager.id_arma_selected] + " A NIVEL " + num3);
			}
		}
		else
		{
            this.open_IAP(1);
			Debug.Log("no tienes dinero para comprar este articulo");
		}
	}

	/// <summary>
	/// Same gold flow as upgrade_power_now, applied to zoom.
	/// </summary>
	private void upgrade_zoom_now() {
		int money = SaveLoadData.loadInt("gold", 0);
		int num2 = WeaponsManager.selected_status_upgrade_zoom;
		num2 = Mathf.Min(DeadHunter.num_max_status, ++num2);
		int num3 = this.golds_now(num2, "zoom");
		if (money >= num3)
		{
			checkupgradeweapons.upgrade_now(WeaponsManager.id_arma_selected, "zoom");
			goldcontrol gc = FindObjectOfType<goldcontrol>();
			gc.restacoins(num3);
			
			//estadisticas de flurry	
            Metricas.flurry_logMejoraArmaNow(WeaponsManager.arma_name[WeaponsManager.id_arma_selected],"zoom",num2.ToString(),num3.ToString());

            if (DeadHunter.sendGA) {
                string str = WeaponsManager.arma_name[WeaponsManager.id_arma_selected] + "_zoom";
            }

            if (DeadHunter.ALLOW_LOGGER)
            {
                ScreenCapture.logger_add_line("CONSUMES ORO PARA ZOOM DEL ARMA " + WeaponsManager.arma_name[WeaponsManager.id_arma_selected] + " A NIVEL " + num2);
            }
		}
		else
		{
			this.open_IAP(2);
			Debug.Log("no tienes gold");
		}
	}

	/// <summary>
	/// Same money flow as upgrade_stability, applied to capacity.
	/// </summary>
	private void upgrade_capacity()
	{
		string str = "status_weapon_" + WeaponsManager.id_arma_selected + "_capacity";
		int num = WeaponsManager.mejora_capacity_selected(WeaponsManager.selected_status_upgrade_capacity);
		int num2 = SaveLoadData.loadInt("money", 0);
		int num3 = WeaponsManager.selected_status_upgrade_capacity;
		if (num2 >= num && num3 < DeadHunter.num_max_status)
		{
			num2 -= num;
			num3 = Mathf.Min(DeadHunter.num_max_status, ++num3);

			this.add_future_update(num3, "capacity");

			this.moneycontroller.restacoins(num);
			this.updateWeaponTexts();

        	if (DeadHunter.REGISTRY_METRICAS_LOCALLY) Metricas.add_mejora_to_file(WeaponsManager.arma_name[WeaponsManager.id_arma_selected], "capacity", num3, num);

			if (DeadHunter.ALLOW_LOGGER)
			{
				ScreenCapture.logger_add_line("MEJORAS CAPACIDAD DEL ARMA " + WeaponsManager.arma_name[WeaponsManager.id_arma_selected] + " A NIVEL " + num3);
			}
		}
		else
		{
            this.open_IAP(1);
			Debug.Log("no tienes dinero para comprar este articulo");
		}
	}

	/// <summary>
	/// Same gold flow as upgrade_power_now, applied to capacity.
	/// </summary>
	private void upgrade_capacity_now() {
		int money = SaveLoadData.loadInt("gold", 0);
		int num2 = WeaponsManager.selected_status_upgrade_capacity;
		num2 = Mathf.Min(DeadHunter.num_max_status, ++num2);
		int num3 = this.golds_now(num2, "capacity");
		if (money >= num3)
		{
			checkupgradeweapons.upgrade_now(WeaponsManager.id_arma_selected, "capacity");
			goldcontrol gc = FindObjectOfType<goldcontrol>();
			gc.restacoins(num3);
			
			//estadisticas de flurry	
            Metricas.flurry_logMejoraArmaNow(WeaponsManager.arma_name[WeaponsManager.id_arma_selected],"capacity",num2.ToString(),num3.ToString());

            if (DeadHunter.sendGA) {
                string str = WeaponsManager.arma_name[WeaponsManager.id_arma_selected] + "_capacity";
            }

            if (DeadHunter.ALLOW_LOGGER)
            {
                ScreenCapture.logger_add_line("CONSUMES ORO PARA CAPACIDAD DEL ARMA " + WeaponsManager.arma_name[WeaponsManager.id_arma_selected] + " A NIVEL " + num2);
            }
		}
		else
		{
			this.open_IAP(2);
			Debug.Log("no tienes gold");
		}
	}

	// devolvemos el tiempo de upgrade
	int upgrade_time(int thisstatus) {
		// Levels 1 to 4 read the selected weapon's duration tables. Any other level returns 0, so
		// add_future_update then saves the current time as the finish time.
		switch(thisstatus) {
		case 1:
			return WeaponsManager.upgrade_times_1[WeaponsManager.id_arma_selected];
		case 2:
			return WeaponsManager.upgrade_times_2[WeaponsManager.id_arma_selected];
		case 3:
			return WeaponsManager.upgrade_times_3[WeaponsManager.id_arma_selected];
		case 4:
			return WeaponsManager.upgrade_times_4[WeaponsManager.id_arma_selected];
		default:
			return 0;
		}
	}

	int golds_now(int thistatus, string mejoraname) {
		// Remaining seconds of the pending upgrade for this stat, as reported by
		// CheckUpgradeWeapons.
		long timeremain = checkupgradeweapons.timeRemain(WeaponsManager.id_arma_selected, mejoraname);
		
		int ogoldtotal = 0;
		int otimetotal = 0;
		
		// The full gold price and full duration both come from the table for the target level. A
		// level outside 1 to 4 leaves both at 0, which gives a price of 0 when the remaining time
		// is not negative.
		switch(thistatus) {
		case 1:
			ogoldtotal = WeaponsManager.upgrade_gold_1[WeaponsManager.id_arma_selected];
			otimetotal = WeaponsManager.upgrade_times_1[WeaponsManager.id_arma_selected];
			break;
		case 2:
			ogoldtotal = WeaponsManager.upgrade_gold_2[WeaponsManager.id_arma_selected];
			otimetotal = WeaponsManager.upgrade_times_2[WeaponsManager.id_arma_selected];
			break;
		case 3:
			ogoldtotal = WeaponsManager.upgrade_gold_3[WeaponsManager.id_arma_selected];
			otimetotal = WeaponsManager.upgrade_times_3[WeaponsManager.id_arma_selected];
			break;
		case 4:
			ogoldtotal = WeaponsManager.upgrade_gold_4[WeaponsManager.id_arma_selected];
			otimetotal = WeaponsManager.upgrade_times_4[WeaponsManager.id_arma_selected];
			break;
		default:
			ogoldtotal = 0;
			break;
		}

		Debug.Log(mejoraname+" tiempototal:"+otimetotal+"      Time Remain:"+timeremain);

		// Replaces a zero duration with 1 so the division below cannot divide by zero.
		if (otimetotal == 0) otimetotal = 1;	//sumar 1 si es 0
		// Price = min(full, 1 + remain*full/total). The product and division run on long before
		// the float cast, so the quotient is truncated and CeilToInt does not round it up.
		// Example: full 20, total 600, remain 300 gives 10 + 1 = 11. With remain 600 the result is
		// 21, capped to 20. With remain 0 the price is 1.
		int goldsmoments = Mathf.Min(ogoldtotal,1+Mathf.CeilToInt((float)(timeremain*ogoldtotal/otimetotal)));
		Debug.Log(mejoraname+" orototal:"+ogoldtotal+"       Oro Recalculado:"+goldsmoments);
		
		return goldsmoments;
	}

	//actualizar el texto para poner cuanto vale el goldnow
	void update_goldnow_text(int golds) {
		// Writes the price into the upgrade-now notice text.
		upgradegoldnowtext.text = ""+golds;
		upgradegoldnowtext.Commit();
	}

	void upgrade_now() {
		int gold = SaveLoadData.loadInt("gold", 0);
		if (gold <= 2)
		{
			return;
		}
	}
	
	void load_main_scene() {
		// Switches to the scene named "main".
		Application.LoadLevel("main");	
	}

    /// <summary>
    /// tipomoneda is 1 when money is short and 2 when gold is short. It is only logged, and the
    /// same popup opens either way.
    /// </summary>
    void open_IAP(int tipomoneda)
    {
        Debug.Log("+++ MejoraArmaMenuControl.open_IAP("+tipomoneda+")");
        if (lackMoneyPopup)
            lackMoneyPopup.GetComponent<ui_lackMoney_Events>().showLackMoneyPopup();
    }

    void show_Random_Reward_Video()
    {
        // Shows the popup by activating its object, without going through ui_lackMoney_Events.
        lackMoneyPopup.SetActive(true);
    }

	void OnDestroy() {
	}
}
