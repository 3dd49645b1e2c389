/*
 * Manages player-made missions kept as semicolon-separated text files in a "myLocalScenes" folder
 * under a platform-dependent base path, along with lookup lists for special zombie bodies. Writing
 * a mission goes through shared static staging fields: reset_local_lines clears them,
 * local_add_line_1, local_add_line_2 and local_add_line_zombie (or the hard-coded template
 * strings) fill them, and save_local_mission writes them out as line one, line two and then one
 * line per person. Reading happens at two depths. get_local_mission_info reduces a file to a
 * mapainfo summary for listing. carga_local_mision_inLoadMission clears LoadMission's static
 * mission state and refills it from the file for play, while create_empty_local_mision fills the
 * same state with no file at all. Readers find each value by its position in the split line, with
 * labels at even indices and values at odd ones, so the label words themselves are never checked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

public class ServerMaps : MonoBehaviour
{
	
	/// <summary>
	/// Base folder set by checkLocalPath; every method that builds a mission path calls that first
	/// so this is never stale for the running platform.
	/// </summary>
	public static string filepath;
	public static List<mapainfo> server_maps;

	/// <summary>
	/// Mission file names without ".txt", kept index-aligned with local_maps by
	/// getFilesfromLocalFolder.
	/// </summary>
	public static List<string> filesFromPath;
	/// <summary>
	/// One summary per listed file, built by get_local_mission_info; an entry is null when that
	/// file failed to parse.
	/// </summary>
	public static List<mapainfo> local_maps;
	public static mapainfo local_map_selected;

	
 	/// <summary>
 	/// Staging buffer for the header line written by save_local_mission; field values sit at
 	/// indices 1, 3, 5 and so on once split on ';'.
 	/// </summary>
 	public static string local_line1;
 	/// <summary>
 	/// Staging buffer for the second line (player offset, camera rotation, spawn id, helicopter
 	/// settings).
 	/// </summary>
 	public static string local_line2;
 	/// <summary>
 	/// Staged person lines, one per character, written after the two header lines; it is null until
 	/// reset_local_lines runs.
 	/// </summary>
 	public static List<string> local_lines_zombies;
 	public static bool newemptymission;
 	
 	/// <summary>
 	/// Shared result of list_zombies_permitted, replaced on every call to get_local_mission_info.
 	/// </summary>
 	public static List<int> superzombies_permitted;
 	
 	/// <summary>
 	/// Body ids from the "zombiesroom" resource, index-aligned with list_zombies_names.
 	/// </summary>
 	public static List<int> list_zombies_id;
 	public static List<string> list_zombies_names;
 	
 	
 	
	/// <summary>
	/// Summary of one local mission file, as shown in a mission list rather than used for play.
	/// </summary>
	public class mapainfo {
		public string id;
		public string id_user;
		public string id_fb;
		public string fb_friendname;
		/// <summary>
		/// True when the file name stored inside the file differs from the name of the file on
		/// disk.
		/// </summary>
		public bool isdownloaded;
		/// <summary>
		/// True when the stored user id equals the first five characters of this device's
		/// identifier, or is "example".
		/// </summary>
		public bool iscreatedbyuser;
		public string description;
		public string path;
		public int region;
		/// <summary>
		/// Difficulty value such as 50, 100, 150 or 200, which modefrommission turns into a label.
		/// </summary>
		public int difficult;
		public int zombies;
		public int humans;
		public int helicopter;
		/// <summary>
		/// Count of person lines whose body id is above 20; superzombies_included holds those ids,
		/// duplicates kept.
		/// </summary>
		public int superzombies;
		/// <summary>
		/// Set when any included special body id is missing from the permitted list.
		/// </summary>
		public bool hasZombiesBlocked;
		/// <summary>
		/// Comes only from whether a PlayerPrefs key named after the file plus "_tested" exists;
		/// its value is not read.
		/// </summary>
		public bool istestedOK;
		/// <summary>
		/// 0 for the user's own mission, 3 for a bundled example, 2 for a downloaded one, 1 for a
		/// downloaded one whose friend id is found in FBParameters.userListIDs.
		/// </summary>
		public int tagtype;
		public List<int> superzombies_included = new List<int>();
						
	}
	
    /// <summary>
    /// Mobile players use persistentDataPath, the Windows player uses dataPath, and every other
    /// platform, including the editor, uses dataPath plus "Resources/"; each path ends in '/' so
    /// file names can be appended directly.
    /// </summary>
    public static void checkLocalPath() {
		
		     if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) { filepath = Application.persistentDataPath + "/"; }
		else if (Application.platform == RuntimePlatform.WindowsPlayer)     { filepath = Application.dataPath + "/"; }
		else { filepath = Application.dataPath + "/Resources/"; }
				
	}

	
    

    /// <summary>
    /// Rebuilds filesFromPath and local_maps from scratch from the *.txt files in the missions
    /// folder, creating the folder when it is missing.
    /// </summary>
    public static void getFilesfromLocalFolder() {
		    				
		checkLocalPath();
		
		filesFromPath = new List<string>();
	    filesFromPath.Clear();
	    local_maps = new List<mapainfo>();
	    
		string peticionInternet = filepath;
		peticionInternet = peticionInternet + "myLocalScenes/";

		DirectoryInfo dir = new DirectoryInfo(peticionInternet);
		if (!Directory.Exists(peticionInternet)) {
		    Debug.Log("creado directorio:" + peticionInternet);
		    Directory.CreateDirectory(peticionInternet);
        }
		
		// Runs before the listing, so on first launch the three example missions are already on
		// disk and appear in the results.
		addtemplateLocalMissions();

		if (Directory.Exists(peticionInternet)) {

		    FileInfo[] info = dir.GetFiles("*.txt");
		    if (info.Length==0) Debug.Log("no hay ficheros!!");
		    else
		    {
		        // Each file is read once for its summary; a file that cannot be parsed still adds
		        // its name here and a null summary to local_maps.
		        foreach (FileInfo f in info)
		        {
		            string n = Path.GetFileNameWithoutExtension(f.Name);		        
                    filesFromPath.Add (n );
                    local_maps.Add(get_local_mission_info(n));
                }

		        // Both lists are reversed together so index i still refers to the same file in
		        // each.
		        filesFromPath.Reverse();
		        local_maps.Reverse();
		    }
			
		} else { Debug.Log("no hay directorio!!"); }

	}
	
	/// <summary>
	/// Returns a mapainfo built from the file's lines, or null if anything throws (missing file,
	/// too few fields, non-numeric value).
	/// </summary>
	public static mapainfo get_local_mission_info(string manualfilename)
    {
        try
        {
            
            checkLocalPath();
            mapainfo mm = new mapainfo();
            // Recomputed on each call from saved progress, so the blocked flag reflects what is
            // unlocked right now.
            superzombies_permitted = new List<int>();
            superzombies_permitted = ServerMaps.list_zombies_permitted();
            
            string randomiduser = SystemInfo.deviceUniqueIdentifier;
            // Cut to five characters to match the user ids compared on the first line, for example
            // "a1b2c3d4..." becomes "a1b2c".
            if (randomiduser.Length > 5 ) randomiduser = randomiduser.Substring(0, 5);
                        
            mm.istestedOK = PlayerPrefs.HasKey(manualfilename + "_tested");
            
            
            
            
            // The file path is built from filepath, so the checkLocalPath call above has to come
            // first.
            string peticionInternet = filepath + "myLocalScenes/" + manualfilename + ".txt";
            
            StreamReader sr = new StreamReader( peticionInternet );
            using (StreamReader sr2 = sr)        
            {
			    int cont1 = 0;
			    string line;
			    while ((line = sr2.ReadLine()) != null)
			    {
			        // Values are read from odd indices; on a header such as
			        // "file;x;id_user;u;desc;d;region;1;diff;50;..." index 3 is "u", index 7 is
			        // region 1 and index 9 is difficulty 50.
			        string[] dataarray = line.Split(';');
			        switch (cont1)
			        {
			            case 0:
                            mm.id = string.Empty;
			                mm.id_user = dataarray[3];
			                if (mm.id_user == randomiduser || mm.id_user == "example") mm.iscreatedbyuser = true; else mm.iscreatedbyuser = false;
                            mm.description = dataarray[5];
			                mm.path = manualfilename;
			                string filenamedata = dataarray[1];
			                // A file saved as "copy.txt" whose header names "orig" is treated as
			                // downloaded; a mission saved under its own name is not.
			                if (filenamedata == manualfilename) mm.isdownloaded = false; else mm.isdownloaded = true;			   
                            mm.region = int.Parse(dataarray[7]);
                            mm.difficult = int.Parse(dataarray[9]);
                            mm.zombies = int.Parse(dataarray[11]);
                            mm.humans = int.Parse(dataarray[13]);
                            // The Facebook id sits at index 17; headers without it default to "0",
                            // meaning no friend link.
                            if (dataarray.Length > 16) mm.id_fb = dataarray[17]; else mm.id_fb = "0";
                            
                            // Downloaded status is checked after this, so a mission that is both
                            // the user's own and downloaded ends up with tag 2 or 1; one that is
                            // neither keeps the default 0.
                            if (mm.iscreatedbyuser)
                            {
                                mm.tagtype = 0;
                                if (mm.id_user == "example") mm.tagtype = 3;
                            }

                            if (mm.isdownloaded)
                            {
                                mm.tagtype = 2;
                                mm.fb_friendname = string.Empty;
                                if (mm.id_fb != "0")
                                {
                                    if (FBParameters.userListIDs != null)                            
                                    if (FBParameters.userListIDs.Contains(mm.id_fb))
                                    {
                                            // Tag 1 only when the id is in the friend list; the
                                            // friend name is taken only when the names list is
                                            // long enough to hold the matching index, otherwise it
                                            // stays empty.
                                            mm.tagtype = 1;
                                            int cont = FBParameters.userListIDs.IndexOf(mm.id_fb);
                                            if (cont < FBParameters.userListNames.Count) mm.fb_friendname = FBParameters.userListNames[cont];
                                    }
                                }
                            }
                           break;
 
			            case 1:
                            // Only the helicopter value at index 9 of the second line feeds the
                            // summary.
                            mm.helicopter = int.Parse(dataarray[9]);
                            break;

			            default:                           
                            // Index 17 is the body id. For example, a line with body 21 raises
                            // superzombies to 1, adds 21 to superzombies_included and sets
                            // hasZombiesBlocked unless 21 is permitted.
                            int idzombiereaded = int.Parse(dataarray[17]);
                            if (idzombiereaded > 20)
                            {
                                mm.superzombies++;
                                mm.superzombies_included.Add(idzombiereaded);
                                if (superzombies_permitted.Contains (idzombiereaded)==false) mm.hasZombiesBlocked=true;
                            }
                          break;

			        }

			        cont1++;
			    }
			}

            sr.Close();
            return mm;



        }
        catch (Exception)
        {
            // Any failure yields null rather than a partial summary, so callers must allow null
            // entries.
            Debug.Log("error al cargar la mission");
            return null;
        }



    }
		
	/// <summary>
	/// Loads a mission file into LoadMission's static fields for play, with no try/catch, so a
	/// missing file or malformed line throws to the caller.
	/// </summary>
	public static void carga_local_mision_inLoadMission(string manualfilename, int numregion) {	
	    
	    checkLocalPath();
	    
	    string peticionInternet = filepath + "myLocalScenes/" + manualfilename + ".txt";
				    
	    Debug.Log("carga local:" + peticionInternet );
		
        // The reader is opened before any reset, so a missing file throws before LoadMission is
        // touched.
        StreamReader sr = new StreamReader( peticionInternet );

        // Every mission field and per-person list is reset first so nothing carries over from an
        // earlier mission. internalfilename, scenename and weather are not in this block and are
        // only replaced by the first line.
        LoadMission.number_mission = 1;
        int cont1 = 0;
        LoadMission.localuserid=string.Empty;
        LoadMission.localfilename= string.Empty;
        LoadMission.mission_map = 0;
        LoadMission.mission_id = 0;
        LoadMission.mission_type = 0;
        LoadMission.mission_daytext = string.Empty;
        LoadMission.mission_description = string.Empty;
        LoadMission.mission_reward = 0;
        LoadMission.mission_recomended_power = 0;
        LoadMission.mission_recomended_stability = 0;
        LoadMission.mission_recomended_zoom = 0;
        LoadMission.mission_recomended_capacity = 0;
        LoadMission.mission_zombies_objetive = 0;
        LoadMission.mission_recomended_infrared = 0; 
        LoadMission.human_died_permitted = 0; 
        LoadMission.unblock_next_type = 0;
        LoadMission.unblock_next_map = 0; 
        LoadMission.initialposXoffset = 0;
        LoadMission.initialrotation = new Vector3(0,0,0);
        LoadMission.SpawnPlayerID= 0;                                
        LoadMission.aumento_rank = 0;    
        LoadMission.mission_recomended_obligatorio = 0;
        LoadMission.helicopter = 0;
        LoadMission.helicopterTime = 0;
        LoadMission.CarPathId = 0 ;
                                
        LoadMission.person_initial_position = new List<int>();
        LoadMission.person_objetive_position = new List<int>();
        LoadMission.waypoint_intermedio_1 = new List<int>();
        LoadMission.waypoint_intermedio_2 = new List<int>();
        LoadMission.waypoint_intermedio_3 = new List<int>();        
        LoadMission.person_initial_rotation = new List<float>();
        LoadMission.person_type_human = new List<int>();
        LoadMission.person_initial_animation_id = new List<int>();
        LoadMission.person_cuerpo = new List<int>();
        LoadMission.is_objetive = new List<int>();
        LoadMission.initial_speed = new List<float>();
        LoadMission.start_to_up = new List<float>();
        LoadMission.start_to_walk = new List<float>();
        LoadMission.waittimes0 = new List<float>();
        LoadMission.waittimes1 = new List<float>();
        LoadMission.waittimes2 = new List<float>();
        LoadMission.armamento_especifico = false;                                
        LoadMission.temporal_arma_cedida_id=0;
        LoadMission.temporal_level_power_arma_cedida=0;
        LoadMission.temporal_level_capacity_arma_cedida=0;
        LoadMission.temporal_level_stability_arma_cedida=0;
        LoadMission.temporal_level_zoom_arma_cedida=0;
        
        
        
        
        
        using (StreamReader sr2 = sr)
        {
            string line;
            while ((line = sr2.ReadLine()) != null)
            {
                string[] dataarray = line.Split(';');
                switch (cont1)
                {
                    // Header line: region at 7, difficulty at 9 (used as recommended power),
                    // zombie goal at 11, allowed human deaths at 13, weather at 15.
                    case 0:
                        LoadMission.internalfilename = dataarray[1];
                        LoadMission.localfilename = manualfilename;
                        LoadMission.localuserid = dataarray[3];                       
                        LoadMission.mission_map = int.Parse(dataarray[7]);
                        LoadMission.mission_id = 1;
                        // Local missions always load as mission id 1 with type 5;
                        // create_empty_local_mision also uses type 5.
                        LoadMission.mission_type = 5;
                        LoadMission.mission_daytext = "1";
                        LoadMission.mission_description = dataarray[5];
                        LoadMission.mission_reward = 0;
                        LoadMission.mission_recomended_power = parseFloatAnyCulture (dataarray[9]);
                        LoadMission.mission_recomended_stability = 0;
                        LoadMission.mission_recomended_zoom = 0;
                        LoadMission.mission_recomended_capacity = 0;
                        LoadMission.mission_recomended_infrared = 0;
                        LoadMission.aumento_rank = 0; 
                        LoadMission.mission_recomended_obligatorio = 0; 
                        LoadMission.mission_zombies_objetive = int.Parse (dataarray[11]);
                        LoadMission.human_died_permitted = int.Parse (dataarray[13]);
                        LoadMission.unblock_next_type = 0; 
                        LoadMission.unblock_next_map = 0; 
                        
                        // Regions 1 to 5 map to scenes "room" through "room5"; any other region
                        // leaves scenename as it was before.
                        switch (LoadMission.mission_map)
                        {
                            case 1: LoadMission.scenename = "room"; break;
                            case 2: LoadMission.scenename = "room2"; break;
                            case 3: LoadMission.scenename = "room3"; break;
                            case 4: LoadMission.scenename = "room4"; break;
                            case 5: LoadMission.scenename = "room5"; break;
                        }                        
                      
                         LoadMission.weather = dataarray[15];
                        
                       break;
                       
                     case 1:
                        // Second line: X offset at 1, rotation x, y, z at 3 to 5, spawn id at 7,
                        // helicopter at 9 and its time at 11.
                        LoadMission.initialposXoffset = parseFloatAnyCulture( dataarray[1]);
                        LoadMission.initialrotation = new Vector3( parseFloatAnyCulture( dataarray[3]), parseFloatAnyCulture( dataarray[4]), parseFloatAnyCulture( dataarray[5]));
                        LoadMission.SpawnPlayerID= int.Parse( dataarray[7]);
                        LoadMission.helicopter = int.Parse( dataarray[9]);
                        LoadMission.helicopterTime = int.Parse( dataarray[11]);
                        
                        
                     break;
                        
                    default:
                        // Each person line appends exactly one value to every list, so index i
                        // across all lists describes person i; the three waypoints are adjacent at
                        // 5 to 7 and the three wait times at 25 to 27.
                        LoadMission.person_initial_position.Add (int.Parse (dataarray[1]));
                        LoadMission.person_objetive_position.Add (int.Parse (dataarray[3]));    
                        LoadMission.waypoint_intermedio_1.Add (int.Parse (dataarray[5]));    
                        LoadMission.waypoint_intermedio_2.Add (int.Parse (dataarray[6]));    
                        LoadMission.waypoint_intermedio_3.Add (int.Parse (dataarray[7]));    
                        LoadMission.person_initial_rotation.Add (parseFloatAnyCulture (dataarray[9]));
                        LoadMission.person_type_human.Add (int.Parse (dataarray[11]));
                        LoadMission.is_objetive.Add (int.Parse(dataarray[13]));
                        LoadMission.person_initial_animation_id.Add (int.Parse (dataarray[15]));
                        LoadMission.person_cuerpo.Add (int.Parse (dataarray[17]));
                        LoadMission.initial_speed.Add(parseFloatAnyCulture ( dataarray[19]));
                        LoadMission.start_to_up.Add(parseFloatAnyCulture ( dataarray[21]));
                        LoadMission.start_to_walk.Add(parseFloatAnyCulture ( dataarray[23]));
                        LoadMission.waittimes0.Add(parseFloatAnyCulture ( dataarray[25]));
                        LoadMission.waittimes1.Add(parseFloatAnyCulture ( dataarray[26]));
                        LoadMission.waittimes2.Add(parseFloatAnyCulture ( dataarray[27]));                        
                        
                        break;

                }

                cont1++;
            }
        }

        sr.Close();

		

    }
	
	
	/// <summary>
	/// Prepares LoadMission for a brand-new mission built from parameters, touching no file; the
	/// same reset as the file loader runs, but with a default camera rotation of (25,0,0).
	/// </summary>
	public static void create_empty_local_mision (string filename, string userID, string missiondescription, int numregion, int difficultad,int boolhelicoptero)
	{
	    // Marks the mission as new; this code only ever sets the flag to true.
	    newemptymission = true;
	    
        LoadMission.number_mission = 1;
        int cont1 = 0;

        LoadMission.mission_map = 0;
        LoadMission.mission_id = 0;
        LoadMission.mission_type = 0;
        LoadMission.mission_daytext = string.Empty;
        LoadMission.mission_description = string.Empty;
        LoadMission.mission_reward = 0;
        LoadMission.mission_recomended_power = 0;
        LoadMission.mission_recomended_stability = 0;
        LoadMission.mission_recomended_zoom = 0;
        LoadMission.mission_recomended_capacity = 0;
        LoadMission.mission_zombies_objetive = 0;
        LoadMission.mission_recomended_infrared = 0; 
        LoadMission.human_died_permitted = 0; 
        LoadMission.unblock_next_type = 0;
        LoadMission.unblock_next_map = 0; 
        LoadMission.initialposXoffset = 0;
        LoadMission.initialrotation = new Vector3(25,0,0);
        LoadMission.SpawnPlayerID= 0;                                
        LoadMission.aumento_rank = 0;    
        LoadMission.mission_recomended_obligatorio = 0;
        // The helicopter value passed in is stored as given.
        LoadMission.helicopter = boolhelicoptero;
        LoadMission.helicopterTime = 0;
                
        LoadMission.person_initial_position = new List<int>();
        LoadMission.person_objetive_position = new List<int>();
        LoadMission.waypoint_intermedio_1 = new List<int>();
        LoadMission.waypoint_intermedio_2 = new List<int>();
        LoadMission.waypoint_intermedio_3 = new List<int>();        
        LoadMission.person_initial_rotation = new List<float>();
        LoadMission.person_type_human = new List<int>();
        LoadMission.person_initial_animation_id = new List<int>();
        LoadMission.person_cuerpo = new List<int>();
        LoadMission.is_objetive = new List<int>();
        LoadMission.initial_speed = new List<float>();
        LoadMission.start_to_up = new List<float>();
        LoadMission.start_to_walk = new List<float>();
        LoadMission.waittimes0 = new List<float>();
        LoadMission.waittimes1 = new List<float>();
        LoadMission.waittimes2 = new List<float>();
        LoadMission.armamento_especifico = false;                                
        LoadMission.temporal_arma_cedida_id=0;
        LoadMission.temporal_level_power_arma_cedida=0;
        LoadMission.temporal_level_capacity_arma_cedida=0;
        LoadMission.temporal_level_stability_arma_cedida=0;
        LoadMission.temporal_level_zoom_arma_cedida=0;

        

        		
								
                        // Filled with the same fixed values as a loaded header: type 5, day "1"
                        // and difficulty stored as recommended power. mission_id stays 0 here,
                        // while the loader sets 1.
                        LoadMission.localfilename = filename;
                        LoadMission.localuserid=userID;                       
                        LoadMission.mission_map = numregion;
                        LoadMission.mission_type = 5;
                        LoadMission.mission_daytext = "1";
                        LoadMission.mission_description = missiondescription;
                        LoadMission.mission_reward = 0;
                        LoadMission.mission_recomended_power = difficultad;
                        LoadMission.mission_recomended_stability = 0;
                        LoadMission.mission_recomended_zoom = 0;
                        LoadMission.mission_recomended_capacity = 0;
                        LoadMission.mission_recomended_infrared = 0;
                        LoadMission.aumento_rank = 0; 
                        LoadMission.mission_recomended_obligatorio = 0; 
                        LoadMission.unblock_next_type = 0; 
                        LoadMission.unblock_next_map = 0; 
                        
                        // Same region-to-scene table as the loader; a region outside 1 to 5 leaves
                        // scenename as it was.
                        switch (LoadMission.mission_map)
                        {
                            case 1: LoadMission.scenename = "room"; break;
                            case 2: LoadMission.scenename = "room2"; break;
                            case 3: LoadMission.scenename = "room3"; break;
                            case 4: LoadMission.scenename = "room4"; break;
                            case 5: LoadMission.scenename = "room5"; break;
                        }                        
                      
                         // New missions always start with "sunny" weather.
                         LoadMission.weather = "sunny";                         
        
        
	}
	
	
	
	/// <summary>
	/// Must run before local_add_line_zombie or save_local_mission, since it creates the list those
	/// methods use.
	/// </summary>
	public static void reset_local_lines()
	{
	    	    
	    local_lines_zombies = new List<string>();
        local_lines_zombies.Clear();
        local_line1 = string.Empty;     
        local_line2 = string.Empty;
        

	}
	
	/// <summary>
	/// Writes three example missions once per install, gated by a PlayerPrefs flag; each one runs
	/// reset, fills the staging fields and then saves.
	/// </summary>
	public static void addtemplateLocalMissions () {
	
		if (!PlayerPrefs.HasKey("addedLocalTemplates")){


            string randomiduser = SystemInfo.deviceUniqueIdentifier;
            if (randomiduser.Length > 5 ) randomiduser = randomiduser.Substring(0, 5);
		    
			
		    reset_local_lines();		
		    // Headers use their own label words, but readers only look at value positions, so
		    // "filename" here works the same as "file" from local_add_line_1.
		    local_line1= "filename;ztemplate3"+";id_user;example"+";description;"+LoadLanguage.gettext("Example 1")+";region;1"+";difficult;50"+";zombies;3"+";humans_permitted;1"+";weather;rain"+";fbid;0"+";controlversion;1";
		    local_line2= "posOffset;6"+";rotation;20;15;0"+";posplayerid;0"+";helicopter;0"+";helicoptime;0";
			
			local_lines_zombies.Add("initialpositionid;178;objetiveposition;95;intermedio_points;186;0;0;initial_rotation;194;typehuman;2;isobjetive;1;initial_animation;0;body;8;initial_speed;0.6;startUp;0;starttowalk;0.1;waittimes;0;0;0");
			local_lines_zombies.Add("initialpositionid;95;objetiveposition;0;intermedio_points;0;0;0;initial_rotation;135;typehuman;0;isobjetive;0;initial_animation;0;body;3;initial_speed;0;startUp;0;starttowalk;0;waittimes;0;0;0");
			local_lines_zombies.Add("initialpositionid;25;objetiveposition;95;intermedio_points;40;96;0;initial_rotation;173;typehuman;3;isobjetive;1;initial_animation;0;body;4;initial_speed;0.7;startUp;3;starttowalk;0.6;waittimes;0;0;0");
			local_lines_zombies.Add("initialpositionid;41;objetiveposition;95;intermedio_points;42;0;0;initial_rotation;265;typehuman;4;isobjetive;1;initial_animation;0;body;5;initial_speed;0.5;startUp;3.5;starttowalk;3.6;waittimes;0;0;0");
			
			save_local_mission("ztemplate3");		    
			
			reset_local_lines();		
		    local_line1= "filename;ztemplate2"+";id_user;example"+";description;"+LoadLanguage.gettext("Example 2")+";region;1"+";difficult;50"+";zombies;5"+";humans_permitted;1"+";weather;rain"+";fbid;0"+";controlversion;1";
		    local_line2= "posOffset;0"+";rotation;30;0;0"+";posplayerid;0"+";helicopter;3"+";helicoptime;30";
			local_lines_zombies.Add("initialpositionid;84;objetiveposition;85;intermedio_points;245;83;246;initial_rotation;103;typehuman;3;isobjetive;1;initial_animation;0;body;5;initial_speed;0.5;startUp;5.5;starttowalk;4.1;waittimes;0;0;0");
			local_lines_zombies.Add("initialpositionid;85;objetiveposition;0;intermedio_points;0;0;0;initial_rotation;180;typehuman;0;isobjetive;0;initial_animation;0;body;6;initial_speed;0;startUp;0;starttowalk;0;waittimes;0;0;0");
			local_lines_zombies.Add("initialpositionid;193;objetiveposition;240;intermedio_points;19;40;261;initial_rotation;151;typehuman;2;isobjetive;1;initial_animation;0;body;7;initial_speed;0.9;startUp;0;starttowalk;0.1;waittimes;0;0;0");
			local_lines_zombies.Add("initialpositionid;228;objetiveposition;240;intermedio_points;140;40;261;initial_rotation;101;typehuman;0;isobjetive;0;initial_animation;0;body;6;initial_speed;2;startUp;0;starttowalk;4.1;waittimes;0;0;0");
			local_lines_zombies.Add("initialpositionid;68;objetiveposition;0;intermedio_points;0;0;0;initial_rotation;180;typehuman;2;isobjetive;1;initial_animation;0;body;3;initial_speed;0;startUp;0;starttowalk;0;waittimes;0;0;0");
			local_lines_zombies.Add("initialpositionid;237;objetiveposition;29;intermedio_points;30;238;0;initial_rotation;126;typehuman;2;isobjetive;1;initial_animation;0;body;4;initial_speed;0.5;startUp;0;starttowalk;0.1;waittimes;0;0;0");
			local_lines_zombies.Add("initialpositionid;225;objetiveposition;240;intermedio_points;26;40;261;initial_rotation;96;typehuman;4;isobjetive;1;initial_animation;0;body;8;initial_speed;1;startUp;20;starttowalk;3.6;waittimes;0;0;0");						
			save_local_mission("ztemplate2");		   	


			reset_local_lines();		
		    local_line1= "filename;ztemplate1"+";id_user;example"+";description;"+LoadLanguage.gettext("Example 3")+";region;1"+";difficult;50"+";zombies;1"+";humans_permitted;4"+";weather;rain"+";fbid;0"+";controlversion;1";
		    // Written with a dot decimal ("4.4"), which parseFloatAnyCulture reads on any locale.
		    local_line2= "posOffset;4.4"+";rotation;0;115.1;0"+";posplayerid;4"+";helicopter;0"+";helicoptime;0";
			local_lines_zombies.Add("initialpositionid;40;objetiveposition;111;intermedio_points;0;0;0;initial_rotation;343;typehuman;0;isobjetive;0;initial_animation;0;body;4;initial_speed;1.2;startUp;0;starttowalk;18.1;waittimes;0;0;0");
			local_lines_zombies.Add("initialpositionid;21;objetiveposition;25;intermedio_points;40;108;111;initial_rotation;270;typehuman;2;isobjetive;1;initial_animation;0;body;21;initial_speed;2.0;startUp;0;starttowalk;0.1;waittimes;0;0;0");
			local_lines_zombies.Add("initialpositionid;260;objetiveposition;108;intermedio_points;109;0;0;initial_rotation;257;typehuman;0;isobjetive;0;initial_animation;0;body;7;initial_speed;2;startUp;0;starttowalk;0.1;waittimes;0;0;0");
			local_lines_zombies.Add("initialpositionid;25;objetiveposition;0;intermedio_points;0;0;0;initial_rotation;0;typehuman;0;isobjetive;0;initial_animation;0;body;2;initial_speed;0;startUp;0;starttowalk;0;waittimes;0;0;0");
			local_lines_zombies.Add("initialpositionid;111;objetiveposition;25;intermedio_points;0;0;0;initial_rotation;359;typehuman;0;isobjetive;0;initial_animation;0;body;3;initial_speed;0.5;startUp;0;starttowalk;31.1;waittimes;0;0;0");
			save_local_mission("ztemplate1");




					
		    // The flag is set only after all three saves, so if a save throws, the templates are
		    // written again on the next call.
		    PlayerPrefs.SetInt("addedLocalTemplates",1);
	    
		}
	}
	
	/// <summary>
	/// Builds the header in the position layout both readers expect: file 1, user 3, description 5,
	/// region 7, difficulty 9, zombies 11, humans 13, weather 15, fbid 17, version 19. A ';' inside
	/// any text value would shift every later field.
	/// </summary>
	public static void local_add_line_1( string filename, string id_user, string description,  int region, int difficult, int zombies, int humans_permitted, string weather, string fbid, int controlversion)
	{
	    local_line1= "file;" + filename + ";id_user;" + id_user + ";desc;" + description + ";region;" + region + ";diff;" + difficult+ ";zomb;" + zombies+ ";hum;" + humans_permitted +  ";wea;" + weather + ";fbid;" + fbid + ";cv;" + controlversion;
	}
	public static void local_add_line_2( float posOffset, Vector3 rotation, int posplayerid,int helicopter, int helicoptertime)
	{
	    // Floats go through default string conversion, so on a comma-decimal locale 4.4 is written
	    // as "4,4"; that text fails the invariant parse in parseFloatAnyCulture and is read back
	    // by the device-format fallback.
	    local_line2 = "Offset;" + posOffset + ";rot;" + rotation.x + ";" + rotation.y+ ";" + rotation.z + ";pid;" + posplayerid + ";hel;" + helicopter + ";heltime;" + helicoptertime;
	}
	
	
	/// <summary>
	/// Appends one person line laid out as carga_local_mision_inLoadMission reads it, for example
	/// body at index 17, speed at 19 and the three waits at 25 to 27.
	/// </summary>
	public static void local_add_line_zombie( int initialpositionid, int objetive, int i1, int i2, int i3, float irotation, int typehuman, int isobj, int ianimation, int body, float initial_speed, float startup, float starttowalk, float wait1, float wait2, float wait3)
	{
		string local_line_zombie = "from;" + initialpositionid + ";to;" + objetive + ";ips;" + i1 + ";" + i2 + ";" + i3 + ";rot;" + irotation + ";type;" + typehuman+ ";isobj;" + isobj + ";ani;" + ianimation+ ";body;"+ body+ ";speed;" + initial_speed+ ";Up;" + startup+ ";walk;" + starttowalk+ ";wait;" + wait1+";" +wait2+";" +wait3;
		local_lines_zombies.Add(local_line_zombie);
	}
	
	/// <summary>
	/// Overwrites any file of the same name; the myLocalScenes folder must already exist, which
	/// getFilesfromLocalFolder makes sure of.
	/// </summary>
	public static void save_local_mission( string filename)
	{
        checkLocalPath();
	    string peticionInternet = filepath + "myLocalScenes/" + filename + ".txt";
	    
	    Debug.Log("GUARDANDO ARCHIVO LOCAL:" + peticionInternet);
		
	    if (File.Exists(peticionInternet)) Debug.Log("el archivo ya existe!, se sobreescribirá"); 
	    StreamWriter sw = new StreamWriter( peticionInternet );
	    sw.WriteLine (local_line1);
	    sw.WriteLine (local_line2);
	    // The last person line is written without a line break; with no person lines, the file
	    // ends right after line two.
	    for(int i=0;i<local_lines_zombies.Count;i++){
            if (i<local_lines_zombies.Count-1) sw.WriteLine(local_lines_zombies[i] );
            else sw.Write(local_lines_zombies[i]);
        }
	    
	    sw.Close ();
        
	}
	
	/// <summary>
	/// Maps the four known difficulty values to localized labels; any other value, such as 75,
	/// returns an empty string.
	/// </summary>
	public static string modefrommission( int power)
	{
	    string modename = string.Empty;
	    switch (power)
	    {
	       case 50:	modename = LoadLanguage.gettext("EASY"); break;
	       case 100: modename = LoadLanguage.gettext("MEDIUM");; break;
	       case 150: modename = LoadLanguage.gettext("HARD"); break;
           case 200: modename = LoadLanguage.gettext("EXTREME"); break;
	    }
	    return modename;
	    
	}
	
	
	/// <summary>
	/// A file that does not exist is simply skipped, so deleting twice is harmless.
	/// </summary>
	public static void delete_local_mission( string filename)
	{
	    checkLocalPath();
	    string peticionInternet = filepath + "myLocalScenes/" + filename + ".txt";	    
	    
	    if (File.Exists(peticionInternet)) File.Delete(peticionInternet);
	    
        
	}
	
    
	/// <summary>
	/// Returns the special body ids the player may use: all 18 when the "editorplus" preference is
	/// "Z", otherwise a subset built from each region's saved unlock progress.
	/// </summary>
	public static List<int> list_zombies_permitted()
	{
	    string boughteditor = PlayerPrefs.GetString("editorplus", "A");
        if (boughteditor == "Z")
        {
            List<int> allzombies = new List<int>();
            allzombies.Add(21);
            allzombies.Add(25);
            allzombies.Add(22);
            allzombies.Add(24);
            allzombies.Add(26);
            allzombies.Add(29);
            allzombies.Add(28);
            allzombies.Add(30);

            allzombies.Add(23);
            allzombies.Add(32);
            allzombies.Add(33);
            allzombies.Add(36);

            allzombies.Add(35);
            allzombies.Add(31);
            allzombies.Add(37);
            allzombies.Add(38);

            allzombies.Add(27);
            allzombies.Add(34);

            return allzombies;

        }
        
        int[] region1zombies = new int[4] { 21,25,22,24};
        int[] region2zombies = new int[4] {26,29,28,30};
        int[] region3zombies = new int[4] {23,32,33,36};
        int[] region4zombies = new int[4] {35,31,37,38};
        // Region 5 repeats 34, so values of 4 or 99 there add duplicates; Contains checks still
        // behave the same.
        int[] region5zombies = new int[4] {27,34,34,34};        	    
	    List<int> permittedzombies = new List<int>();
	   
	   // Regions 1 to 5 each have four ids. A saved value of 2, 3 or 4 grants the first 1, 2 or 3
	   // of them, 99 grants all four, and any other value grants none; for example, region 2 at 3
	   // adds 26 and 29.
	   for (int i=1;i<6;i++)
	   {
	        int cont = SaveLoadData.loadInt("last_zombie_day_unblocked_" + i, 0);
	        
	        int[] selectedzombies = new int[4];	        
	        switch (i)
	        {
	           case 1: selectedzombies = region1zombies; break;
	           case 2: selectedzombies = region2zombies; break;
	           case 3: selectedzombies = region3zombies; break;
               case 4: selectedzombies = region4zombies; break;
	           case 5: selectedzombies = region5zombies; break;
	        }
	        	        
	        switch (cont)
	        {
	            case 99: permittedzombies.Add(selectedzombies[0]);
	                     permittedzombies.Add(selectedzombies[1]);
	                     permittedzombies.Add(selectedzombies[2]);
	                     permittedzombies.Add(selectedzombies[3]);
	                     break;
	            case 2: permittedzombies.Add(selectedzombies[0]); break;
	            case 3: permittedzombies.Add(selectedzombies[0]);
	                    permittedzombies.Add(selectedzombies[1]);    break;
	            case 4: permittedzombies.Add(selectedzombies[0]);
	                    permittedzombies.Add(selectedzombies[1]);
	                    permittedzombies.Add(selectedzombies[2]); break;
	            }
	            
	          
	    }
	    
	    Debug.Log("superzombies permitted:" + permittedzombies);
	    string permittedsuperzombies_l = string.Empty;
	    foreach (int zn in permittedzombies) permittedsuperzombies_l = permittedsuperzombies_l + zn + " // ";
	
	    Debug.Log("superzombies permitted:"+ permittedsuperzombies_l);
	    
        return permittedzombies;
	    
	}
	
	
	// Accepts dot decimals in any locale, and otherwise falls back to the device's own format.
	public static float parseFloatAnyCulture(string s)
	{
	    float v;
	    // Tries the invariant culture first so "0.6" works everywhere; a text that fails both
	    // parses throws FormatException.
	    if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v)) return v;
	    return float.Parse(s);
	}
	
	// Leer ficheros para personalizar:

	public static void Load_ZombiesFile() {

		// Reads the "zombiesroom" text asset, one "id;name" pair per line, into the two parallel
		// lists, replacing them on each call; if the asset is missing, txtAsset is null and
		// reading its bytes throws.
		string name = "zombiesroom";	
        Debug.Log("LOAD zombies ");
        TextAsset txtAsset = (TextAsset)Resources.Load (name, typeof(TextAsset));
        

        Stream s = new MemoryStream(txtAsset.bytes);
        StreamReader sr = new StreamReader(s);
        int cont1 = 0;
        list_zombies_id = new List<int>();
        list_zombies_names = new List<string>();
        
        using (StreamReader sr2 = new StreamReader(s))
        {
            int cont2 = 0;            
            string line;
            while ((line = sr2.ReadLine()) != null)
            {
                string[] dataarray = line.Split(';');
				
                // Each line needs at least two fields and a whole-number id, or parsing throws.
                list_zombies_id.Add(int.Parse(dataarray[0]));
				
				list_zombies_names.Add (dataarray[1]);
				
            }
        }

        sr.Close();
        // The logged count equals the number of lines read, since every line adds to both lists.
        Debug.Log("zombies listado total:" + list_zombies_id.Count );

	}
	
	
	
}
