/*
 * Runs the level-creation window, where the player picks a map from a toggle group, a difficulty
 * mode, a helicopter flag and a name, and create_level turns those choices into an empty local
 * mission. Start puts the localized placeholder into the name input, locks map buttons for regions
 * not yet unlocked, finds the scene's ServerMapsRequest and restores the tutorial preference from
 * PlayerPrefs. Each private handler changes one choice and ends in check_can_create, which
 * switches the create button's collider. Picking a map also resets the mode from the map index, so
 * it overrides any difficulty chosen before it.
 */
using UnityEngine;
using System;

public class ui_create_level : MonoBehaviour 
{
	public ServerMapsRequest servermapsrequest;
	public string levelname;
	public int helicopter=0;
	public GameObject btn_helicopter_si;
	public GameObject btn_helicopter_no;

	public tk2dUITextInput textinput;
	public tk2dUIToggleButtonGroup map_toggle;
	public tk2dTextMesh mode_text;
	/// <summary>
	/// Kept between 1 and 4 by mode_up and mode_down, which gives dificultadfinal a range of 50 to
	/// 200.
	/// </summary>
	public int mode_ID_selected=1;
	private bool hidetutorial=false;
	public int dificultadfinal=50;

	public Collider[] colliders_button_maps;
	public GameObject[] candados;
	/// <summary>
	/// -1 means no map is chosen yet. While it stays -1, check_can_create keeps the create button's
	/// collider off.
	/// </summary>
	public int map_ID_selected=-1;

	public tk2dSlicedSprite bnt_create_sprite;

	public GameObject showtut_on;
	public GameObject showtut_off;

