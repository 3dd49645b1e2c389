/*
 * Applies a push-notification gift when the panel starts, and pays it out or changes scene when
 * the panel closes. Start reads DeadHunter.PUSH_GIFT and shows the matching panel. It then does
 * one of three things: records a coin or gold amount, unlocks weapon 2, or starts a ten-minute
 * double-coins or weapon-24 period. For a timed period, the end time goes to PlayerPrefs and to
 * installappoxee_date. During either timed period, counterdown runs every second to show the time
 * left. close credits any recorded amount and loads a scene for the weapon gifts.
 */
using UnityEngine;

public class AppoxeeRewardUI : MonoBehaviour {
	
	public GameObject premio_type1;
	public GameObject premio_type2;
	public GameObject premio_type3;
	public GameObject premio_type4;
	public GameObject gold_icon;
	public GameObject money_icon;
	public tk2dTextMesh premio_type1_text;
	public tk2dTextMesh premio_type2_counter_text;
	public tk2dTextMesh premio_type4_counter_text;
	
	/// <summary>
	/// End of the active timed reward, in the seconds given by ConvertTime.convert_seconds;
	/// counterdown subtracts the current time from it.
	/// </summary>
	private int installappoxee_date;
	
	/// <summary>
	/// Set only by a coin or gold gift; otherwise these stay zero and close skips the payout.
	/// </summary>
	private int dineropremio;
	private int goldpremio;
	
	/// <summary>
	/// Set by the matching gift in Start so close knows which scene to load.
	/// </summary>
	private bool m16free;
	private bool firestormfree;
	
	// Use this for initialization
	void Start () {
		Debug.Log("OPEN APPOXEE REWARD");
		switch(DeadHunter.PUSH_GIFT){
			case "doublecoins": 
				premio_type1.SetActive(false);
				premio_type2.SetActive(true);
				// The end time is now plus ten minutes, kept both in PlayerPrefs and in the field
				// the countdown reads.
				int doublecoins_date = (int)ConvertTime.convert_seconds (System.DateTime.Now.AddMinutes(10));
				PlayerPrefs.SetInt("appoxeedouble_datefin", doublecoins_date);
				
				DeadHunter.multiplier_coins= 2;
				
				installappoxee_date= doublecoins_date;
				
				// A zero delay makes the first tick run at once, so the timer shows before a
				// second passes.
				InvokeRepeating("counterdown", 0, 1);
			break;
			
			case "1000coins": 
				premio_type1.SetActive(true);
				premio_type2.SetActive(false);
				dineropremio = 1000;
				gold_icon.SetActive(false);
				money_icon.SetActive(true);
				premio_type1_text.text = "1000";
				premio_type1_text.Commit();
				break;
			
			case "2000coins": 
				premio_type1.SetActive(true);
				premio_type2.SetActive(false);
				dineropremio = 2000;
				gold_icon.SetActive(false);
				money_icon.SetActive(true);
				premio_type1_text.text = "2000";
				premio_type1_text.Commit();
			break;
			
			case "5000coins": 
				premio_type1.SetActive(true);
				premio_type2.SetActive(false);
				dineropremio = 5000;
				gold_icon.SetActive(false);
				money_icon.SetActive(true);
				premio_type1_text.text = "5000";
				premio_type1_text.Commit();
			break;
			
			case "10gold": 
				premio_type1.SetActive(true);
				premio_type2.SetActive(false);
				goldpremio = 10;
				gold_icon.SetActive(true);
				money_icon.SetActive(false);
				premio_type1_text.text = "10";
				premio_type1_text.Commit();
			break;
			
			case "m16free": 
				premio_type1.SetActive(true);
				premio_type2.SetActive(false);
				premio_type3.SetActive(true);
				premio_type4.SetActive(false);
				
				// Weapon 2 is stored as unlocked and as the secondary weapon, and the static field
				// is updated to match.
				SaveLoadData.saveInt ("id_arma_secundaria", 2);
				SaveLoadData.saveInt ("weapon_2_unlocked", 1);
				WeaponsManager.id_arma_secundaria = 2;	
				m16free = true;
			break;
			
			case "firestorm10min":
				premio_type1.SetActive(false);
				premio_type2.SetActive(false);
				premio_type3.SetActive(false);
				premio_type4.SetActive(true);
				
				int firestormfded = (int)ConvertTime.convert_seconds (System.DateTime.Now.AddMinutes(10));
				PlayerPrefs.SetInt("appoxeefirestorm_datefin",firestormfded);
				
				installappoxee_date= firestormfded;
				
				// The current primary weapon is kept under lastweaponprimaria before it is
				// overwritten with 24.
				int lastwp_id = SaveLoadData.loadInt ("id_arma_primaria", 0);
				SaveLoadData.saveInt ("lastweaponprimaria", lastwp_id);
				
				SaveLoadData.saveInt ("id_arma_primaria", 24);
				SaveLoadData.saveInt ("id_arma_selected", 24);
				//save pre status firestorm
				SaveLoadData.saveInt("pre_status_weapon_24_power", SaveLoadData.loadInt("status_weapon_24_power",0));
				// These backups must be taken before the four stats are set to 4 below, or they
				// would copy the upgraded values.
				SaveLoadData.saveInt("pre_status_weapon_24_stability", SaveLoadData.loadInt("status_weapon_24_stability",0));
				SaveLoadData.saveInt("pre_status_weapon_24_capacity", SaveLoadData.loadInt("status_weapon_24_capacity",0));
				SaveLoadData.saveInt("pre_status_weapon_24_zoom", SaveLoadData.loadInt("status_weapon_24_zoom",0));
				
				
				
				/*weapon stats full upgraded - temporary fully stats*/
				string WeaponStatusPower = "status_weapon_24_power";
				string WeaponStatusStability = "status_weapon_24_stability";
				string WeaponStatusCapacity = "status_weapon_24_capacity";
				string WeaponStatusZoom = "status_weapon_24_zoom";
		
				SaveLoadData.saveInt(WeaponStatusPower, 4, true);
				SaveLoadData.saveInt(WeaponStatusStability, 4, true);
				SaveLoadData.saveInt(WeaponStatusCapacity, 4, true);
				SaveLoadData.saveInt(WeaponStatusZoom, 4, true);
				
				firestormfree = true;
				
				InvokeRepeating("counterdown", 0, 1);
			break;
		}
		// Runs for every gift, including one that matches no case, so the gift is consumed and not
		// applied again.
		DeadHunter.PUSH_active = false;
	 	DeadHunter.PUSH_GIFT = string.Empty;	
	}
	
