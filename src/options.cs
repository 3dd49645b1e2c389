/*
 * Runs an options screen. Start shows the options container, hides the apply-language button,
 * matches the language selector to LoadLanguage.language and sets which platform buttons are
 * visible. Setting actions (axis inversion, sensitivity steps, extra camera size, language
 * cycling) change DeadHunter statics, store them through PlayerPrefs or SaveLoadData, and refresh
 * tk2dTextMesh labels. Most other actions add to, reset or unlock save keys and then reload a
 * scene with Application.LoadLevel. The fields sensi, indicelanguage and touch_keyboard_input
 * carry state between calls, and execute_hack reads the keyboard that open_hack opens.
 */
using UnityEngine;
using System.Collections.Generic;

public class options : MonoBehaviour {
	
	public tk2dTextMesh invertirtext;
	public Transform sensibilidad_container;
	/// <summary>
	/// Current movement sensitivity. update_ui loads it, aumenta_sensibilidad and
	/// reduce_sensiblidad step it, and update_sensibilidad saves it.
	/// </summary>
	private float sensi;
	public GameObject uiconfigurator;
	
	/// <summary>
	/// Stays null until open_hack runs, and execute_hack then reads the text as an empty string,
	/// which matches no command.
	/// </summary>
	private TouchScreenKeyboard touch_keyboard_input;
	
	public tk2dTextMesh hack_text;
	public tk2dTextMesh aditional_cam_text;
	public tk2dTextMesh btn_language_text;
	
	public GameObject options_container;
	
	/// <summary>
	/// Language codes in cycling order. The position in this list is what indicelanguage stores.
	/// </summary>
	private List<string> languages_ids;
	/// <summary>
	/// Stays 0 (the first code, "en") when Start finds the current language missing from
	/// languages_ids.
	/// </summary>
	private int	indicelanguage=0;
	
	/// <summary>
	/// Hidden by Start and shown once the user steps to another entry, so applying only becomes
	/// possible after a selection change.
	/// </summary>
	public GameObject btn_apply_language;
	public tk2dTextMesh btn_apply_text;
	
	public GameObject btn_googleplay;
	public GameObject btn_restorepurchases_ios;
	public GameObject btn_facebooklogout;
	
	/// <summary>
	/// Identifiers that testRestore passes one by one to AdPayCallback.Instance.RestoreCallback.
	/// </summary>
	public string[] needRestore;
	
	// Use this for initialization
	public options (){
		// Filled in the constructor so the list exists before Start and the selector methods index
		// into it. Adding a code here also needs a matching case in update_language, or its labels
		// never change.
		languages_ids = new List<string>();
		languages_ids.Add( "en");
		languages_ids.Add( "es");
		languages_ids.Add( "fr");
		languages_ids.Add( "it");
		languages_ids.Add( "de");
		languages_ids.Add( "ru");
	}
	
	void Start () {
		options_container.SetActive(true);
		btn_apply_language.SetActive(false);
		
		// The Contains check matters because IndexOf returns -1 for an unknown code, and
		// update_language would then read languages_ids[-1] and throw.
		if (languages_ids.Contains(LoadLanguage.language))
			indicelanguage = languages_ids.IndexOf(LoadLanguage.language);
		
		update_language();
		
		// Unity objects convert to false when unassigned, so a scene without this button skips the
		// call.
		if (btn_restorepurchases_ios)
			btn_restorepurchases_ios.SetActive(false);
		
		// The Play Games button only shows for a signed-in player and is hidden in every other
		// case.
		if (PlayGameServices.isSignedIn()){
			if (btn_googleplay) btn_googleplay.SetActive(true);
		} else{
			if (btn_googleplay) btn_googleplay.SetActive(false);
		}
		// Only in developer mode is the developer prefab loaded from Resources and instantiated
		// alongside this screen.
		if ( DeadHunter.MODE_DEVELOPER ){
			Debug.Log("CREA DEVELOPER MENU");
			GameObject go = Instantiate( Resources.Load("Prefabs/ui_developerUI")) as GameObject;
		}		
	}
	
	/// <summary>
	/// Runs on every activation, so the axis label matches DeadHunter.ejes each time the screen
	/// reappears, not only on the first Start.
	/// </summary>
	void OnEnable(){
		checkejes();
	}
	
