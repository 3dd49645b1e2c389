/*
 * Gives a developer menu of actions that rewrite saved game state and static flags on DeadHunter,
 * and many of them then reload a scene so the change shows up. Values are read and written through
 * PlayerPrefs, SaveLoadData or EncryptedPlayerPrefs, and some actions first reach a live
 * ExploradorScript, moneycontrol or HeartsControl found in the current scene. Reloads go to "main"
 * in most cases, to "intro0" after a full wipe, and to "missions" after unlocking content. Static
 * fields outlive a scene load, so DeadHunter flags set just before LoadLevel are still there in
 * the new scene. A test pair writes random values to many keys and reads them back, 100 times in a
 * row.
 */
using UnityEngine;
using System; 

/// <summary>
/// Apart from resetWeaponsOffers and the two TEST_ methods, no method here is called from inside
/// the class; each one is a separate action.
/// </summary>
public class developerUI : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	 
	}

	/// <summary>
	/// Removing this one key and reloading "main" lets the scene start without the stored zombie
	/// event value.
	/// </summary>
	void MODO_ZOMBIE() {

		PlayerPrefs.DeleteKey("lasteventoBeZombie");
		Application.LoadLevel("main");

	}


	//devolvemos los valores de explorador a 0 por defecto
	void reset_explorer()
	{
		//reset
		ExploradorScript explorer = FindObjectOfType<ExploradorScript>();
		// A Unity object converts to false when it is missing, so with no explorer in the scene
		// the message is skipped but the key cleanup below still runs. SendMessage runs the method
		// with that name on the explorer's GameObject.
		if(explorer) explorer.SendMessage("reset_datos_explorador");
		
		// Slots 0 through 3 are cleared. Every per-slot key is the base name with the slot index
		// appended, for example "boy_life2" for slot 2.
		for(int i=0; i<4;i++){
			PlayerPrefs.DeleteKey("boy_starttime"+i);
			PlayerPrefs.DeleteKey("boy_returntime"+i);
			PlayerPrefs.DeleteKey("boy_lastlogintime"+i);
			PlayerPrefs.DeleteKey("boy_life"+i);
			PlayerPrefs.DeleteKey("boy_coins"+i);
			PlayerPrefs.DeleteKey("boy_gold"+i);
			PlayerPrefs.DeleteKey("boy_spankys"+i);
			PlayerPrefs.DeleteKey("boy_hollow"+i);
			PlayerPrefs.DeleteKey("boy_radar"+i);
		    PlayerPrefs.DeleteKey("boy_dogs"+i);
			PlayerPrefs.DeleteKey("boy_missiles"+i);
			PlayerPrefs.DeleteKey("boy_energy"+i);
			PlayerPrefs.DeleteKey("boy_isdead"+i);
			PlayerPrefs.DeleteKey("boy_recogerpremio"+i);
			PlayerPrefs.DeleteKey("boy_resucita"+i);
			// The slot's logger file is deleted together with its keys, so the slot starts with no
			// leftover log.
			ExploradorLogger.delete_file_explorer(i);
		}
		
		
		// Reloading "main" makes the scene read the prefs again, now without the deleted keys.
		Application.LoadLevel("main");
	}

	//anadimos 10 minutos de reloj a todos los exploradores
	void add10minutes_explorer()
	{
	    //cambiamos el tiempo al reloj de exploradore
	    for(int i=1; i<4; i++){
		    // Only slots 1 through 3 are shifted. When a slot has no stored start time, the
		    // default is the current time in seconds, so the result is simply "now minus 10
		    // minutes".
		    int startTime = PlayerPrefs.GetInt("boy_starttime"+i,(int)ConvertTime.convert_seconds(DateTime.Now));
		    // Moving the stored start 600 seconds into the past looks like 10 minutes have gone
		    // by. For example, a stored 5000 becomes 4400.
		    startTime -= 600;
		    PlayerPrefs.SetInt("boy_starttime"+i,startTime);
		    // The last-login time gets the same 600-second shift, so the gap between start and
		    // last login stays the same.
		    int lastlogintime = PlayerPrefs.GetInt("boy_lastlogintime"+i,(int)ConvertTime.convert_seconds(DateTime.Now));
		    lastlogintime -= 600;
		    PlayerPrefs.SetInt("boy_lastlogintime"+i,lastlogintime);
	    }
	    //forzamos que llame a exploradorscript para que ajuste a la actualidad el tiempo de los relojes
	    ExploradorScript explorer = FindObjectOfType<ExploradorScript>();
		// hack_Clock is sent after the prefs are written, so the explorer reads the shifted times
		// and not the old ones.
		if(explorer) explorer.SendMessage("hack_Clock");
		
		Application.LoadLevel("main");
	}
	
	//anadimos 60 minutos de reloj a todos los exploradores
	void add60minutes_explorer()
	{
	    //cambiamos el tiempo al reloj de exploradore
	    for(int i=1; i<4; i++){
		    // Works like the 10-minute version, but shifts by 3600 seconds. For example, a start
		    // of 10000 becomes 6400.
		    int startTime = PlayerPrefs.GetInt("boy_starttime"+i,(int)ConvertTime.convert_seconds(DateTime.Now));
		    startTime -= 3600;
		    PlayerPrefs.SetInt("boy_starttime"+i,startTime);
		    int lastlogintime = PlayerPrefs.GetInt("boy_lastlogintime"+i,(int)ConvertTime.convert_seconds(DateTime.Now));
		    lastlogintime -= 3600;
		    PlayerPrefs.SetInt("boy_lastlogintime"+i,lastlogintime);
	    }
	    //forzamos que llame a exploradorscript para que ajuste a la actualidad el tiempo de los relojes
	    ExploradorScript explorer = FindObjectOfType<ExploradorScript>();
		// The message is sent only after both keys have been written for slots 1 through 3.
		if(explorer) explorer.SendMessage("hack_Clock");
		
		Application.LoadLevel("main");
	}
	
	//anadimos 24 horas de reloj a todos los exploradores
	void add24horas_explorer()
	{
	    //cambiamos el tiempo al reloj de exploradore
	    for(int i=1; i<4; i++){
		    // Works like the 10-minute version, but shifts by 86400 seconds, one full day.
		    int startTime = PlayerPrefs.GetInt("boy_starttime"+i,(int)ConvertTime.convert_seconds(DateTime.Now));
		    startTime -= 86400;
		    PlayerPrefs.SetInt("boy_starttime"+i,startTime);
		    int lastlogintime = PlayerPrefs.GetInt("boy_lastlogintime"+i,(int)ConvertTime.convert_seconds(DateTime.Now));
		    lastlogintime -= 86400;
		    PlayerPrefs.SetInt("boy_lastlogintime"+i,lastlogintime);
	    }
	    //forzamos que llame a exploradorscript para que ajuste a la actualidad el tiempo de los relojes
	    ExploradorScript explorer = FindObjectOfType<ExploradorScript>();
		// The clocks are adjusted before the reload, so "main" opens with the updated values.
		if(explorer) explorer.SendMessage("hack_Clock");
		
		Application.LoadLevel("main");
	}

	void push_doublecoins()
	{
		// A gift code, an active flag and a description text are set on DeadHunter statics. They
		// survive the reload of "main", which can then act on them.
		DeadHunter.PUSH_GIFT = "doublecoins";
		DeadHunter.PUSH_active = true;
		DeadHunter.push_message_description = "doble Coins";
		
		Application.LoadLevel("main");
		
	}
	
	void push_5000coins()
	{
		// Uses the same three fields as the other push_ methods, with only the code and text
		// changed.
		DeadHunter.PUSH_GIFT = "5000coins";
		DeadHunter.PUSH_active = true;
		DeadHunter.push_message_description = "5000 coins";
		
		Application.LoadLevel("main");
		
	}
	
	void push_10gold()
	{
		// Uses the same pattern again, with the gift code "10gold".
		DeadHunter.PUSH_GIFT = "10gold";
		DeadHunter.PUSH_active = true;
		DeadHunter.push_message_description = "10 golds";
		
		Application.LoadLevel("main");
		
	}
	
	/// <summary>
	/// Clears every store this class knows about: all PlayerPrefs, SaveLoadData's own keys, the
	/// statistics backup and the backup file. It then loads "intro0" instead of "main", so play
	/// restarts from the start.
	/// </summary>
	void reset_values()
	{
		
		// save games
		PlayerPrefs.DeleteAll(); // delete all
		SaveLoadData.resetall(); // delete keys de save and load
		Metricas.estadisticas_resetall(); // delete backup estadisticas
		Backup.backup_deletefile(); // delete backup
		Application.LoadLevel("intro0");
	}
	
	/// <summary>
	/// Switches extreme mode on or off, depending on DeadHunter.MODE_EXTREME. Both branches set
	/// tutorial_status to 99 and delete its saved key, so the change does not depend on where the
	/// tutorial was.
	/// </summary>
	void activarModeExtreme()
	{
		if(!DeadHunter.MODE_EXTREME){
			DeadHunter.tutorial_status = 99;
			SaveLoadData.deleteKey("tutorial_status",false);
			DeadHunter.MODE_EXTREME = true;
			// The "mode_extreme" key is written twice, first with 1 and then with 2, together with
			// the two flags in memory.
			SaveLoadData.saveInt("mode_extreme",1);
			DeadHunter.MODE_EXTREMEv2 = true;
			SaveLoadData.saveInt("mode_extreme",2);
		}else{
			DeadHunter.tutorial_status = 99;
			SaveLoadData.deleteKey("tutorial_status",false);
			DeadHunter.MODE_EXTREME = false;
			// When turning the mode off, the single key is deleted twice and both flags are
			// cleared.
			SaveLoadData.deleteKey("mode_extreme",false);
			DeadHunter.MODE_EXTREMEv2 = false;
			SaveLoadData.deleteKey("mode_extreme",false);
		}
	}
	
	/// <summary>
	/// OffersManager is reset first, and then three offer and play-time prefs are removed before
	/// "main" reloads.
	/// </summary>
	void RESET_OFFERS(){
		OffersManager.ResetOffers();
		
		PlayerPrefs.DeleteKey("starterlastoffer");
		PlayerPrefs.DeleteKey("timeplayed");
		PlayerPrefs.DeleteKey("startermiddleoffer");
		Application.LoadLevel("main");
	}

	/// <summary>
	/// Forwards to resetWeaponsOffers, so both names lead to the same reset.
	/// </summary>
	void RESET_WEAPONS_OFFERS () => resetWeaponsOffers ();

	// OFERTAS
	void resetWeaponsOffers () {
		// Goes through every offer index below OffersManager.NumOffers and works on each offer's
		// WeaponID.
		for (int i = 0; i < OffersManager.NumOffers; i++) {
			var offer = OffersManager.GetOffer (i);
			// bloqueamos
			SaveLoadData.saveInt ("weapon_" + offer.WeaponID + "_unlocked", 0, false);
			// The four stat keys follow the pattern "status_weapon_<id>_<stat>". For example,
			// WeaponID 7 gives "status_weapon_7_zoom".
			string weaponstatus = "status_weapon_" + offer.WeaponID + "_power";
			string weaponstatusStability = "status_weapon_" + offer.WeaponID + "_stability";
			string weaponstatusCapacity = "status_weapon_" + offer.WeaponID + "_capacity";
			string weaponstatusZoom = "status_weapon_" + offer.WeaponID + "_zoom";
			// The lock write above uses false as its third argument, while these four stat writes
			// use true.
			SaveLoadData.saveInt(weaponstatus,0,true);
			SaveLoadData.saveInt(weaponstatusStability,0,true);
			SaveLoadData.saveInt(weaponstatusCapacity,0,true);
			SaveLoadData.saveInt(weaponstatusZoom,0,true);
		}
	}

	
	/// <summary>
	/// Builds the logger text through ScreenCapture and shows it in an Android alert that has one
	/// "OK" button.
	/// </summary>
	void ver_logger()
	{
		ScreenCapture.show_logger();
		EtceteraAndroid.showAlert("CONTENIDO LOGGER", ScreenCapture.loggertxt(), "OK");
	}
	
	void subir_logger()
	{
		// Passes this fixed identifier string to ScreenCapture.activaEnvioLogger.
		ScreenCapture.activaEnvioLogger("com.zombiesurvival.fpssnipergame.test");
	}
	
	void activa_editorplus() {
		
		// Sets "editorplus" to the string "Z" and reloads "main".
		PlayerPrefs.SetString("editorplus","Z");
		
		Application.LoadLevel("main");
	}
	
	void reset_editorplus() {
		
		// Works as a toggle on whether "nIAP" exists. If the key is present it is removed and
		// "main" reloads. If it is absent it is set to 1 and "intro0" loads.
		if (PlayerPrefs.HasKey("nIAP")) {
			
			PlayerPrefs.DeleteKey("nIAP");
			
			Application.LoadLevel("main");
			
		} else {
			
			PlayerPrefs.SetInt("nIAP",1);
			
			Application.LoadLevel("intro0");
		}
	}
	
	void exportexcel()
	{
		// Hands the statistics export to SaveMissions.
		SaveMissions.export_estadisticas();
	}
	
	void cache_ads() {
			
		// cache_ads and show_ads make the same single assignment to DeadHunter.show_admob.
		DeadHunter.show_admob = true;
		
	}
				
	void show_ads() {
		
		DeadHunter.show_admob = true;
		
	}
	
	void sumadinero() {
		// Adds 1000 coins only when a moneycontrol is in the scene. Without one, nothing happens.
		// add_coins has a fallback for that case.
		moneycontrol money = FindObjectOfType<moneycontrol>();
		if(money)
			money.sumacoins(1000, true);
	}
	
	void dinero_reset() {
		
		// Adds 50000 to the saved "money" value, with a default of 0. For example, 1200 becomes
		// 51200. Then "main" reloads so the new amount is read.
		int ganado = SaveLoadData.loadInt("money",0);
		ganado += 50000;
		SaveLoadData.saveInt("money",ganado);
		

		Application.LoadLevel("main");

	}
	
	void gold_plus() 
	{
		// Adds 500 to the saved "gold" value, with a default of 0, then reloads "main".
		int ganado = SaveLoadData.loadInt("gold",0);
		ganado += 500;
		SaveLoadData.saveInt("gold",ganado);
		Application.LoadLevel("main");

	}

	void gold_plus_10() 
	{
		// Works the same as gold_plus, but adds 10.
		int ganado = SaveLoadData.loadInt("gold",0);
		ganado += 10;
		SaveLoadData.saveInt("gold",ganado);
		Application.LoadLevel("main");

	}
	
	void fulllife() 
	{
		     
		// Fills the hearts to the HeartsControl's own maxHearts value.
		HeartsControl hearts = FindObjectOfType<HeartsControl>() as HeartsControl;
			
		hearts.update_hearts(hearts.maxHearts);

	}
	
	void usuariopagofalse()
	{
		// Sets the saved "usuarioPago" value to 0 and also resets the DeadHunter daily weapons
		// counter. Nothing is reloaded.
		SaveLoadData.saveInt("usuarioPago",0,false);
		DeadHunter.partidas_multiplo_daily_weapons = 0;
	}
	
	void effects_off()
	{
		// Flips show_SpecialEffectsFX to its opposite value, then reloads "main".
		if(DeadHunter.show_SpecialEffectsFX == true) // invertimos
			DeadHunter.show_SpecialEffectsFX = false;
		else
			DeadHunter.show_SpecialEffectsFX = true;

		Application.LoadLevel("main");
	}
	
	void shadow_off()
	{
		// Flips show_shadows in the same way. noshadows further down does exactly the same thing.
		if(DeadHunter.show_shadows == true) // invertimos
			DeadHunter.show_shadows = false;
		else
			DeadHunter.show_shadows = true;
		
		Application.LoadLevel("main");
	}
	
	
	void unlock_all()
	{
		
		// Region and mission data are prepared first (path check, available regions, region names,
		// missions for region 1), and the mission 1 counter is set to 0 before the unlock loop
		// runs.
		SaveMissions.checkpath();
		LoadMission.check_available_regions();
		LoadMission.load_regions_names();
		LoadMission.busca_misiones_existentes(1);
		LoadMission.last_mission_1_unblocked = 0;
		
		// Goes through regions 1 through numero_regiones, inclusive.
		for(int i = 1; i <= DeadHunter.numero_regiones; i++)
		{
			// REGION UNLOCKED
			SaveLoadData.saveInt ("region_unlocked_"+i, 1, false);
			// unlock_next_mission takes no arguments. Each call follows the assignment of the
			// static fields it is paired with, so the order shown is what ties every call to its
			// map and type: first the map, then types 1 to 4.
			LoadMission.unblock_next_map = i;
			LoadMission.unlock_next_mission ();
			
			// TEST-> TYPE 1
			LoadMission.mission_type = 1;
			LoadMission.unblock_next_type = 1;
			LoadMission.unlock_next_mission ();
			
			// TYPE 2
			LoadMission.mission_type = 2;
			LoadMission.unblock_next_type = 2;
			LoadMission.unlock_next_mission ();
			
			// TYPE 3
			LoadMission.mission_type = 3;
			LoadMission.unblock_next_type = 3;
			LoadMission.unlock_next_mission ();
			
			// TYPE 4
			LoadMission.mission_type = 4;
			LoadMission.unblock_next_type = 4;
			LoadMission.unlock_next_mission ();
			
			// Sets the zombie, special and daily day counters to 1 for each region.
			SaveLoadData.saveInt ("last_zombie_day_unblocked_" + i, 1, false);
			SaveLoadData.saveInt ("last_special_day_unblocked_" + i, 1, false);
			SaveLoadData.saveInt ("last_daily_day_unblocked_" + i, 1, false);
		}
		
		// diary
		SaveLoadData.saveInt("last_diary_day_unblocked_1",10,false);
		
		// Clears the "new type" and "new region" values after the loop, and sets tutorial_status
		// to 99 with its saved key deleted, so that "missions" opens without those prompts from
		// the loop.
		SaveLoadData.saveInt("new_type_unblocked",0,false);
		SaveLoadData.saveInt("new_region_unblocked",0);
		
		DeadHunter.tutorial_status = 99;
		SaveLoadData.deleteKey("tutorial_status",false);
		
		
		// LOAD el listado de misiones para forzar el primero
		Application.LoadLevel("missions");
	}
	
	void add_coins(int cantidad) {
		
		// Adds the coins through a live moneycontrol when there is one. Otherwise it adds straight
		// to the saved "money" value. For example, 200 saved plus 50 gives 250.
		moneycontrol money = FindObjectOfType<moneycontrol>();
		if(money)
			money.sumacoins(cantidad, true);
		else {
			int ganado = SaveLoadData.loadInt("money",0);
			ganado += cantidad;
			SaveLoadData.saveInt("money",ganado);
		}
		
	}
	
	void del_checkpackextreme() {
		// Removes the "pack03_bug_recover" key and reloads "main".
		PlayerPrefs.DeleteKey("pack03_bug_recover");
		
		Application.LoadLevel("main");
	}
	
	void dogsplus(){
		// Adds 5 to "dogs_received". For example, 3 becomes 8.
		int dogs = SaveLoadData.loadInt("dogs_received",0);
		SaveLoadData.saveInt("dogs_received",dogs+5,false);
		Application.LoadLevel("main");
	}
	
	void radarcellsplus(){
		// Adds 5 to "radarcells" the same way, then reloads "main".
		int radarcells = SaveLoadData.loadInt("radarcells",0);
		SaveLoadData.saveInt("radarcells",radarcells+5,false);
		Application.LoadLevel("main");
	}
	
	void reset_coins(){
		
		// Sets both currencies to 0. "money" is written with false as the third argument, and
		// "gold" uses the two-argument overload.
		SaveLoadData.saveInt("money",0,false);
		SaveLoadData.saveInt("gold",0);
		Application.LoadLevel("main");
	}
	
	void dog_eachseconds(){
		
		// A value of 60 seconds means one dog each minute, read after "main" reloads.
		DeadHunter.OneDogEverySeconds = 60; // creamos un perro cada minuto
		Application.LoadLevel("main");
	}
	
	void notes_unlock()
	{
		// The index is shifted by one, so the keys go from "note_1_win" to "note_12_win". All 12
		// are set to 1, and show_note_unlocked is set to the same count.
		for(int i = 0; i < 12; i++)
			PlayerPrefs.SetInt("note_"+(i+1)+"_win",1);
		
		DeadHunter.show_note_unlocked = 12;
		Application.LoadLevel("missions");
	}
	

	
	
	void noshadows()
	{
		if(DeadHunter.show_shadows == true) // invertimos
			DeadHunter.show_shadows = false;
		else
			DeadHunter.show_shadows = true;
		Application.LoadLevel("main");
	}
	
	void noglow()
	{
		// Sets the flag to false instead of flipping it, so calling it again still leaves glow
		// off.
		DeadHunter.show_GLOW_EFFECTS = false;
		Application.LoadLevel("main");
	}
	
	void set60fps()
	{
		// Sets the frame limit on DeadHunter to 60, then reloads "main".
		DeadHunter.maxFramesPerSecond = 60;
		Application.LoadLevel("main");
	}
	
	// test de encriptacion
	void TEST_ENCRYPTACION_LOOP() {
	
		// Runs 100 rounds. In each round one full write pass is followed by one full read pass,
		// and the round number is logged first.
		for(int intento=0;intento<100;intento++)
		{
			Debug.Log("intento:"+intento);
				TEST_SAVE_ENCRYPTACION();
				TEST_LOAD_ENCRYPTACION();
		}
	}
	
	void TEST_SAVE_ENCRYPTACION() {
		
		// Covers region indices from 0 up to numero_regiones, inclusive.
		var maxmaps = DeadHunter.numero_regiones;
		
		// diaries
		for(int i=0;i<=maxmaps;i++)
		{
			// The integer overload of Random.Range leaves out the upper bound. So (1, 10) gives 1
			// to 9 and (1, 4) gives 1 to 3.
			SaveLoadData.saveInt ("last_diary_day_unblocked_" + i, UnityEngine.Random.Range (1, 10), false);
			SaveLoadData.saveInt ("last_type_mission_selected" + i, UnityEngine.Random.Range (1, 4), false);
			
			// zombies
 			SaveLoadData.saveInt ("last_zombie_day_unblocked_" + i, UnityEngine.Random.Range (1, 4), false);
			SaveLoadData.saveInt ("last_special_day_unblocked_" + i, UnityEngine.Random.Range (1, 40), false);
			SaveLoadData.saveInt ("last_type_mission_selected" + i, UnityEngine.Random.Range (1, 4), false);
			SaveLoadData.saveInt ("last_daily_day_unblocked_" + i, UnityEngine.Random.Range (1, 4), false);
			
			// With bounds (1, 2) the upper bound is left out, so the only value written is 1.
			SaveLoadData.saveInt ("couldplay_daily_" + i, UnityEngine.Random.Range (1, 2), false);
			SaveLoadData.saveInt ("last_daily_" + i, UnityEngine.Random.Range (1, 10), false);
			SaveLoadData.saveInt ("region_unlocked_" + i, UnityEngine.Random.Range (1, 4), false);
			SaveLoadData.saveInt ("last_partidasjugadas_" + i, UnityEngine.Random.Range (1, 40), false);
			SaveLoadData.saveInt ("partidasjugadas_" + i, UnityEngine.Random.Range (1, 100), false);
		}

		// office weapons
		for(int i=0;i<20;i++)
		{
			// Covers weapon indices 0 through 19. For each one it writes the unlock flag, four
			// stat levels from 1 to 4, and a timestamp and future status for each stat.
			SaveLoadData.saveInt ("weapon_" + i + "_unlocked", UnityEngine.Random.Range (1, 2), false);
			SaveLoadData.saveInt ("status_weapon_" + i + "_power", UnityEngine.Random.Range (1, 5), false);
			SaveLoadData.saveInt ("status_weapon_" + i + "_stability", UnityEngine.Random.Range (1, 5), false);
			SaveLoadData.saveInt ("status_weapon_" + i + "_zoom", UnityEngine.Random.Range (1, 5), false);
			SaveLoadData.saveInt ("status_weapon_" + i + "_capacity", UnityEngine.Random.Range (1, 5), false);
			SaveLoadData.saveInt ("future_weapon_" + i + "_capacity_timestamp", UnityEngine.Random.Range (1, 100000), false);
			SaveLoadData.saveInt ("future_weapon_" + i + "_zoom_timestamp", UnityEngine.Random.Range (1, 100000), false);
			SaveLoadData.saveInt ("future_weapon_" + i + "_stability_timestamp", UnityEngine.Random.Range (1, 100000), false);
			SaveLoadData.saveInt ("future_weapon_" + i + "_power_timestamp", UnityEngine.Random.Range (1, 100000), false);
			SaveLoadData.saveInt ("future_weapon_" + i + "_capacity_futurestatus", UnityEngine.Random.Range (1, 5), false);
			SaveLoadData.saveInt ("future_weapon_" + i + "_zoom_futurestatus", UnityEngine.Random.Range (1, 5), false);
			SaveLoadData.saveInt ("future_weapon_" + i + "_stability_futurestatus", UnityEngine.Random.Range (1, 5), false);
			SaveLoadData.saveInt ("future_weapon_" + i + "_power_futurestatus", UnityEngine.Random.Range (1, 5), false);
		}
		
		SaveLoadData.saveInt ("lastday_reward", UnityEngine.Random.Range (1, 50), false);
		SaveLoadData.saveInt ("last_mission_number_unblocked", UnityEngine.Random.Range (1, 20), false);
		SaveLoadData.saveInt ("last_type_mission_selected", UnityEngine.Random.Range (1, 5), false);
		SaveLoadData.saveInt ("last_type_mission_unblocked", UnityEngine.Random.Range (1, 4), false);
		SaveLoadData.saveInt ("last_map_unblocked", UnityEngine.Random.Range (1, 5), false);
		
		SaveLoadData.saveInt ("new_type_unblocked", UnityEngine.Random.Range (1, 5), false);
		SaveLoadData.saveInt ("new_region_unblocked", UnityEngine.Random.Range (1, 5), false);
		
		SaveLoadData.saveInt ("mode_extreme", UnityEngine.Random.Range (1, 5), false);
		SaveLoadData.saveInt ("missiles", UnityEngine.Random.Range (1, 500), false);
		SaveLoadData.saveInt ("zombies_killed", UnityEngine.Random.Range (1, 5000000), false);
		SaveLoadData.saveInt ("radarcells", UnityEngine.Random.Range (1, 5000000), false);
		SaveLoadData.saveInt ("bullets_hollow", UnityEngine.Random.Range (1, 5000000), false);
		SaveLoadData.saveInt ("spankys", UnityEngine.Random.Range (1, 5000000), false);
		SaveLoadData.saveInt ("dogs_received", UnityEngine.Random.Range (1, 5000000), false);
		SaveLoadData.saveInt ("fbinitialgold", UnityEngine.Random.Range (1, 5000000), false);
		SaveLoadData.saveInt ("maxfbfriends", UnityEngine.Random.Range (1, 5000000), false);
		SaveLoadData.saveInt ("gold", UnityEngine.Random.Range (1, 5000000), false);

		SaveLoadData.saveInt ("heart_every_minutes", UnityEngine.Random.Range (1, 5000), false);
		SaveLoadData.saveInt ("multiplier_coins", UnityEngine.Random.Range (1, 50), false);
		SaveLoadData.saveInt ("multiplier_secretbox", UnityEngine.Random.Range (1, 4), false);
		SaveLoadData.saveInt ("usuarioPago", UnityEngine.Random.Range (1, 2), false);
		
		SaveLoadData.saveInt ("id_arma_primaria", UnityEngine.Random.Range (1, 17), false);
		SaveLoadData.saveInt ("id_arma_selected", UnityEngine.Random.Range (1, 17), false);
		SaveLoadData.saveInt ("id_arma_secundaria", UnityEngine.Random.Range (1, 17), false);
		SaveLoadData.saveInt ("money", UnityEngine.Random.Range (1, 170000000), false);
		SaveLoadData.saveInt ("transactions", UnityEngine.Random.Range (1, 17000), false);
		// "usuarioPago" is written both here and a few lines above, each time with Range(1, 2).
		SaveLoadData.saveInt ("usuarioPago", UnityEngine.Random.Range (1, 2), false);

		SaveLoadData.saveInt ("tutorial_status", UnityEngine.Random.Range (1, 99), false);

		SaveLoadData.saveInt ("show_improve_tutorial", UnityEngine.Random.Range (1, 17), false);
		
		// Range(1, 1) has equal bounds and returns 1.
		SaveLoadData.saveInt ("isCopyScenes", UnityEngine.Random.Range (1, 1), false);
		
		SaveLoadData.saveInt ("last_map_selected", UnityEngine.Random.Range (1, 5), false);
		SaveLoadData.saveInt ("partidasjugadas", UnityEngine.Random.Range (1, 174), false);
		

		// These three keys go straight through EncryptedPlayerPrefs instead of SaveLoadData.
		EncryptedPlayerPrefs.SetInt ("last_dog_date", UnityEngine.Random.Range (1, 17));
		EncryptedPlayerPrefs.SetInt ("actual_hearts", UnityEngine.Random.Range (-17, 17));
		EncryptedPlayerPrefs.SetInt ("install_date", UnityEngine.Random.Range (1, 12323237));
		SaveLoadData.saveInt ("last_scrollzoom", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("dinerogastado", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("move_sensibilidad", UnityEngine.Random.Range (-17, 17), false);
		
		// The float overload of Random.Range keeps both bounds, so "rank" falls between 1.0 and
		// 10.123233.
		SaveLoadData.saveFloat ("rank", UnityEngine.Random.Range (1.0f, 10.123233f), false);
		EncryptedPlayerPrefs.SetFloat ("cam_aditional", UnityEngine.Random.Range (1.0f, 10.123233f));
		
		// Sets x and y for each on-screen control and panel, with values from -17 to 16.
		SaveLoadData.saveInt ("btn_fire_x", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("btn_fire_y", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("btn_swap_x", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("btn_swap_y", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("btn_zoom_x", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("btn_zoom_y", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("btn_extras_x", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("btn_extras_y", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("ui_panelbalas_x", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("ui_panelbalas_y", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("btn_right_x", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("btn_right_y", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("btn_left_x", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("btn_left_y", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("btn_slider_x", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("btn_slider_y", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("btn_pause_x", UnityEngine.Random.Range (-17, 17), false);
		SaveLoadData.saveInt ("btn_pause_y", UnityEngine.Random.Range (-17, 17), false);
		// The email key gets a random integer from -17 to 16, turned into text.
		SaveLoadData.saveString ("email", UnityEngine.Random.Range (-17, 17).ToString (), false);
	}
	
	/// <summary>
	/// Reads back the same keys and ranges that TEST_SAVE_ENCRYPTACION wrote, using the matching
	/// store for each one. The returned values are not kept, so this pass only runs the read path.
	/// </summary>
	void TEST_LOAD_ENCRYPTACION() {
		
		var maxmaps = DeadHunter.numero_regiones;
		
				// diaries
				for(int i=0;i<=maxmaps;i++)
				{
					// Reads the per-region keys for the same inclusive range from 0 to
					// numero_regiones that the save pass used.
					SaveLoadData.loadInt ("last_diary_day_unblocked_" + i, 0);
					SaveLoadData.loadInt ("last_type_mission_selected" + i, 0);
					
			// zombies
 			SaveLoadData.loadInt ("last_zombie_day_unblocked_" + i, 0);
			SaveLoadData.loadInt ("last_special_day_unblocked_" + i, 0);
			SaveLoadData.loadInt ("last_type_mission_selected" + i, 0);
			SaveLoadData.loadInt ("last_daily_day_unblocked_" + i, 0);
					
			SaveLoadData.loadInt ("couldplay_daily_" + i, 0);
			SaveLoadData.loadInt ("last_daily_" + i, 0);
			SaveLoadData.loadInt ("region_unlocked_" + i, 0);
			SaveLoadData.loadInt ("last_partidasjugadas_" + i, 0);
			SaveLoadData.loadInt ("partidasjugadas_" + i, 0);
			
		}
		
		// office weapons
				for(int i=0;i<20;i++)
				{
					// Reads the same 13 keys for each of the weapons 0 through 19.
					SaveLoadData.loadInt ("weapon_" + i + "_unlocked", 0);
					SaveLoadData.loadInt ("status_weapon_" + i + "_power", 0);
					SaveLoadData.loadInt ("status_weapon_" + i + "_stability", 0);
					SaveLoadData.loadInt ("status_weapon_" + i + "_zoom", 0);
					SaveLoadData.loadInt ("status_weapon_" + i + "_capacity", 0);
					SaveLoadData.loadInt ("future_weapon_" + i + "_capacity_timestamp", 0);
					SaveLoadData.loadInt ("future_weapon_" + i + "_zoom_timestamp", 0);
					SaveLoadData.loadInt ("future_weapon_" + i + "_stability_timestamp", 0);
					SaveLoadData.loadInt ("future_weapon_" + i + "_power_timestamp", 0);
					SaveLoadData.loadInt ("future_weapon_" + i + "_capacity_futurestatus", 0);
					SaveLoadData.loadInt ("future_weapon_" + i + "_zoom_futurestatus", 0);
					SaveLoadData.loadInt ("future_weapon_" + i + "_stability_futurestatus", 0);
					SaveLoadData.loadInt ("future_weapon_" + i + "_power_futurestatus", 0);
		}
		
		SaveLoadData.loadInt ("lastday_reward", 0);
		SaveLoadData.loadInt ("last_mission_number_unblocked", 0);
		SaveLoadData.loadInt ("last_type_mission_selected", 0);
		SaveLoadData.loadInt ("last_type_mission_unblocked", 0);
		SaveLoadData.loadInt ("last_map_unblocked", 0);
		
		SaveLoadData.loadInt ("new_type_unblocked", 0);
		SaveLoadData.loadInt ("new_region_unblocked", 0);
		
		SaveLoadData.loadInt ("mode_extreme", 0);
		SaveLoadData.loadInt ("missiles", 0);
		SaveLoadData.loadInt ("zombies_killed", 0);
		SaveLoadData.loadInt ("radarcells", 0);
		SaveLoadData.loadInt ("bullets_hollow", 0);
		SaveLoadData.loadInt ("spankys", 0);
		SaveLoadData.loadInt ("dogs_received", 0);
		SaveLoadData.loadInt ("fbinitialgold", 0);
		SaveLoadData.loadInt ("maxfbfriends", 0);
		SaveLoadData.loadInt ("gold", 0);

		SaveLoadData.loadInt ("heart_every_minutes", 0);
		SaveLoadData.loadInt ("multiplier_coins", 0);
		SaveLoadData.loadInt ("multiplier_secretbox", 0);
		SaveLoadData.loadInt ("usuarioPago", 0);
		
		SaveLoadData.loadInt ("id_arma_primaria", 0);
		SaveLoadData.loadInt ("id_arma_selected", 0);
		SaveLoadData.loadInt ("id_arma_secundaria", 0);
		SaveLoadData.loadInt ("money", 0);
		SaveLoadData.loadInt ("transactions", 0);
		SaveLoadData.loadInt ("usuarioPago", 0);
		
		SaveLoadData.loadInt ("tutorial_status", 0);

		SaveLoadData.loadInt ("show_improve_tutorial", 0);
		
		SaveLoadData.loadInt ("isCopyScenes", 0);
		
		SaveLoadData.loadInt ("last_map_selected", 0);
		SaveLoadData.loadInt ("partidasjugadas", 0);
		
		
		// These three keys are read through EncryptedPlayerPrefs, to match how they were written.
		EncryptedPlayerPrefs.GetInt ("last_dog_date", 0);
		EncryptedPlayerPrefs.GetInt ("actual_hearts", 0);
		EncryptedPlayerPrefs.GetInt ("install_date", 0);
		SaveLoadData.loadInt ("last_scrollzoom", 0);
		SaveLoadData.loadInt ("dinerogastado", 0);
		SaveLoadData.loadInt ("move_sensibilidad", 0);
		
		// "rank" and "cam_aditional" are read as floats, to match their float writes.
		SaveLoadData.loadFloat ("rank", 0);
		EncryptedPlayerPrefs.GetFloat ("cam_aditional", 0);
		
		SaveLoadData.loadInt ("btn_fire_x", 0);
		SaveLoadData.loadInt ("btn_fire_y", 0);
		SaveLoadData.loadInt ("btn_swap_x", 0);
		SaveLoadData.loadInt ("btn_swap_y", 0);
		SaveLoadData.loadInt ("btn_zoom_x", 0);
		SaveLoadData.loadInt ("btn_zoom_y", 0);
		SaveLoadData.loadInt ("btn_extras_x", 0);
		SaveLoadData.loadInt ("btn_extras_y", 0);
		SaveLoadData.loadInt ("ui_panelbalas_x", 0);
		SaveLoadData.loadInt ("ui_panelbalas_y", 0);
		SaveLoadData.loadInt ("btn_right_x", 0);
		SaveLoadData.loadInt ("btn_right_y", 0);
		SaveLoadData.loadInt ("btn_left_x", 0);
		SaveLoadData.loadInt ("btn_left_y", 0);
		SaveLoadData.loadInt ("btn_slider_x", 0);
		SaveLoadData.loadInt ("btn_slider_y", 0);
		SaveLoadData.loadInt ("btn_pause_x", 0);
		SaveLoadData.loadInt ("btn_pause_y", 0);
		// The email key is read as a string, since it was saved as the text of an integer.
		SaveLoadData.loadString ("email", string.Empty);
		
	}

}