	private void counterdown(){
		
		// Seconds left; for example, 605 gives hours 0, mins 10 and secs 5, shown as 0:10:05.
		int EL_ctime= installappoxee_date - (int)ConvertTime.convert_seconds (System.DateTime.Now);
		
		int hours = EL_ctime / 3600;
        int timeleft = EL_ctime % 3600;
        int mins = timeleft / 60;
		timeleft %= 60;
        int secs = timeleft;
				
		string secs_string = secs>9 ? ""+secs : "0"+secs;
		// Once the end time has passed, negative minutes are shown as 0.
		mins = mins<=0 ? 0 : mins;
        string mins_string = mins>9 ? ""+mins : "0"+mins;
		
		// Only the double-coins case activates premio_type2, so the weapon-24 countdown writes to
		// the premio_type4 text instead.
		if(premio_type2.activeSelf){
			premio_type2_counter_text.text = ""+hours+":"+mins_string+":"+secs_string;
			premio_type2_counter_text.Commit();
		}else{
			premio_type4_counter_text.text = ""+hours+":"+mins_string+":"+secs_string;
			premio_type4_counter_text.Commit();
		}
		
	}
	
	
	// Update is called once per frame
	void Update () {
	
	
	
	}
	
	private void close(){
		
		if(dineropremio > 0){
			moneycontrol script_moneycontrol = FindObjectOfType(typeof(moneycontrol)) as moneycontrol;
			
			// If no moneycontrol exists in the scene, the coins are not added; the gold branch
			// below behaves the same way.
			if(script_moneycontrol) script_moneycontrol.sumacoins(dineropremio, true);
		}
		
		if(goldpremio > 0){
			goldcontrol script_goldcontrol = FindObjectOfType(typeof(goldcontrol)) as goldcontrol;
			
			if(script_goldcontrol) script_goldcontrol.sumacoins(goldpremio, true);
		}
		
		// The m16 gift opens the tienda scene with weapon 2 chosen in the shop.
		if(m16free){
			//set tab shop to show weapon
			DeadHunter.is_ui_window_opened = false;
			DeadHunter.shop_show_id_weapon = 2; // m16
			Application.LoadLevel("tienda");
		}
		
		// The weapon-24 gift returns to the main scene.
		if(firestormfree){
			Application.LoadLevel("main");
		}
		
		this.gameObject.SetActive(false);
	}
}