	/// <summary>
	/// Reloads sensitivity and falls back to the DeadHunter default when nothing is saved, then
	/// redraws the bars. The open_ui_options flag is cleared before the configurator opens, so one
	/// request opens it once.
	/// </summary>
	void update_ui(){
		Debug.Log("update_ui_options");
		
		checkejes();
		
		sensi = SaveLoadData.loadFloat("move_sensibilidad", DeadHunter.move_sensibilidad_default);
		update_sensibilidad(sensi);
		
		if (DeadHunter.open_ui_options){
			DeadHunter.open_ui_options = false;
			show_uiconfigurator();
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	// METODOS PRIVADOS
	
	void reset_values(){
		
		// Clears raw PlayerPrefs first and then the SaveLoadData, metrics and backup stores. Every
		// store is emptied before intro0 loads, so the next scene starts from no saved progress.
		PlayerPrefs.DeleteAll();
		SaveLoadData.resetall();
		Metricas.estadisticas_resetall();
		Backup.backup_deletefile();

		Application.LoadLevel("intro0");
				
	}
	
	
	/// <summary>
	/// Toggles extreme mode. Both branches skip the tutorial by setting tutorial_status to 99 and
	/// deleting its saved key. When turning on, the second saveInt overwrites the first, so
	/// "mode_extreme" ends up stored as 2. When turning off, both flags go false and the key is
	/// removed.
	/// </summary>
	void activarModeExtreme(){
		if ( !DeadHunter.MODE_EXTREME ){
			DeadHunter.tutorial_status = 99;
			SaveLoadData.deleteKey("tutorial_status", false);
			
			DeadHunter.MODE_EXTREME = true;
			SaveLoadData.saveInt("mode_extreme",1,true);
			DeadHunter.MODE_EXTREMEv2 = true;
			SaveLoadData.saveInt("mode_extreme",2,true);
		} else{
			DeadHunter.tutorial_status = 99;
			SaveLoadData.deleteKey("tutorial_status", false);
			DeadHunter.MODE_EXTREME = false;
			SaveLoadData.deleteKey("mode_extreme", false);
			DeadHunter.MODE_EXTREMEv2 = false;
			SaveLoadData.deleteKey("mode_extreme", false);
		}
	}
	
	void RESET_OFFERS(){
		// Resets the offer manager and deletes the three offer timing keys before reloading main.
		OffersManager.ResetOffers();
		PlayerPrefs.DeleteKey("starterlastoffer");
		PlayerPrefs.DeleteKey("timeplayed");
		PlayerPrefs.DeleteKey("startermiddleoffer");
		Application.LoadLevel("main");
	}
	
	void RESET_WEAPONS_OFFERS(){
		resetWeaponsOffers();
	}
	
	/// <summary>
	/// For each of OffersManager.NumOffers offers, relocks that offer's weapon and zeroes its four
	/// upgrade stats. Keys are built from WeaponID: WeaponID 3 gives "weapon_3_unlocked" and
	/// "status_weapon_3_power". No offers means no keys are touched.
	/// </summary>
	void resetWeaponsOffers(){
		for (int k=0; k < OffersManager.NumOffers; k++){
			IOffer offer = OffersManager.GetOffer(k);
			
			SaveLoadData.saveInt( "weapon_"+offer.WeaponID+"_unlocked", 0, false );
			string poweritem = "status_weapon_"+offer.WeaponID+"_power";
			string stabilityitem = "status_weapon_"+offer.WeaponID+"_stability";
			string capacityitem = "status_weapon_"+offer.WeaponID+"_capacity";
			string zoomitem = "status_weapon_"+offer.WeaponID+"_zoom";
			SaveLoadData.saveInt( poweritem, 0, true);
			SaveLoadData.saveInt( stabilityitem, 0, true);
			SaveLoadData.saveInt( capacityitem, 0, true);
			SaveLoadData.saveInt( zoomitem, 0, true);
		}
	}
	
	
	
	/// <summary>
	/// Multiplying by -1 flips the sign, so 1 becomes -1 and back. The new value is stored under
	/// "axis" before the label is refreshed.
	/// </summary>
	void invert_eje(){
		DeadHunter.ejes = DeadHunter.ejes * -1;
		PlayerPrefs.SetInt("axis", DeadHunter.ejes);
		checkejes();
	}
	void activa_editorplus(){
		// Stores the "editorplus" flag and reloads main. reset_editorplus removes the same key and
		// also reloads main.
		PlayerPrefs.SetString("editorplus", "Z");
		Application.LoadLevel("main");
	}
	void reset_editorplus(){
		PlayerPrefs.DeleteKey("editorplus");
		Application.LoadLevel("main");
	}
	
	void exportexcel(){
		SaveMissions.export_estadisticas();
	}
	
	/// <summary>
	/// cache_ads and show_ads both only set DeadHunter.show_admob to true.
	/// </summary>
	void cache_ads(){
		DeadHunter.show_admob = true;
	}
	
	void show_ads(){
		DeadHunter.show_admob = true;
	}
	
	void reset_bundles(){
		
		// Unload(true) also drops objects loaded from the bundles before the cache is cleaned. The
		// bool returned by the second CleanCache call chooses which warning is logged.
		AssetBundleManager.Unload(true);
		Caching.CleanCache();
		if (Caching.CleanCache())
			Debug.LogWarning("Successfully cleaned all caches.");
		else
			Debug.LogWarning("Cache was in use.");
		
	}
	
	void checkejes(){
		// An ejes of 1 means the default axes, so the label offers inversion. Any other value
		// offers restoring them.
		if (DeadHunter.ejes == 1)
			invertirtext.text = LoadLanguage.gettext("INVERTIR EJES");
		else
			invertirtext.text = LoadLanguage.gettext("RESTAURAR EJES");
		// tk2dTextMesh only rebuilds its mesh on Commit, so without it the new text would not be
		// drawn.
		invertirtext.Commit();
	}
	
	void sumadinero(){
		// Adds 1000 coins through the live money controller. If no moneycontrol exists in the
		// scene, nothing happens.
		moneycontrol mc = FindObjectOfType<moneycontrol>() as moneycontrol;
		if (mc)
			mc.sumacoins(1000, true);
	}
	
	void dinero_reset(){
		// Adds 50000 to saved money rather than resetting it. For example, 1200 becomes 51200, and
		// then main reloads.
		int dineros = SaveLoadData.loadInt("money", 0);
		dineros = dineros + 50000;
		SaveLoadData.saveInt("money", dineros, true);
		Application.LoadLevel("main");
	}
	
	void gold_plus(){
		// gold_plus adds 500 and gold_plus_10 adds 10 to saved gold, then both reload main.
		int golds = SaveLoadData.loadInt("gold", 0);
		golds = golds + 500;
		SaveLoadData.saveInt("gold", golds, true);
		Application.LoadLevel("main");
	}
	
	void gold_plus_10(){
		int golds = SaveLoadData.loadInt("gold", 0);
		golds = golds + 10;
		SaveLoadData.saveInt("gold", golds, true);
		Application.LoadLevel("main");
	}
	
	void aumenta_sensibilidad(){
		// Caps at min + 9 steps, which allows ten levels (0 to 9). With a min of 1 and a step of
		// 0.5, the cap would be 5.5.
		sensi = Mathf.Min( sensi + DeadHunter.move_sensibilidad_scalon, DeadHunter.move_sensibilidad_min + DeadHunter.move_sensibilidad_scalon*9f );
		update_sensibilidad(sensi);
	}
	
	void reduce_sensiblidad(){
		// Floors at the minimum, so extra presses at level 0 keep the value unchanged.
		sensi = Mathf.Max( sensi - DeadHunter.move_sensibilidad_scalon, DeadHunter.move_sensibilidad_min );
		update_sensibilidad(sensi);
	}
	
	void update_sensibilidad(float counter){
		
		// Turns the raw value into a level index. With a min of 1, a step of 0.5 and a value of 2,
		// this gives round(1 / 0.5) = 2.
		counter  = Mathf.Round( (counter - DeadHunter.move_sensibilidad_min) / DeadHunter.move_sensibilidad_scalon);
		
		int cont=0;
		// Children with an index up to the level are shown, so level 2 lights the first three bars
		// and hides the rest. Each child needs a renderer.
		foreach (Transform child in sensibilidad_container){
			if (counter >= cont){
				child.renderer.enabled = true;
			} else{
				child.renderer.enabled = false;
			}
			cont++;	
		}
		// Saves the sensi field, not the parameter, so callers must assign sensi before calling.
		// update_ui and both step methods do this.
		SaveLoadData.saveFloat("move_sensibilidad", sensi, false);
		Debug.Log("sensi:"+sensi);
		
	}
	
	void show_uiconfigurator(){
		uiconfigurator.SetActive(true);
	}
	
	void fulllife(){
		
		// Refills hearts to maxHearts through the HeartsControl found in the scene.
		HeartsControl hc =  FindObjectOfType<HeartsControl>() as HeartsControl;
		hc.update_hearts(hc.maxHearts);
	}
	
	void usuariopagofalse(){
		// Stores 0 under "usuarioPago" and zeroes DeadHunter.partidas_multiplo_daily_weapons.
		SaveLoadData.saveInt("usuarioPago", 0, false );
		DeadHunter.partidas_multiplo_daily_weapons = 0;
	}
	
	void effects_off(){
		// Flips the effects flag instead of only disabling it, then reloads main. shadow_off and
		// noshadows flip show_shadows the same way.
		if (DeadHunter.show_SpecialEffectsFX)
			DeadHunter.show_SpecialEffectsFX = false;
		else
			DeadHunter.show_SpecialEffectsFX = true;
		
		Application.LoadLevel("main");
	}
		
	void shadow_off(){
		if (DeadHunter.show_shadows)
			DeadHunter.show_shadows = false;
		else
			DeadHunter.show_shadows = true;
		
		Application.LoadLevel("main");
	}
	
	void unlock_all(){
		// Prepares LoadMission first: the save path, the available regions, their names and the
		// missions of region 1. The unlock calls below rely on this state.
		SaveMissions.checkpath();
		
		LoadMission.check_available_regions();
		LoadMission.load_regions_names();
		LoadMission.busca_misiones_existentes(1);
		LoadMission.last_mission_1_unblocked = 0;
		// unlock_next_mission takes no arguments, so unblock_next_map, mission_type and
		// unblock_next_type are set before each call. For each region from 1 to numero_regiones,
		// this runs one call with the current type and then one call for each of types 1 to 4.
		for (int k=1; k<=DeadHunter.numero_regiones; k++){
			SaveLoadData.saveInt("region_unlocked_"+k, 1, false );
			
			LoadMission.unblock_next_map = k;
			LoadMission.unlock_next_mission();
			
			LoadMission.mission_type = 1;
			LoadMission.unblock_next_type = 1;
			LoadMission.unlock_next_mission();
			
			LoadMission.mission_type = 2;
			LoadMission.unblock_next_type = 2;
			LoadMission.unlock_next_mission();
			
			LoadMission.mission_type = 3;
			LoadMission.unblock_next_type = 3;
			LoadMission.unlock_next_mission();
			
			LoadMission.mission_type = 4;
			LoadMission.unblock_next_type = 4;
			LoadMission.unlock_next_mission();
			
			// Marks the first zombie, special and daily day of region k as unlocked.
			SaveLoadData.saveInt("last_zombie_day_unblocked_"+k, 1, false );
			SaveLoadData.saveInt("last_special_day_unblocked_"+k, 1, false );
			SaveLoadData.saveInt("last_daily_day_unblocked_"+k, 1, false );
		}
		// Sets region 1's diary day to 10, clears the new-type and new-region markers and skips
		// the tutorial, then loads missions.
		SaveLoadData.saveInt("last_diary_day_unblocked_1", 10, false );
		SaveLoadData.saveInt("new_type_unblocked", 0, false );
		SaveLoadData.saveInt("new_region_unblocked", 0, true );
		DeadHunter.tutorial_status = 99;
		SaveLoadData.deleteKey("tutorial_status", false);
		Application.LoadLevel("missions");
	}
	
	/// <summary>
	/// Uses the live moneycontrol when one exists. Otherwise it adds straight to saved "money", so
	/// a saved 500 plus 10000 gives 10500.
	/// </summary>
	void add_coins(int cantidad){
		moneycontrol mcontrol = FindObjectOfType<moneycontrol>() as moneycontrol;
		if (mcontrol)
			mcontrol.sumacoins(cantidad, true);
		else{
			int dineros = SaveLoadData.loadInt("money", 0);
			dineros = dineros + cantidad;
			SaveLoadData.saveInt("money", dineros, true);
		}
	}
	
	void del_checkpackextreme(){
		// Deletes "pack03_bug_recover" and reloads main.
		PlayerPrefs.DeleteKey("pack03_bug_recover");
		Application.LoadLevel("main");	
	}
	
	void open_hack(){
		// Opens the on-screen keyboard and starts calling update_text_hack immediately and then
		// every 0.2 seconds until execute_hack cancels it.
		touch_keyboard_input = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default, false, false, false, true);
		InvokeRepeating("update_text_hack", 0f, 0.2f);
	}
	void update_text_hack(){
	}
	
	void execute_hack(){
		// Stops the repeating call first so it ends no matter which command is typed. The text
		// must match a case exactly, including case and spaces, and anything else does nothing.
		CancelInvoke("update_text_hack");
		string texto = touch_keyboard_input != null ? touch_keyboard_input.text : string.Empty;
		switch (texto) {
		case "money":
				add_coins(10000);
				write_hack_text(LoadLanguage.gettext("hack succesfully"));
			break;
		case "full life":
				HeartsControl hc =  FindObjectOfType<HeartsControl>() as HeartsControl;
				// Sets hearts to a fixed 7 instead of HeartsControl.maxHearts.
				hc.update_hearts(7);
				write_hack_text(LoadLanguage.gettext("hack succesfully"));
			break;
		case "unlock all":
				unlock_all();
				write_hack_text(LoadLanguage.gettext("hack succesfully"));
			break;
		case "reset":
				// "reset" only writes the message and reloads main. It clears no data.
				write_hack_text(LoadLanguage.gettext("hack succesfully"));
				Application.LoadLevel("main");
			break;
		// "spanky" and "bullet" each add 5 to their saved counters without writing a message.
		case "spanky":
				int spankys = SaveLoadData.loadInt("spankys", 0);
				SaveLoadData.saveInt("spankys",spankys+5, false);
			break;
		case "bullet":
				int hollows = SaveLoadData.loadInt("bullets_hollow", 0);
				SaveLoadData.saveInt("bullets_hollow", hollows+5, false );
			break;		
			
		}
	}
	
	void write_hack_text(string texto){
	}
	
	void aditional_cam_mas(){
		// Steps by 0.05 in either direction with no bounds. update_cam_Text then saves and shows
		// the new value, so 1.0 becomes 1.05.
		DeadHunter.multiplier_cam_size_aditional += .05f;
		update_cam_Text();
	}
	
	void aditional_cam_menos(){
		DeadHunter.multiplier_cam_size_aditional -= .05f;
		update_cam_Text();
	}
	
	void update_cam_Text(){
		PlayerPrefs.SetFloat( "cam_aditional", DeadHunter.multiplier_cam_size_aditional );
		aditional_cam_text.text = ""+DeadHunter.multiplier_cam_size_aditional;
		aditional_cam_text.Commit();
	}
	
	void change_language(){
		// Applies the selected code and reloads main.
		string value = languages_ids[indicelanguage];
		LoadLanguage.change_language_to(value);
		
		Application.LoadLevel("main");
	}
	
	void select_language_plus(){
		// Wraps past the end. With six codes, index 5 goes back to 0.
		indicelanguage = indicelanguage + 1;
		if (indicelanguage >= languages_ids.Count){
			indicelanguage = 0;	
		}
		btn_apply_language.SetActive(true);
		update_language();
	}
	
	void select_language_minus(){
		// Wraps below zero. Index 0 goes to 5, the last of six codes.
		indicelanguage = indicelanguage - 1;
		if (indicelanguage < 0){
			indicelanguage = (languages_ids.Count - 1);					
		}
		btn_apply_language.SetActive(true);
		update_language();
	}
	
	void update_language(){
		string value = languages_ids[indicelanguage];
		// Each label is written in its own language. A code without a case leaves both labels as
		// they were.
		switch (value) {
		case "es":			
			btn_language_text.text = "ESPAÑOL";
			btn_apply_text.text = "APLICAR";
			break;
		case "en":		
			btn_language_text.text = "ENGLISH";
			btn_apply_text.text = "APPLY";
			break;
		
		case "fr":
			btn_language_text.text = "FRANÇAIS";
			btn_apply_text.text = "APPLIQUER";
			break;
		
		case "it":
			btn_language_text.text = "ITALIANO";
			btn_apply_text.text = "APPLICA";
			break;
			
		case "de":
			btn_language_text.text = "DEUTSCH";
			btn_apply_text.text = "ANWENDEN";
			break;
			
		case "ru":
			btn_language_text.text = "русский";
			btn_apply_text.text = "ОТНОСИТЬСЯ";
			break;
		
		}
		
		btn_language_text.Commit();
		btn_apply_text.Commit();
	}
	
	
	void show_credits(){
		// Sets trailer mode and rain weather before loading the room scene.
		DeadHunter.MODE_TRAILER = true;
		LoadMission.weather = "rain";
		Application.LoadLevel("room");
	}
	
	void hide_credits(){
		// Reactivates the options container.
		options_container.SetActive(true);
	}
	
	void daily_to_seconds(){
		// Sets the wait for the next daily to 10 seconds, then reloads main.
		DeadHunter.secondsNextDaily = 10;
		Application.LoadLevel("main");
	}
	
	void dogsplus(){
		// dogsplus and radarcellsplus each add 5 to their saved counts, then reload main.
		int dogs = SaveLoadData.loadInt("dogs_received", 0);
		SaveLoadData.saveInt("dogs_received",dogs+5, false );
		Application.LoadLevel("main");
	}
	
	void radarcellsplus(){
		int radarcells = SaveLoadData.loadInt("radarcells", 0);
		SaveLoadData.saveInt("radarcells",radarcells+5, false );
		Application.LoadLevel("main");
	}
	
	void reset_coins(){
		// Zeroes both money and gold before reloading main.
		SaveLoadData.saveInt("money", 0, false );
		SaveLoadData.saveInt("gold", 0, true );
		Application.LoadLevel("main");
	}
	
	void dog_eachseconds(){
		// Sets one dog every 60 seconds, then reloads main.
		DeadHunter.OneDogEverySeconds = 60;
		Application.LoadLevel("main");
	}
	
	void notes_unlock(){
		// The loop counts from 0, so k+1 gives keys "note_1_win" through "note_12_win".
		for (int k=0; k<12; k++)
			PlayerPrefs.SetInt("note_"+(k+1)+"_win", 1 );
		
		DeadHunter.show_note_unlocked = 12;
		
		Application.LoadLevel("missions");
	}
	
	void noshadows(){
		if (DeadHunter.show_shadows)
			DeadHunter.show_shadows = false;
		else
			DeadHunter.show_shadows = true;
		
		Application.LoadLevel("main");
	}
	
	void noglow(){
		// Only turns the glow off, and set60fps only sets maxFramesPerSecond to 60. Both reload
		// main.
		DeadHunter.show_GLOW_EFFECTS = false;
		Application.LoadLevel("main");
	}
	
	void set60fps(){
		DeadHunter.maxFramesPerSecond = 60;
		Application.LoadLevel("main");
	}
	

	
	void restore_purchases(){
	}
	
	void TEST_ENCRYPTACION_LOOP(){
		// Runs 100 rounds, each one saving random values and then reading them back, and logs the
		// round number.
		for (int k=0; k<100; k++){
			Debug.Log("intento:"+k);
			TEST_SAVE_ENCRYPTACION();
			TEST_LOAD_ENCRYPTACION();
		}
	}
	
	void TEST_SAVE_ENCRYPTACION(){		
		// The loop runs from 0 to numero_regiones inclusive, so with 5 regions it writes indices 0
		// to 5. Integer Random.Range excludes its maximum, so Range(1,2) always yields 1.
		for (int k=0; k<=DeadHunter.numero_regiones; k++){
			SaveLoadData.saveInt("last_diary_day_unblocked_"+(k), Random.Range(1,10), false );
			SaveLoadData.saveInt("last_type_mission_selected"+(k), Random.Range(1,4), false );
			SaveLoadData.saveInt("last_zombie_day_unblocked_"+(k), Random.Range(1,4), false );
			SaveLoadData.saveInt("last_special_day_unblocked_"+(k), Random.Range(1,40), false );
			SaveLoadData.saveInt("last_type_mission_selected"+(k), Random.Range(1,4), false );
			SaveLoadData.saveInt("last_daily_day_unblocked_"+(k), Random.Range(1,4), false );	
			SaveLoadData.saveInt("couldplay_daily_"+(k), Random.Range(1,2), false );
			SaveLoadData.saveInt("last_daily_"+(k), Random.Range(1,10), false );	
			SaveLoadData.saveInt("region_unlocked_"+k, Random.Range(1, 4), false );
			SaveLoadData.saveInt("last_partidasjugadas_"+k, Random.Range(1, 40), false );
			SaveLoadData.saveInt("partidasjugadas_"+k, Random.Range(1, 100), false );
		}			
		
		// Writes weapon keys for indices 0 to 19.
		for (int k=0; k<20; k++){
			SaveLoadData.saveInt( "weapon_"+k+"_unlocked", Random.Range(1, 2), false );
			SaveLoadData.saveInt( "status_weapon_"+k+"_power", Random.Range(1, 5), false );
			SaveLoadData.saveInt( "status_weapon_"+k+"_stability", Random.Range(1, 5), false );
			SaveLoadData.saveInt( "status_weapon_"+k+"_zoom", Random.Range(1, 5), false );
			SaveLoadData.saveInt( "status_weapon_"+k+"_capacity", Random.Range(1, 5), false );
			SaveLoadData.saveInt( "future_weapon_"+k+"_capacity_timestamp", Random.Range(1, 100000), false );
			SaveLoadData.saveInt( "future_weapon_"+k+"_zoom_timestamp", Random.Range(1, 100000), false );
			SaveLoadData.saveInt( "future_weapon_"+k+"_stability_timestamp", Random.Range(1, 100000), false );
			SaveLoadData.saveInt( "future_weapon_"+k+"_power_timestamp", Random.Range(1, 100000), false );
			SaveLoadData.saveInt( "future_weapon_"+k+"_capacity_futurestatus", Random.Range(1, 5), false );
			SaveLoadData.saveInt( "future_weapon_"+k+"_zoom_futurestatus", Random.Range(1, 5), false );
			SaveLoadData.saveInt( "future_weapon_"+k+"_stability_futurestatus", Random.Range(1, 5), false );
			SaveLoadData.saveInt( "future_weapon_"+k+"_power_futurestatus", Random.Range(1, 5), false );
		}	
		
		SaveLoadData.saveInt("lastday_reward", Random.Range(1, 50), false );
		SaveLoadData.saveInt("last_mission_number_unblocked", Random.Range(1, 20), false );
		SaveLoadData.saveInt("last_type_mission_selected", Random.Range(1, 5), false );
		SaveLoadData.saveInt("last_type_mission_unblocked", Random.Range(1, 4), false );
		SaveLoadData.saveInt("last_map_unblocked", Random.Range(1, 5), false );
		SaveLoadData.saveInt("new_type_unblocked", Random.Range(1, 5), false );
		SaveLoadData.saveInt("new_region_unblocked", Random.Range(1, 5), false );
		
		SaveLoadData.saveInt("mode_extreme", Random.Range(1,5), false );
		SaveLoadData.saveInt("missiles", Random.Range(1,500), false );
		SaveLoadData.saveInt("zombies_killed", Random.Range(1,5000000), false );
		SaveLoadData.saveInt("radarcells", Random.Range(1,5000000), false );
		SaveLoadData.saveInt("bullets_hollow", Random.Range(1,5000000), false );
		SaveLoadData.saveInt("spankys", Random.Range(1,5000000), false );
		SaveLoadData.saveInt("dogs_received", Random.Range(1,5000000), false );
		SaveLoadData.saveInt("fbinitialgold", Random.Range(1,5000000), false );
		SaveLoadData.saveInt("maxfbfriends", Random.Range(1,5000000), false );
		SaveLoadData.saveInt("gold", Random.Range(1,5000000), false );
		SaveLoadData.saveInt("heart_every_minutes", Random.Range(1,5000), false );
		SaveLoadData.saveInt("multiplier_coins", Random.Range(1,50), false );
		SaveLoadData.saveInt("multiplier_secretbox", Random.Range(1,4), false );
		SaveLoadData.saveInt("usuarioPago", Random.Range(1,2), false );
		SaveLoadData.saveInt("id_arma_primaria", Random.Range(1,17), false );
		SaveLoadData.saveInt("id_arma_selected", Random.Range(1,17), false );
		SaveLoadData.saveInt("id_arma_secundaria", Random.Range(1,17), false );
		SaveLoadData.saveInt("money", Random.Range(1,170000000), false );
		SaveLoadData.saveInt("transactions", Random.Range(1,17000), false );
		SaveLoadData.saveInt("usuarioPago", Random.Range(1,2), false );
		SaveLoadData.saveInt("tutorial_status", Random.Range(1,99), false );
		SaveLoadData.saveInt("show_improve_tutorial", Random.Range(1,17), false );
		
		// Random.Range(1,1) returns 1, because equal bounds give back the minimum.
		SaveLoadData.saveInt("isCopyScenes",Random.Range(1,1), false );
		SaveLoadData.saveInt("last_map_selected", Random.Range(1,5), false );
		SaveLoadData.saveInt("partidasjugadas", Random.Range(1,174), false );
		// These keys go straight through EncryptedPlayerPrefs instead of SaveLoadData.
		EncryptedPlayerPrefs.SetInt("last_dog_date", Random.Range(1,17) );
		EncryptedPlayerPrefs.SetInt("actual_hearts", Random.Range(-17,17) );
		EncryptedPlayerPrefs.SetInt("install_date", Random.Range(1,12323237) );
		
		SaveLoadData.saveInt("last_scrollzoom", Random.Range(-17,17), false );
		SaveLoadData.saveInt("dinerogastado", Random.Range(-17,17), false );
		
		// The float Random.Range includes both bounds, unlike the integer form.
		SaveLoadData.saveInt("move_sensibilidad", Random.Range(-17,17), false );
		SaveLoadData.saveFloat("rank", Random.Range(1.0f,10.123233f), false );
		EncryptedPlayerPrefs.SetFloat("cam_aditional", Random.Range(1.0f,10.123233f) );
		SaveLoadData.saveInt("btn_fire_x", Random.Range(-17,17), false );
		SaveLoadData.saveInt("btn_fire_y", Random.Range(-17,17), false );
		SaveLoadData.saveInt("btn_swap_x", Random.Range(-17,17), false );
		SaveLoadData.saveInt("btn_swap_y", Random.Range(-17,17), false );
		SaveLoadData.saveInt("btn_zoom_x", Random.Range(-17,17), false );
		SaveLoadData.saveInt("btn_zoom_y", Random.Range(-17,17), false );
		SaveLoadData.saveInt("btn_extras_x", Random.Range(-17,17), false );
		SaveLoadData.saveInt("btn_extras_y", Random.Range(-17,17), false );
		SaveLoadData.saveInt("ui_panelbalas_x", Random.Range(-17,17), false );
		SaveLoadData.saveInt("ui_panelbalas_y", Random.Range(-17,17), false );
		SaveLoadData.saveInt("btn_right_x", Random.Range(-17,17), false );
		SaveLoadData.saveInt("btn_right_y", Random.Range(-17,17), false );
		SaveLoadData.saveInt("btn_left_x", Random.Range(-17,17), false );
		SaveLoadData.saveInt("btn_left_y", Random.Range(-17,17), false );
		SaveLoadData.saveInt("btn_slider_x", Random.Range(-17,17), false );
		SaveLoadData.saveInt("btn_slider_y", Random.Range(-17,17), false );
		
		SaveLoadData.saveInt("btn_pause_x", Random.Range(-17,17), false );
		SaveLoadData.saveInt("btn_pause_y", Random.Range(-17,17), false );
		SaveLoadData.saveString("email", Random.Range(-17,17).ToString(), false );
		
	}
	
	void TEST_LOAD_ENCRYPTACION(){	
		
		// Reads back the keys written by TEST_SAVE_ENCRYPTACION with default 0 and ignores the
		// results. This exercises the load path without comparing values.
		for (int k=0; k<=DeadHunter.numero_regiones; k++){
			SaveLoadData.loadInt("last_diary_day_unblocked_"+(k), 0 );
			SaveLoadData.loadInt("last_type_mission_selected"+(k), 0 );
			SaveLoadData.loadInt("last_zombie_day_unblocked_"+(k), 0 );
			SaveLoadData.loadInt("last_special_day_unblocked_"+(k), 0 );
			SaveLoadData.loadInt("last_type_mission_selected"+(k), 0 );
			SaveLoadData.loadInt("last_daily_day_unblocked_"+(k), 0 );	
			SaveLoadData.loadInt("couldplay_daily_"+(k), 0 );
			SaveLoadData.loadInt("last_daily_"+(k), 0 );	
			SaveLoadData.loadInt("region_unlocked_"+k, 0 );
			SaveLoadData.loadInt("last_partidasjugadas_"+k, 0 );
			SaveLoadData.loadInt("partidasjugadas_"+k, 0 );
		}			
		
		for (int k=0; k<20; k++){
			SaveLoadData.loadInt( "weapon_"+k+"_unlocked", 0 );
			SaveLoadData.loadInt( "status_weapon_"+k+"_power", 0 );
			SaveLoadData.loadInt( "status_weapon_"+k+"_stability", 0 );
			SaveLoadData.loadInt( "status_weapon_"+k+"_zoom", 0 );
			SaveLoadData.loadInt( "status_weapon_"+k+"_capacity", 0 );
			SaveLoadData.loadInt( "future_weapon_"+k+"_capacity_timestamp", 0 );
			SaveLoadData.loadInt( "future_weapon_"+k+"_zoom_timestamp", 0 );
			SaveLoadData.loadInt( "future_weapon_"+k+"_stability_timestamp", 0 );
			SaveLoadData.loadInt( "future_weapon_"+k+"_power_timestamp", 0 );
			SaveLoadData.loadInt( "future_weapon_"+k+"_capacity_futurestatus", 0 );
			SaveLoadData.loadInt( "future_weapon_"+k+"_zoom_futurestatus", 0 );
			SaveLoadData.loadInt( "future_weapon_"+k+"_stability_futurestatus", 0 );
			SaveLoadData.loadInt( "future_weapon_"+k+"_power_futurestatus", 0 );
		}			
			
		SaveLoadData.loadInt("lastday_reward", 0 );
		SaveLoadData.loadInt("last_mission_number_unblocked", 0 );
		SaveLoadData.loadInt("last_type_mission_selected", 0 );
		SaveLoadData.loadInt("last_type_mission_unblocked", 0 );
		SaveLoadData.loadInt("last_map_unblocked", 0 );
		SaveLoadData.loadInt("new_type_unblocked", 0 );
		SaveLoadData.loadInt("new_region_unblocked", 0 );
		
		SaveLoadData.loadInt("mode_extreme", 0 );
		SaveLoadData.loadInt("missiles", 0 );
		SaveLoadData.loadInt("zombies_killed", 0 );
		SaveLoadData.loadInt("radarcells", 0 );
		SaveLoadData.loadInt("bullets_hollow", 0 );
		SaveLoadData.loadInt("spankys", 0 );
		SaveLoadData.loadInt("dogs_received", 0 );
		SaveLoadData.loadInt("fbinitialgold", 0 );
		SaveLoadData.loadInt("maxfbfriends", 0 );
		SaveLoadData.loadInt("gold", 0 );
		SaveLoadData.loadInt("heart_every_minutes", 0 );
		SaveLoadData.loadInt("multiplier_coins", 0 );
		SaveLoadData.loadInt("multiplier_secretbox", 0 );
		SaveLoadData.loadInt("usuarioPago", 0 );
		SaveLoadData.loadInt("id_arma_primaria", 0 );
		SaveLoadData.loadInt("id_arma_selected", 0 );
		SaveLoadData.loadInt("id_arma_secundaria", 0 );
		SaveLoadData.loadInt("money", 0 );
		SaveLoadData.loadInt("transactions", 0 );
		SaveLoadData.loadInt("usuarioPago", 0 );
		SaveLoadData.loadInt("tutorial_status", 0 );
		SaveLoadData.loadInt("show_improve_tutorial", 0 );
		SaveLoadData.loadInt("isCopyScenes", 0 );
		SaveLoadData.loadInt("last_map_selected", 0 );
		SaveLoadData.loadInt("partidasjugadas", 0 );
		EncryptedPlayerPrefs.GetInt("last_dog_date", 0 );
		EncryptedPlayerPrefs.GetInt("actual_hearts", 0 );
		EncryptedPlayerPrefs.GetInt("install_date", 0 );
		
		SaveLoadData.loadInt("last_scrollzoom", 0 );
		SaveLoadData.loadInt("dinerogastado", 0 );
		
		SaveLoadData.loadInt("move_sensibilidad", 0 );
		SaveLoadData.loadFloat("rank", 0 );
		EncryptedPlayerPrefs.GetFloat("cam_aditional", 0 );
		SaveLoadData.loadInt("btn_fire_x", 0 );
		SaveLoadData.loadInt("btn_fire_y", 0 );
		SaveLoadData.loadInt("btn_swap_x", 0 );
		SaveLoadData.loadInt("btn_swap_y", 0 );
		SaveLoadData.loadInt("btn_zoom_x", 0 );
		SaveLoadData.loadInt("btn_zoom_y", 0 );
		SaveLoadData.loadInt("btn_extras_x", 0 );
		SaveLoadData.loadInt("btn_extras_y", 0 );
		SaveLoadData.loadInt("ui_panelbalas_x", 0 );
		SaveLoadData.loadInt("ui_panelbalas_y", 0 );
		SaveLoadData.loadInt("btn_right_x", 0 );
		SaveLoadData.loadInt("btn_right_y", 0 );
		SaveLoadData.loadInt("btn_left_x", 0 );
		SaveLoadData.loadInt("btn_left_y", 0 );
		SaveLoadData.loadInt("btn_slider_x", 0 );
		SaveLoadData.loadInt("btn_slider_y", 0 );
		
		SaveLoadData.loadInt("btn_pause_x", 0 );
		SaveLoadData.loadInt("btn_pause_y", 0 );
		SaveLoadData.loadString("email", "" );
		
	}
	
	
	void do_Restore(){
		// Only logs a message.
		Debug.Log("+++ Restore_option");
	}
	
	
	void testRestore(){
		// Calls RestoreCallback and then hideWaitting for each entry in needRestore. An empty
		// array makes no calls.
		for (int k=0; k<needRestore.Length; k++){
			AdPayCallback.Instance.RestoreCallback(needRestore[k]);
			AdPayCallback.Instance.hideWaitting();
		}	
	}
	
}
