/*
 * Runs the main menu scene. Awake loads statistics, language and the pool. Start restores saved
 * settings and sets up extreme, tutorial and zombie-event state, runs the gift, reward and offer
 * logic, and builds the two menu weapon models from a scene pool or from Resources. The selected
 * weapon id lives in static WeaponsManager state. show_firstweapon and show_secondweapon swap
 * which model and avatar animation are visible, then refresh the stat labels through
 * updateWeaponTexts. Button handlers save the weapon choice and load other scenes, and OnDestroy
 * hands the models back to the pool and destroys the avatar object kept alive in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using P31.RestKit;

public class MenuControl : MonoBehaviour {
	private PopUpManager popUps = new PopUpManager();
	private Gifts gifts = new Gifts();
	private Rewards rewards = new Rewards();
	private OffersController offers = new OffersController();

	public MainMenuAvatar avatar;
	/// <summary>
	/// Taken from avatar.Anim in Awake. It stays null when no avatar is assigned, and then the
	/// weapon switchers skip animation.
	/// </summary>
	private Animator avatarAnimator;
	public GameObject arma_primaria;
	public GameObject arma_secundaria;
	public Transform arma_pos_ref;
	public Transform arma_pos_ref_Left;
	public Transform arma_pos_ref_Right;
	public iTween.EaseType default_ease;
	public tk2dTextMesh ui_weapon_name;
	public tk2dTextMesh ui_power_value;
	public tk2dTextMesh ui_maxzoom_value;
	public tk2dTextMesh ui_stability_value;
	public tk2dTextMesh ui_capacity_value;
	public tk2dTextMesh ui_infrared_value;
	public GameObject btn_firstweapon;
	public GameObject btn_secondweapon;
	public moneycontrol moneycontroller;
	public GameObject musicmenu_prefab;
	public GameObject ui_options;
	public changeTextconditional texto_change;
	public const float FIXED_WEAPONS_SCALE = 50.0f;

	/// <summary>
	/// Optional object that is reparented onto the primary weapon, with a fixed local pose, every
	/// time create_weapons runs.
	/// </summary>
	public Transform calabaza;

	/// <summary>
	/// Scene pool found in Awake. Its name list and object list are parallel and matched by index.
	/// When it is null, weapons are always instantiated fresh and never registered.
	/// </summary>
	private AllocateObjects myalloc;

	public GameObject PrimaryWeapon
	{
		get { return arma_primaria; }
	}

	public GameObject SecondaryWeapon
	{
		get { return arma_secundaria; }
	}

	// --------------------------------------------------------
	// Unity events
	//
	private void Awake()
	{
		// The static flag stops the statistics file from being read again when the menu scene is
		// entered a second time.
		if(!Metricas.estadisticas_fileloaded)
		{
			Metricas.estadisticas_load_from_file();
		}
		LoadLanguage.check_language();
		if (avatar != null) 
		{
			avatarAnimator = avatar.Anim;
			// The avatar's parent, or the avatar itself, survives scene loads as one unit.
			// OnDestroy destroys that same object, so it lives only as long as this menu
			// component.
			GameObject avatarRoot = avatar.transform.parent != null ? avatar.transform.parent.gameObject : avatar.gameObject;
			DontDestroyOnLoad(avatarRoot);
		}
		myalloc = UnityEngine.Object.FindObjectOfType<AllocateObjects>();
	}

	/// <summary>
	/// Builds the primary and secondary menu models for the saved weapon ids. For each one it looks
	/// up the pool by resource path ("Prefabs/&lt;name&gt;_menu") and reuses a live entry.
	/// Otherwise it instantiates the prefab, registers it in the pool, marks it pooled and places
	/// it on the anchor. Must run before the show methods and updateWeaponTexts, which dereference
	/// both models.
	/// </summary>
	public void create_weapons()
	{
		// Ids are reloaded from saved data when weapons were never loaded or the selection was
		// reset to -1. The defaults are primary 0 and secondary 1.
		if((!WeaponsManager.weapons_loaded)||(WeaponsManager.id_arma_selected == -1))
		{
			WeaponsManager.Load_armas();
			WeaponsManager.id_arma_selected = SaveLoadData.loadInt("id_arma_selected", 0);
			WeaponsManager.id_arma_primaria = SaveLoadData.loadInt("id_arma_primaria", 0);
			WeaponsManager.id_arma_secundaria = SaveLoadData.loadInt("id_arma_secundaria", 1);	
		}

		// The current models are hidden first, so only the newly chosen ones are re-enabled below.
		if(arma_primaria != null) arma_primaria.SetActive(false);
		if(arma_secundaria != null) arma_secundaria.SetActive(false);

		string prefabweapon_name1 = "Prefabs/"+WeaponsManager.arma_prefab_name[WeaponsManager.id_arma_primaria]+"_menu";
		bool found1 = false;
		if((myalloc && myalloc.allocate_weapons_name.Contains(prefabweapon_name1)))
		{
			int index1 = myalloc.allocate_weapons_name.IndexOf(prefabweapon_name1);
			arma_primaria = myalloc.allocate_weapons[index1];
			// A pooled entry is null once its object has been destroyed. The name and the object
			// are then removed at the same index, which keeps both lists aligned, and control
			// falls through to instantiation.
			if(arma_primaria)
			{
				arma_primaria.transform.parent = arma_pos_ref;
				arma_primaria.transform.localPosition = Vector3.zero;
				arma_primaria.transform.localRotation = Quaternion.identity;
				arma_primaria.transform.localScale = Vector3.one; 
				WeaponPrefabData mydata = arma_primaria.GetComponent<WeaponPrefabData>();
				if(mydata) mydata.SynchWithAvatar();
				arma_primaria.SetActive(true);
				found1 = true;
			}
			else
			{
				myalloc.allocate_weapons_name.RemoveAt(index1);
				myalloc.allocate_weapons.RemoveAt(index1);
			}
		}
		if(!found1)
		{
			// Before the field is overwritten, the old model is moved under the pool object so it
			// does not stay attached to the weapon anchor.
			if(arma_primaria && myalloc)
				arma_primaria.transform.SetParent(myalloc.transform);
			arma_primaria = Instantiate(Resources.Load(prefabweapon_name1)) as GameObject;
			// The resource path becomes the object name and the pool key, so later Contains and
			// IndexOf lookups match the same string.
			arma_primaria.name = prefabweapon_name1;
			WeaponPrefabData mydata = arma_primaria.GetComponent<WeaponPrefabData>();
			if(myalloc)
			{
				myalloc.addobject(arma_primaria, prefabweapon_name1);
				if(mydata) mydata.Pooled = true;
			}
			arma_primaria.transform.parent = arma_pos_ref;
			arma_primaria.transform.localPosition = Vector3.zero;
			arma_primaria.transform.localRotation = Quaternion.identity;
			arma_primaria.transform.localScale = Vector3.one; 
			if(mydata) mydata.SynchWithAvatar();
		}
		
		// Same lookup-or-create sequence as the primary, this time for the secondary id.
		string prefabweapon_name2 = "Prefabs/"+WeaponsManager.arma_prefab_name[WeaponsManager.id_arma_secundaria]+"_menu";
		bool found2 = false;
		if((myalloc && myalloc.allocate_weapons_name.Contains(prefabweapon_name2)))
		{
			int index2 = myalloc.allocate_weapons_name.IndexOf(prefabweapon_name2);
			arma_secundaria = myalloc.allocate_weapons[index2];
			if(arma_secundaria)
			{
				arma_secundaria.transform.parent = arma_pos_ref;
				arma_secundaria.transform.localPosition = Vector3.zero;
				arma_secundaria.transform.localRotation = Quaternion.identity;
				arma_secundaria.transform.localScale = Vector3.one; 
				WeaponPrefabData mydata = arma_secundaria.GetComponent<WeaponPrefabData>();
				if(mydata) mydata.SynchWithAvatar();
				arma_secundaria.SetActive(true);
				found2 = true;
			}
			else
			{
				myalloc.allocate_weapons_name.RemoveAt(index2);
				myalloc.allocate_weapons.RemoveAt(index2);
			}
		}
		if(!found2)
		{
			if(arma_secundaria && myalloc)
				arma_secundaria.transform.SetParent(myalloc.transform);
			arma_secundaria = Instantiate(Resources.Load(prefabweapon_name2)) as GameObject;
			arma_secundaria.name = prefabweapon_name2;
			WeaponPrefabData mydata = arma_secundaria.GetComponent<WeaponPrefabData>();
			if(myalloc)
			{
				myalloc.addobject(arma_secundaria, prefabweapon_name2);
				if(mydata) mydata.Pooled = true;
			}
			arma_secundaria.transform.parent = arma_pos_ref;
			arma_secundaria.transform.localPosition = Vector3.zero;
			arma_secundaria.transform.localRotation = Quaternion.identity;
			arma_secundaria.transform.localScale = Vector3.one; 
			if(mydata) mydata.SynchWithAvatar();
		}

		// The primary becomes the selection. The second model is shown only when the secondary id
		// equals that selection; otherwise the first model is shown.
		WeaponsManager.id_arma_selected = WeaponsManager.id_arma_primaria;
		if(WeaponsManager.id_arma_secundaria == WeaponsManager.id_arma_selected)
			show_secondweapon();
		else
			show_firstweapon();

		updateWeaponTexts();

		if(calabaza)
		{
			// Fixed offset, scale and rotation relative to the primary model.
			calabaza.parent = arma_primaria.transform;
			calabaza.localPosition = new Vector3(0.643f, 0.113f, 0.022f);
			calabaza.localScale = new Vector3(3.0f, 3.0f, 3.0f);
			calabaza.localEulerAngles = new Vector3(270.0f, 108.0f, 0.0f);
		}

		DeadHunter.press_android_button = false;
	}
	private void Start()
	{
		// Order matters here. setupExtremeMode sets MODE_EXTREMEv2, which the unlock check further
		// down reads. The daily reward also reads gifts.GiftOpened only after the three gift calls
		// have run.
		DeadHunter.ultima_pantalla_visitada = "Main Screen";

		DeadHunter.MODE_TRAILER = false;
		DeadHunter.is_ui_window_opened = false;
		// Looked up by name because the music object survives scene loads. Without this check,
		// every return to the menu would add another copy.
		if(GameObject.Find("MusicMenu") == null)
		{
			GameObject curMusicPref= Instantiate(musicmenu_prefab) as GameObject;
			curMusicPref.name = "MusicMenu";
			DontDestroyOnLoad(curMusicPref);
		}
		
		loadConfigParameters();

		if(DeadHunter.open_ui_options) open_options();

		if((PlayerPrefs.HasKey("ExplorerAvailable1")))
		{
			// The explorer button is created 0.1 s later, and only while that key exists.
			Invoke("crear_explorer", 0.1f);
		}

		gifts.UnlockUPM5ForFree();
		gifts.UnlockM16WelcomeGift();
		gifts.UnlockFireStorm();

		create_weapons();

		setupExtremeMode ();
		setupTutorialMode ();
		setupZombieEvent ();

		ConvertTime.CalculateisNextDay();
		
		rewards.DoExplorerRewardLogic ();
		rewards.DoDailyRewardLogic(gifts.GiftOpened);
		rewards.DoAppoxeeRewardLogic ();

		offers.DoOffersLogic ();

		bool showscoreboard = ( (!rewards.RewardShown) || !offers.OfferShown);

		// Only in the second extreme level and while the nIAP key is absent, the weapon 26 unlock
		// flag is set to 1 if it is still 0.
		if(DeadHunter.MODE_EXTREMEv2)
		{
			if(!PlayerPrefs.HasKey("nIAP"))
			{
				if(SaveLoadData.loadInt("weapon_26_unlocked",0) == 0)
				{
					SaveLoadData.saveInt("weapon_26_unlocked", 1, false);
				}
			}
		}

		// Writes the PlayerPrefs changes made above to disk.
		PlayerPrefs.Save();
		
		if(DeadHunter.ALLOW_LOGGER)
		{
			if(PlayerPrefs.HasKey("nIAP")) 
				ScreenCapture.logger_add_line("MENU PRINCIPAL1 "+"ORO:"+SaveLoadData.loadInt("gold",0)+" "+"MONEY:"+SaveLoadData.loadInt("money",0));
			else
				ScreenCapture.logger_add_line("MENU PRINCIPAL0 "+"ORO:"+SaveLoadData.loadInt("gold",0)+" "+"MONEY:"+SaveLoadData.loadInt("money",0));
			
			int active = PlayerPrefs.GetInt("activoToSend",0);
			int counter = PlayerPrefs.GetInt("counterdownToSend",30);
			// An upload needs both conditions. With the default values (active 0, counter 30),
			// nothing is sent.
			if(active == 1 && counter <= 0)
			{
				Debug.LogWarning("LOGGER UPLOAD 1");
				StartCoroutine(ScreenCapture.UploadLogger());
			}
		}
	}
	private void loadConfigParameters()
	{
		// When no axis key is saved, the axis setting keeps its current static value.
		DeadHunter.ejes = PlayerPrefs.GetInt("axis", DeadHunter.ejes);
		DeadHunter.music_volumen = PlayerPrefs.GetFloat("music",0.15f);
		DeadHunter.effects_volumen = PlayerPrefs.GetFloat("soundfx", 1f);
		// Any stored value above 0 enables notifications, and the default is enabled.
		DeadHunter.ALLOW_NOTIFICATIONS = (PlayerPrefs.GetInt("allow_notifications",1) > 0)? true : false;
	}

	/// <summary>
	/// Once the player has reached diary day 5 or later and no timestamp exists yet, stores the
	/// current time minus four minutes, converted to seconds, under lasteventoBeZombie. An existing
	/// timestamp is never overwritten here.
	/// </summary>
	private void setupZombieEvent()
	{
		PlayerPrefs.SetInt ("eventoBeZombie", 1);
		int eventoBeZombie = PlayerPrefs.GetInt("eventoBeZombie",0);
		
		if(eventoBeZombie == 1)
		{
			int maxday = SaveLoadData.loadInt("last_diary_day_unblocked_1",0);
			if(maxday >= 5)
			{
				string keyZombie = "lasteventoBeZombie";
				if(!PlayerPrefs.HasKey(keyZombie))
				{				
					int validation = (int)ConvertTime.convert_seconds(DateTime.Now.AddMinutes (-4));
					PlayerPrefs.SetInt("lasteventoBeZombie", validation);
				}
			}		
		}
	}

	/// <summary>
	/// Joins the last unlocked map, mission type and mission number into a key; for example, map 1,
	/// type 1, number 8 gives "118". "112" selects tutorial mode 1. "113" to "116", "141" and "142"
	/// select mode 2. "118" selects mode 3 when no capacity, power or stability upgrade is applied,
	/// and mode 4 otherwise. Any other key gives 0, which means no tutorial.
	/// </summary>
	private void setupTutorialMode()
	{
		string idm = SaveLoadData.loadInt("last_map_unblocked",1) + "" 
					+ SaveLoadData.loadInt("last_type_mission_unblocked",1) + "" 
					+ SaveLoadData.loadInt("last_mission_number_unblocked",1);
		string lastp = LoadMission.last_map_played + "" 
					+ LoadMission.last_type_mission_played + "" 
					+ LoadMission.last_number_mission_played;
		
		Debug.Log("last played:" + idm);
		
		GameObject curModePref;
		int _Mode = 0;
		int lastdayplayed = SaveLoadData.loadInt("last_diary_day_unblocked_1",0);
		int region2 = SaveLoadData.loadInt("region_unlocked_2",0);
		
		switch(idm)
		{
		case "112":
			_Mode = 1;
			break;
		case "113":
		case "114":
		case "115":
		case "116":
		case "141":
		case "142":
			_Mode = 2;
			break;
		case "118":
			if((WeaponsManager.selected_status_upgrade_capacity == 0)&&
			   (WeaponsManager.selected_status_upgrade_power == 0)&&
			   (WeaponsManager.selected_status_upgrade_stability == 0))
			{
				_Mode = 3;
			}
			else
			{
				_Mode = 4;
			}				
			break;
		}
		
		// Players past diary day 9, or with region 2 unlocked, never get a tutorial, whatever the
		// key.
		if(lastdayplayed > 9 || region2 == 1) _Mode = 0;

		Debug.Log("APPOXEE SetCustomField Call lastmissionplayed POSTCODIGO");
		if(_Mode != 0)
		{
			// The tutorial object is created from Resources and told which mode to run, provided
			// it carries a ModeTutorial component.
			curModePref = Instantiate(Resources.Load("Prefabs/MODE_TUTORIAL")) as GameObject;
			curModePref.name = "MODE_TUTORIAL";
			ModeTutorial mt_script;
			mt_script = curModePref.GetComponent<ModeTutorial>();
			if(mt_script) mt_script.ActivarTutorialMenu(_Mode);
		}
	}

	private void setupExtremeMode()
	{
		// The unlock box is shown once and its request flag cleared. A mode_extreme value of 0
		// leaves both flags off, 1 turns on MODE_EXTREME only, and 2 or more turns on both.
		if(DeadHunter.show_MODE_EXTREME)
		{
			DeadHunter.show_MODE_EXTREME = false;
			GameObject ui_unlockextreme_box = Instantiate(Resources.Load("Prefabs/ui_box_unlockEXTREME")) as GameObject;
		}
		
		bool mode1_activated = (SaveLoadData.loadInt("mode_extreme", 0) > 0)? true : false;
		bool mode2_activated = (SaveLoadData.loadInt("mode_extreme", 0) > 1)? true : false;
		DeadHunter.MODE_EXTREME = mode1_activated;
		DeadHunter.MODE_EXTREMEv2 = mode2_activated;
		
		if(DeadHunter.MODE_EXTREME)
		{
			GameObject modeextreme_prefab = Instantiate(Resources.Load("Prefabs/modeextreme")) as GameObject;
			LoadMission.activar_mapa4_updates();
		}
	}

	private void crear_explorer()
	{
		GameObject ui_explorerbutton_prefab = Instantiate(Resources.Load("Prefabs/ui_explorer")) as GameObject;
		ui_explorerbutton_prefab.name = "ui_explorer";
	}


	
	private void restore_press_android_button()
	{
		DeadHunter.press_android_button = false;
	}

	// -------------------------------------------------------
	// Gestures callbacks
	private void OnSwipe(SwipeGesture gesture)
	{
		// Swipes switch weapons only when no UI window is open and no avatar is assigned. A right
		// swipe shows the primary and a left swipe the secondary.
		if(!DeadHunter.is_ui_window_opened)
		{
			if(avatar) return;
			if(gesture.Direction == FingerGestures.SwipeDirection.Right) show_firstweapon();
			else if(gesture.Direction == FingerGestures.SwipeDirection.Left) show_secondweapon();
		}
	}
	
	private void Update()
	{
	}


	// Weapons buttons 
	public void show_secondweapon()
	{
		// Shows the button for switching back to the other weapon. The avatar plays the weapon's
		// animation, or a default idle when the weapon names none. Then the models swap visibility
		// and the labels are refreshed.
		btn_firstweapon.SetActive(true);
		btn_secondweapon.SetActive(false);
		
		// The selection must change before updateWeaponTexts, which indexes the stat arrays with
		// id_arma_selected.
		WeaponsManager.id_arma_selected = WeaponsManager.id_arma_secundaria;
		if(avatarAnimator)
		{
			WeaponPrefabData wpndata = arma_secundaria.GetComponent<WeaponPrefabData>();
			if(wpndata && avatarAnimator)
			{
				if(!string.IsNullOrEmpty(wpndata.AnimName)) avatarAnimator.Play(wpndata.AnimName);
				else avatarAnimator.Play("idle_rifle_1");
			}
			
		}

		arma_primaria.SetActive(false);
		arma_secundaria.SetActive(true);
				
		updateWeaponTexts();
	}
	
	public void show_firstweapon()
	{
		// Mirror of show_secondweapon, this time for the primary model and id.
		btn_firstweapon.SetActive(false);
		btn_secondweapon.SetActive(true);
		
		WeaponsManager.id_arma_selected = WeaponsManager.id_arma_primaria;
		if(avatarAnimator)
		{
			WeaponPrefabData wpndata = arma_primaria.GetComponent<WeaponPrefabData>();
			if(wpndata && avatarAnimator)
			{
				if(!string.IsNullOrEmpty(wpndata.AnimName)) avatarAnimator.Play(wpndata.AnimName);
				else avatarAnimator.Play("idle_rifle_1");
			}
		}
		arma_secundaria.SetActive(false);
		arma_primaria.SetActive(true);		

		updateWeaponTexts();
	}

	/// <summary>
	/// Writes the selected weapon's stats to the labels, each followed by Commit so the text mesh
	/// rebuilds. Zoom shows half the gap to the maximum; for example, max 8 and weapon zoom 2 give
	/// (8-2)*0.5 = 3.0x. Stability shows the remaining percentage; for example, 0.25 of a max of 1
	/// gives 100-25 = 75%.
	/// </summary>
	public void updateWeaponTexts()
	{
		// Runs before the labels read the selected_actual fields.
		WeaponsManager.update_parameters_selected();
		
		texto_change.UpdateText();

		ui_weapon_name.text = WeaponsManager.arma_name[WeaponsManager.id_arma_selected]+"";
		ui_weapon_name.Commit();

		ui_power_value.text = WeaponsManager.selected_actual_power+"";
		ui_power_value.Commit();

		float zoom = (DeadHunter.zoom_max_value - WeaponsManager.selected_actual_zoom)*0.5f;
		ui_maxzoom_value.text = zoom.ToString("n1")+"x";
		ui_maxzoom_value.Commit();

		ui_stability_value.text = (100-Mathf.CeilToInt(100f*(WeaponsManager.selected_actual_stability/DeadHunter.stability_max_value)))+"%";
		ui_stability_value.Commit();

		ui_capacity_value.text = WeaponsManager.selected_actual_capacity+"";
		ui_capacity_value.Commit();

		ui_infrared_value.text = WeaponsManager.time_infrared_max[WeaponsManager.id_arma_selected]+"s";
		ui_infrared_value.Commit();

	}
	/// <summary>
	/// Saves the weapon choice, with the primary as the selection, before loading the missions
	/// scene, so create_weapons restores it the next time.
	/// </summary>
	private void load_next_scene()
	{
		Debug.Log("+++ MenuControl.load_next_scene");
		
		DeadHunter.press_android_button = false;
		
		WeaponsManager.id_arma_selected = WeaponsManager.id_arma_primaria;
		SaveLoadData.saveInt("id_arma_selected", WeaponsManager.id_arma_selected, false);
		SaveLoadData.saveInt("id_arma_primaria", WeaponsManager.id_arma_primaria, false);
		SaveLoadData.saveInt("id_arma_secundaria", WeaponsManager.id_arma_secundaria, false);
		
		Application.LoadLevel("missions");
		Adunion4Unity.Instance.ShowFullScreenAd("14");
	}
	private void load_mejora_scene()
	{
		Debug.Log("+++ MenuControl.load_mejora_scene");
		// Here the full-screen ad is requested before the scene load call. The missions and shop
		// loaders request theirs after it.
		Adunion4Unity.Instance.ShowFullScreenAd("13");

		DeadHunter.press_android_button = false;
		Application.LoadLevel("improveweapon");
	}
	private void load_shop_scene()
	{
		Debug.Log("+++ MenuControl.load_shop_scene");
		DeadHunter.press_android_button = false;
		Application.LoadLevel("tienda");
		Adunion4Unity.Instance.ShowFullScreenAd("15");
	}
	private void load_editor_scene()
	{
		Debug.Log("+++ MenuControl.load_editor_scene");
		DeadHunter.press_android_button = false;
		Application.LoadLevel("ServerMaps");
	}

	// Options
	public void open_options()
	{
		
		// Toggles the options panel and the global window-open flag that blocks swipes. Opening
		// also clears the request flag checked in Start and asks the panel to run update_ui, if it
		// has that receiver.
		if(ui_options.activeSelf)
		{
			DeadHunter.is_ui_window_opened = false;
			ui_options.SetActive(false);
		}
		else
		{
			DeadHunter.is_ui_window_opened = true;
			DeadHunter.open_ui_options = false;
			ui_options.SetActive(true);
			ui_options.SendMessage("update_ui",SendMessageOptions.DontRequireReceiver);
		}
		
	}

	private void go_shop_spankys()
	{
		// Each shop shortcut sets the shop's target id and then loads the shop scene.
		DeadHunter.shop_show_id_weapon = 12;
		Application.LoadLevel("tienda");
	}
	
	private void go_shop_bullets()
	{
		DeadHunter.shop_show_id_weapon = 13;
		Application.LoadLevel("tienda");
	}

	private void go_shop_radarcells()
	{
		DeadHunter.shop_show_id_weapon = 16;
		Application.LoadLevel("tienda");
	}

	
	private void go_shop_missiles()
	{
		DeadHunter.shop_show_id_weapon = 14;
		Application.LoadLevel("tienda");
	}

	private void go_packs()
	{
		// Reuses an existing purchases object found by name, or creates one, then asks its store
		// component to preload when that component is present.
		GameObject curMusic = GameObject.Find("uiIAPurchases");
		if(curMusic == null)
		{
			curMusic = Instantiate(Resources.Load("Prefabs/uiIAPurchases")) as GameObject;
			curMusic.name = "uiIAPurchases";
		}
		
		DHStorekit storekit_mode = curMusic.GetComponent<DHStorekit>();
		if(storekit_mode)storekit_mode.pre_load_store(3,null);
	}
	
	private void press_dog_icon()
	{
	}

	private void emailus()
	{
		// The support mail body is a set of HTML paragraphs holding the device model, the game
		// version and the language.
		string body = "<p>Device:"+SystemInfo.deviceModel+"</p>";
		body += "<p>Version:"+DeadHunter.version+"</p>";
		body += "<p>Language: "+LoadLanguage.language+"</p>";
		
		EtceteraAndroid.showEmailComposer("helpdesk@studio.example", "Z Hunter Support", body, true);
	}



	void OnDestroy()
	{
		// Reparents both models under the pool, detaching them from the weapon anchor, then
		// destroys the avatar object kept across loads in Awake.
		if(myalloc)
		{
			if(arma_primaria)
				arma_primaria.transform.SetParent(myalloc.transform);
			if(arma_secundaria)
				arma_secundaria.transform.SetParent(myalloc.transform);
		}

		if (avatar != null) 
			Destroy(avatar.transform.parent != null ? avatar.transform.parent.gameObject : avatar.gameObject);
	}
}
