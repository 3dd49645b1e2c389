/*
 * Builds a mission scene and keeps its characters' warnings up to date. Awake prepares the player
 * prefab, the sight depth zpos and frozen scene animations. Start then calls Awaking, which picks
 * a branch from the DeadHunter mode flags, loads the mission through LoadMission.carga_mision,
 * copies the spawn transforms and calls start_paso2 to create one character per mission entry.
 * Each character goes into index-aligned lists: PersonControl2 plus Transform for zombie-side and
 * human characters, and one warning plus one orientation marker per human. From one second after
 * Start, UpdatingDetector runs every 0.1 seconds, comparing squared distances between living
 * zombies and humans and placing or hiding each warning and its off-screen arrow, with dogs
 * handled the same way. The other public methods act on these lists from outside (activation,
 * freezing, slow motion, materials, end of game); change_lightmap uses the weather to choose index
 * 0, 1 or 2 in several asset arrays.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every tracking list below is replaced by a fresh one each time start_paso2 runs, so references
/// to the old lists taken before that go stale.
/// </summary>
public class createmutantes : MonoBehaviour {

	public GameObject CameraGUIinicial;
	public GameObject CameraBlackPrefab;
	public GameObject camara_ui_initial_action_prefab;
	public GameObject camara_ui_initial_action_obj;
	/// <summary>
	/// On the normal and bonus paths Awake overwrites any Inspector value with the AutoFireCS found
	/// under PlayerAndCamerasPrefab. The radar methods read camaraplayer, camaraUI,
	/// spawnplayervalues and spawnID from it on every tick.
	/// </summary>
	public AutoFireCS autofirecs;

	//spawns
	public Transform[] spawns;
	private int lastspawn=-1;
	/// <summary>
	/// Looked up by name in recopilate_spawns and deactivated once its children are copied, which
	/// hides the markers while their transforms stay readable.
	/// </summary>
	private GameObject spawnContainer;
	private int counter;
		
	//personajes en la escena
	public List<PersonControl2> zombiesPersonControl;
	/// <summary>
	/// humanPersonControl and humanstr are appended together in generapersons, so index i names the
	/// same human in both, and in human_warnings, warnings_orientations and
	/// warnings_orientations_w.
	/// </summary>
	public List<PersonControl2> humanPersonControl;
	public List<Transform> humanstr;
	/// <summary>
	/// zombiestr pairs with zombiesPersonControl by index; detectarzombiescercanos and
	/// zombieMasPeligrosoParaPerro read both lists with the same j.
	/// </summary>
	public List<Transform> zombiestr;
	/// <summary>
	/// Only read here. A non-empty list makes UpdatingDetector schedule the dog pass, which indexes
	/// dogs_controls, dogs_warnings and both orientation lists with the same position, so all of
	/// them have to grow together.
	/// </summary>
	public List<Transform> dogstr;
	/// <summary>
	/// Holds every character whose mission entry has isobjetive equal to 1, human or zombie alike.
	/// </summary>
	public List<PersonControl2> zombiesObjetive;

	//warnings (para humanos)
	public GameObject warnings_template;
	/// <summary>
	/// One world-space marker per human, placed 1 unit above it by radar_human and
	/// activarhelphumanos.
	/// </summary>
	public List<warning> human_warnings;
	public GameObject warning_orientation;
	/// <summary>
	/// Transforms of the orientation markers, moved to the screen centre and turned toward humans
	/// that are off screen. warnings_orientations_w holds the warning component of the same
	/// objects.
	/// </summary>
	public List<Transform> warnings_orientations;
	public List<warning> warnings_orientations_w;

	//warnings (para perros)
	public GameObject warning_dog_template;
	/// <summary>
	/// create_dog_warning adds one entry per call here and in the two dog orientation lists,
	/// keeping them aligned.
	/// </summary>
	public List<warning> dogs_warnings;
	public List<warning> dogs_warnings_orientations_w;
	public List<dogControl> dogs_controls;
	public GameObject dog_warning_orientation;
	public List<Transform> dogs_warnings_orientations;

	//iluminacion
	public bool updateLightMap;
	/// <summary>
	/// change_lightmap indexes this array with 0 for sunny, 1 for night and 2 for rain, and does
	/// the same with lightprobes, lightBGColor, lightSkytexture and WaterTextures.
	/// </summary>
	public Texture2D[] lightmaptexture;
	/// <summary>
	/// Single-slot array assigned to LightmapSettings.lightmaps; each change_lightmap call puts a
	/// new LightmapData in slot 0.
	/// </summary>
	private LightmapData[] lightmapdata = new LightmapData[1];
	public LightProbes[] lightprobes;


	public Material lightBGMaterial;
	public Color[] lightBGColor;
	public Material lightSkyMaterial;
	public Texture[] lightSkytexture;
	/// <summary>
	/// Turned on only for night weather and only when DeadHunter.resolucion is not 0; nothing here
	/// turns them off again.
	/// </summary>
	public GameObject[] activeAtNight;
	
	public GameObject[] activeAtRain;
	public GameObject rain;
	/// <summary>
	/// Deactivated for night and rain without a null check, so any scene that can load those
	/// weathers needs it assigned.
	/// </summary>
	public GameObject sunflare;
	
	public Material WaterMaterial;
	public Texture[] WaterTextures;

	/// <summary>
	/// Last character created by generapersons, set back to null at the start of each call.
	/// </summary>
	private GameObject newperson;

	//flags
	private bool isfindejuego;
	/// <summary>
	/// Cleared by desactivar_warnings and set by activar_warnings. While false,
	/// detectarzombiescercanos reports no zombie near any human and detectardogscercanos sends
	/// false for every dog.
	/// </summary>
	public bool warnings_activados=true;
	/// <summary>
	/// Gates every loop over Animator_objects; when false the array is never read.
	/// </summary>
	public bool has_animator_objects = false;
	public Animator[] Animator_objects;
	/// <summary>
	/// Gates every loop over Animation_object in the same way.
	/// </summary>
	public bool has_animation_objects = false;
	public Animation[] Animation_object;

	
	//help
	public GameObject boxhelp_prefab;
	
	//musica  
	public AudioSource myaudio;
	/// <summary>
	/// start_music picks one clip at random: mission_type 2 uses clips_action, 3 uses
	/// clips_mistery, any other value uses clips_normal.
	/// </summary>
	public AudioClip[] clips_action;
	public AudioClip[] clips_normal;
	public AudioClip[] clips_mistery;
	
	
	//music and effects ambients
	public AudioSource ambientfxsounds;
	/// <summary>
	/// Ambient clips by weather; a missing clip leaves the source's current clip in place.
	/// </summary>
	public AudioClip clip_sunny;
	public AudioClip clip_night;
	public AudioClip clip_rain;

	/// <summary>
	/// Map, type and number passed to LoadMission.carga_mision when the normal path finds
	/// mission_map or last_type_mission_selected equal to 0.
	/// </summary>
	public int[] nivel_especifico = new int[3]{1,1,1};
	/// <summary>
	/// One estimated arrival time per non-human character, sorted ascending by
	/// create_zombies_MAX_time or create_zombies_times.
	/// </summary>
	public List<float> zombies_tiempo_objetivo;
	/// <summary>
	/// Differences between consecutive sorted arrival times; only create_zombies_times fills it.
	/// </summary>
	public List<float> zombies_tiempo_diferencias;


	/// <summary>
	/// Set by create_zombies_times. zombies_dificiles is incremented there and never reset, so
	/// repeated calls add to the earlier count.
	/// </summary>
	private bool primer_zombie_pronto;
	private int zombies_dificiles;
	private float zombies_dificiles_porcentaje;

	/// <summary>
	/// Tree tint set by change_lightmap: grey 116 for sunny, 56 for night and rain.
	/// </summary>
	public Material arboles_material;


	/// <summary>
	/// Depth passed to camaraUI.ScreenToWorldPoint when radar_human and radar_dog place markers on
	/// the UI plane.
	/// </summary>
	private float zpos;	
	/// <summary>
	/// True for 3 seconds after activarinitialhelps. While it is set, radar_human keeps an active
	/// human warning on even if no zombie is near.
	/// </summary>
	private bool activadoinitialhelps;
	/// <summary>
	/// These two flags make each freeze or unfreeze pair run once: a repeated call does nothing
	/// until the opposite call clears its flag.
	/// </summary>
	private bool boolfreezeAllAnimations;
	private bool boolfreezeSceneAnimations;

	/// <summary>
	/// Cached only on the normal Awaking path when rain is active; freeze_rain and UNfreeze_rain do
	/// nothing while it is null.
	/// </summary>
	private ParticleSystem myrainparticles;

	
	/// <summary>
	/// start_paso2 enables the helicopter when LoadMission.helicopter is 1 or more, and the car
	/// controller when CarPathId is 1 or more.
	/// </summary>
	public GameObject HelicopterMaster;
	public GameObject CarControllerMaster;
	/// <summary>
	/// Largest estimated arrival time, written by create_zombies_MAX_time.
	/// </summary>
	public float MaxTimeMission;

	/// <summary>
	/// Runs before Start. It only prepares the player, the cameras and the frozen scene, while the
	/// level is built in Awaking. Editor, trailer, preview and zombie-multiplayer modes skip all of
	/// it, so autofirecs and zpos keep their Inspector or default values there.
	/// </summary>
	void Awake(){
		DeadHunter.ultima_pantalla_visitada = "Game Screen";
		if(DeadHunter.MODE_TRAILER || DeadHunter.MODE_SCENEPREVIEW || DeadHunter.MODE_LEVEL_EDITOR || DeadHunter.MODE_LEVEL_LOCAL_EDITOR){

		}else{
			if(DeadHunter.MODE_MULTIPLAYER && DeadHunter.MODE_MULTIPLAYER_ISZOMBIE){
				// NO HACE NADA AL AWAKE, si es es ZOMBIE
			}else{
				//AL AWAKE si es humano
				Application.targetFrameRate =  DeadHunter.maxFramesPerSecond;
				GameObject go;
				// The initial GUI camera is created only for ordinary missions, not for cutscenes
				// or bonus rounds.
				if(!DeadHunter.MODE_CUTSCENE && !DeadHunter.MODE_BONUS){
					go = Instantiate(CameraGUIinicial) as GameObject;
				}
			
				// Reuses a PlayerAndCamerasPrefab already in the scene or loads one from
				// Resources. The rename removes the (Clone) suffix Unity adds, so lookups by that
				// exact name find it.
				GameObject PlayerAndCamerasPrefab = GameObject.Find("PlayerAndCamerasPrefab");
				if(!PlayerAndCamerasPrefab){
					PlayerAndCamerasPrefab = Instantiate(Resources.Load("Prefabs/PlayerAndCamerasPrefab")) as GameObject;
				}
				PlayerAndCamerasPrefab.name = "PlayerAndCamerasPrefab";
				autofirecs = PlayerAndCamerasPrefab.GetComponentInChildren<AutoFireCS>();
		
				//posicion inicial de la mirilla basicamente para leer el nivel de profundidad Z
				Vector3 pz = autofirecs.gui_mirilla.transform.localPosition;
				// The sight's local z plus 5 becomes the UI depth, e.g. local z 10 gives zpos 15.
				zpos = pz.z+5;
			
				/***************
			 	* BLOQUE DE CONfIGURACION CUTSCENE **/
				if(DeadHunter.MODE_CUTSCENE){
					GameObject MODEINTROObj = (GameObject) Instantiate(Resources.Load("Prefabs/MODEINTRO"));
				}
			
				/** BLOQUE DE CONFIGURACION BONUS ***/
				if(DeadHunter.MODE_BONUS){
					// Bonus mode hides pause, weapon swap and the zombie panel and disables the
					// optional tools. When autofirecs exists, the return skips the animation reset
					// and freeze below.
					GameObject modebonus11 = (GameObject) Instantiate(Resources.Load("Prefabs/MODEBONUS"));
					if(autofirecs){
						autofirecs.btn_pausa.SetActive(false);
						autofirecs.allow_swap_weapon = false;
						autofirecs.allow_spankys = false;
						autofirecs.allow_hollows = false;
						autofirecs.allow_dogs = false;
						autofirecs.allow_radar = false;
						autofirecs.btn_cambiarweapon.SetActive(false);
						autofirecs.zombies_uipanel_obj.SetActive(false);
						return;
					}
				}
				// Scene animations return to their start points and stay frozen until
				// activarZombies calls unfreezeSceneAnimations.
				resetanimationTimeSceneAnimations();
				freezeSceneAnimations();

			}			
		}
	}
	
	
	/// <summary>
	/// Builds the level; Start calls it. Every branch except the editor ones loads a mission, runs
	/// recopilate_spawns before start_paso2 (generapersons indexes spawns by mission position),
	/// applies lighting when updateLightMap is set, and adds the black cover camera.
	/// </summary>
	void Awaking(){
		// Clears global game values and the UI-window flag and removes the menu music object
		// before any mission is loaded.
		DeadHunter.resetgamevalues();
		DeadHunter.is_ui_window_opened = false;
		GameObject music = GameObject.Find("MusicMenu");
		if(music){
			Destroy(GameObject.Find("MusicMenu"));
		}

		if(DeadHunter.MODE_MULTIPLAYER && DeadHunter.MODE_MULTIPLAYER_ISZOMBIE){
			// Zombie multiplayer loads a random type-0 mission for the region. Integer
			// Random.Range excludes its upper bound, so region 1 picks 1 to 8 and region 2 picks 1
			// to 4. Any other region loads nothing, and the later steps use whatever LoadMission
			// already holds.
			switch(DeadHunter.region_multiplayer){
				case 1:
					LoadMission.carga_mision("",1,0,Random.Range(1,9));
					break;
				case 2:
					LoadMission.carga_mision("",2,0,Random.Range(1,5));
					break;
			}

			recopilate_spawns();
			
			start_paso2();

			if(updateLightMap){
				change_lightmap();
			}
			
			// The black cover fades out slowly here. SendMessage with DontRequireReceiver does
			// nothing when no component handles the message.
			GameObject cameraBlackResult = (GameObject) Instantiate(CameraBlackPrefab);
			cameraBlackResult.name = "CameraBlack";
			if(cameraBlackResult)cameraBlackResult.SendMessage("activarfromblackSLOW",SendMessageOptions.DontRequireReceiver);
			
		}else if(DeadHunter.MODE_BONUS){

			// Bonus mode loads map 1 with type and number 99 and activates the characters at once,
			// with no intro reveal.
			LoadMission.carga_mision("",1,99,99);
			recopilate_spawns();
			start_paso2();
	
			if(updateLightMap){
				change_lightmap();
			}
			
			activarZombies();

			GameObject cameraBlackResult3 = (GameObject) Instantiate(CameraBlackPrefab);
			cameraBlackResult3.name = "CameraBlack";
			if(cameraBlackResult3)cameraBlackResult3.SendMessage("activarfromblackSLOW",SendMessageOptions.DontRequireReceiver);

		}else{

			if(DeadHunter.MODE_TRAILER){
				
				GameObject music1 = GameObject.Find("music");
				if(music1)music1.SetActive(false);
				
				GameObject modebonus1 = (GameObject) Instantiate(Resources.Load("Prefabs/MODETRAILER"));
			}

			if(DeadHunter.MODE_SCENEPREVIEW){
				
				GameObject music2 = GameObject.Find("music");
				if(music2)music2.SetActive(false);
				
				// The prefab name is built from DeadHunter.SCENEPREVIEW, e.g. 3 gives
				// Prefabs/SCENEPREVIEW3. The same number is passed as the map to carga_mision
				// below.
				string prefabname = "Prefabs/SCENEPREVIEW"+DeadHunter.SCENEPREVIEW;
				GameObject modebonus2 = (GameObject) Instantiate(Resources.Load(prefabname));
			}

			if(DeadHunter.MODE_LEVEL_EDITOR) {
		
				GameObject editor = GameObject.Find("MODE_EDITOR");
				// The editor scene is added only when no MODE_EDITOR object exists yet, so
				// returning here does not load a second copy.
				if(editor == null)Application.LoadLevelAdditive("editor");	

			}else if(DeadHunter.MODE_LEVEL_LOCAL_EDITOR){
				
				GameObject editor2 = GameObject.Find("MODE_EDITOR");
				if(editor2 == null)Application.LoadLevelAdditive("editorLocal");	
				
			}else if(DeadHunter.MODE_TRAILER){

				LoadMission.carga_mision("",1,99,1);
				recopilate_spawns();
				start_paso2();
				if(updateLightMap)change_lightmap();
				activarZombies();
				GameObject cameraBlackResult4 = (GameObject) Instantiate(CameraBlackPrefab);
				cameraBlackResult4.name = "CameraBlack";
				if(cameraBlackResult4)cameraBlackResult4.SendMessage("activarfromblackSLOW",SendMessageOptions.DontRequireReceiver);
				
			}else if(DeadHunter.MODE_SCENEPREVIEW){

				LoadMission.carga_mision("",DeadHunter.SCENEPREVIEW,99,1);
				recopilate_spawns();
				start_paso2();
				if(updateLightMap)change_lightmap();
				activarZombies();
				GameObject cameraBlackResult5 = (GameObject) Instantiate(CameraBlackPrefab);
				cameraBlackResult5.name = "CameraBlack";
				if(cameraBlackResult5)cameraBlackResult5.SendMessage("activarfromblackSLOW",SendMessageOptions.DontRequireReceiver);
				
			}else{

				//este sirve cuando se viene del Editor de Niveles y es un objeto generico para delimitar los movimientos de la camara
				GameObject cameraeditorlimits = GameObject.Find("CameraEditorLimits");
				// The editor camera-limits object is destroyed before normal play begins.
				if(cameraeditorlimits){
					Destroy(cameraeditorlimits);
				}

				//Cubierta de Color negro que nos hara la animacion de incio en la que vemos el nivel por el que vamos a jugar
		 		GameObject cameraBlackResult = (GameObject) Instantiate(CameraBlackPrefab);
				cameraBlackResult.name = "CameraBlack";
				// Uses activarfromblack rather than the SLOW variant the other modes send.
				if(cameraBlackResult)cameraBlackResult.SendMessage("activarfromblack",SendMessageOptions.DontRequireReceiver);
				
				//recopilamos los spawns cuyo GameObject padre es el que tiene el tag SpawnPersons
				recopilate_spawns();
			
				//Creamos el nivel en funcion de los datos de LoadMission
				int type_selected = 1; //1 es historia
				// type_selected becomes the last unlocked mission number for the selected type; it
				// stays 1 when the type is outside 1 to 4.
				switch(LoadMission.last_type_mission_selected){
				case 1:
					type_selected = LoadMission.last_mission_1_unblocked;
					break;
				case 2:
					type_selected = LoadMission.last_mission_2_unblocked;
					break;
				case 3:
					type_selected = LoadMission.last_mission_3_unblocked;
					break;
				case 4:
					type_selected = LoadMission.last_mission_4_unblocked;
					break;
				}		

				// Level tests and local-mission tests load nothing here and play whatever mission
				// data LoadMission already holds.
				if(!DeadHunter.MODE_LEVEL_TEST && !DeadHunter.MODE_TEST_LOCALMISSION){
					// A map or type of 0 marks a special mission, and nivel_especifico supplies
					// map, type and number instead.
					if(LoadMission.mission_map == 0 ||  LoadMission.last_type_mission_selected == 0){
						//esto sirve para las misiones especiales
						SaveMissions.checkpath();
						LoadMission.carga_mision("",nivel_especifico[0],nivel_especifico[1],nivel_especifico[2]);
					}else{
						LoadMission.carga_mision("",LoadMission.mission_map,LoadMission.last_type_mission_selected,type_selected);
					}
				}
				 
				// Runs after loading, so the saved map and the last-played fields match the
				// mission actually loaded.
				SaveLoadData.saveInt("last_map_selected",LoadMission.mission_map,false);
				LoadMission.last_map_played = LoadMission.mission_map;
				LoadMission.last_type_mission_played = LoadMission.mission_type;
				LoadMission.last_number_mission_played = LoadMission.number_mission;

				//aparacion aleatoria de CajonVida si hay
				if(boxhelp_prefab && !DeadHunter.MODE_TEST_LOCALMISSION){
					// The secret box falls from 10 units above a random spawn, shifted on x and z
					// by integer Random.Range(-5, 5), i.e. -5 to 4, and turned to a random
					// whole-degree yaw from 0 to 359. A second box is added when
					// DeadHunter.multiplier_secretbox is 2.
					int r1 = Random.Range(0, spawns.Length);
					Vector3 finalposition1 = spawns[r1].position+new Vector3(Random.Range(-5, 5),10,Random.Range(-5, 5));
					float finalrotation1 = Random.Range(0,360);
					GameObject helpbox1 = Instantiate(boxhelp_prefab, finalposition1, Quaternion.identity) as GameObject;
					Transform helptransform1=helpbox1.transform;
					helptransform1.eulerAngles=helptransform1.eulerAngles+ new Vector3(0,finalrotation1,0);
					helpbox1.name = "secretbox";


					if(DeadHunter.multiplier_secretbox==2){
						int r2 = Random.Range(0, spawns.Length);
						Vector3 finalposition2 = spawns[r2].position+new Vector3(Random.Range(-5, 5),10,Random.Range(-5, 5));
						float finalrotation2 = Random.Range(0,360);
						GameObject helpbox2 = Instantiate(boxhelp_prefab, finalposition2, Quaternion.identity) as GameObject;
						Transform helptransform2=helpbox2.transform;
						helptransform2.eulerAngles=helptransform2.eulerAngles+ new Vector3(0,finalrotation2,0);
						helpbox2.name = "secretbox2";
					}
				}

				if(updateLightMap){
					change_lightmap();
				}

				// Checked after change_lightmap, which may have just switched rain on or off. At
				// resolution 0, or with special effects disabled, emission drops to 250 per second
				// and at most 1000 particles.
				if(rain && rain.activeSelf){
					myrainparticles = rain.GetComponent<ParticleSystem>();
					if(myrainparticles){
						if(DeadHunter.resolucion==0 || !DeadHunter.show_SpecialEffectsFX){
							myrainparticles.emissionRate = 250;
							myrainparticles.maxParticles = 1000;
						}
					}
				}


				//CAlcule de tiempos maximos para el tiempo limite
				create_zombies_MAX_time();
		
				// On this path lighting and the time estimate run before the characters exist;
				// create_zombies_MAX_time needs only spawns and LoadMission.
				start_paso2();
			}
		}
	}
	
	
	/// <summary>
	/// Copies the children of the object named spawns into the array in sibling order, so mission
	/// positions refer to that order. GameObject.Find does not return inactive objects, so once the
	/// container is deactivated a later call here finds nothing.
	/// </summary>
	void recopilate_spawns(){

		spawnContainer = GameObject.Find("spawns");
		spawns = new Transform[spawnContainer.transform.childCount];
		int count=0;
		foreach(Transform child in spawnContainer.transform){
			spawns[count] = child;
			count++;
		}
		spawnContainer.SetActive(false);
	}
	
	
	/// <summary>
	/// Turns rain off first so that only rain weather turns it back on, then maps
	/// LoadMission.weather to lightid. Any other string keeps lightid 0 and skips the weather
	/// objects and the tree tint.
	/// </summary>
	public void change_lightmap(){
		int lightid = 0;
		if(rain && rain.activeSelf){
			rain.SetActive(false);
		}
		
		switch(LoadMission.weather){
		case "sunny":
			lightid = 0;
			break;
		case "night":
			if(DeadHunter.resolucion!=0){
				foreach(GameObject nightobj in activeAtNight){
					nightobj.SetActive(true);
				}
			}
			lightid = 1;
			sunflare.SetActive(false);
			break;
		case "rain":
			lightid = 2;
			if(DeadHunter.resolucion!=0 && rain != null){
				rain.SetActive(true);
				foreach(GameObject rainobj in activeAtRain){
					rainobj.SetActive(true);
				}
			}
			sunflare.SetActive(false);
			break;
		}
		
		// A fresh LightmapData with the chosen far lightmap is written to the single slot, and the
		// array is reassigned so the new lightmap replaces the old one.
		lightmapdata[0] = new LightmapData();
		lightmapdata[0].lightmapFar = lightmaptexture[lightid];
		LightmapSettings.lightProbes = lightprobes[lightid];
		LightmapSettings.lightmaps = lightmapdata;
		
		lightBGMaterial.color = lightBGColor[lightid];
		lightSkyMaterial.SetTexture("_MainTex",lightSkytexture[lightid]);
		if(WaterMaterial){
			WaterMaterial.SetTexture("_MainTex",WaterTextures[lightid]);
		}
		
		// Night and rain share the darker tint.
		if(arboles_material){
			switch(LoadMission.weather){
			case "sunny":
				arboles_material.SetColor("_Color",new Color32(116,116,116,255));
				break;
			case "night":
				arboles_material.SetColor("_Color",new Color32(56,56,56,255));
				break;
			case "rain":
				arboles_material.SetColor("_Color",new Color32(56,56,56,255));
				break;
			}
		}
	}
	
	
	/// <summary>
	/// Recreates every tracking list and then generates the characters, so earlier characters drop
	/// out of the lists while their objects remain in the scene. After that it sets status_game,
	/// enables vehicles, resets the metrics and starts the audio.
	/// </summary>
	void start_paso2(){
		
		//listados de los zombies humanos y warnings.
		zombiesObjetive = new List<PersonControl2>();
		zombiesPersonControl 				= new List<PersonControl2>();
		humanPersonControl 					= new List<PersonControl2>();
		humanstr							= new List<Transform>();
		zombiestr							= new List<Transform>();		
		dogstr								= new List<Transform>();
		
		human_warnings 			= new List<warning>();		
		warnings_orientations 	= new List<Transform>();
		warnings_orientations_w= new List<warning>();		


		dogs_warnings 						= new List<warning>();
		dogs_warnings_orientations 			= new List<Transform>();
		dogs_warnings_orientations_w 		= new List<warning>();
		dogs_controls						= new List<dogControl>();
		
		//carga de los personajes ACTORES de la mision.
		for(int zz=0;zz<LoadMission.person_initial_position.Count;zz++){
			// The loop index is the character id used by generapersons for names and for every
			// LoadMission lookup.
			generapersons(zz);
		}
			
		// Status 1 means the characters exist but are not active. activarZombies sets 2, which
		// radar_human and radar_dog require before any warning turns on.
		DeadHunter.status_game = 1;

		
		if(LoadMission.helicopter>=1 && HelicopterMaster){
			HelicopterMaster.SetActive(true);
		}
		if(LoadMission.CarPathId>=1 && CarControllerMaster){
			CarControllerMaster.SetActive(true);
		}
		
		//VERY IMPORTANT RESET to metricas mision.
		Metricas.checkpath();
		// Metrics are reset once the characters exist, and Time.time is stored as the mission
		// start.
		Metricas.resetall();
		Metricas.played_region = LoadMission.mission_map;
		Metricas.played_type_mission = LoadMission.mission_type;
		Metricas.played_tiempo_inicial = Time.time;
		Metricas.played_mission_number = LoadMission.number_mission;
		if(!DeadHunter.MODE_CUTSCENE){
			start_music();
		}

		//Configuracion especial MULTIPLAYER ZOMBIE
		if(DeadHunter.MODE_MULTIPLAYER && DeadHunter.MODE_MULTIPLAYER_ISZOMBIE){
			
			//BORRAR UN zombie y ponerse el nuestro.
			int randomzombie = Random.Range(0,zombiesPersonControl.Count);
			// One generated zombie is chosen at random and hidden, and the player's zombie takes
			// its body id, position and rotation. With no zombies the list is empty and index 0 is
			// out of range.
			Debug.LogWarning("ZOMBIE HA SUSTOTUIR:"+randomzombie);
			zombiesPersonControl[randomzombie].gameObject.SetActive(false);
			
			// ponerndo el PREFAB de nuestro jugador zombie
			GameObject player2 = (GameObject) Instantiate(Resources.Load("Prefabs/beZombie"));
			ZombieMultiplayerControl player2_control = player2.GetComponentInChildren<ZombieMultiplayerControl>();
			
			if(player2_control){
				//seteando la clase mycreatemutantes del jugador multiplayer zombie
				player2_control.mycreatemutantes = this;
				// The body is updated right after the id is copied; humanos_maximo is the number
				// of humans created.
				player2_control.cuerpo_id = zombiesPersonControl[randomzombie].cuerpo_id;
				player2_control.updateBody();
				player2_control.humanos_maximo = humanstr.Count;
			}
			
			player2.transform.position = zombiestr[randomzombie].position;
			player2.transform.rotation = zombiestr[randomzombie].rotation;
			
			//Recolectando los posibles spawns, para calcular en cual va a aparecer el francotirador.
			GameObject SpawnPlayers = GameObject.Find("SpawnsPlayer");
			// Player spawns are read from the children of SpawnsPlayer in sibling order, and
			// LoadMission.SpawnPlayerID indexes them. francotiradorIA_position is set 1 unit above
			// the chosen spawn.
			SpawnPlayerValues[] spawnsplayervalues = new SpawnPlayerValues[SpawnPlayers.transform.childCount];
			int counter2 = 0;
			foreach(Transform child in SpawnPlayers.transform){
				spawnsplayervalues[counter2] = ((Transform)child).GetComponent<SpawnPlayerValues>();
				counter2++;
			}
			
			player2_control.francotiradorIA_position = spawnsplayervalues[LoadMission.SpawnPlayerID].transform.position + new Vector3(0,1,0);
			
			
			//Cargando deteccion de humanos
			foreach(Transform humanstr1 in humanstr){
				// Each human gets a detector parented to it, linked to that human's PersonControl2
				// and added to the player's myhumandetectors.
				GameObject beZombieDetectorHumanObj = (GameObject) Instantiate(Resources.Load("Prefabs/beZombieDetectorHuman"),humanstr1.position,humanstr1.rotation);
				beZombieDetectorHumanObj.transform.parent = humanstr1;
				BeZombieDetectorHuman bezombiedectorhuman = beZombieDetectorHumanObj.GetComponentInChildren<BeZombieDetectorHuman>();
				if(bezombiedectorhuman){
					bezombiedectorhuman.myhumancontrol = humanstr1.GetComponentInChildren<PersonControl2>();
					player2_control.myhumandetectors.Add(bezombiedectorhuman);
				}
			}
			
			//Cargando objetos de Pickings
			int rrr = 0;
			// 80 pickups at random spawns with up to 2 units of float jitter. rrr cycles 1 to 5,
			// so each group of five holds three beZombieBooster, one Life and one Time: 48, 16 and
			// 16 in all.
			for(int pi=0;pi<80;pi++){
				int spawnplayerrandom = Random.Range(0,spawns.Length);
				Vector3 spawnplayerrandom_pos = spawns[spawnplayerrandom].position + new Vector3(Random.Range(-2f,2f),0f,Random.Range(-2f,2f));
				rrr++;
				if(rrr>=6)rrr=1;
				
				switch(rrr){
					case 1:
					case 2:
					case 3:
						GameObject go13 = (GameObject) Instantiate(Resources.Load("Prefabs/beZombieBooster"),spawnplayerrandom_pos,Quaternion.identity);
						break;
					case 4:
						GameObject go14 = (GameObject) Instantiate(Resources.Load("Prefabs/beZombieBoosterLife"),spawnplayerrandom_pos,Quaternion.identity);
						break;
					case 5:
						GameObject go15 = (GameObject) Instantiate(Resources.Load("Prefabs/beZombieBoosterTime"),spawnplayerrandom_pos,Quaternion.identity);
						break;
				}
			}
			
			// Only maps 1 and 2 get a map prefab; other maps get none.
			switch(LoadMission.mission_map){
				case 1:
					GameObject helpobj = (GameObject) Instantiate(Resources.Load("Prefabs/beZombieMap1"));
					break;
				case 2:
					GameObject helpobj2 = (GameObject) Instantiate(Resources.Load("Prefabs/beZombieMap2"));
					break;
			}
		}
	}
	/// <summary>
	/// Music gets a clip and volume only when myaudio exists and music volume is above 0; nothing
	/// here calls Play on it, while the ambient source is started below. The clip array chosen for
	/// the mission type needs at least one clip, because Random.Range(0, 0) returns 0.
	/// </summary>
	void start_music(){
		if(myaudio && DeadHunter.music_volumen > 0f){
			int randommusic = 0;
			
			switch(LoadMission.mission_type){		
			default:
				randommusic = Random.Range(0, clips_normal.Length);
				myaudio.clip = clips_normal[randommusic];
				break;
			case 2:
				randommusic = Random.Range(0, clips_action.Length);
				myaudio.clip = clips_action[randommusic];
				break;
			case 3:
				randommusic = Random.Range(0, clips_mistery.Length);
				myaudio.clip = clips_mistery[randommusic];
				break;
			}
			
			myaudio.volume = DeadHunter.music_volumen;
		}
		
		if(ambientfxsounds && DeadHunter.effects_volumen > 0f){
			// Any weather besides the three listed keeps the ambient source's current clip but
			// still plays it.
			switch(LoadMission.weather){		
			case "sunny":
				if(clip_sunny)ambientfxsounds.clip=clip_sunny;
				break;
			case "night":
				if(clip_night)ambientfxsounds.clip= clip_night;
				break;
			case "rain":
				if(clip_rain)ambientfxsounds.clip=clip_rain;
				break;
			}
			ambientfxsounds.volume = DeadHunter.effects_volumen;
			ambientfxsounds.Play();
		}
	}
	
	/// <summary>
	/// Start runs after every Awake in the scene, so Awaking can rely on the player prefab and
	/// autofirecs set up in Awake.
	/// </summary>
	void Start () {
		
		Awaking();
	
		//ACTIVANDO MULTITOUCH
		tk2dUIManager myui = FindObjectOfType<tk2dUIManager>();
		if(myui)myui.UseMultiTouch = true;
		
		// The first detector pass comes 1 second after Start; later passes follow every 0.1
		// seconds.
		InvokeRepeating("UpdatingDetector",1,0.1f);
	}
	
	void Update () {
	}
	
	/// <summary>
	/// Each tick refreshes the human warnings and, when dogs exist, runs the dog pass 0.05 seconds
	/// later. Once isfindejuego is set, one last human pass lets radar_human switch every human
	/// warning off, and the repetition is cancelled.
	/// </summary>
	void UpdatingDetector(){
		if(!isfindejuego){		
				detectarzombiescercanos();
			if(dogstr.Count > 0){
				Invoke("detectardogscercanos",0.05f);
			}
		}else{
			detectarzombiescercanos();
			CancelInvoke("UpdatingDetector");
		}
	}
	
	/// <summary>
	/// Creates character id at its spawn, copies its settings from the LoadMission arrays at the
	/// same index into PersonControl2, and adds it to the zombie or human lists. Every per-person
	/// LoadMission list needs an entry at id.
	/// </summary>
	void generapersons(int id){
		
		// A mission rotation of 0 keeps the spawn's full rotation.
		Quaternion fullangle = spawns[LoadMission.person_initial_position[id]].transform.rotation;
		if(LoadMission.person_initial_rotation[id]!=0){
			// Only the yaw comes from the mission data.
			fullangle = Quaternion.Euler(fullangle.eulerAngles.x,LoadMission.person_initial_rotation[id],fullangle.eulerAngles.z);
		}
		
		//personajes humanos
		newperson = null;
		float factor = 1f;
		string bodyobjname;
		// Bodies 1 to 6 and any value not listed use character01v2, 7 to 9 use character07, and 21
		// to 38 load Prefabs/characterSp plus the number (25 gives characterSp25) and set factor
		// to 3.
		switch(LoadMission.person_cuerpo[id]){
			case 1:
				newperson =  Instantiate(Resources.Load("Prefabs/character01v2"),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	
				break;
			case 2:	newperson =  Instantiate(Resources.Load("Prefabs/character01v2"),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	
				break;
			case 3:newperson =  Instantiate(Resources.Load("Prefabs/character01v2"),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	
				break;
			case 4:newperson =  Instantiate(Resources.Load("Prefabs/character01v2"),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	
				break;
			case 5:	newperson =  Instantiate(Resources.Load("Prefabs/character01v2"),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	
				break;
			case 6:	newperson =  Instantiate(Resources.Load("Prefabs/character01v2"),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	
				break;
			case 7:newperson =  Instantiate(Resources.Load("Prefabs/character07"),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	
				break;
			case 8:newperson =  Instantiate(Resources.Load("Prefabs/character07"),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	
				break;
			case 9:newperson =  Instantiate(Resources.Load("Prefabs/character07"),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	
				break;

			default:
				newperson  = Instantiate(Resources.Load("Prefabs/character01v2"),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	
				break;
				
			case 21: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			case 22: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			case 23: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			case 24: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			case 25: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			case 26: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			case 27: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			case 28: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			case 29: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			case 30: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			case 31: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			case 32: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			case 33: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			case 34: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			case 35: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			case 36: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			case 37: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			case 38: bodyobjname = "Prefabs/characterSp"+LoadMission.person_cuerpo[id];newperson =  Instantiate(Resources.Load(bodyobjname),spawns[LoadMission.person_initial_position[id]].position,fullangle) as GameObject;	 factor=3f;	break;
			
		}
		
		// Activates the instance even if the loaded prefab was saved inactive.
		newperson.SetActive(true);
		
		newperson.name = "person"+id;
		
		PersonControl2 pc = newperson.GetComponent<PersonControl2>();
		pc.autofirecs = autofirecs;
		pc.person_actual_type = LoadMission.person_type_human[id];
		pc.isobjetive = LoadMission.is_objetive[id];

		// The damage is the recommended power times factor times
		// DeadHunter.factor_damage_objetive, scaled for type-3 missions with a helicopter or more
		// than 2 objective zombies, then the weapon malus is added without scaling. Example: power
		// 100, factor 1, multiplier 1 gives 100; selected power 60 and
		// not_recomended_requeriments_weapon 2 give 40×0.25+2×5 = 20, for 120. A stronger weapon
		// than recommended makes powerdiff negative and shrinks the malus.
		pc.damage_objetive = LoadMission.mission_recomended_power * factor * DeadHunter.factor_damage_objetive;
		float powerdiff = LoadMission.mission_recomended_power - WeaponsManager.selected_actual_power;
		float not_recomended_weapon_malus = 0f;
		if(DeadHunter.not_recomended_requeriments_weapon>0)not_recomended_weapon_malus = (powerdiff*0.25f)+(DeadHunter.not_recomended_requeriments_weapon*5);
		if(LoadMission.mission_type==3){
			if(LoadMission.helicopter>0 || LoadMission.mission_zombies_objetive>2){
				pc.damage_objetive = pc.damage_objetive * DeadHunter.multiplicador_potencia_misionessecundarias;
			}
		}
		pc.damage_objetive = pc.damage_objetive+not_recomended_weapon_malus;
		
		pc.startspeed = LoadMission.initial_speed[id];
		pc.start_to_up = LoadMission.start_to_up[id];
		pc.start_to_walk = LoadMission.start_to_walk[id];
		
		
		// Any nonzero type joins the zombie lists. Only type 0 is human and gets a warning and an
		// orientation marker, created in the same order as humanstr so their indexes match.
		if(pc.person_actual_type!=0){
			zombiesPersonControl.Add(pc);
			zombiestr.Add(newperson.transform);
		}else{
			humanPersonControl.Add(pc);
			humanstr.Add(newperson.transform);
			GameObject newwarning = (GameObject) Instantiate(warnings_template);
			newwarning.name = "warning"+id;
			human_warnings.Add(newwarning.GetComponent<warning>());

			GameObject newwarningOriented = (GameObject) Instantiate(warning_orientation);
			warnings_orientations.Add(newwarningOriented.GetComponent<Transform>());
			warnings_orientations_w.Add(newwarningOriented.GetComponent<warning>());
		}

		if(pc.isobjetive==1){
			zombiesObjetive.Add(pc);
		}
		
		// Bodies below 20 store body minus 2, e.g. 7 gives 5 and 1 gives -1; 20 and above store 0.
		if(LoadMission.person_cuerpo[id]<20){
			pc.cuerpo_id = LoadMission.person_cuerpo[id]-2;		
		}else{
			pc.cuerpo_id = 0;
		}
		// spawnIDs lists the route in order: start, set intermediates, then the target. A waypoint
		// or target of 0 means none, so spawn index 0 can only serve as a starting point.
		pc.spawnIDs = new List<int>();
		pc.actual_spawnID = LoadMission.person_initial_position[id];

		pc.initial_spawnID = LoadMission.person_initial_position[id];
		pc.initialpos = spawns[LoadMission.person_initial_position[id]].transform;

		pc.spawnIDs.Add(LoadMission.person_initial_position[id]);
		
		pc.waittimes = new List<float>();
		
		// waypoints_intermedios is created only when the first intermediate is set and the second
		// and third add to that list, so missions fill intermediates from slot 1 upward.
		if(LoadMission.waypoint_intermedio_1[id]!=0){
			pc.waypoints_intermedios = new List<Transform>();
			pc.waypoints_intermedios.Add(spawns[LoadMission.waypoint_intermedio_1[id]].transform);
			pc.spawnIDs.Add(LoadMission.waypoint_intermedio_1[id]);
			pc.waittimes.Add(LoadMission.waittimes0[id]);
		}
		
		if(LoadMission.waypoint_intermedio_2[id]!=0){
			pc.waypoints_intermedios.Add(spawns[LoadMission.waypoint_intermedio_2[id]].transform);
			pc.spawnIDs.Add(LoadMission.waypoint_intermedio_2[id]);
			pc.waittimes.Add(LoadMission.waittimes1[id]);
		}
		
		if(LoadMission.waypoint_intermedio_3[id]!=0){
			pc.waypoints_intermedios.Add(spawns[LoadMission.waypoint_intermedio_3[id]].transform);
			pc.spawnIDs.Add(LoadMission.waypoint_intermedio_3[id]);
			pc.waittimes.Add(LoadMission.waittimes2[id]);
		}
		
		if(LoadMission.person_objetive_position[id]!=0){
			pc.targetOfthePerson = spawns[LoadMission.person_objetive_position[id]].transform;
			pc.spawnIDs.Add(LoadMission.person_objetive_position[id]);
		}
	}
	
	
	/// <summary>
	/// Activates every character, skipping null or destroyed entries, then sets status_game to 2 so
	/// warnings may show and releases the scene animations frozen in Awake.
	/// </summary>
	public void activarZombies(){		
		foreach(PersonControl2 pcz in zombiesPersonControl){
			if(pcz)pcz.activarzombie();
		}
		
		foreach(PersonControl2 pcz in humanPersonControl){
			if(pcz)pcz.activarhumano();
		}
		
		DeadHunter.status_game = 2;
		unfreezeSceneAnimations();
	}
	
	/// <summary>
	/// Only the zombie lists are affected, and entries are not null-checked here.
	/// </summary>
	public void desactivarZombies(){		
		foreach(PersonControl2 pcz in zombiesPersonControl){
			pcz.isActive=false;
		}
	}
	
	/// <summary>
	/// Only the first call schedules findejuego2, half a second later; later calls do nothing.
	/// During that half second the next UpdatingDetector tick sees the flag, hides the human
	/// warnings and stops repeating.
	/// </summary>
	public void findejuego(){
		if(!isfindejuego){
			Invoke("findejuego2",0.5f);
			isfindejuego = true;
		}
	}
	/// <summary>
	/// Halts every zombie, cancels all detector invokes including a pending dog pass, hides all
	/// warnings and restores normal rain speed.
	/// </summary>
	public void findejuego2(){
		
		foreach(PersonControl2 pcz in zombiesPersonControl){
			pcz.targetspeed = 0f;
			pcz.findejuego = true;
		}
		CancelInvoke("UpdatingDetector");
		CancelInvoke("detectarzombiescercanos");
		CancelInvoke("detectardogscercanos");
		desactivar_warnings();	
		UNfreeze_rain();
	}

	/// <summary>
	/// The rain plays at DeadHunter.SpeedSlowMotions until UNfreeze_rain sets it back to 1.
	/// </summary>
	public void freeze_rain(){
		if(myrainparticles){
			myrainparticles.playbackSpeed = DeadHunter.SpeedSlowMotions;
		}
	}
	public void UNfreeze_rain(){
		if(myrainparticles){
			myrainparticles.playbackSpeed = 1;
		}
	}
	
	public void resetanimationTimeSceneAnimations(){
		if(has_animation_objects){
			foreach(Animation anim in Animation_object){
				
				animationTime at = anim.transform.transform.GetComponent<animationTime>();
				if(at)at.updatePoint();
			}
		}
	}
	
	
	/// <summary>
	/// Animators are held at speed 0 and legacy Animations are stopped; dogs are frozen through
	/// their own control.
	/// </summary>
	public void freezeSceneAnimations(){
		if(!boolfreezeSceneAnimations){
			boolfreezeSceneAnimations = true;
			if(has_animator_objects){
				foreach(Animator anim in Animator_objects){
					anim.speed = 0.0f;
				}
			}
			if(has_animation_objects){
				foreach(Animation anim in Animation_object){
					anim.Stop();
				}
			}
			
			foreach(dogControl dc in dogs_controls){
				dc.freeze_animation();
			}
		}
	}
	
	/// <summary>
	/// Play with no clip name restarts each Animation's default clip rather than resuming from the
	/// point where Stop left it.
	/// </summary>
	public void unfreezeSceneAnimations(){
		if(boolfreezeSceneAnimations){
			boolfreezeSceneAnimations = false;
			if(has_animator_objects){
				foreach(Animator anim in Animator_objects){
					anim.speed = 1.0f;
				}
			}
			if(has_animation_objects){
				foreach(Animation anim in Animation_object){
					anim.Play();
				}
			}
			
			foreach(dogControl dc in dogs_controls){
				dc.unfreeze_animation();
			}
		}
	}
	
	
	/// <summary>
	/// Uses its own flag, separate from the scene animations, so characters and scene objects
	/// freeze independently.
	/// </summary>
	public void freezeAllanimations(){
		if(!boolfreezeAllAnimations){
			boolfreezeAllAnimations = true;
			foreach(PersonControl2 pcz in zombiesPersonControl){
				pcz.freeze_animation();
			}
			
			foreach(PersonControl2 pcz in humanPersonControl){
				pcz.freeze_animation();
			}
			
			foreach(dogControl pcz in dogs_controls){
				pcz.freeze_animation();
			}
		}
	}
	
	public void UnfreezeAllanimations(){
		if(boolfreezeAllAnimations){
			boolfreezeAllAnimations=false;
			foreach(PersonControl2 pcz in zombiesPersonControl){
				pcz.unfreeze_animation();
			}
			foreach(PersonControl2 pcz in humanPersonControl){
				pcz.unfreeze_animation();
			}
			foreach(dogControl pcz in dogs_controls){
				pcz.unfreeze_animation();
			}
		}
	}
	
	
	/// <summary>
	/// Adds the radar material to both zombies and humans; desactivarRadarMatPersons removes it
	/// from the same lists.
	/// </summary>
	public void activarRadarMatPersons(){
		foreach(PersonControl2 pcz in zombiesPersonControl){
			pcz.AddRadarMaterial();
		}
		foreach(PersonControl2 pcz in humanPersonControl){
			pcz.AddRadarMaterial();
		}
	}
	
	public void desactivarRadarMatPersons(){
		foreach(PersonControl2 pcz in zombiesPersonControl){
			pcz.RemoveRadarMaterial();
		}
		foreach(PersonControl2 pcz in humanPersonControl){
			pcz.RemoveRadarMaterial();
		}
	}
	
	
	/// <summary>
	/// Only zombie-side characters get this material.
	/// </summary>
	public void activarSpankyMatZombies(){
		foreach(PersonControl2 pcz in zombiesPersonControl){
			pcz.AddSpankyMaterial();
		}
	}
	
	public void desactivarSpankyMatZombies(){
		foreach(PersonControl2 pcz in zombiesPersonControl){
			pcz.RemoveSpankysMaterial();
		}
	}
	
	/// <summary>
	/// With activate true, characters, animators, every animation state and dogs run at
	/// DeadHunter.SpeedSlowMotions; false puts them all back to 1. Rain is left to freeze_rain.
	/// </summary>
	public void UpdateSpeedAllanimations(bool activate){
		
		Debug.Log("UPDATESPEEDANIMATIONS");
		foreach(PersonControl2 pcz in zombiesPersonControl){
			pcz.updateSpeedAnimation(activate);
		}
		
		foreach(PersonControl2 pcz in humanPersonControl){
			pcz.updateSpeedAnimation(activate);
		}

		if(has_animator_objects){
			foreach(Animator anim in Animator_objects){
				if(activate){
					anim.speed = DeadHunter.SpeedSlowMotions;
				}else{
					anim.speed = 1f;
				}
			}
		}
		
		if(has_animation_objects){
			foreach(Animation anim in Animation_object){
				foreach (AnimationState state in anim) {
					if(activate){
						state.speed = DeadHunter.SpeedSlowMotions;
					}else{
						state.speed = 1f;	
					}
				}
			}
		}
		
		
		foreach(dogControl pcz in dogs_controls){
			pcz.update_speed(activate);
		}

		
		
	}
	
	/// <summary>
	/// Scores each living zombie against each living human as squared distance divided by the
	/// zombie's speed, with the speed floored at 0.05, and returns the lowest score. Example:
	/// squared distance 20 at speed 2 scores 10 and beats 16 at speed 1. If nothing scores below
	/// 100000, or everyone is dead, zombie 0 is returned; null comes only when either list is
	/// empty.
	/// </summary>
	public PersonControl2 zombieMasPeligrosoParaPerro(){
		if((humanstr.Count > 0) && (zombiestr.Count > 0)){
			int numzombie = 0;
			float menorzzz = 100000;
			for(int i =0;i<humanstr.Count;i++){
				if(!humanPersonControl[i].isdead){
					for(int j =0;j<zombiestr.Count;j++){
						if(!zombiesPersonControl[j].isdead){
							float distance = (zombiestr[j].position-humanstr[i].position).sqrMagnitude;
							distance = distance / Mathf.Max(0.05f,zombiesPersonControl[j].actualspeed);
							if(distance < menorzzz){
								menorzzz = distance;
								numzombie = j;
							}
						}
					}
				}
			}
			
			Debug.Log("el zombie mas cercano es:"+numzombie+"  con "+menorzzz);
			return zombiesPersonControl[numzombie];

		}else{
			return null;
		}
	}
	
	/// <summary>
	/// Each call adds one dog marker and one orientation marker, so dogs must be registered in
	/// dogstr and dogs_controls in the same order as these calls.
	/// </summary>
	public void create_dog_warning(){
		GameObject newwarning = (GameObject) Instantiate(warning_dog_template);
		newwarning.name = "dog_warning";
		
		dogs_warnings.Add(newwarning.GetComponent<warning>());
		
		GameObject newwarningOriented = (GameObject) Instantiate(dog_warning_orientation);
		dogs_warnings_orientations.Add(newwarningOriented.GetComponent<Transform>());
		dogs_warnings_orientations_w.Add(newwarningOriented.GetComponent<warning>());
	}
	

	
	/// <summary>
	/// Hides every marker object directly; the cleared flag also keeps the detectors from switching
	/// warnings back on.
	/// </summary>
	public void desactivar_warnings(){
		warnings_activados = false;
		foreach(warning hw in dogs_warnings){
			if(hw.gameObject.activeSelf){				
				hw.gameObject.SetActive(false);
			}
		}

		foreach(warning hw in human_warnings){
			if(hw.gameObject.activeSelf){
				hw.gameObject.SetActive(false);
			}
		}
		
		foreach(Transform hw in dogs_warnings_orientations){
			if(hw.gameObject.activeSelf){
				hw.gameObject.SetActive(false);
			}
		}

		foreach(Transform hw in warnings_orientations){
			if(hw.gameObject.activeSelf){
				hw.gameObject.SetActive(false);
			}
		}
	}
	
	
	/// <summary>
	/// Reactivates the objects; whether each warning is shown still depends on the next detector
	/// pass.
	/// </summary>
	public void activar_warnings(){
		warnings_activados = true;
		
		foreach(warning hw in dogs_warnings){
			if(!hw.gameObject.activeSelf){				
				hw.gameObject.SetActive(true);
			}
		}
		
		foreach(warning hw in human_warnings){
			if(!hw.gameObject.activeSelf){
				hw.gameObject.SetActive(true);
			}
		}

		foreach(Transform hw in dogs_warnings_orientations){
			if(!hw.gameObject.activeSelf){
				hw.gameObject.SetActive(true);
			}
		}

		foreach(Transform hw in warnings_orientations){
			if(!hw.gameObject.activeSelf){
				hw.gameObject.SetActive(true);
			}
		}
	}
	
	

	/// <summary>
	/// Shows each living human's warning 1 unit above it, facing the player camera, at distance
	/// 0.5.
	/// </summary>
	void activarhelphumanos(){
		for(int i = 0; i < humanstr.Count; i++){
			if(!humanPersonControl[i].isdead){
				if(human_warnings[i]){
					human_warnings[i].transform.position = humanstr[i].position + new Vector3(0,1,0);
					human_warnings[i].transform.LookAt(autofirecs.camaraplayer.transform.position);
					human_warnings[i].distance = 0.5f;
					human_warnings[i].activate();
					human_warnings[i].isvisible = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Shows the human warnings and holds them for 3 seconds, during which radar_human does not
	/// switch them off for lack of a zombie.
	/// </summary>
	public void activarinitialhelps(){
		activadoinitialhelps = true;
		activarhelphumanos();
		Invoke("desactivarinitialhelps",3);
	}

	void desactivarinitialhelps (){
		activadoinitialhelps = false;
	}

	/// <summary>
	/// For each living human, any living zombie whose squared distance is under 40 (about 6.3
	/// units) turns the warning on. menor holds the squared distance of the last such zombie in
	/// list order: zombies at 30 then 10 give 10, at 10 then 30 give 30; it stays 100 when none are
	/// close.
	/// </summary>
	void detectarzombiescercanos(){
		bool radares_activar = false;
		for(int i = 0; i < humanstr.Count; i++){
			radares_activar = false;
			float menor = 100;
			if(!humanPersonControl[i].isdead){
				for(int j = 0; j < zombiestr.Count; j++){
					if(!zombiesPersonControl[j].isdead){
						float distance = (zombiestr[j].position-humanstr[i].position).sqrMagnitude;
						if(distance < 40){
							menor = distance;
							radares_activar = true;
						};
					}
				}
			}
			
			// Applied after the search, so disabled warnings still get a radar_human call that can
			// turn them off.
			if(warnings_activados == false){
				radares_activar = false;
			}
			
			radar_human(i,radares_activar,menor);
			
		}
	}
	
	/// <summary>
	/// Dogs whose irse is false get their warning on, at a fixed distance of 5, while warnings are
	/// enabled; otherwise it is turned off.
	/// </summary>
	void detectardogscercanos(){
		for(int i = 0; i < dogstr.Count; i++){
			if(!dogs_controls[i].irse && warnings_activados){
				radar_dog(i,true,5);
			}else{
				radar_dog(i,false,5);
			}
		}
	}
	
	/// <summary>
	/// Does nothing in scene preview and returns at once for the zombie-multiplayer player.
	/// Otherwise it turns the human's warning and orientation marker on or off. While active and
	/// status_game is 2, it projects the point 1 unit above the human to the screen, clamps it and
	/// decides whether the arrow shows.
	/// </summary>
	void radar_human(int idhuman, bool activation, float distance){
		if(!DeadHunter.MODE_SCENEPREVIEW){
			if(DeadHunter.MODE_MULTIPLAYER && DeadHunter.MODE_MULTIPLAYER_ISZOMBIE){
				return;
			}else{
				// A human index with no warning entry is ignored.
				if(idhuman>=human_warnings.Count)return;
				// Turned off when active with no zombie near and no initial help running, or at
				// any time once the game has ended.
				if((human_warnings[idhuman].isactive && !activation && !activadoinitialhelps) || isfindejuego){
					human_warnings[idhuman].deactivate();
					warnings_orientations_w[idhuman].deactivate();
				}
				if(!human_warnings[idhuman].isactive){
					if(activation && DeadHunter.status_game==2){
						human_warnings[idhuman].activate();
						warnings_orientations_w[idhuman].activate();
					}
				}
			}
			if(activation && DeadHunter.status_game==2){
				Vector2 screen_position = autofirecs.camaraplayer.WorldToScreenPoint(humanstr[idhuman].position + new Vector3(0,1,0) );
				
				bool isOffScreen = false;	
				// Normal view clamps to the whole screen. Zoom clamps y to 0.2 to 0.8 of the
				// height, and x to between 0.3 of the height and 0.75 of the width. Any clamp
				// marks the point off-screen; on 1920×1080 under zoom, x = 100 becomes 324.
				if(!DeadHunter.iszoom){
					//LIMITES NORMALES DE LA pantalla
					if(screen_position.y > Screen.height){
						screen_position.y = Screen.height;
						isOffScreen = true;
					}else if(screen_position.y < 0 ){
						screen_position.y = 0 ;
						isOffScreen = true;
					}
					
					if(screen_position.x > Screen.width){
						screen_position.x = Screen.width;
						isOffScreen = true;
					}else if(screen_position.x < 0 ){
						screen_position.x = 0 ;
						isOffScreen = true;
					}
				}else{
					//LIMITES EN EL ZOOM
					if(screen_position.y > Screen.height*0.8f){
						screen_position.y = Screen.height*0.8f;
						isOffScreen = true;
					}else if(screen_position.y < Screen.height*0.2f ){
						screen_position.y = Screen.height * 0.2f ;
						isOffScreen = true;
					}
					
					if(screen_position.x > (Screen.width * 0.75f)){
						screen_position.x = Screen.width * 0.75f;
						isOffScreen = true;
					}else if(screen_position.x < Screen.height*0.3f ){
						screen_position.x = Screen.height * 0.3f ;
						isOffScreen = true;
					}
				}
				
				//calculo de la direccion en la que han aaprecido los zombies
				Vector3 humanstr_pos_rel = new Vector3(humanstr[idhuman].position.x,autofirecs.camaraplayer.transform.position.y,humanstr[idhuman].position.z);
				// The human's position is moved to the camera's height, so the angle to the
				// camera's forward ignores height differences.
				Vector3 humanstrdir = humanstr_pos_rel - autofirecs.camaraplayer.transform.position;
				Vector3 forwardplayer = autofirecs.camaraplayer.transform.forward;
				
				float xoz = 0;
				// xoz is a side sign: when the current player spawn's offsetX_max is 0 it compares
				// z components, otherwise x components with the sign reversed. It is used only at
				// angles of 70 degrees or more.
				if(autofirecs.spawnplayervalues[autofirecs.spawnID].offsetX_max == 0){
					xoz = (humanstrdir.z>forwardplayer.z) ? 1f : -1f;
				}else{
					xoz = (humanstrdir.x>forwardplayer.x) ? -1f : 1f;
				}
				float angulo = Vector3.Angle(humanstrdir,forwardplayer);				
				human_warnings[idhuman].distance=distance;
				
				warnings_orientations_w[idhuman].distance=distance;
				// The clamped screen point is turned back into a UI-plane position at depth zpos;
				// the arrow looks toward it.
				Vector3 p_UI = autofirecs.camaraUI.ScreenToWorldPoint(new Vector3(screen_position.x,screen_position.y,zpos));
				human_warnings[idhuman].transform.position = humanstr[idhuman].position + new Vector3(0,1,0);
				human_warnings[idhuman].transform.LookAt(autofirecs.camaraplayer.transform.position);
				// Off-screen humans get the arrow at screen centre: under 70 degrees it looks at
				// the clamped point, otherwise it snaps to yaw 270 or 90 from xoz times the
				// spawn's invertX. On-screen humans show only the world marker.
				if(isOffScreen){
					warnings_orientations[idhuman].position = autofirecs.camaraUI.ScreenToWorldPoint(new Vector3(Screen.width/2,Screen.height/2,zpos));
					if(angulo < 70 )
						warnings_orientations[idhuman].LookAt(p_UI,Vector3.up);
					else{
						xoz *=autofirecs.spawnplayervalues[autofirecs.spawnID].invertX;
						if(xoz>0){
							warnings_orientations[idhuman].eulerAngles = new Vector3(0,270,0);
						}else{
							warnings_orientations[idhuman].eulerAngles = new Vector3(0,90,0);
						}
					}
		
					human_warnings[idhuman].isvisible = true;
					warnings_orientations_w[idhuman].isvisible = true;
				}else{
					human_warnings[idhuman].isvisible = true;
					warnings_orientations_w[idhuman].isvisible = false;
				}
			}
		}
	}
	
	
	/// <summary>
	/// Same steps as radar_human for one dog, but with no preview, multiplayer, index or
	/// initial-help checks, and xoz is not multiplied by invertX.
	/// </summary>
	void radar_dog(int iddog,bool activation, float distance){
		if((dogs_warnings[iddog].isactive && !activation) || isfindejuego){
			dogs_warnings[iddog].deactivate();
			dogs_warnings_orientations_w[iddog].deactivate();
		}
		if(!dogs_warnings[iddog].isactive){
			if(activation && DeadHunter.status_game==2){
				dogs_warnings[iddog].activate();
				dogs_warnings_orientations_w[iddog].activate();
			}
		}
		if(activation && DeadHunter.status_game==2){
			Vector2 screen_position = autofirecs.camaraplayer.WorldToScreenPoint(dogstr[iddog].position + new Vector3(0,1,0) );
			
			bool isOffScreen = false;	
			if(!DeadHunter.iszoom){
				//LIMITES NORMALES DE LA pantalla
				if(screen_position.y > Screen.height){
					screen_position.y = Screen.height;
					isOffScreen = true;
				}else if(screen_position.y < 0 ){
					screen_position.y = 0 ;
					isOffScreen = true;
				}
				
				if(screen_position.x > Screen.width){
					screen_position.x = Screen.width;
					isOffScreen = true;
				}else if(screen_position.x < 0 ){
					screen_position.x = 0 ;
					isOffScreen = true;
				}
			}else{
				//LIMITES EN EL ZOOM
				if(screen_position.y > Screen.height*0.8f){
					screen_position.y = Screen.height*0.8f;
					isOffScreen = true;
				}else if(screen_position.y < Screen.height*0.2f ){
					screen_position.y = Screen.height * 0.2f ;
					isOffScreen = true;
				}
				
				if(screen_position.x > (Screen.width * 0.75f)){
					screen_position.x = Screen.width * 0.75f;
					isOffScreen = true;
				}else if(screen_position.x < Screen.height*0.3f ){
					screen_position.x = Screen.height * 0.3f ;
					isOffScreen = true;
				}
			}
			
			//calculo de la direccion en la que han aaprecido los zombies
			Vector3 dogstr_pos_rel = new Vector3(dogstr[iddog].position.x,autofirecs.camaraplayer.transform.position.y,dogstr[iddog].position.z);
			Vector3 dogstrdir = dogstr_pos_rel - autofirecs.camaraplayer.transform.position;
			Vector3 forwardplayer = autofirecs.camaraplayer.transform.forward;
			
			float xoz = 0;
			if(autofirecs.spawnplayervalues[autofirecs.spawnID].offsetX_max == 0){
				xoz = (dogstrdir.z>forwardplayer.z) ? 1f : -1f;
			}else{
				xoz = (dogstrdir.x>forwardplayer.x) ? -1f : 1f;
			}
			float angulo = Vector3.Angle(dogstrdir,forwardplayer);				
			
			dogs_warnings[iddog].distance=distance;
			dogs_warnings_orientations_w[iddog].distance=distance;
			Vector3 p_UI = autofirecs.camaraUI.ScreenToWorldPoint(new Vector3(screen_position.x,screen_position.y,zpos));
			dogs_warnings[iddog].transform.position = dogstr[iddog].position + new Vector3(0,1,0);
			dogs_warnings[iddog].transform.LookAt(autofirecs.camaraplayer.transform.position);
			if(isOffScreen){		
				dogs_warnings_orientations[iddog].position = autofirecs.camaraUI.ScreenToWorldPoint(new Vector3(Screen.width/2,Screen.height/2,zpos));
				if(angulo < 70 )
					dogs_warnings_orientations[iddog].LookAt(p_UI,Vector3.up);					
				else{
					if(xoz>0){
						dogs_warnings_orientations[iddog].eulerAngles = new Vector3(0,270,0);
					}else{
						dogs_warnings_orientations[iddog].eulerAngles = new Vector3(0,90,0);
					}
				}
				dogs_warnings[iddog].isvisible = true;
				dogs_warnings_orientations_w[iddog].isvisible = true;
			}else{
				dogs_warnings[iddog].isvisible = true;
				dogs_warnings_orientations_w[iddog].isvisible = false;
			}
		}
	}
	
	//Calcule de tiempos maximos con la distancia travesada y la velocidad pesada.
	void create_zombies_MAX_time(){
		// For each non-human character, sums straight distances along start, set intermediates and
		// target, divides by 1.1 times its initial speed, and adds its three waits, start_to_up
		// and start_to_walk. Type 1 adds 2.5 seconds, and speed 0 gives 50. Example: legs of 10
		// and 12 at speed 2 give 22/2.2 = 10, plus 3 of waits gives 13.
		zombies_tiempo_objetivo = new List<float>();
		
		for(int i = 0;i<LoadMission.person_initial_position.Count;i++){
			if(LoadMission.person_type_human[i] != 0){
				List<Vector3> trayectoria = new List<Vector3>();
				trayectoria.Add(spawns[LoadMission.person_initial_position[i]].position);
				
				if(LoadMission.waypoint_intermedio_1[i]!=0){
					trayectoria.Add(spawns[LoadMission.waypoint_intermedio_1[i]].position);
				}
				
				if(LoadMission.waypoint_intermedio_2[i]!=0){
					trayectoria.Add(spawns[LoadMission.waypoint_intermedio_2[i]].position);
				}
				
				if(LoadMission.waypoint_intermedio_3[i]!=0){
					trayectoria.Add(spawns[LoadMission.waypoint_intermedio_3[i]].position);
				}
				
				if(LoadMission.person_objetive_position[i]!=0){
					trayectoria.Add(spawns[LoadMission.person_objetive_position[i]].position);
				}
		
				//Calculo de la distancia total en la trayectoria
				float totaldistance_zombie = 0;
				// A route with only its start point sums to 0.
				for(int zz = 0 ; zz < trayectoria.Count-1 ; zz++){
					totaldistance_zombie = totaldistance_zombie + Vector3.Distance(trayectoria[zz],trayectoria[zz+1]);
				}
				
				float tiempomaxzombie = 0;
				if(LoadMission.initial_speed[i]!=0f){
					tiempomaxzombie = tiempomaxzombie + totaldistance_zombie / (LoadMission.initial_speed[i]*1.1f);
					tiempomaxzombie = tiempomaxzombie + LoadMission.waittimes0[i]+LoadMission.waittimes1[i]+LoadMission.waittimes2[i]+LoadMission.start_to_up[i]+LoadMission.start_to_walk[i];
					//por si es un perro
					if(LoadMission.person_type_human[i] == 1){
						tiempomaxzombie += 2.5f;
					}
				}else{
					tiempomaxzombie += 50;
				}
				zombies_tiempo_objetivo.Add(tiempomaxzombie);
			}
		}
		zombies_tiempo_objetivo.Sort();
		// After the ascending sort the last entry is the largest; with no non-human characters the
		// list is empty and this index is out of range.
		MaxTimeMission = zombies_tiempo_objetivo[zombies_tiempo_objetivo.Count-1];
	}
	
	//Calculo de tiempos en el que aparecen los zombibes //PARA LA DIFICULTAD DE MISIONES
	void create_zombies_times(){
		// Same estimate as create_zombies_MAX_time, except that speed 0 counts as 1000 seconds and
		// each result is logged; the sorted times then feed the difficulty markers.
		zombies_tiempo_objetivo = new List<float>();
		
		for(int i = 0; i < LoadMission.person_initial_position.Count; i++){
			
			if(LoadMission.person_type_human[i] != 0){
				List<Vector3> trayectoria = new List<Vector3>();
				trayectoria.Add(spawns[LoadMission.person_initial_position[i]].position);
				
				if(LoadMission.waypoint_intermedio_1[i]!=0){
					trayectoria.Add(spawns[LoadMission.waypoint_intermedio_1[i]].position);
				}
				
				if(LoadMission.waypoint_intermedio_2[i]!=0){
					trayectoria.Add(spawns[LoadMission.waypoint_intermedio_2[i]].position);
				}
				
				if(LoadMission.waypoint_intermedio_3[i]!=0){
					trayectoria.Add(spawns[LoadMission.waypoint_intermedio_3[i]].position);
				}
				
				if(LoadMission.person_objetive_position[i]!=0){
					trayectoria.Add(spawns[LoadMission.person_objetive_position[i]].position);
				}
				
				
				
				float totaldistance_zombie = 0;
				for(int zz = 0 ; zz < trayectoria.Count-1 ; zz++){
					totaldistance_zombie = totaldistance_zombie + Vector3.Distance(trayectoria[zz],trayectoria[zz+1]);
				}
				
				float tiempomaxzombie = 0;
				if(LoadMission.initial_speed[i]!=0f){
					tiempomaxzombie = tiempomaxzombie + totaldistance_zombie/(LoadMission.initial_speed[i]*1.1f);
					
					tiempomaxzombie = tiempomaxzombie + LoadMission.waittimes0[i]+LoadMission.waittimes1[i]+LoadMission.waittimes2[i]+LoadMission.start_to_up[i]+LoadMission.start_to_walk[i];
					//por si es un perro
					if(LoadMission.person_type_human[i] == 1){
						tiempomaxzombie += 2.5f;
					}
				}else{
					//si es cero, lo crea muy tarde
					tiempomaxzombie += 1000;
				}
				
				zombies_tiempo_objetivo.Add(tiempomaxzombie);
				Debug.Log("zombie"+i+" distancia: "+totaldistance_zombie+" tiempo: "+tiempomaxzombie);
			}
		}
		
		
		zombies_tiempo_objetivo.Sort();
		
		zombies_tiempo_diferencias = new List<float>();
		
		// With two or more times, each gap under 3 seconds counts as difficult, and a first
		// arrival under 20 seconds sets primer_zombie_pronto. Example: 12, 14, 30 give gaps 2 and
		// 16, so one difficult gap and an early first zombie.
		if(zombies_tiempo_objetivo.Count >1){
			for(int j = 0; j < zombies_tiempo_objetivo.Count-1 ; j++){
				float diferencialtiempo = zombies_tiempo_objetivo[j+1] - zombies_tiempo_objetivo[j];
				zombies_tiempo_diferencias.Add(diferencialtiempo);
			
				if(diferencialtiempo < 3){
					zombies_dificiles++;
				}
			}
			//marcador de que el primer zombie llegaria muy pronto
			if(zombies_tiempo_objetivo[0] < 20){
				primer_zombie_pronto = true;
			}
		}	
		
		// A fraction of arrivals, e.g. 1 difficult gap among 3 gives about 0.33; with no arrivals
		// the float division is 0/0 and yields NaN.
		zombies_dificiles_porcentaje = ((float)zombies_dificiles/(float)zombies_tiempo_objetivo.Count);
		Debug.Log("ZOMBIES DIFICILES:"+zombies_dificiles+" "+zombies_dificiles_porcentaje+"%   Primer_zombie_pronto:"+primer_zombie_pronto);
	}

	/// <summary>
	/// Indexes outside zombiestr are ignored. Each valid call adds another repeating lookupzombie2,
	/// and endlookup's CancelInvoke by name stops all of them together.
	/// </summary>
	public void lookupzombie(int zombienum){
		if(zombienum < zombiestr.Count){			
			objtr = zombiestr[zombienum];
			autofirecs.isfiring = true;
			InvokeRepeating("lookupzombie2",0.1f,0.1f);
		}
	}

	/// <summary>
	/// Target transform that lookupzombie2 turns the player toward every 0.1 seconds.
	/// </summary>
	Transform objtr;
	void lookupzombie2(){
		autofirecs.player.LookAt(objtr);
	}
	/// <summary>
	/// Clears the firing flag on autofirecs and stops the repeated turning.
	/// </summary>
	void endlookup(){
		autofirecs.isfiring = false;
		CancelInvoke("lookupzombie2");
	}
}
