/*
 * Refreshes one mission-selection box from its public fields and from static game state:
 * update_button sets its colours, visible parts, caption text and sprite. Those fields must be set
 * before the call, because every branch reads them. Type 4 boxes are daily missions, unlocked
 * after a number of games played since a stored mark. Type 3 boxes take a secondary-mission
 * caption. updatingTime shows a countdown and calls update_button again once the daily wait has
 * passed.
 */
using UnityEngine;
using System;

public class btn_missionbox : MonoBehaviour {
	
	public bool button_blocked;
	public bool button_selected;
	public int number_region;
	public int type_mission;
	public int number_mission;
	public int number_total_missions;
	
	public tk2dSpriteCollectionData tk2dcollectiondata;
	public tk2dSprite btn_box_sprite;
	public tk2dSprite btn_box_highlighted_sprite;
	public GameObject btn_description;
	public tk2dTextMesh text_description;
	public tk2dTextMesh tipo_misionsecundaria;
	public tk2dTextMesh btn_actual_mission_number;	
	public GameObject blocked_object;
	public GameObject selected_object;

	public int[] sprite_id; 
    public bool change_sprite_zombie;
    public int[] sprite_id_zombies;
    public tk2dTextMesh zombienametext;
	
	/// <summary>
	/// Alpha used for the dimmed text of a completed mission.
	/// </summary>
	private byte alphavalue = 70;
	public Color32 color_blocked = new Color32(255, 255, 255, 90);
	public Color32 color_selected = new Color32(255, 255, 255, 255);
	public Color32 color_not_selected = new Color32(197, 197, 197, 255);
	public Color32 color_text_not_selected = new Color32(255, 255, 255, 70);
	public tk2dTextMesh contador_tiempo;
	private int last_date;
	public int horas_last_played;
	public bool couldplay = false;
	public int tipo_de_mision_secundaria = 0;
	
