/*
 * Keeps the whole mission state of the game in static fields, so every scene and script reads the
 * same values. check_available_regions and load_regions_names list the playable regions and their
 * titles. busca_misiones_existentes probes which mission numbers exist for each of the four
 * mission types on a map and loads the saved unlock progress. carga_mision parses one
 * semicolon-separated mission text into the mission_* and per-person fields. unlock_next_mission
 * then advances and saves progress using the mission_type, mission_map and unblock_next_type left
 * by those calls and the lists built by busca_misiones_existentes. Files come from an asset
 * bundle, Resources, or .txt files under SaveMissions.filepath, depending on DeadHunter flags.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Start and Update are empty; callers use only the static members, so nothing depends on an
/// instance being in the scene.
/// </summary>
public class LoadMission : MonoBehaviour
{
	/// <summary>
	/// Filled by load_regions_names, one entry per line of the region_names resource; stays null
	/// until that call finds the resource.
	/// </summary>
	public static List<string> maps_titles; //nombres de los mapas o escenarios

	/// <summary>
	/// Region numbers from 0 to 9 for which existeregion found mission 1 of type 1; rebuilt from
	/// empty on each check_available_regions call.
	/// </summary>
	public static List<int> available_regions;
	/// <summary>
	/// Mission numbers (0 to 60) found for each type on mission_map, added in increasing order by
	/// busca_misiones_existentes; unlock_next_mission steps through them by position.
	/// </summary>
	public static List<int> ids_type_mission_1; //listas de mizzion de cada tipo que hay
	public static List<int> ids_type_mission_2;
	public static List<int> ids_type_mission_3;
	public static List<int> ids_type_mission_4;

	//last variables
	public static int last_map_played;
	public static int last_type_mission_played;
	public static int last_number_mission_played;
	public static int last_mission_completado_played;
	//last_selected_mission
	public static int last_type_mission_selected;
	public static int last_mission_number_selected;
	//last_mission_unblocked
	public static int last_mission_1_unblocked = 0; 
	public static int last_mission_2_unblocked = 0;
	public static int last_mission_3_unblocked = 0;
	public static int last_mission_4_unblocked = 0;

	public static string actual_map_title = string.Empty;//para saber que titulo es el mapa

	//map automatico
	public static string internalfilename;

	public static string localfilename = string.Empty;

	public static string localuserid;

	/// <summary>
	/// The mission fields below are reset at the start of carga_mision, so any value missing from
	/// the file stays at zero or empty.
	/// </summary>
	public static int mission_map = 0; //mapa
	public static int mission_id = 0;
	public static int mission_type = 0;
	public static int number_mission = 0;
	public static string mission_daytext;
	public static string mission_description;
	public static int mission_reward = 0;

	public static float mission_recomended_power = 0;
	public static float mission_recomended_stability = 0;
	public static float mission_recomended_zoom = 0;
	public static int mission_recomended_capacity = 0;
	public static float mission_recomended_infrared = 0;
	public static int mission_recomended_obligatorio = 0;
	public static int mission_recomended_weapon = 0; //recomendadox



	public static int mission_zombies_objetive = 0;
	public static int mission_id_superzombie = 0;
	public static int human_died_permitted = 0;
	public static int unblock_next_type = 0;
	public static int unblock_next_map = 0;
	public static string scenename;
	public static string weather;
	public static float initialposXoffset = 0;
	/// <summary>
	/// At most one id per type-2 mission file, added by busca_misiones_existentes; carga_mision
	/// does not reset it.
	/// </summary>
	public static List<int> special_zombies_ID;
	public static Vector3 initialrotation = new Vector3(0, 0, 0);
	/// <summary>
	/// Parallel lists with one entry per person row (row 3 onward) of the mission file; index k in
	/// each list describes the same person.
	/// </summary>
	public static List<int> person_initial_position;
	public static List<int> person_objetive_position;
	public static List<int> waypoint_intermedio_1;
	public static List<int> waypoint_intermedio_2;
	public static List<int> waypoint_intermedio_3;
	public static List<float> person_initial_rotation;
	public static List<int> person_type_human;
	public static List<int> person_initial_animation_id;
	public static List<int> person_cuerpo;
	public static List<int> is_objetive;
	
	public static List<float> initial_speed;
	public static List<float> start_to_up;
	public static List<float> start_to_walk;
	public static List<float> waittimes0;
	public static List<float> waittimes1;
	public static List<float> waittimes2;
	public static int SpawnPlayerID = 0;
	public static int helicopter = 0;
	public static int helicopterTime = 0;
	public static int CarPathId = 0;
	public static float aumento_rank = 0;
	/// <summary>
	/// Set only when row 2 of the mission file has more than 9 fields; otherwise carga_mision
	/// leaves them false and zero.
	/// </summary>
	public static bool armamento_especifico = false;
	public static int temporal_arma_cedida_id = 0;
	public static int temporal_level_power_arma_cedida = 0;
	public static int temporal_level_capacity_arma_cedida = 0;
	public static int temporal_level_stability_arma_cedida = 0;
	public static int temporal_level_zoom_arma_cedida = 0;

	// Use this for initialization
	void Start ()
	{

	
	}
	
	// Update is called once per frame
	void Update ()
	{




	}

	


	/// <summary>
	/// Needs mission_type and mission_map already set, either by carga_mision or by the loop in
	/// activar_mode_extreme. It also needs the list for that type filled by
	/// busca_misiones_existentes. Example for type 1: list [1,2,5] with last unlocked 2 gives
	/// IndexOf 1, then position 2, so 5 is saved. If the saved number is not in the list, IndexOf
	/// returns -1 and the first entry is chosen.
	/// </summary>
	public static void unlock_next_mission( )
	{
		//hacemos el unblock para la misión
		switch (mission_type) 
		{
			case 1: //liberamos la de la última misión y guardamos el last unlocked
				int last_index1 = ids_type_mission_1.IndexOf(last_mission_1_unblocked);
				int next_index1 = last_index1 + 1;
				if (next_index1 >= ids_type_mission_1.Count) 
				{
					// Past the end of the list, the value saved is DeadHunter.nivel_id_completado
					// instead of a list entry. The extreme modes wrap back to the first mission
					// instead.
					next_index1 = DeadHunter.nivel_id_completado; //ya ha completado las misiones diarias en el último nivel
					if (DeadHunter.MODE_EXTREME || DeadHunter.MODE_EXTREMEv2) //si es modo extremo vuelve a la primera
						next_index1 = ids_type_mission_1 [0];
				}
				else
					next_index1 = ids_type_mission_1[next_index1];
				
				SaveLoadData.saveInt("last_diary_day_unblocked_"+ mission_map.ToString() , next_index1); //siguiente misión diaria
				
				SaveLoadData.saveInt("last_type_mission_selected" + mission_map.ToString() , 1);//cambiamos a diaria
				
				// This key has no map suffix, so each call overwrites the value saved for any
				// other map.
				SaveLoadData.saveInt("last_mission_number_unblocked" , next_index1 ); //el siguiente numero
				break;
			
			case 2: //liberamos la de la última misión y guardamos el last unlocked

				int last_index2 = ids_type_mission_2.IndexOf(last_mission_2_unblocked);
				int next_index2 = last_index2 + 1;
				// Type 2 works like type 1 but has no extreme-mode wrap.
				if (next_index2 >= ids_type_mission_2.Count) next_index2 = DeadHunter.nivel_id_completado; else next_index2 = ids_type_mission_2[next_index2];
				
				SaveLoadData.saveInt("last_zombie_day_unblocked_"+ mission_map.ToString() , next_index2);
				
				SaveLoadData.saveInt("last_type_mission_selected" + mission_map.ToString() , 2);//cambiamos a zombie
				
				SaveLoadData.saveInt("last_mission_number_unblocked" , next_index2 );
				break;
			
			case 3: //liberamos la de la última misión y guardamos el last unlocked

				int last_index3 = ids_type_mission_3.IndexOf(last_mission_3_unblocked);
				int next_index3 = last_index3 + 1;
				// Type 3 wraps to its first mission and counts each wrap per map in PlayerPrefs.
				// carga_mision reads this count back to raise the recommended power of type-3
				// missions.
				if (next_index3 >= ids_type_mission_3.Count) 
				{
					next_index3 = ids_type_mission_3[0];
					int vueltas = PlayerPrefs.GetInt("vueltas"+mission_map.ToString() , 0);
					PlayerPrefs.SetInt("vueltas"+mission_map.ToString() ,vueltas+1 );
					//si pasamos del último, comenzamos otra vez 
				}
				else 
					next_index3=ids_type_mission_3[next_index3];
				
				
				SaveLoadData.saveInt("last_special_day_unblocked_"+ mission_map.ToString() , next_index3);
				
				SaveLoadData.saveInt("last_type_mission_selected" + mission_map.ToString() , 3); //cambiamos a special
				
				SaveLoadData.saveInt("last_mission_number_unblocked" , next_index3 );
				break;
			
			case 4:
				int last_index4 = ids_type_mission_4.IndexOf(last_mission_4_unblocked);
				int next_index4 = last_index4 + 1;
				// Type 4 wraps to its first mission without counting the wrap.
				if (next_index4 >= ids_type_mission_4.Count) 
					next_index4 = ids_type_mission_4[0]; else next_index4 = ids_type_mission_4[next_index4];

				
				SaveLoadData.saveInt("last_daily_day_unblocked_"+ mission_map.ToString() , next_index4);
				
				SaveLoadData.saveInt("last_type_mission_selected" + mission_map.ToString() , 4);
				
				SaveLoadData.saveInt("last_mission_number_unblocked" , next_index4 );
				

				break;
		}


		//Desbloquear otro nivel
		if (unblock_next_type==2) SaveLoadData.saveInt("last_zombie_day_unblocked_"+ mission_map.ToString() , 1);
		// Unlocking a new type sets that type's saved mission number on this map to 1, overwriting
		// earlier progress for it. Type 2 is handled the same way on the line above.
		if (unblock_next_type==3) SaveLoadData.saveInt("last_special_day_unblocked_"+ mission_map.ToString() , 1);
		if (unblock_next_type==4)
		{
			SaveLoadData.saveInt("last_daily_day_unblocked_"+ mission_map.ToString() , 1);
			SaveLoadData.saveInt("couldplay_daily_"+ mission_map.ToString() ,1);//que pudiera jugar la misión diaria
			// Type 4 also marks the daily mission as playable and records the current time,
			// converted to seconds by ConvertTime.convert_seconds.
			SaveLoadData.saveInt("last_daily_"+ mission_map.ToString() , (int)ConvertTime.convert_seconds(System.DateTime.Now) );
		}
		// activar_mode_extreme sets mission_map, mission_type and unblock_next_type itself while
		// it loops over the regions. Resetting unblock_next_type to 0 afterwards makes the code
		// below store mission_type, which that loop leaves at 1.
		if (unblock_next_type==99)
		{
			activar_mode_extreme(false);
			unblock_next_type=0;
			DeadHunter.show_MODE_EXTREME = true;
		}
		if (unblock_next_type==999)
		{
			activar_mode_extreme(true);
			unblock_next_type=0;
			DeadHunter.show_MODE_EXTREME = true;
		}

		// When no new type was unlocked, the current mission_type is stored. When a new type was
		// unlocked, the value is first that type and is then overwritten with 1. The new type
		// itself goes to new_type_unblocked.
		int type_unblock = unblock_next_type;
		if (unblock_next_type==0) type_unblock = mission_type;
		SaveLoadData.saveInt("last_type_mission_unblocked", type_unblock);
		if (unblock_next_type!=0) SaveLoadData.saveInt("last_type_mission_unblocked",1);//diario

		if (unblock_next_type!=0) SaveLoadData.saveInt("new_type_unblocked",unblock_next_type );//nueva notificacioón
	}
	
	/// <summary>
	/// Reads the region_names text resource line by line into a new list. If the resource is
	/// missing, maps_titles keeps its earlier value.
	/// </summary>
	public static void load_regions_names()
	{
		string fullPath = "scenes/region_names";
	   	TextAsset momsTextFile=(TextAsset) Resources.Load(fullPath,typeof(TextAsset));

		if(momsTextFile)
		{
		   //Init the array of pieces.
			maps_titles = new List<string>();

		   //Convert to a list and populate with all the lines.
		   Stream TextStream = new MemoryStream(momsTextFile.bytes);
		   
		   StreamReader sr= new StreamReader(TextStream);
		   using (StreamReader readerw = sr)
		   {
				string line;
			    while ((line = readerw.ReadLine()) != null) 
				{
		           maps_titles.Add(line);
				}
		   }
		   
		   sr.Close();
		}

		
	}
	
	
	/// <summary>
	/// A region counts as present only if its mission 1 of type 1 exists. Example: selectedmap 3
	/// checks "scenes/3/1/mission_3_1_1" in Resources, or the same path plus ".txt" under
	/// SaveMissions.filepath. The asset bundle is not consulted here.
	/// </summary>
	public static bool existeregion(int selectedmap)
	{
		//comprobamos si hay algo, si no no cargamos
		bool existe = false;
		string scene_float=  "scenes/"  +selectedmap+"/1/mission_"+selectedmap+"_1_1";
		if (DeadHunter.MODE_LEVEL_LOADFROMRESOURCES)
		{
			TextAsset momsTextFile=(TextAsset) Resources.Load(scene_float,typeof(TextAsset));
			if (momsTextFile) existe=true;
			else existe=false;
		}
		else
		{
			string fullpath = SaveMissions.filepath + scene_float + ".txt";
			existe = File.Exists(fullpath);
		}

		return existe;
	}
	
	public static void check_available_regions()
	{
		available_regions= new List<int>();//para mostrar que regiones hay disponibles
		
		// Probes regions 0 to 9 inclusive. Region 0 can be listed here even though
		// busca_misiones_existentes ignores it.
		for (int j=0; j<10; j++)
		{
			//comprobamos si hay algo, si no no cargamos
			if (existeregion(j)) 
			{
				available_regions.Add(j);
			}
			else continue;
			
		}

	}

	
    /// <summary>
    /// Does nothing for map 0 or a map without mission 1 of type 1; existing lists and progress
    /// then stay as they were. Otherwise it sets mission_map and rebuilds all four lists and
    /// special_zombies_ID from empty.
    /// </summary>
    public static void busca_misiones_existentes(int selectedmap)
    {
		if (selectedmap != 0 && existeregion(selectedmap))
		{
			mission_map = selectedmap;
			//type1
			ids_type_mission_1 = new List<int>();
			ids_type_mission_2 = new List<int>();
			ids_type_mission_3 = new List<int>();
			ids_type_mission_4 = new List<int>();
			special_zombies_ID = new List<int>();

			AssetBundle cachedAssetBundle = AssetBundleManager.getAssetBundle();

			// Mission numbers 0 to 60 inclusive are probed for each type. Because j only
			// increases, every list comes out sorted.
			for (int j=0; j<61; j++)
			{
			//DIA
				string scene_float=  "scenes/"  +selectedmap+"/1/mission_"+selectedmap+"_1_"+j;
				if (DeadHunter.MODE_LEVEL_LOADFROMRESOURCES) 
				{
					//checkear si en el asset buindle viene esa misión
					bool asset_not_found = true;
					// The asset bundle is tried first when it is cached and
					// DeadHunter.FirstLoadFromAssetBundle is set. Resources is read only when the
					// bundle lacks the mission, so a number is never added twice.
					if (cachedAssetBundle && DeadHunter.FirstLoadFromAssetBundle)
					{
						string asset_name = "mission_"+selectedmap+"_1_"+j;
						TextAsset assetScene= cachedAssetBundle.Load(asset_name, typeof(TextAsset)) as TextAsset;

						if (assetScene)
						{
							UnityEngine.Debug.Log("encontrado Asset Bundle Mision:"+asset_name);
							ids_type_mission_1.Add(j);
							asset_not_found = false;
						}
					}

					if (asset_not_found)
					{
						TextAsset momsTextFile=(TextAsset) Resources.Load(scene_float,typeof(TextAsset));
						if (momsTextFile) 
						{
							ids_type_mission_1.Add(j);
						}
					}
				}
				else
				{
					string fullpath = SaveMissions.filepath + scene_float + ".txt";
					if (File.Exists(fullpath)) 
					{
						ids_type_mission_1.Add(j);
					}
				}

			//ZOMBIE
				string scene_string=  "scenes/"  +selectedmap+"/2/mission_"+selectedmap+"_2_"+j;
				if (DeadHunter.MODE_LEVEL_LOADFROMRESOURCES) 
				{
					//checkear si en el asset buindle viene esa misión
					bool asset_not_found = true;
					// assetScene is reassigned by Resources.Load whenever the bundle did not
					// supply the mission, so it is null when neither source has the file and the
					// parse below is skipped.
					TextAsset assetScene = new TextAsset();
					if (cachedAssetBundle && DeadHunter.FirstLoadFromAssetBundle)
					{
						string asset_name = "mission_"+selectedmap+"_2_"+j;
						assetScene= cachedAssetBundle.Load(asset_name, typeof(TextAsset)) as TextAsset;
						
						if (assetScene)
						{
							UnityEngine.Debug.Log("encontrado Asset Bundle Mision:"+asset_name);
							ids_type_mission_2.Add(j);
							asset_not_found = false;
						}
					}
					
					if (asset_not_found)
					{
						assetScene=(TextAsset) Resources.Load(scene_string,typeof(TextAsset));
						if (assetScene) ids_type_mission_2.Add(j);
					}

					if (assetScene)
					{
						//loadmission, recuperar special zombie para hacerle logro
						Stream TextStream = new MemoryStream(assetScene.bytes);
						StreamReader sr= new StreamReader(TextStream);
						using (StreamReader readerw = sr)
						{
							int z = 0;
							string line2;
							bool encontrado_special=false;
							while ((line2 = readerw.ReadLine()) != null) 
							{
							// Rows 0 to 2 are header rows. Field 17 of a person row is the value
							// carga_mision stores in person_cuerpo. Only the first value of 20 or
							// more in each file is recorded. Example: rows with 5, 21, 24 add only
							// 21.
							if (z>=3)
							{
							string[] lineData = line2.Split(";"[0]);
							int zombie_type = int.Parse(lineData[17]);//MAP 17 0-19    20:zombicdoberman    21:zombiecorredor    level:22.3    23:zombie ciudad    24:zombi

							if (zombie_type >= 20 && !encontrado_special) 
							{
								special_zombies_ID.Add(zombie_type);
									Debug.Log("special_zombie: "+zombie_type);
								encontrado_special = true;
							}
							}
							z++;
							}
							sr.Close();
						}

						TextStream.Close();
					}
				}
				else
				{
					// In file mode the same scan runs on the .txt file under
					// SaveMissions.filepath.
					string fullpath = SaveMissions.filepath + scene_string + ".txt";
					if (File.Exists(fullpath)) 
					{
						ids_type_mission_2.Add(j);

						//es posible que sean de los zombies especiales
						StreamReader sr= new StreamReader(fullpath);
						using (StreamReader readerw = sr)
						{
							int z = 0;
							string line2;
							bool encontrado_special=false;
							while ((line2 = readerw.ReadLine()) != null) 
							{
								if (z>=3)
								{
									string[] lineData = line2.Split(";"[0]);
									int zombie_type = int.Parse(lineData[17]);//MAP 17 0-19    20:zombicdoberman    21:zombiecorredor    level:22.3    23:zombie ciudad    24:zombi
									
									if (zombie_type >= 20 && !encontrado_special) 
									{
										special_zombies_ID.Add(zombie_type);
										Debug.Log("special_zombie: "+zombie_type);
										encontrado_special = true;
									}
								}
								z++;
							}
							sr.Close();
						}
						
						sr.Close();
					}
				}

				//comprobamos si hay algo, si no no cargamodos
				string scene_string_special=  "scenes/"  +selectedmap+"/3/mission_"+selectedmap+"_3_"+j;//special es tipo 3
			
				// Types 3 and 4 are only checked for existence; the asset bundle is not tried for
				// them and their contents are not read.
				if (DeadHunter.MODE_LEVEL_LOADFROMRESOURCES) 
				{
					TextAsset momsTextFilespecial=(TextAsset) Resources.Load(scene_string_special,typeof(TextAsset));
					if (momsTextFilespecial) ids_type_mission_3.Add(j);
				}
				else
				{
					string fullpath = SaveMissions.filepath + scene_string_special + ".txt";
					if (File.Exists(fullpath)) 
					{
						ids_type_mission_3.Add(j);
					}
				}
			
				//comprobamos si hay algo, si no no cargamos
				string scene_string_daily=  "scenes/"  +selectedmap+"/4/mission_"+selectedmap+"_4_"+j;//daily es tipo 4
				
				if (DeadHunter.MODE_LEVEL_LOADFROMRESOURCES) 
				{
					TextAsset momsTextFileDaily=(TextAsset) Resources.Load(scene_string_daily,typeof(TextAsset));
					if (momsTextFileDaily) ids_type_mission_4.Add(j);
				}
				else
				{
					string fullpath = SaveMissions.filepath + scene_string_daily + ".txt";
					if (File.Exists(fullpath)) 
					{
						ids_type_mission_4.Add(j);
					}
				}
			}

			// existeregion already required type-1 mission 1 in the same source, so this list has
			// at least that entry. Saved type-1 progress defaults to the first type-1 mission,
			// while the other types default to 0.
			last_mission_1_unblocked=  SaveLoadData.loadInt("last_diary_day_unblocked_"+ selectedmap.ToString()  , ids_type_mission_1[0]);
			last_mission_2_unblocked=  SaveLoadData.loadInt("last_zombie_day_unblocked_"+ selectedmap.ToString()  ,0);
			last_mission_3_unblocked=  SaveLoadData.loadInt("last_special_day_unblocked_"+ selectedmap.ToString() ,0);
			last_mission_4_unblocked=  SaveLoadData.loadInt("last_daily_day_unblocked_"+ selectedmap.ToString() ,0);


			
			
			// The saved selected type defaults to 1 when this map has none.
			last_type_mission_selected = SaveLoadData.loadInt("last_type_mission_selected"+ selectedmap.ToString() ,1 );
			UnityEngine.Debug.Log("LOADMISSION new type unbloqueck" + last_type_mission_selected);
			
		}
		
    }
	
	//para recompensas
	public static int tipo3_mision_secundaria (int region, int typemission, int numberofmision)
	{
		// Reads only row 1 of the mission, from the bundle or else Resources, whatever the load
		// mode. It returns 1 when the helicopter field (index 13) is above 0, 2 for more than two
		// objective zombies, and 3 for exactly one. Any other case returns 0; for example, 2
		// zombies and no helicopter give 0.
		int recompensado=0;
		
		
		string scene_float=  "scenes/"  +region+"/"+typemission+"/mission_" +region+"_"+typemission+"_"+numberofmision;
		UnityEngine.Debug.Log("tipo3:"+scene_float);

		AssetBundle cachedAssetBundle = AssetBundleManager.getAssetBundle();
		TextAsset momsTextFile = new TextAsset();
		momsTextFile = null;

		bool asset_not_found = true; 
		if (cachedAssetBundle && DeadHunter.FirstLoadFromAssetBundle)
		{
			string asset_name = "mission_"+region+"_"+typemission+"_"+numberofmision;
			TextAsset assetScene = cachedAssetBundle.Load(asset_name, typeof(TextAsset)) as TextAsset;
			if (assetScene)
			{
				UnityEngine.Debug.Log("tipo3_mision_secundaria, "+"CACHE ASSET BUNDLE:"+asset_name);
				momsTextFile = assetScene;
				asset_not_found = false;
			}
		}	
		
		if (asset_not_found) momsTextFile=(TextAsset) Resources.Load(scene_float,typeof(TextAsset));
		if (momsTextFile)
		{
			Stream TextStream = new MemoryStream(momsTextFile.bytes);
			
			StreamReader sr= new StreamReader(TextStream);
			using (StreamReader readerw = sr)
			{
				int c=0;
				string line;
				while ((line = readerw.ReadLine()) != null) 
				{
				string[] lineData = line.Split(";"[0]);
				// Only the second row (c == 1) matters; the other rows are read and skipped.
				switch (c)
				{
					case 1:

						int numzombies = int.Parse(lineData[1]);
						Debug.Log("tipo3:zombies:"+numzombies);

						int showhelicopter=0;
						// The helicopter field at index 13 is only read when the row has it.
						if (lineData.Length>13) showhelicopter = int.Parse(lineData[13]);
						Debug.Log("tipo3:showhelicopter:"+showhelicopter);

						if (showhelicopter>0) recompensado=1;
						else
						if (numzombies>2) recompensado=2;
						else if (numzombies==1) recompensado=3;
						break;
				}
				c++;
				}
			}
			sr.Close();
		}
		
		return recompensado;
	}

	/// <summary>
	/// Returns true only when splitting the whole text on ';' gives more than 30 fields and field
	/// 30 is one of room to room5. Line breaks are not separators, so fields are counted across
	/// lines. Empty text gives false, and null text throws inside the try and also gives false.
	/// </summary>
	public static bool checkmission(string texto)
	{
		try
		{
			if (texto.Length > 0)
			{
				string[] items = texto.Split(";"[0]);
				if (items.Length > 30)
				{
					if (items[30] == "room"||items[30] == "room2"||items[30] == "room3"||items[30] == "room4"||items[30] == "room5")
						return true;
					else
						return false;
				}
				else
					return false;
			}
			else
				return false;
		}
		catch (System.Exception e)
		{
			return false;
		}
	
	}

    /// <summary>
    /// Region, type or number values of zero are replaced by 1. Any exception is caught and only
    /// logged, including a missing file, a bad number or a row with too few fields. Fields parsed
    /// before the failure keep their new values.
    /// </summary>
    public static void carga_mision(string manualfilename, int region, int typemission, int numberofmision)
    {
		try
		{		
		//un failsafe por si no está inicializado LoadMission
			Debug.Log("cargando mission:"+manualfilename+" : "+ region.ToString()+typemission.ToString()+numberofmision.ToString());
			if (region==0) region=1;
			if (typemission==0) typemission=1;
			if (numberofmision==0)  numberofmision=1;
			
			StreamReader sr;
			// With a manual file name, the file is read from the local region/type folder under
			// that exact name; numberofmision then only sets number_mission.
			if (manualfilename !=  string.Empty)
			{
				SaveMissions.checkpath();
				string localpath = SaveMissions.filepath+ "scenes/" +region+"/"+typemission+"/"+manualfilename;
				sr = new StreamReader(localpath);
			}
			else
			{
				
				string scene_string=  "scenes/"  +region+"/"+typemission+"/mission_" +region+"_"+typemission+"_"+numberofmision;
				if (DeadHunter.MODE_LEVEL_LOADFROMRESOURCES) 
				{
					AssetBundle cachedAssetBundle = AssetBundleManager.getAssetBundle();
					TextAsset momsTextFile = new TextAsset();
					bool asset_not_found = true; 

					if (cachedAssetBundle && DeadHunter.FirstLoadFromAssetBundle)
					{
						string asset_name = "mission_"+region+"_"+typemission+"_"+numberofmision;
						TextAsset assetScene = cachedAssetBundle.Load(asset_name, typeof(TextAsset)) as TextAsset;
						if (assetScene)
						{
							// A bundled copy is used only when checkmission accepts it; otherwise
							// loading falls back to Resources.
							bool check = checkmission(assetScene.text);
							Debug.LogWarning("carga_mision FROM CACHE, CHECKED:"+check);
							if (check)
							{
								Debug.Log("carga_mision, "+"CACHE ASSET BUNDLE:"+asset_name);
								momsTextFile = assetScene;
								asset_not_found = false;
							}
						}
					}	


					if (asset_not_found)
					{
						momsTextFile=(TextAsset) Resources.Load(scene_string,typeof(TextAsset));

						//trucaco para cargar el de multiplayer
						if (DeadHunter.MODE_MULTIPLAYER  && DeadHunter.MODE_MULTIPLAYER_ISZOMBIE)
						{
							scene_string = "scenes/beZombie/"+ region+"/"+"mission_"+ numberofmision.ToString();
							momsTextFile=(TextAsset) Resources.Load(scene_string,typeof(TextAsset));
							Debug.LogWarning("cargandomultiplayer mission:"+scene_string);
						}

						checkmission(momsTextFile.text);
					}


					Stream TextStream = new MemoryStream(momsTextFile.bytes);
					sr= new StreamReader(TextStream);
				}
				else if (DeadHunter.MODE_MULTIPLAYER && DeadHunter.MODE_MULTIPLAYER_ISZOMBIE)
				{
					// the be-a-zombie maps are not copied to the data folder: read as above
					TextAsset beZombieFile = (TextAsset) Resources.Load("scenes/beZombie/"+ region+"/"+"mission_"+ numberofmision.ToString(), typeof(TextAsset));
					sr = new StreamReader(new MemoryStream(beZombieFile.bytes));
				}
				else
				{
					// Plain local mode reads the .txt file under SaveMissions.filepath.
					string localpath = SaveMissions.filepath + scene_string+ ".txt";
					sr = new StreamReader(localpath);
				}
			}

			number_mission = numberofmision;
			int c=0;
			mission_map= region;
			mission_id   = 0;
			mission_type = 0;
			mission_daytext  = string.Empty;
			mission_description = string.Empty;
			mission_reward = 0;
			
			mission_recomended_power = 0;
			mission_recomended_stability = 0;
			mission_recomended_zoom = 0;
			mission_recomended_capacity = 0;

			mission_zombies_objetive = 0;
			mission_recomended_infrared = 0;			
			human_died_permitted=0;
			unblock_next_type=0;
			unblock_next_map=0;
			initialposXoffset=0;
			initialrotation = new Vector3(0,0,0);
			SpawnPlayerID=0;
			helicopter=0;
			helicopterTime=0;
			CarPathId=0;
				aumento_rank=0f;
			mission_recomended_obligatorio=0;
			mission_id_superzombie=0;			
		
			person_initial_position = new List<int>();
			person_objetive_position = new  List<int>();
		
			waypoint_intermedio_1 = new  List<int>();
			waypoint_intermedio_2 = new  List<int>();
			waypoint_intermedio_3 = new  List<int>();
			
			person_initial_rotation = new List<float>();
			person_type_human = new List<int>();
			person_initial_animation_id = new List<int>();
			person_cuerpo = new List<int>();
			is_objetive = new List<int>();
			
			initial_speed = new List<float>();
			start_to_up = new List<float>();
			start_to_walk= new List<float>();
			waittimes0= new List<float>();
			waittimes1= new List<float>();
			waittimes2= new List<float>();

			armamento_especifico=false;
			temporal_arma_cedida_id=0;
			temporal_level_power_arma_cedida=0;
			temporal_level_capacity_arma_cedida=0;
			temporal_level_stability_arma_cedida=0;
			temporal_level_zoom_arma_cedida=0;

			bool modenormalhacemultiplicador = false;

			// Row 0 is the mission header, row 1 holds the objectives and scene, row 2 the player
			// start, and every later row one person. c counts rows to pick the case.
			using (StreamReader readerw = sr)
			{
				string line;
				while ((line = readerw.ReadLine()) != null) 
				{
				string[] lineData = line.Split(";"[0]);
				switch (c)
				{
					
						case 0:
							// mission_map and mission_id both take field 1, so mission_map ends up
							// as the file's value rather than the region argument.
							mission_map		= int.Parse(lineData[1]);
							mission_id		= int.Parse(lineData[1]);
							mission_type		= int.Parse(lineData[3]);
							mission_daytext			= lineData[4];
							mission_description		= lineData[5];
							mission_reward	= int.Parse(lineData[7]);
						// Type-1 rewards are halved and rounded up in extreme mode, outside test
						// and editor modes. Map 5 checks MODE_EXTREMEv2 and the other maps check
						// MODE_EXTREME. Example: 15 becomes CeilToInt(7.5) = 8.
						if (mission_map!=5)
						{
								if (DeadHunter.MODE_EXTREME && mission_type == 1 && !DeadHunter.MODE_TEST_LOCALMISSION && !DeadHunter.MODE_LEVEL_LOCAL_EDITOR)
								 mission_reward = Mathf.CeilToInt(mission_reward*0.5f);
								}
						else
						{
							if (DeadHunter.MODE_EXTREMEv2 && mission_type == 1 && !DeadHunter.MODE_TEST_LOCALMISSION&& !DeadHunter.MODE_LEVEL_LOCAL_EDITOR) 
								mission_reward = Mathf.CeilToInt(mission_reward*0.5f); //el dinero dmiitad
						}
						
							mission_recomended_power= ServerMaps.parseFloatAnyCulture(lineData[9]);
							mission_recomended_stability= ServerMaps.parseFloatAnyCulture(lineData[11]);
							mission_recomended_zoom= ServerMaps.parseFloatAnyCulture(lineData[13]);
							mission_recomended_capacity= int.Parse(lineData[15]);
							mission_recomended_infrared= ServerMaps.parseFloatAnyCulture(lineData[17]);

							// The rank increase from the file is scaled by
							// DeadHunter.multiplicador_rank.
							aumento_rank= ServerMaps.parseFloatAnyCulture(lineData[19]) * DeadHunter.multiplicador_rank;

							mission_recomended_obligatorio= int.Parse(lineData[21]);

						break;
						case 1:
							mission_zombies_objetive		= int.Parse(lineData[1]);
							human_died_permitted = int.Parse(lineData[3]);
							unblock_next_type			= int.Parse(lineData[5]);
							unblock_next_map			= int.Parse(lineData[7]);
							scenename					= lineData[9];
							weather					= lineData[11];
						// The helicopter, helicopter time and car path fields are optional and
						// read only when the row is long enough. A helicopter time that fails
						// TryParse becomes 0.
						if (lineData.Length >13)
						{
							helicopter = int.Parse(lineData[13]); //trucazo
							Debug.Log("loadmision helicopter");
							if (lineData.Length >15) int.TryParse( lineData[15] , out helicopterTime);
						}
						if (lineData.Length >17)
						{
							CarPathId = int.Parse(lineData[17]); 
							if (CarPathId != 0)Debug.Log("loadmision car in the scene");
						}

						break;
						case 2:
							initialposXoffset		= ServerMaps.parseFloatAnyCulture(lineData[1]);
							initialrotation = new Vector3(ServerMaps.parseFloatAnyCulture(lineData[3]),ServerMaps.parseFloatAnyCulture(lineData[4]),ServerMaps.parseFloatAnyCulture(lineData[5]));
							SpawnPlayerID		= int.Parse(lineData[7]);
						// A row 2 longer than 9 fields carries a loaned weapon and its power,
						// capacity, stability and zoom levels.
						if (lineData.Length > 9)
						{
							armamento_especifico=true;
							temporal_arma_cedida_id=int.Parse(lineData[9]);
							temporal_level_power_arma_cedida=int.Parse(lineData[11]);
							temporal_level_capacity_arma_cedida=int.Parse(lineData[13]);
							temporal_level_stability_arma_cedida=int.Parse(lineData[15]);
							temporal_level_zoom_arma_cedida=int.Parse(lineData[17]);
						}
						
						break;
						// Each person row needs at least 28 fields. The waypoints use indexes 5 to
						// 7 and the wait times 25 to 27, next to each other. A shorter row throws
						// and ends the whole load in the catch.
						default: //escenarios
							person_initial_position.Add(int.Parse(lineData[1]));
						
							person_objetive_position.Add(int.Parse(lineData[3]));
						
							waypoint_intermedio_1.Add(int.Parse(lineData[5]));
							waypoint_intermedio_2.Add(int.Parse(lineData[6]));
							waypoint_intermedio_3.Add(int.Parse(lineData[7]));
						
							person_initial_rotation.Add(ServerMaps.parseFloatAnyCulture(lineData[9]));
							person_type_human.Add(int.Parse(lineData[11]));
							is_objetive.Add(int.Parse(lineData[13]));
							person_initial_animation_id.Add(int.Parse(lineData[15]));
							int cuerpo = int.Parse(lineData[17]);
						
						
							
						person_cuerpo.Add(cuerpo);
						
						// Any body value above 20 becomes mission_id_superzombie, and a later such
						// row overwrites an earlier one.
						if (cuerpo>20)
						{
						mission_id_superzombie=cuerpo;
							Debug.Log("superzombie:"+mission_id_superzombie);
						}
						
						
						initial_speed.Add(ServerMaps.parseFloatAnyCulture(lineData[19]));
						start_to_up.Add(ServerMaps.parseFloatAnyCulture(lineData[21]));
						start_to_walk.Add(ServerMaps.parseFloatAnyCulture(lineData[23]));
						waittimes0.Add(ServerMaps.parseFloatAnyCulture(lineData[25]));
						
						waittimes1.Add(ServerMaps.parseFloatAnyCulture(lineData[26]));
						waittimes2.Add(ServerMaps.parseFloatAnyCulture(lineData[27]));

						break;
				
				}


						// Runs after every row, but person_type_human is empty until the first
						// person row. From then on, last is the person just added, so each person
						// is adjusted once. Once modenormalhacemultiplicador is set, it stays true
						// for the rest of the file.
						if (person_type_human.Count > 0)
						{
							int last = person_type_human.Count - 1;

							if (mission_map != 5)
							{
								if (DeadHunter.MODE_EXTREME) 
									modenormalhacemultiplicador = true;

							}
							else
							{
								if (DeadHunter.MODE_EXTREMEv2) 
									modenormalhacemultiplicador = true;
							}

				
							if (modenormalhacemultiplicador&& !DeadHunter.MODE_TEST_LOCALMISSION && !DeadHunter.MODE_LEVEL_LOCAL_EDITOR)
							{
									// Positive speeds rise by 0.25 with a floor of 0.7: 0.3
									// becomes 0.7 and 1.0 becomes 1.25. Zero or negative speeds
									// stay unchanged.
									if (initial_speed [last] > 0)
										initial_speed [last] = Mathf.Max(0.7f, initial_speed [last] +0.25f);
							}

							if (modenormalhacemultiplicador && person_type_human[last]!=0  && !DeadHunter.MODE_TEST_LOCALMISSION&& !DeadHunter.MODE_LEVEL_LOCAL_EDITOR)
							{

								
								// Non-zero human types with body 0 to 9 are remapped, for example
								// 2 becomes 35. Values that reach the default branch (4 or
								// negatives) get 30 when weather is "sunny" and 36 otherwise.
								// Bodies above 9 are kept.
								if (person_cuerpo[last]<=9)
									switch (person_cuerpo[last])
									{

									case 0://old10:water                   21:mujer10
										person_cuerpo[last]=21;
										break;
									case 1://old11:grass                   22:niña
										person_cuerpo[last]=22;
										break;
									case 2://old12:sand           ||piñata                   35:zombopinyata
									person_cuerpo[last]=35;
									break;
								case 3://old13:stone
								person_cuerpo[last]=34;
									break;
								default://old14:wood4
								{
									if(weather!="sunny") person_cuerpo[last]=36;
									else		person_cuerpo[ last]=30;
								}
									break;
								case 5://old15:wood5     ||perro                   26:perro
								person_cuerpo[last]=26;
								break;
								case 6://old16:bright
								person_cuerpo[last]=29;
									
									break;
								case 7://old17:castle
								person_cuerpo[last]=28;
								break;
							case 8://old18:mediaval  ||zombinurse         32:enfermera
								person_cuerpo[last]=32;
								
								break;
							case 9://old19:cementarymede
								person_cuerpo[last]=30;
								
								break; //fin case
							}
							}
						} //si no has empezado
				c++;
				}
				// After all rows, extreme mode adds 100 to the recommended power, outside test and
				// editor modes.
				if (modenormalhacemultiplicador  && !DeadHunter.MODE_TEST_LOCALMISSION&& !DeadHunter.MODE_LEVEL_LOCAL_EDITOR)
					mission_recomended_power=100+mission_recomended_power; //  +100% de potencia direcommendada

		// For type 3, a failed TryParse sets zombis to 0, so its initial 1 does not survive
		// non-numeric day text. Example: day text "10", 2 wraps and power 50 give 50 + 5 + 60 =
		// 115. Any extreme-mode +100 is applied before this.
		if (mission_type==3) //misiones especiales crecemos la potencia
		{
			int vueltas = PlayerPrefs.GetInt("vueltas"+mission_map.ToString() , 0);//futuro, lo ponemos en playerprefs
			int zombis = 1; 
			int.TryParse(mission_daytext, out zombis);
			mission_recomended_power = mission_recomended_power+( 0.5f *zombis)+( vueltas*30); //eso puede que sea demasiado ojo

		}

			}
		
		
		sr.Close();
		}
		catch (System.Exception e) 
		{
		UnityEngine.Debug.Log("error al cargar la mission");
		}
		
    }
	
	//modo extremo
	public static void activar_mode_extreme(bool ismodeextremev2)
	{
		//comprobamos todas las misiones diarias disponibles, mapa 1
		SaveMissions.checkpath();

		// Refreshes the region list, region names and map 1's mission lists. For each region 1 to
		// numero_regiones, it then runs unlock_next_mission as type 1 starting from 0. Because
		// last_mission_1_unblocked stays 0 and the list is always map 1's, every region gets the
		// same saved type-1 mission.
		check_available_regions();
		load_regions_names();
		busca_misiones_existentes(1); //sólo el 1

		last_mission_1_unblocked = 0;
		for (int i = 1; i <=DeadHunter.numero_regiones; i++)
		{
			mission_map = i;
			mission_type = 1;
			unblock_next_type = 1;
			LoadMission.unlock_next_mission ();
			// Type-4 progress for every region is set to mission 1.
			SaveLoadData.saveInt("last_daily_day_unblocked_" + i.ToString() , 1);
		}

		// Clears the new-type notification that the unlock calls in the loop saved.
		SaveLoadData.saveInt("new_type_unblocked",0);
		SaveLoadData.saveInt("new_region_unblocked",0);



		// The tutorial status becomes 99 in memory while its saved key is removed.
		DeadHunter.tutorial_status = 99;
		SaveLoadData.deleteKey( "tutorial_status");
		//To start, save settings in PlayerPrefs.
		DeadHunter.MODE_EXTREME = true;
		SaveLoadData.saveInt( "mode_extreme", 1,true);

		// Version 2 also sets MODE_EXTREMEv2 and overwrites the saved mode value 1 with 2.
		if (ismodeextremev2)
		{
			DeadHunter.MODE_EXTREMEv2  = true;
			SaveLoadData.saveInt( "mode_extreme", 2,true);
		}
	}

	public static void activar_mapa4_updates()
	{
		// Only in extreme mode, region 4 is marked unlocked if its saved flag is still 0;
		// otherwise nothing changes.
		if (DeadHunter.MODE_EXTREME && SaveLoadData.loadInt("region_unlocked_4",0)==0)
			SaveLoadData.saveInt("region_unlocked_4",1);
	}
	
}