	void Start () 
	{
		textinput.emptyDisplayLabel.text=LoadLanguage.gettext("Type Here")+"...";
		textinput.emptyDisplayText=LoadLanguage.gettext("Type Here")+"...";
		textinput.emptyDisplayLabel.Commit();
		check_maps_candados();
		DeadHunter.is_ui_window_opened=true;
		servermapsrequest=GameObject.FindObjectOfType<ServerMapsRequest>();
		check_can_create();
		update_mode();
		
		// A stored 1 hides the tutorial. A missing key reads as 0, so the tutorial shows.
		if (PlayerPrefs.GetInt("hidetutEditor",0)==1) hidetutorial=true; else hidetutorial=false;
		check_show_tutorial();		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// Flips the flag and saves it right away, so the next Start restores the same choice. It then
	/// refreshes the on and off indicators.
	/// </summary>
	private void update_show_tutorial()
	{
		if (hidetutorial)
		{
			hidetutorial=false;
			PlayerPrefs.SetInt("hidetutEditor",0);
		}
		else
		{
			hidetutorial=true;
			PlayerPrefs.SetInt("hidetutEditor",1);
		}
		check_show_tutorial();
	}
	private void check_show_tutorial()
	{
		if (hidetutorial)
		{
			showtut_on.SetActive(false);
			showtut_off.SetActive(true);
		}
		else
		{
			showtut_on.SetActive(true);
			showtut_off.SetActive(false);
		}
	}
	/// <summary>
	/// Alternates between 0 and 1. The value goes as an int into the new mission and the metrics
	/// call, and the si and no buttons mirror it.
	/// </summary>
	private void change_helicopter()
	{
		if (helicopter==0){
		    helicopter=1;
			btn_helicopter_si.SetActive(true);
			btn_helicopter_no.SetActive(false);}
		else
		{
			helicopter=0;
			btn_helicopter_si.SetActive(false);
			btn_helicopter_no.SetActive(true);
			
		}
		
	}
	private void mode_up()
	{
		mode_ID_selected=Mathf.Min(4,mode_ID_selected+1);
		update_mode();
	}
	private void mode_down()
	{
		mode_ID_selected=Mathf.Max(1,mode_ID_selected-1);
		update_mode();
	}
	private void update_mode()
	{
		// Difficulty is the mode times 50, so mode 3 gives 150. A mode outside 1 to 4 still sets
		// the difficulty but leaves the label text unchanged.
		dificultadfinal=mode_ID_selected*50;
		switch(mode_ID_selected)
		{
		case 1: 
			mode_text.text=LoadLanguage.gettext("EASY");
			break;
		case 2: 
			mode_text.text=LoadLanguage.gettext("MEDIUM");
			break;
		case 3: 
			mode_text.text=LoadLanguage.gettext("HARD");
			break;
		case 4: 
			mode_text.text=LoadLanguage.gettext("EXTREME");
			break;

		}
		// tk2d text meshes only rebuild their geometry on Commit, so text changes stay invisible
		// without it.
		mode_text.Commit();
		Debug.Log("DIFICULTAD (POWER): "+dificultadfinal);

		check_can_create();
	}
	private void update_map()
	{
		// SelectedIndex is zero-based and is stored as it is. create_level adds 1 to get the map
		// ID.
		map_ID_selected=map_toggle.SelectedIndex;
		check_can_create();

		// The map index sets a default mode: index 0 gives 1 (EASY), index 2 gives 3 (HARD), and
		// index 5 is clamped to 4.
		mode_ID_selected=Mathf.Max(1,Mathf.Min(4,map_ID_selected+1));
		update_mode();
	}
	private void update_levelname()
	{
		Debug.Log("textinput:"+textinput.inputLabel.text);
		levelname=textinput.inputLabel.text;
		check_can_create();
	}

	/// <summary>
	/// Enables the button when mode, map and name are all set. Otherwise the collider follows the
	/// map choice alone, so a blank name still allows creating, and create_level then fills in a
	/// default name.
	/// </summary>
	private void check_can_create()
	{
		if (mode_ID_selected>-1 && map_ID_selected>-1 && levelname!=string.Empty)
		{
			bnt_create_sprite.color=new Color(0xff/255.0f,0xff/255.0f,0xff/255.0f,0xff/255.0f);
			bnt_create_sprite.gameObject.collider.enabled=true;
		}
		else{
			bnt_create_sprite.color=new Color(0xff/255.0f,0xff/255.0f,0xff/255.0f,0xff/255.0f);
			bnt_create_sprite.gameObject.collider.enabled=map_ID_selected>-1;
		}
	}

	/// <summary>
	/// Region r, counted from 0, reads the save key region_unlocked_(r+1). If that region is
	/// unlocked or editorplus holds Z, its button is enabled and its padlock hidden. Regions past
	/// the end of colliders_button_maps are skipped, and candados needs at least as many entries.
	/// </summary>
	private void check_maps_candados()
	{
		string editorplus= PlayerPrefs.GetString("editorplus","A");
		for(int r=0;r<DeadHunter.numero_regiones;r++)
		{
			int considerated=SaveLoadData.loadInt("region_unlocked_"+(r+1),0);

			if (considerated==1 || editorplus=="Z")
			
				{
				if (r<colliders_button_maps.Length)
				{
				    colliders_button_maps[r].enabled=true;
					candados[r].SetActive(false);
				}
			}

			else
			{
				if (r<colliders_button_maps.Length)
				{
				    colliders_button_maps[r].enabled=false;
					candados[r].SetActive(true);
				}
			}
		}
		// The first map is always open, whatever the save data says.
		colliders_button_maps[0].enabled=true;
		candados[0].SetActive(false);


	}


	private void create_level()
	{
		levelname=textinput.inputLabel.text;
		if (levelname==string.Empty) levelname=LoadLanguage.gettext("MY MISSION");

		int mapID=map_ID_selected+1;

		string devicecode=SystemInfo.deviceUniqueIdentifier;
		// Keeps only the first 5 characters of the device identifier.
		if (devicecode.Length>5) devicecode=devicecode.Substring(0,5);
		// The counter is saved before it is used, so each call gets a new number even if the rest
		// fails.
		int countermaps=PlayerPrefs.GetInt("localcountermap",0)+1;
		PlayerPrefs.SetInt("localcountermap",countermaps);
		// Pads to three digits: 7 becomes "007", 42 becomes "042" and 123 stays "123". The code is
		// counter plus device prefix, for example "007" + "XXXXX".
		string contadormapcode=countermaps+"";if (countermaps<10) contadormapcode="00"+countermaps; else if (countermaps<100) contadormapcode="0"+countermaps;
		string code=contadormapcode+""+devicecode;
		
		
		Debug.Log("create local mission. name:"+levelname+"    map:"+mapID+"   difficult:"+dificultadfinal);
		ServerMaps.create_empty_local_mision(code,devicecode,levelname,mapID,dificultadfinal,helicopter);

		// This counter is separate from localcountermap and only tallies how many levels were
		// created.
		int creados=PlayerPrefs.GetInt("mapcreados",0);
		PlayerPrefs.SetInt("mapcreados",creados+1);

		Metricas.flurry_logCreateLevelEditor(mapID,helicopter);

		// Only runs if Start found a ServerMapsRequest.
		if (servermapsrequest) servermapsrequest.create_new_local_mission();

	}

	private void share_level()
	{

	}

	private void close_ui()
	{
		// The shared open-window flag is cleared before the window is destroyed.
		DeadHunter.is_ui_window_opened=false;
		GameObject.Destroy(this.gameObject);
	}
}