	// Use this for initialization
	void Start () {}
	
	
	// Update is called once per frame
	void Update () { }
	public void update_button(){
        Debug.Log("+++ Btn_MissionBox,Num== " + number_mission);

        // This flag is written on every refresh of a mission 3 box, even when it is blocked.
        if(number_mission== 3){
            PlayerPrefs.SetInt("HAS_PASS_LEVEL_3", 1);
        }
		if (type_mission == 4) {
            if (!button_blocked)
            {
                // The availability flag is stored per region, so once it is set the daily box
                // stays open across refreshes.
                couldplay = SaveLoadData.loadInt("couldplay_daily_" + number_region) == 1 ? true : false;
                int partidas_jugadas = SaveLoadData.loadInt("partidasjugadas_" + LoadMission.mission_map);
                int last_partidas_jugadas = SaveLoadData.loadInt("last_partidasjugadas_" + LoadMission.mission_map);
                // Games still needed is the multiple minus the games played since the last mark.
                // For example, a multiple of 5 with 12 played and a mark at 9 gives 5 - 3 = 2.
                int partidasCalculadas = (DeadHunter.partidas_multiplo_daily_weapons - (partidas_jugadas - last_partidas_jugadas));
                // Reaching zero or below unlocks the box and saves the flag, so later counts no
                // longer matter.
                if (partidasCalculadas <= 0 && !couldplay)
                { 
                    couldplay = true;
                    SaveLoadData.saveInt("couldplay_daily_" + number_region, 1);
                }
				if(!couldplay)
				{
					// A daily box that is not available cannot stay selected.
					button_selected = false;
                    contador_tiempo.text = LoadLanguage.gettext("Available in") + " " + partidasCalculadas + " "+ LoadLanguage.gettext("missions");
					contador_tiempo.Commit();
				}
				else
				{
                    contador_tiempo.text =  LoadLanguage.gettext("Available Now");
					contador_tiempo.Commit();
				}
            }
            else
            {
                // A blocked daily box shows no counter.
                contador_tiempo.text = "";
                contador_tiempo.Commit();
            }
			
		}
		if (type_mission == 3 && !button_blocked){
			// The secondary type is looked up per region and mission. Only the values 0 to 3
			// change the caption; any other value leaves the previous text in place.
			tipo_de_mision_secundaria = LoadMission.tipo3_mision_secundaria(number_region,3,number_mission);
			Debug.Log("tiop miosino secundaria:"+tipo_de_mision_secundaria);
		if(tipo_de_mision_secundaria==0){	
                text_description.text = LoadLanguage.gettext("WHERE ARE THE ZOMBIES");
	            text_description.Commit();			
		}
		else if(tipo_de_mision_secundaria==1){	
                text_description.text = LoadLanguage.gettext("HELICOPTER");
	            text_description.Commit();	
		}else if(tipo_de_mision_secundaria==2){
				text_description.text = LoadLanguage.gettext("PARTY ZOMBIE");
	            text_description.Commit();	
		}else if(tipo_de_mision_secundaria==3){
				text_description.text = LoadLanguage.gettext("SPEEDY ZOMBIE");
	            text_description.Commit();	
		}
		
		}
			
		// A blocked box hides its description and clears the mission number.
		if (button_blocked) {
			selected_object.SetActive (false);
			btn_box_sprite.color = color_blocked;
			blocked_object.SetActive (true);
			btn_description.SetActive (false);
		    btn_actual_mission_number.text = "";
			btn_actual_mission_number.Commit();
			
		} else {
			if (button_selected) {
				selected_object.SetActive (true);
				btn_box_sprite.color = color_selected;
				blocked_object.SetActive (false);
				btn_description.SetActive (true);
				// Selected boxes use gradient 7 and unselected ones use 5, both here and on the
				// secondary-type label.
				text_description.color = new Color32 (255, 255, 255, 255);
				text_description.textureGradient = 7;	
				btn_actual_mission_number.color = new Color32 (255, 255, 255, 255);
				btn_actual_mission_number.text = number_mission + "/" + number_total_missions;
				btn_actual_mission_number.Commit();
					// The label is optional; Unity's object test skips it when it is not assigned.
					if(tipo_misionsecundaria){
						tipo_misionsecundaria.color = new Color32 (255, 255, 255, 255);
						tipo_misionsecundaria.textureGradient = 7;	
													}
			} else {
				
				// The mission matching the last completed level is dimmed to alpha 70 and shows
				// the localized COMPLETED text instead of its number.
				if (number_mission == DeadHunter.nivel_id_completado){
					selected_object.SetActive (false);
					btn_box_sprite.color = color_not_selected;
					blocked_object.SetActive (false);
					btn_description.SetActive (true);
					text_description.color = new Color32 (255, 255, 255, alphavalue);
					text_description.textureGradient = 5;
					btn_actual_mission_number.color = new Color32 (255, 255, 255, alphavalue);
			        btn_actual_mission_number.text =LoadLanguage.gettext("COMPLETED");
			        btn_actual_mission_number.Commit();
				}
				else {
					selected_object.SetActive (false);
					btn_box_sprite.color = color_not_selected;
					blocked_object.SetActive (false);
					btn_description.SetActive (true);
					text_description.color = new Color32 (255, 255, 255, 255);
					text_description.textureGradient = 5;
					btn_actual_mission_number.color = new Color32 (220, 220, 220, 200);
			        btn_actual_mission_number.text = number_mission + "/" + number_total_missions;
			        btn_actual_mission_number.Commit();
					if(tipo_misionsecundaria){
						tipo_misionsecundaria.color = new Color32 (255, 255, 255, 255);
						tipo_misionsecundaria.textureGradient = 5;
					}
				}
			}
		}
		// Commit applies the colour and gradient set above. The loop then copies the final colour
		// to every text mesh under the description; GetComponentsInChildren also returns
		// text_description itself.
		text_description.Commit();
		tk2dTextMesh[] ttmList = text_description.GetComponentsInChildren<tk2dTextMesh>();
        foreach (tk2dTextMesh ttm in ttmList)
            ttm.color = text_description.color;
		
        tk2dcollectiondata = btn_box_sprite.Collection;
        if (!change_sprite_zombie)
        {
            // Region 2 with mission type 3 gives the name btn_missions_2_3, used for both the
            // normal and the highlighted sprite.
            string sprite_name = "btn_missions_" + number_region + "_" + type_mission;
            btn_box_sprite.spriteId = tk2dcollectiondata.GetSpriteIdByName(sprite_name);
            btn_box_highlighted_sprite.spriteId = tk2dcollectiondata.GetSpriteIdByName(sprite_name);
        }else
        {

            // The special zombie list is read 1-based by mission number. Besides the sprite, this
            // branch also sets the zombie allowed in the room.
            if (number_mission != 0 && LoadMission.special_zombies_ID.Count>0) {
                Debug.Log("boton zombie:  " + number_mission + " -  " + LoadMission.special_zombies_ID.Count);

                // 99 stands for the last entry: with 4 ids it becomes 4 and reads index 3.
                // number_mission keeps the new value afterwards, so later refreshes show 4.
                if (number_mission == 99)
                    number_mission = LoadMission.special_zombies_ID.Count;
                string sprite_name = "btn_missions_z_"+LoadMission.special_zombies_ID[number_mission - 1];
                DeadHunter.zombie_permitted_inRoom = LoadMission.special_zombies_ID[number_mission - 1];

                // Here the id is looked up through the sprite's own current collection rather than
                // tk2dcollectiondata.
                btn_box_sprite.spriteId = btn_box_sprite.GetSpriteIdByName(sprite_name);
                btn_box_highlighted_sprite.spriteId = btn_box_sprite.GetSpriteIdByName(sprite_name);
                zombienametext.text = ZombiesNames.NombreDelZombie(LoadMission.special_zombies_ID[number_mission-1]);
                zombienametext.Commit();
            }else if (LoadMission.special_zombies_ID.Count > 0){
                // This reads element 0, so it runs only when the special zombie list has entries.
                string sprite_name = "btn_missions_z_"+LoadMission.special_zombies_ID[0];
                btn_box_sprite.spriteId = btn_box_sprite.GetSpriteIdByName(sprite_name);
                btn_box_highlighted_sprite.spriteId = btn_box_sprite.GetSpriteIdByName(sprite_name);
            }
        
        }
	}
	
