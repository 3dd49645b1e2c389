/*
 * Collects one mission's gameplay numbers in static played_ fields and appends them as
 * semicolon-separated rows to a local text log. It also builds string-keyed analytics parameter
 * sets and keeps a key/value statistics store that persists to its own file. resetall zeroes the
 * counters that sendInitialMissionToFlurry, sendMissionToFlurry and add_datos_to_file read, so all
 * callers share one set of counters and one Datos dictionary. checkpath must have set filepath
 * before any file is touched. The estadisticas_ load and save methods call it themselves; the
 * add_*_to_file methods do not.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;

public class Metricas : MonoBehaviour {
	/// <summary>
	/// In-memory statistics store in which each key maps to an integer kept as decimal text, e.g.
	/// "zombies_killed" -&gt; "12". estadisticas_load_from_file replaces it from disk,
	/// estadisticas_save_to_file writes it back, and the int helpers change it in memory only.
	/// </summary>
	public static Dictionary<string,string> Datos = new Dictionary<string,string>();

	/// <summary>
	/// Set to true once estadisticas_load_from_file finds and reads the file; the code here never
	/// sets it back to false.
	/// </summary>
	public static bool estadisticas_fileloaded=false;

	/// <summary>
	/// Folder prefix ending in '/', used for both text files. It stays empty until checkpath runs,
	/// and the estadisticas int helpers treat an empty value as the cue to call checkpath.
	/// </summary>
	public static string filepath = string.Empty;
	/// <summary>
	/// Append-only log shared by add_datos_to_file, add_mejora_to_file, add_refill_energy_to_file
	/// and add_compra_arma_to_file, so its rows have mixed layouts that a reader tells apart by
	/// their first field.
	/// </summary>
	public static string myfilename="metricas.txt";
	/// <summary>
	/// Holds the Datos dictionary in the key;value= text format that estadisticas_load_from_file
	/// parses.
	/// </summary>
	public static string estadisticas_filename="estadisticas.txt";

	/// <summary>
	/// iOS and Android use Unity's per-app writable persistentDataPath. Every other platform,
	/// Windows included, uses a DataPlayer folder beside the game's data folder, because both
	/// branches after the mobile check build the same path.
	/// </summary>
	public static void checkpath(){
		if(Application.platform==RuntimePlatform.IPhonePlayer || Application.platform==RuntimePlatform.Android){
			filepath=Application.persistentDataPath+"/";
		}else if(Application.platform==RuntimePlatform.WindowsPlayer){
			filepath=Application.dataPath + "/../DataPlayer/";
		}else{
			filepath=Application.dataPath + "/../DataPlayer/";
		}
	}

	public static bool flurry_session_initiated=false;

	/// <summary>
	/// Per-mission counters filled elsewhere. The sending and logging methods below read them
	/// directly instead of taking them as parameters, so they must hold final values before those
	/// methods run.
	/// </summary>
	public static int played_region; 
	public static int played_type_mission; 
	public static int played_mission_number; 
	
	public static int played_mission_completada; 
	public static float played_tiempo_inicial;
	public static float played_tiempo_final;
	public static float played_tiempousado;
	
	public static int played_arma_primaria_usada; 
	public static int played_arma_secundaria_usada;
	
	public static int played_balas_primarias_gastadas; 
	public static int played_balas_secundarias_gastadas;
	
	public static int played_disparos_alcanzados_primaria; 
	public static int played_disparos_alcanzados_secundaria;
	
	public static int played_zombies_matados_primaria; 
	public static int played_zombies_matados_secundaria;
	 
	public static int played_monedas_ganadas; 
	
	public static int played_headshots_primaria; 
	public static int played_headshots_secundaria; 
	 
	public static float played_potencia_arma_primaria; 
	public static float played_potencia_recomendada ;
	 
	public static float played_estabilidad_arma_primaria;
	public static float played_estabilidad_recomendada ;
	
	public static float played_zoom_arma_primaria;
	public static float played_zoom_recomendada ;
	 
	public static float played_capacidad_arma_primaria ;
	public static float played_capacidad_recomendada ;
	
	public static int played_spankys_consumidos ;
	public static int played_bulletshollows_consumidos ;
	public static int played_dogs_consumidos ;
	public static int played_radar_consumidos ;
	
	public static int played_secretbox_encontrados;
	public static int played_secretbox_abierto ;
	public static int played_secretbox_contenido ;
	public static int played_secretbox_tipo;

	/// <summary>
	/// Zeroes the played_ counters that the row and event methods read, so numbers from an earlier
	/// run do not carry into the next row. played_tiempo_inicial and played_tiempo_final are left
	/// as they are, and only played_tiempousado is cleared.
	/// </summary>
	public static void resetall(){
		played_region=0;
		played_type_mission=0;
		played_mission_number=0; 
		
		played_mission_completada=0;
		played_tiempousado=0;
		
		played_arma_primaria_usada=0; 
		played_arma_secundaria_usada=0; 
		
		played_balas_primarias_gastadas=0; 
		played_balas_secundarias_gastadas=0;
		
		played_zombies_matados_primaria=0; 
		played_zombies_matados_secundaria=0;
		
		played_disparos_alcanzados_primaria=0; 
		played_disparos_alcanzados_secundaria=0; 
		
		played_monedas_ganadas=0; 
		
		played_headshots_primaria=0; 
		played_headshots_secundaria=0; 
		
		played_potencia_arma_primaria=0; 
		played_potencia_recomendada=0 ;
		
		played_estabilidad_arma_primaria=0;
		played_estabilidad_recomendada=0 ;
		
		played_zoom_arma_primaria=0;
		played_zoom_recomendada=0;
		
		played_capacidad_arma_primaria=0 ;
		played_capacidad_recomendada=0 ;

		played_spankys_consumidos=0 ;
		played_bulletshollows_consumidos=0;
		played_secretbox_encontrados=0;
		played_secretbox_abierto=0;
		played_secretbox_contenido=0;
		played_secretbox_tipo=0;

		played_dogs_consumidos=0 ;
		played_radar_consumidos=0 ;
	}
	// Use this for initialization
	void Start () {
	
	}

		/// <summary>
		/// Counts the lines of the text held in the string argument, not of a file on disk.
		/// StringReader.ReadLine ends a line at \n, \r or \r\n, so "a\nb" gives 2, "a\n" gives 1
		/// and an empty string gives 0.
		/// </summary>
		private static int CountLinesInFile(string f)
		{
			int count = 0;
			using(System.IO.StringReader r = new System.IO.StringReader(f))
			{
				string l;
				while((l=r.ReadLine())!=null)
					count++;
				return count;
			}
	}

	/// <summary>
	/// Builds the dotted mission id from the played_ counters and hands the result code, time used,
	/// weapon ids, power values and dogs and radar counts to flurry_logJugada.
	/// </summary>
	public static void sendMissionToFlurry(){
		string missionid=formatMission(played_region, played_type_mission, played_mission_number);
		flurry_logJugada(missionid, played_mission_completada, played_tiempousado,played_arma_primaria_usada, played_arma_secundaria_usada,played_potencia_arma_primaria,played_potencia_recomendada ,played_dogs_consumidos,played_radar_consumidos );
	}


	/// <summary>
	/// Uses the same id as sendMissionToFlurry but passes only the loadout and power values to
	/// flurry_logInicioJugada, so the weapon ids must already be valid when it runs.
	/// </summary>
	public static void sendInitialMissionToFlurry(){
		string missionid=formatMission(played_region, played_type_mission, played_mission_number);
		flurry_logInicioJugada(missionid,  played_arma_primaria_usada, played_arma_secundaria_usada,played_potencia_arma_primaria,played_potencia_recomendada );
	}

	
	/// <summary>
	/// Builds ids shaped mission.&lt;region&gt;.&lt;type&gt;.&lt;number&gt;. For example, region 3,
	/// type 2 and mission 7 give "mission.3.4.07". A type outside 1 to 5 leaves the type part
	/// empty, as in "mission.3..07".
	/// </summary>
	public static string formatMission(int Nregion,int Ntype,int Nmission){
		string Nmission_str=Nmission+"";
		// Only numbers below 10 get a leading zero; 12 stays "12".
		if(Nmission<10){
			Nmission_str="0"+Nmission;
		}
		string Ntype_str=string.Empty;
		switch(Ntype){
		case 1: Ntype_str="1";break;
		// Types 2 and 4 swap digits in the id, while 1, 3 and 5 keep their own.
		case 2: Ntype_str="4";break;
		case 3: Ntype_str="3";break;
		case 4: Ntype_str="2";break;
		// Type 5 replaces the number with "local" whatever Nmission was, giving e.g.
		// "mission.1.5.local".
		case 5: Ntype_str="5";Nmission_str="local";break;
		}
		return "mission."+Nregion+"."+Ntype_str+"."+Nmission_str;		
	}
	
	/// <summary>
	/// Runs only when DeadHunter.REGISTRY_METRICAS_LOCALLY is set. It reads the whole log, reopens
	/// it with a StreamWriter that truncates it, writes the old text back and then one 30-column
	/// row for the current mission, so every call rewrites the full file.
	/// </summary>
	public static void add_datos_to_file(){
		if(DeadHunter.REGISTRY_METRICAS_LOCALLY){
			
			string missionid="mission."+played_region+"."+played_type_mission+"."+played_mission_number;
			string textmetricas=null;
			// Checked before the file is recreated below, so it still tells whether this call is
			// the one that creates the file and must write the header.
			bool exist=File.Exists(filepath+myfilename);
			StreamReader Reader;
			// When the file is missing, the exception is only logged and textmetricas stays null.
			// StreamWriter.Write with a null string writes nothing, so the new file starts empty.
			try{
				Reader = new StreamReader(filepath+myfilename);
				textmetricas=Reader.ReadToEnd();
				Reader.Close();
			}catch(System.Exception){
				UnityEngine.Debug.Log("Archivo inicial no existe");
			}
			// Uses filepath as it stands because checkpath is not called here; an empty filepath
			// makes the name relative to the process's working directory.
			StreamWriter Writer = new StreamWriter(filepath+myfilename);
			
			
			// Column order must match linea_header field for field: 30 values joined by ';' with
			// no trailing separator.
			string linea=played_region+";"+played_type_mission + ";" + played_mission_number + ";" + played_mission_completada + ";" + 
				played_tiempousado + ";" + 
					played_arma_primaria_usada + ";" + 
					played_arma_secundaria_usada +  ";" + 
					played_balas_primarias_gastadas + ";" + 
					played_balas_secundarias_gastadas + ";" + 
					played_disparos_alcanzados_primaria + ";" + 
					played_disparos_alcanzados_secundaria + ";" + 
					played_zombies_matados_primaria + ";" + 
					played_zombies_matados_secundaria + ";" + 
					
					played_monedas_ganadas  + ";" + 
				
					played_headshots_primaria  + ";" + 
					played_headshots_secundaria  + ";" + 
				
					played_potencia_arma_primaria  + ";" + 
					played_potencia_recomendada  + ";" + 
				
					played_estabilidad_arma_primaria  + ";" + 
					played_estabilidad_recomendada  + ";" + 
				
					played_zoom_arma_primaria  + ";" + 
					played_zoom_recomendada  + ";" + 
				
					played_capacidad_arma_primaria  + ";" + 
					played_capacidad_recomendada  + ";"+ 
					played_spankys_consumidos + ";" +
					played_bulletshollows_consumidos + ";" +
					played_secretbox_encontrados + ";" +
					played_secretbox_abierto + ";" +
					played_secretbox_contenido + ";" +
					played_secretbox_tipo;
			
			// The earlier content is written back first so the new row lands at the end.
			Writer.Write(textmetricas);
			
			// The header is written only here and only when the file did not exist before this
			// call. If another add_ method created the file first, mission rows follow without a
			// header.
			if(!exist){
				string linea_header="region;type_mission;mission_number;mission_completada;tiempousado;arma_primaria_usada;"+
					"arma_secundaria_usada;balas_primarias_gastadas;balas_secundarias_gastadas;disparos_alcanzados_primaria;"+
					"disparos_alcanzados_secundaria;zombies_matados_primaria;zombies_matados_secundaria;monedas_ganadas;headshots_primaria;headshots_secundaria;"+
					"potencia_arma_primaria;potencia_recomendada;estabilidad_arma_primaria;estabilidad_recomendada;"+
					"zoom_arma_primaria;zoom_recomendada;capacidad_arma_primaria;capacidad_recomendada;"+
					"spankys_consumidos;bulletshollows_consumidos;secretboxs_encontrados;secretbox_abierto;secretbox_contenido;secretbox_tipo";
				Writer.WriteLine(linea_header);
			}
			Writer.WriteLine(linea);
		
			// Close flushes the buffered text; the file was already truncated when the writer
			// opened it.
			Writer.Close();
			Debug.Log("linea añadida a: "+myfilename);
		
		}

	}
	
	/// <summary>
	/// Appends label;value pairs for a weapon upgrade, e.g.
	/// arma;&lt;name&gt;;mejora;&lt;upgrade&gt;;nivel;3;coste;500. It uses the same
	/// REGISTRY_METRICAS_LOCALLY switch and the same read, truncate and rewrite steps as
	/// add_datos_to_file.
	/// </summary>
	public static void add_mejora_to_file(string arma_name, string arma_mejora, int mejora_level, int mejora_coste){
		if(DeadHunter.REGISTRY_METRICAS_LOCALLY){
			
			
			string textmetricas=null;
			bool exist=File.Exists(filepath+myfilename);
			StreamReader Reader;
			try{
				Reader = new StreamReader(filepath+myfilename);
				textmetricas=Reader.ReadToEnd();
				Reader.Close();
			}catch(System.Exception){
				UnityEngine.Debug.Log("Archivo inicial no existe");
			}
			StreamWriter Writer = new StreamWriter(filepath+myfilename);
			
			
			string linea="arma;" + arma_name + ";" + 
				"mejora;" + arma_mejora + ";" +
				"nivel;" + mejora_level + ";" +
				"coste;" + mejora_coste ;
			
			Writer.Write(textmetricas);
			
	
			Writer.WriteLine(linea);
			
			Writer.Close();
			Debug.Log("linea mejora añadida a: "+myfilename);
			
		}
		
	}

	/// <summary>
	/// Appends the fixed row FULL REFILL ENERGY in the same way, with no header or values.
	/// </summary>
	public static void add_refill_energy_to_file(){
		if(DeadHunter.REGISTRY_METRICAS_LOCALLY){
			
			
			string textmetricas=null;
			bool exist=File.Exists(filepath+myfilename);
			StreamReader Reader;
			try{
				Reader = new StreamReader(filepath+myfilename);
				textmetricas=Reader.ReadToEnd();
				Reader.Close();
			}catch(System.Exception){
				UnityEngine.Debug.Log("Archivo inicial no existe");
			}
			StreamWriter Writer = new StreamWriter(filepath+myfilename);
			
			
			string linea="FULL REFILL ENERGY";
			
			Writer.Write(textmetricas);
			
			
			Writer.WriteLine(linea);
			
			Writer.Close();
			Debug.Log("linea refill energy añadida a: "+myfilename);
			
		}
		
	}


	/// <summary>
	/// Appends arma_comprada;&lt;name&gt;;coste;&lt;cost&gt; in the same way.
	/// </summary>
	public static void add_compra_arma_to_file(string arma_name, int arma_coste){
		if(DeadHunter.REGISTRY_METRICAS_LOCALLY){
			
			string textmetricas=null;
			bool exist=File.Exists(filepath+myfilename);
			StreamReader Reader;
			try{
				Reader = new StreamReader(filepath+myfilename);
				textmetricas=Reader.ReadToEnd();
				Reader.Close();
			}catch(System.Exception){
				UnityEngine.Debug.Log("Archivo inicial no existe");
			}
			StreamWriter Writer = new StreamWriter(filepath+myfilename);
			
			
			string linea="arma_comprada;" + arma_name + ";" + 
				"coste;" + arma_coste ;
			
			Writer.Write(textmetricas);
			
			
			Writer.WriteLine(linea);
			
			Writer.Close();
			Debug.Log("linea arma comprada añadida a: "+myfilename);
			
		}
		
	}

	public static void flurry_start_session(){
	}

	public static void flurry_logEvent(string evento, bool isTimed){
	}

	/// <summary>
	/// Collects start-of-mission parameters. Both weapon names are looked up by index in
	/// WeaponsManager.arma_name, so each id must be a valid index. The power gap is primary minus
	/// recommended, e.g. 120 - 100 gives "20", and each consumable's starting stock comes from
	/// SaveLoadData with 0 as default.
	/// </summary>
	public static void flurry_logInicioJugada(string mission_id, 
	                                          int id_armaprimaria, int id_arma_secundaria, 
	                                          float potencia_arma_primaria, float potencia_recomendada){
		Dictionary<string, string> eventoParams=new Dictionary<string, string>();

		eventoParams.Add("mision", mission_id);

		eventoParams.Add("arma_primaria", WeaponsManager.arma_name[id_armaprimaria]);
		eventoParams.Add("diferencia_potencia_jugador", (potencia_arma_primaria-potencia_recomendada).ToString());


		eventoParams.Add("arma_secundaria", WeaponsManager.arma_name[id_arma_secundaria]);
		eventoParams.Add("spankys_iniciales", SaveLoadData.loadInt("spankys",0).ToString());
		eventoParams.Add("hollowbullets_iniciales", SaveLoadData.loadInt("bullets_hollow",0).ToString());
		eventoParams.Add("dogs_iniciales", SaveLoadData.loadInt("dogs_received",0).ToString());
		eventoParams.Add("radarcells_iniciales", SaveLoadData.loadInt("radarcells",0).ToString());
		// The purchase count comes from plain PlayerPrefs, unlike the consumables above, and
		// defaults to 0.
		eventoParams.Add("comprasIAPs", PlayerPrefs.GetInt("comprasIAP",0).ToString());
		print("mision.start: "+mission_id);
		string evento_str="mision.start";
		// In extreme mode the event name gains an "extreme." prefix, giving
		// "extreme.mision.start".
		if(DeadHunter.MODE_EXTREME) evento_str="extreme."+evento_str;
	}

	/// <summary>
	/// Collects end-of-mission parameters. nivel_completado_to_string turns the result code into
	/// text. Spankys and hollow bullets used come from the played_ fields, while dogs and radar
	/// come from the arguments.
	/// </summary>
	public static void flurry_logJugada(string mission_id, int nivel_completado, float tiempo_usado, 
	                                    int id_armaprimaria, int id_arma_secundaria, 
	                                    float potencia_arma_primaria, float potencia_recomendada,
	                                    int dogsusados,
	                                    int radarusados){
		// Gives 0 when no box was found, 1 when one was found and opened, and 2 when one was found
		// but not opened; e.g. encontrados 1 and abierto 0 give 2.
		int secretbox_usado=0;
		if(played_secretbox_encontrados>0){
			if(played_secretbox_abierto>0) secretbox_usado=1;
			else secretbox_usado=2;
			
		}
		
		
		// Dictionary.Add throws on a repeated key, so each key may be added once per call.
		Dictionary<string, string> eventoParams=new Dictionary<string, string>();
		eventoParams.Add("mision",mission_id);
		eventoParams.Add("resultado", nivel_completado_to_string(nivel_completado));
		// GetInt without a default returns 0 when sesiones was never stored.
		eventoParams.Add("sesion_de_juego", PlayerPrefs.GetInt("sesiones").ToString());
		eventoParams.Add("arma_primaria", WeaponsManager.arma_name[id_armaprimaria]);
		eventoParams.Add("diferencia_potencia_jugador", (potencia_arma_primaria-potencia_recomendada).ToString());

		eventoParams.Add("spankys_usados", played_spankys_consumidos.ToString());
		eventoParams.Add("hollowbullets_usados", played_bulletshollows_consumidos.ToString());
		eventoParams.Add("dogs_usados", dogsusados.ToString());
		eventoParams.Add("radar_usados", radarusados.ToString());

		eventoParams.Add("comprasIAPs", PlayerPrefs.GetInt("comprasIAP",0).ToString());
		
		string evento_str="mision.start";
		if(DeadHunter.MODE_EXTREME) evento_str="extreme."+evento_str;
	}
	
	public static void flurry_logScene(string scenename){
		// Unlike formatMission, this joins the three numbers with no dots, padding or type swap,
		// so map 3, type 2, mission 7 gives "327".
		string mission_id= LoadMission.last_map_played+""+LoadMission.last_type_mission_played+""+LoadMission.last_number_mission_played;
		Dictionary<string, string> eventoParams=new Dictionary<string, string>();
		eventoParams.Add("mision",mission_id);
		eventoParams.Add("completado", nivel_completado_to_string(LoadMission.last_mission_completado_played));
		
		eventoParams.Add("arma_primaria", WeaponsManager.arma_name[WeaponsManager.id_arma_primaria]);
		eventoParams.Add("sesion_de_juego", PlayerPrefs.GetInt("sesiones").ToString());
		eventoParams.Add("spankys", SaveLoadData.loadInt("spankys",0).ToString());
		eventoParams.Add("hollowbullets", SaveLoadData.loadInt("bullets_hollow",0).ToString());
		eventoParams.Add("dogs", SaveLoadData.loadInt("dogs_received",0).ToString());
		eventoParams.Add("radar", SaveLoadData.loadInt("radarcells",0).ToString());

		// Energy is read from EncryptedPlayerPrefs, not from SaveLoadData like the consumables.
		eventoParams.Add("energia", EncryptedPlayerPrefs.GetInt("actual_hearts").ToString());
		// Only a stored 1 counts as paying. A missing key reads as 0 and, like any other value,
		// reports "No".
		int paying_user=SaveLoadData.loadInt("usuarioPago",0);
		if(paying_user==1) eventoParams.Add("usuarioPago", "Yes");
		else eventoParams.Add("usuarioPago", "No");
	}
	
	/// <summary>
	/// Reads three progress counters whose keys end with the region text, e.g. region "2" reads
	/// last_diary_day_unblocked_2; each defaults to 0 when absent.
	/// </summary>
	public static void flurry_logRegionCompletada(string region){
		int last_campaign_mission=SaveLoadData.loadInt("last_diary_day_unblocked_"+region,0);
		int last_secundary_mission=SaveLoadData.loadInt("last_special_day_unblocked_"+region,0);
		int last_weapondaily_mission=SaveLoadData.loadInt("last_daily_day_unblocked_"+region,0);

		Dictionary<string, string> eventoParams=new Dictionary<string, string>();
		eventoParams.Add("mapa_completado",region);
		eventoParams.Add("last_campaign_mission", last_campaign_mission.ToString());
		eventoParams.Add("last_secundary_mission", last_secundary_mission.ToString());
		eventoParams.Add("last_weapondaily_mission", last_weapondaily_mission.ToString());
		eventoParams.Add("arma_primaria", WeaponsManager.arma_name[WeaponsManager.id_arma_primaria]);
		eventoParams.Add("arma_secundaria", WeaponsManager.arma_name[WeaponsManager.id_arma_secundaria]);
		eventoParams.Add("sesion_de_juego", PlayerPrefs.GetInt("sesiones").ToString());
		eventoParams.Add("comprasIAPs", PlayerPrefs.GetInt("comprasIAP",0).ToString());


		string evento_str="mundo_completado";
	}

	/// <summary>
	/// Weapon names are looked up with the currently equipped WeaponsManager ids, so those must be
	/// valid indexes into arma_name when a reward is logged.
	/// </summary>
	public static void flurry_logDailyReward(int dia){
		Dictionary<string, string> eventoParams=new Dictionary<string, string>();
		eventoParams.Add("dia",dia.ToString());
		
		eventoParams.Add("sesion_de_juego", PlayerPrefs.GetInt("sesiones").ToString());
		eventoParams.Add("arma_primaria", WeaponsManager.arma_name[WeaponsManager.id_arma_primaria]);
		eventoParams.Add("arma_secundaria", WeaponsManager.arma_name[WeaponsManager.id_arma_secundaria]);
		eventoParams.Add("comprasIAPs", PlayerPrefs.GetInt("comprasIAP",0).ToString());
	}
	
	/// <summary>
	/// usehelicopter is stored as its number text. The created-levels count comes from
	/// localcountermap with default 0, and ultima_pantalla comes from
	/// DeadHunter.ultima_pantalla_visitada.
	/// </summary>
	public static void flurry_logCreateLevelEditor(int region, int usehelicopter){

		Dictionary<string, string> eventoParams=new Dictionary<string, string>();
		eventoParams.Add("region",region.ToString());
		eventoParams.Add("usaHelicoptero",usehelicopter.ToString());
		eventoParams.Add("nivelescreados", PlayerPrefs.GetInt("localcountermap",0).ToString());
		eventoParams.Add("arma_primaria", WeaponsManager.arma_name[WeaponsManager.id_arma_primaria]);
		eventoParams.Add("arma_secundaria", WeaponsManager.arma_name[WeaponsManager.id_arma_secundaria]);
		eventoParams.Add("sesion_de_juego", PlayerPrefs.GetInt("sesiones").ToString());
		eventoParams.Add("ultima_pantalla", DeadHunter.ultima_pantalla_visitada);
		eventoParams.Add("comprasIAPs", PlayerPrefs.GetInt("comprasIAP",0).ToString());
	}
	
	/// <summary>
	/// The level code is stored exactly as passed, and the download count comes from mapdescargados
	/// with default 0.
	/// </summary>
	public static void flurry_logDownloadLevelEditor(string filedownloaded){
		Dictionary<string, string> eventoParams=new Dictionary<string, string>();
		eventoParams.Add("code",filedownloaded);
		eventoParams.Add("nivelesdescargados", PlayerPrefs.GetInt("mapdescargados",0).ToString());
		eventoParams.Add("arma_primaria", WeaponsManager.arma_name[WeaponsManager.id_arma_primaria]);
		eventoParams.Add("arma_secundaria", WeaponsManager.arma_name[WeaponsManager.id_arma_secundaria]);
		eventoParams.Add("sesion_de_juego", PlayerPrefs.GetInt("sesiones").ToString());
		eventoParams.Add("ultima_pantalla", DeadHunter.ultima_pantalla_visitada);
		eventoParams.Add("comprasIAPs", PlayerPrefs.GetInt("comprasIAP",0).ToString());
	}

	/// <summary>
	/// Carries the same parameters as the create event, except that the shared level code replaces
	/// region and helicopter.
	/// </summary>
	public static void flurry_logShareLevelEditor(string filedownloaded){
		Dictionary<string, string> eventoParams=new Dictionary<string, string>();
		eventoParams.Add("code",filedownloaded);
		eventoParams.Add("nivelescreados", PlayerPrefs.GetInt("localcountermap",0).ToString());
		eventoParams.Add("arma_primaria", WeaponsManager.arma_name[WeaponsManager.id_arma_primaria]);
		eventoParams.Add("arma_secundaria", WeaponsManager.arma_name[WeaponsManager.id_arma_secundaria]);
		eventoParams.Add("sesion_de_juego", PlayerPrefs.GetInt("sesiones").ToString());
		eventoParams.Add("ultima_pantalla", DeadHunter.ultima_pantalla_visitada);
		eventoParams.Add("comprasIAPs", PlayerPrefs.GetInt("comprasIAP",0).ToString());
	}

	/// <summary>
	/// Records the variable name and value with the naming scheme and app version passed in. The
	/// paying-user flag is worked out as in flurry_logScene.
	/// </summary>
	public static void flurry_logErrorEncrypted(string variable, string valor, string nomenclatura, string versionapp){
		Dictionary<string, string> eventoParams=new Dictionary<string, string>();
		eventoParams.Add("variable",variable);
		eventoParams.Add("valor",valor);
		eventoParams.Add("version",versionapp);
		eventoParams.Add("nomenclatura",nomenclatura);
		int paying_user=SaveLoadData.loadInt("usuarioPago",0);
		if(paying_user==1) eventoParams.Add("usuarioPago", "Yes");
		else eventoParams.Add("usuarioPago", "No");
	}

	/// <summary>
	/// All four offer details arrive as text and are stored unchanged, alongside session, last
	/// screen and purchase count.
	/// </summary>
	public static void flurry_logOfertaOneTime(string armaofertada,string descuento, string resultadooferta, string iapcomprado){
		Dictionary<string, string> eventoParams=new Dictionary<string, string>();
		eventoParams.Add("armaofertada",armaofertada);
		eventoParams.Add("resultadooferta",resultadooferta);
		eventoParams.Add("descuentoaplicado",descuento);
		eventoParams.Add("iapcomprado",iapcomprado);
		eventoParams.Add("sesion_de_juego", PlayerPrefs.GetInt("sesiones").ToString());
		eventoParams.Add("ultima_pantalla", DeadHunter.ultima_pantalla_visitada);
		eventoParams.Add("comprasIAPs", PlayerPrefs.GetInt("comprasIAP",0).ToString());
	}

	public static void flurry_logCompraOferta(string identificador){
	}

	/// <summary>
	/// Uses formatMission on the LoadMission last-played values, so this id has the dotted form of
	/// sendMissionToFlurry, not the undotted one of flurry_logScene. billetes is read from the
	/// money key.
	/// </summary>
	public static void flurry_logCompraIAP(string identificador,string ultimapantalla){
		string mission_id= formatMission(LoadMission.last_map_played, LoadMission.last_type_mission_played,LoadMission.last_number_mission_played);

		Dictionary<string, string> eventoParams=new Dictionary<string, string>();
		
		eventoParams.Add("identificador", identificador);
		eventoParams.Add("mision", mission_id);
		eventoParams.Add("ultima_pantalla", ultimapantalla);
		eventoParams.Add("sesion_de_juego", PlayerPrefs.GetInt("sesiones").ToString());
		eventoParams.Add("comprasIAPs", PlayerPrefs.GetInt("comprasIAP",0).ToString());
		eventoParams.Add("arma_primaria", WeaponsManager.arma_name[WeaponsManager.id_arma_primaria]);
		eventoParams.Add("gold", SaveLoadData.loadInt("gold",0).ToString());
		eventoParams.Add("billetes", SaveLoadData.loadInt("money",0).ToString());
		eventoParams.Add("energia", EncryptedPlayerPrefs.GetInt("actual_hearts").ToString());
		
	}

	/// <summary>
	/// The gold, money and energy balances are read when this runs, so they reflect whatever unlock
	/// cost has already been taken.
	/// </summary>
	public static void flurry_logUnlockMapGold(int mapadesbloqueado){
		string mission_id= formatMission(LoadMission.last_map_played, LoadMission.last_type_mission_played,LoadMission.last_number_mission_played);
		
		Dictionary<string, string> eventoParams=new Dictionary<string, string>();
		
		eventoParams.Add("mapa_unlocked", mapadesbloqueado.ToString());
		eventoParams.Add("ultimamisionjugada", mission_id);
		eventoParams.Add("arma_primaria", WeaponsManager.arma_name[WeaponsManager.id_arma_primaria]);
		eventoParams.Add("gold", SaveLoadData.loadInt("gold",0).ToString());
		eventoParams.Add("billetes", SaveLoadData.loadInt("money",0).ToString());
		eventoParams.Add("energia", EncryptedPlayerPrefs.GetInt("actual_hearts").ToString());
		
		eventoParams.Add("sesion_de_juego", PlayerPrefs.GetInt("sesiones").ToString());
		eventoParams.Add("ultima_pantalla", DeadHunter.ultima_pantalla_visitada);
		eventoParams.Add("comprasIAPs", PlayerPrefs.GetInt("comprasIAP",0).ToString());
		
	}


	/// <summary>
	/// The completado text comes from LoadMission.last_mission_completado_played through
	/// nivel_completado_to_string.
	/// </summary>
	public static void flurry_logRefillEnergy(){
		string mission_id= formatMission(LoadMission.last_map_played, LoadMission.last_type_mission_played,LoadMission.last_number_mission_played);
		
		Dictionary<string, string> eventoParams=new Dictionary<string, string>();
		
		eventoParams.Add("mision", mission_id);
		eventoParams.Add("completado", nivel_completado_to_string(LoadMission.last_mission_completado_played));
		eventoParams.Add("arma_primaria", WeaponsManager.arma_name[WeaponsManager.id_arma_primaria]);
		eventoParams.Add("gold", SaveLoadData.loadInt("gold",0).ToString());
		eventoParams.Add("billetes", SaveLoadData.loadInt("money",0).ToString());
		eventoParams.Add("energia", EncryptedPlayerPrefs.GetInt("actual_hearts").ToString());
		
		eventoParams.Add("sesion_de_juego", PlayerPrefs.GetInt("sesiones").ToString());
		eventoParams.Add("ultima_pantalla", DeadHunter.ultima_pantalla_visitada);
		eventoParams.Add("comprasIAPs", PlayerPrefs.GetInt("comprasIAP",0).ToString());
		
	}
	
	
	/// <summary>
	/// tipoarma 0 means secundaria; every other value keeps primaria.
	/// </summary>
	public static void flurry_logCompraArma(string arma_comprada, int tipoarma){
		string tipoarma_str="primaria";
		switch(tipoarma){
		case 0: tipoarma_str="secundaria";break;
		}
		string mission_id= formatMission(LoadMission.last_map_played, LoadMission.last_type_mission_played,LoadMission.last_number_mission_played);
		
		Dictionary<string, string> eventoParams=new Dictionary<string, string>();
		
		eventoParams.Add("arma_comprada",arma_comprada);
		eventoParams.Add("ultima_mision_jugada", mission_id);
		eventoParams.Add("sesion_de_juego", PlayerPrefs.GetInt("sesiones").ToString());
		eventoParams.Add("comprasIAPs", PlayerPrefs.GetInt("comprasIAP",0).ToString());
		
		eventoParams.Add("gold", SaveLoadData.loadInt("gold",0).ToString());
		eventoParams.Add("billetes", SaveLoadData.loadInt("money",0).ToString());

		string logFACEBOOK = "false";
		// Only a stored fblogged of 1 yields "true"; a missing key reads as 0 and gives "false".
		if(PlayerPrefs.GetInt("fblogged")==1) logFACEBOOK="true";
		
		eventoParams.Add("FB",logFACEBOOK);
		
	}
	/// <summary>
	/// Upgrade name and level arrive as strings and are stored unchanged, together with the last
	/// mission id and its result text.
	/// </summary>
	public static void flurry_logMejoraArma(string arma_comprada, string mejora, string nivel){
		string mission_id= formatMission(LoadMission.last_map_played, LoadMission.last_type_mission_played,LoadMission.last_number_mission_played);
		
		Dictionary<string, string> eventoParams=new Dictionary<string, string>();
		
		eventoParams.Add("arma_mejorar",arma_comprada);
		eventoParams.Add("mejora", mejora);
		eventoParams.Add("nivel", nivel);
		
		eventoParams.Add("mision", mission_id);
		eventoParams.Add("completado", nivel_completado_to_string(LoadMission.last_mission_completado_played));
		
		eventoParams.Add("gold", SaveLoadData.loadInt("gold",0).ToString());
		eventoParams.Add("billetes", SaveLoadData.loadInt("money",0).ToString());

		eventoParams.Add("sesion_de_juego", PlayerPrefs.GetInt("sesiones").ToString());
		eventoParams.Add("ultima_pantalla", DeadHunter.ultima_pantalla_visitada);
		
		eventoParams.Add("comprasIAPs", PlayerPrefs.GetInt("comprasIAP",0).ToString());
	}
		
	
	/// <summary>
	/// Same parameters as flurry_logMejoraArma plus orogastado, the gold spent, passed in as text.
	/// </summary>
	public static void flurry_logMejoraArmaNow(string arma_comprada, string mejora, string nivel, string orogastado){
		string mission_id= formatMission(LoadMission.last_map_played, LoadMission.last_type_mission_played,LoadMission.last_number_mission_played);
		
		Dictionary<string, string> eventoParams=new Dictionary<string, string>();
		
		eventoParams.Add("arma_mejorar",arma_comprada);
		eventoParams.Add("mejora", mejora);
		eventoParams.Add("nivel", nivel);
		eventoParams.Add("orogastado", orogastado);

		eventoParams.Add("mision", mission_id);
		eventoParams.Add("completado", nivel_completado_to_string(LoadMission.last_mission_completado_played));
		
		eventoParams.Add("gold", SaveLoadData.loadInt("gold",0).ToString());
		eventoParams.Add("billetes", SaveLoadData.loadInt("money",0).ToString());
		
		eventoParams.Add("sesion_de_juego", PlayerPrefs.GetInt("sesiones").ToString());
		eventoParams.Add("ultima_pantalla", DeadHunter.ultima_pantalla_visitada);
		
		eventoParams.Add("comprasIAPs", PlayerPrefs.GetInt("comprasIAP",0).ToString());
	}

	public static void flurry_logErrorBackup(){
	}

	public static void flurry_endTimedEvent(string evento){
	}

	/// <summary>
	/// Maps 0 to comienza, 1 to completado_con_exito, 2 to humano_disparado, 3 to humano_mordidos
	/// and 4 to sale_sin_completar; any other code returns an empty string.
	/// </summary>
	public static string nivel_completado_to_string(int idestado){
		string str=string.Empty;
		switch(idestado){
		case 0: str="comienza";break;
		case 1:str="completado_con_exito";break;
		case 2: str="humano_disparado";break;
		case 3: str="humano_mordidos";break;
		case 4: str="sale_sin_completar";break;
		}
		return str;
	}


	/// <summary>
	/// Replaces Datos from estadisticas.txt only when the file exists. When it does not, Datos and
	/// estadisticas_fileloaded are left as they were. For example, "zombies_killed;12=coins;5="
	/// splits into "zombies_killed;12", "coins;5" and a trailing empty piece.
	/// </summary>
	public static void estadisticas_load_from_file(){
		checkpath();
		string pathtofile=filepath+estadisticas_filename;
		if(File.Exists(pathtofile)){
			// create a StreamReader object
			StreamReader Reader = new StreamReader(pathtofile);
			int linescounter=0;
			// Read text file up to end;
			Datos=new Dictionary<string, string>();
			string textdatos=Reader.ReadToEnd();
			if(textdatos.Length > 0){
				// '=' ends each entry and ';' separates key from value, so a key or value
				// containing either character does not survive a save and reload.
				string[] lineas = textdatos.Split("="[0]);
				foreach (string linea in lineas){
					string[] valor = linea.Split(";"[0]);
					// Pieces without exactly one ';' are skipped, which drops the empty piece
					// after the final '='. Files written by estadisticas_save_to_file hold unique
					// keys, so Add meets no duplicates from them.
					if (valor.Length == 2){
						Datos.Add(valor[0],valor[1]);
					}
				}
			}
			Reader.Close();
			estadisticas_fileloaded=true;
			UnityEngine.Debug.Log("Estadisticas Load from file");
		}

	}

	/// <summary>
	/// Drops every statistic except zombies_killed, set to "0", and overwrites estadisticas.txt
	/// with that at once.
	/// </summary>
	public static void estadisticas_resetall(){
		Datos=new Dictionary<string, string>();
		Datos.Add("zombies_killed", "0");
		estadisticas_save_to_file();
	}

	/// <summary>
	/// Rewrites estadisticas.txt from scratch, one key;value= per entry in dictionary order. Any
	/// exception, such as a missing DataPlayer folder, is logged and swallowed, so callers get no
	/// sign that nothing was saved.
	/// </summary>
	public static void estadisticas_save_to_file(){
		try{
			checkpath();
			string pathtofile=filepath+estadisticas_filename;
			UnityEngine.Debug.Log("path estadisticas: "+pathtofile);
			StreamWriter Writer = new StreamWriter(pathtofile);
			string textdatos=string.Empty;
			foreach(string keylocal in Datos.Keys){
				textdatos+=keylocal+";"+Datos[keylocal]+"=";
			}
			UnityEngine.Debug.Log("saveEstadisticas: "+pathtofile);
			Writer.Write(textdatos);
			Writer.Close();
		}catch(System.Exception){
			UnityEngine.Debug.Log("Archivo estadisticas.txt no se puede guardar");
		}

	}

	/// <summary>
	/// Checks only the in-memory Datos; a key saved on disk shows up only after
	/// estadisticas_load_from_file has run.
	/// </summary>
	public static bool estadisticas_exist(string key){

		if(Datos.ContainsKey(key))return true;

		return false;
	}
	
	/// <summary>
	/// Reads Datos only. A missing key returns defaultvalue, and a stored value that is not integer
	/// text makes int.Parse throw FormatException.
	/// </summary>
	public static int estadisticas_loadInt(string key,int defaultvalue){
		if(filepath==string.Empty)checkpath();
		if(Datos.ContainsKey(key))return int.Parse(Datos[key]);
		return defaultvalue;
	}
	
	/// <summary>
	/// Stores the value as decimal text, overwriting any earlier one; nothing reaches disk until
	/// estadisticas_save_to_file runs.
	/// </summary>
	public static void estadisticas_saveInt(string key,int value){
		if(filepath==string.Empty)checkpath();
		if(Datos.ContainsKey(key))Datos[key]=value+string.Empty;
		else{
			string valor=string.Empty+value;
			Datos.Add(key,valor);
		}
	}
	/// <summary>
	/// Adds value to the stored number, e.g. "12" plus 3 stores "15", and a negative value
	/// subtracts. A missing key is stored as value itself, as if the old total were 0. Like
	/// estadisticas_saveInt, this changes memory only.
	/// </summary>
	public static void estadisticas_saveIntIncremental(string key,int value){
		if(filepath==string.Empty)checkpath();
		if(Datos.ContainsKey(key)){
			int aux=int.Parse(Datos[key]);
			aux+=value;
			Datos[key]=aux+string.Empty;
		}
		else{
			string valor=string.Empty+value;
			Datos.Add(key,valor);
		}
		
	}
}