	void updatingTime(){
		
		// Remaining time is secondsNextDaily minus the seconds elapsed since last_date. For
		// example, 86400 - 3700 = 82700 shows 22:58:20.
		long Now_date = convert_seconds(System.DateTime.Now);
		long difference = Now_date - last_date;
		long faltan2 = DeadHunter.secondsNextDaily - (Now_date - last_date);
		int horas = (int)faltan2 /3600;
		int minutes = (int)(faltan2 % 3600 ) / 60;
		int seconds = (int)(faltan2 % 3600 ) % 60;
		
		// Seconds are padded to two digits; minutes are not, so five minutes shows as 5.
		string seconds_shows = (seconds > 9) ? string.Concat(string.Empty, seconds) : "0"+seconds;
		// A negative remainder can give negative minutes, which are shown as 0.
		minutes = (minutes <= 0) ? 0 : minutes;

        contador_tiempo.text = LoadLanguage.gettext("Available in") + " " + horas + ":" + minutes + ":" + seconds_shows;
		contador_tiempo.Commit();
		
		// Once the wait has passed, the new time mark and the availability flag are saved, and the
		// box refreshes itself.
		if (difference > DeadHunter.secondsNextDaily) {
			SaveLoadData.saveInt("last_daily_" + number_region, (int)ConvertTime.convert_seconds(System.DateTime.Now));
			SaveLoadData.saveInt("couldplay_daily_" + number_region, 1);
			update_button();
		} 
	}
	
	
	/// <summary>
	/// Counts whole seconds from 1970-01-01 00:00 to mytime and drops fractions. With DateTime.Now
	/// this is local wall-clock time, not UTC.
	/// </summary>
	long convert_seconds(DateTime mytime) {
		
		DateTime origin = new DateTime(1970, 01, 01, 00, 00, 00, 000);
		TimeSpan diff = mytime - origin;
		
		
		return  (long)diff.Days*86400 + (long)diff.Hours*3600 + (long)diff.Minutes*60 + (long)diff.Seconds;
	}
}
