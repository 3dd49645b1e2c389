/*
 * Runs a Unity scene editor for a local mission file. It loads the mission's people from
 * LoadMission and lets the user tap spawn boxes to build each character's route of up to five
 * points. The user can then tune each character's body, state, rotation, speed and waits, set the
 * player or helicopter start, and write everything back through ServerMaps. Saved characters live
 * in parallel lists (uniqueIDs, the route lists, typehuman_final, body_final, the timing lists,
 * plus their line, model, start marker and menu entry), all sharing one index, so every insert and
 * removal must touch all of them at the same position. The character being edited is held in the
 * *_selected fields, points_selected and box_points_selected until save_character_line copies it
 * into those lists or clean_temp discards it. Start chains the setup through Invoke in a fixed
 * order because each step needs data built by the one before.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class ModeEditorLocal: MonoBehaviour
{
	/// <summary>
	/// Current editing step; each time it changes it is passed to mypanelinfo.update_instructions
	/// so the instructions panel follows the editor.
	/// </summary>
	public type_status status;
	public EditorPanelInfo mypanelinfo;

	private createmutantes mycreatemutantes = null;
	private CameraTouchActions mytouchactions = null;

	/// <summary>
	/// Editing steps reported to the instructions panel; the numbers are written out explicitly, so
	/// reordering members keeps each value fixed.
	/// </summary>
	public enum type_status
	{
		cero=0,
		inicio=1,
		nuevamision=2,
		esperandonuevozombie=3,
		nuevozombie=4,
		puntoinicial=5,
		otrospuntos=6,
		maximopuntos=7,
		panel_general_abierto=8,
		panel_player_abierto=9,
		guardando_mision=10,
		guardando_zombie=11,
		zombie_actualizado=12,
		zombie_seleccionado=13,
		zombie_eliminado=14,
		changespeed=15,
		changestatus=16
	}
	/// <summary>
	/// Editor clones of the children of the scene object named "spawns", in child order. A route
	/// point id is an index into this array. In the intermediate and objective lists the value 0
	/// means "no point", so spawns[0] can only serve as a start point.
	/// </summary>
	private Transform[] spawns;
	public GameObject boxspawn;
	public GameObject boxspawn_character;
	public Transform spawn_container;

	public Camera CamCharacter;
	public CameraTouchActions CamEditorTBPan=null;

	private GameObject selected;
	/// <summary>
	/// True while a route is being built or a saved character is open for editing. OnFingerUp
	/// accepts spawn-box taps only while it is set, and start-marker taps only while it is clear.
	/// </summary>
	private bool creating_new_zombie_state=false;

	private int mapa_id;
	private int reward;
	private int rec_power;

	private int zombies_objetive;
	private int total_zombies;
	private int humans_permitted;
	private int total_humans;
	private int unlock_nexttype;
	private int unlock_nextmap;
	private string scenename;
	/// <summary>
	/// 0 means the player starts on foot at a spawn point; a positive value is a 1-based index into
	/// myhelicoptero.helicopter_path and is clamped to that range by draw_helicopter_line.
	/// </summary>
	private int helicopter=0;
	/// <summary>
	/// Seconds shown with an "s" suffix; when it is 0, draw_helicopter_line fills it from the
	/// selected path's animator time.
	/// </summary>
	private int helicopterTime=0;

	/// <summary>
	/// Shift of the player box from its spawn point, along X or along Z depending on the spawn;
	/// update_posPlayer rounds and clamps it to the spawn's limits.
	/// </summary>
	private float posOffset=0;
	private Vector3 PlayerRotation;
	/// <summary>
	/// Index into spawnplayervalues; change_posID_up and change_posID_down wrap it at both ends.
	/// </summary>
	private int PlayerPosId=0;

	private int arma_cedida_id=0;
	private int power_status_arma_cedida=0;
	private int capacity_status_arma_cedida=0;
	private int stability_status_arma_cedida=0;
	private int zoom_status_arma_cedida=0;

	public SpawnPlayerValues[] spawnplayervalues;
	public Transform boxPlayerEditor;

	/// <summary>
	/// IDs of saved characters. A character's position in this list is its index into every other
	/// per-character list. IDs come from counter and are never handed out again after a deletion,
	/// so the list can have gaps such as 1, 3, 4.
	/// </summary>
	public List<int> uniqueIDs;
	/// <summary>
	/// ID of the character being edited. For a new character it is counter+1, which is not yet in
	/// uniqueIDs; save_character_line and cancelar_change_character_line use that to tell a new
	/// character from an existing one.
	/// </summary>
	public int uniqueID_selected;

	/// <summary>
	/// Highest ID handed out so far. ResetAll sets it to 0, open_mission counts it up to the number
	/// of loaded people, and save_character_line increments it for each new character.
	/// </summary>
	private int counter=0;

	public Transform ui_character_created_container;
	public Transform ui_downleft_menu_ref;
	public Transform lineRenderer_container;
	public Transform box_initials_spawn_container;
	public Transform ui_middleleft_menu_container;
	public Transform ui_upper_left_ref;
	public Transform ui_downright_ref;

	/// <summary>
	/// Toggled by show_hide_characters_list, which reads this flag to decide which of its two
	/// positions to move the list to.
	/// </summary>
	private bool ui_menu_character_replegado=true;

	private Color BoxColorDefault=Color.white;
	private Color BoxColorZombieSelected=Color.red;
	private Color BoxColorHumanSelected=Color.green;
	/// <summary>
	/// The plain zombie and human colours have the same values as the selected colours, so saved
	/// and edited routes are drawn alike.
	/// </summary>
	private Color BoxColorZombie=Color.red;
	private Color BoxColorHuman=Color.green;

	public LineRenderer lineRendererTemplate;
	public LineRenderer lineRendererHelicoptero;
	public HelicopterController myhelicoptero;

	//variables iniciales
	private List<int> initialpositionsID;
	/// <summary>
	/// Together with initialpositionsID above, these hold one entry per saved character, in
	/// uniqueIDs order. The route lists store spawn indices with 0 for an unused slot; the type
	/// list uses 0 for humans and any other value for zombie states.
	/// </summary>
	private List<int> objetiveposition;
	private List<int> intermedio_points_1;
	private List<int> intermedio_points_2;
	private List<int> intermedio_points_3;
	private List<int> typehuman_final;
	private List<int> body_final;
	private List<int> isobjetive_final;
	private List<float> initial_rotation_final;
	private List<float> initial_speed_final;
	private List<float> initial_starttowalk_final;
	private List<float> initial_waittime1_final;
	private List<float> initial_waittime2_final;
	private List<float> initial_waittime3_final;
	private List<float> timetoup_final;
	/// <summary>
	/// Coloured start markers, one per saved character in list order; OnFingerUp finds the tapped
	/// marker's index here and uses it to pick the matching menu entry.
	/// </summary>
	private List<GameObject> initialboxspawn;


	//variables editadas
	public GameObject ui_character_created_template;
	/// <summary>
	/// Side-menu entries for saved characters in uniqueIDs order; update_list_ui_character stacks
	/// them by their index.
	/// </summary>
	public List<GameObject> ui_characters_created;
	public tk2dUIScrollableArea ui_contentzombies_scrollArea=null;
	/// <summary>
	/// Route lines of saved characters. During editing, lineRendererSelected may point at one of
	/// these, and clean_temp then leaves it alive.
	/// </summary>
	public List<GameObject> lineRenderersFinal;
	/// <summary>
	/// Character models of saved characters, by the same index; clean_temp never destroys an object
	/// found here.
	/// </summary>
	public List<GameObject> character_saved;

	/// <summary>
	/// Route being edited as spawn indices, with box_points_selected holding the matching box
	/// objects in the same order. The first entry is the start, the last is the objective, and
	/// OnFingerUp allows at most five.
	/// </summary>
	public List<int> points_selected;
	public List<GameObject> box_points_selected;
	/// <summary>
	/// Working route line. save_character_line moves it into lineRenderersFinal and sets this to
	/// null, so the saved line is no longer treated as temporary.
	/// </summary>
	public LineRenderer lineRendererSelected;
	public GameObject zombie_character_selected;

	/// <summary>
	/// State passed to PersonControl2.person_actual_type. 0 is used for humans; the
	/// change_zombie_status methods cycle it through 1 to 4, and states 3 and 4 enable the
	/// time-to-up value.
	/// </summary>
	private int type_body_selected=0;
	/// <summary>
	/// Body id. Values 0 to 6 and 7 to 9 load two shared prefabs, 21 to 38 load a prefab named
	/// after the id, and values of 21 and up must be in superzombies_permitted to be saved.
	/// </summary>
	private int id_body_selected=0;
	public bool iszombie=true;
	private int is_objetive_selected=0;
	/// <summary>
	/// Default facing used for a new character until a second route point sets it from the route
	/// direction.
	/// </summary>
	private float initial_rotation_selected=180;
	private float initial_speed_selected=0f;
	private float initial_starttowalk_selected=0f;
	private float initial_waittime1_selected=0f;
	private float initial_waittime2_selected=0f;
	private float initial_waittime3_selected=0f;
	private float timetoup_selected=0f;

	public tk2dTextMesh initialspeed_text;
	public tk2dTextMesh initialstarttowalk_text;
	public tk2dTextMesh waittime1_text;
	public tk2dTextMesh waittime2_text;
	public tk2dTextMesh waittime3_text;
	public tk2dTextMesh timetoup_text;
	public tk2dTextMesh humans_permitted_text;
	public tk2dTextMesh weather_text;
	public tk2dTextMesh helicopterTime_text;

	public GameObject ui_character_parameters;
	public GameObject ui_player_parameters;
	public GameObject ui_zombielist_parameters;
	public GameObject ui_player_player_subpanel;
	public GameObject ui_player_helicopter_subpanel;

	private bool ui_character_parameters_visible=false;
	private bool ui_player_parameters_visible=false;

	public GameObject ui_character_zombiestatus;
	public GameObject ui_character_initialspeed;
	public GameObject ui_character_initialwaittime;
	public GameObject ui_character_waittime1;
	public GameObject ui_character_waittime2;
	public GameObject ui_character_waittime3;
	public GameObject ui_character_starttoup;

	public GameObject ui_btn_savemission;
	public BoxCollider ui_btn_savemission_collider=null;
	public tk2dSlicedSprite ui_btn_savemission_sprite;
	public tk2dTextMesh ui_btn_savemission_text_sprite;

	/// <summary>
	/// Weather key. change_weather cycles it between sunny, night and rain, and it is also shown
	/// translated through LoadLanguage.
	/// </summary>
	private String weather="default";
	public Transform contentbrowser;
	public tk2dUIScrollableArea ui_contentbrowser_scrollArea=null;
	public GameObject btn_filename_template;
	public List<GameObject> content_filenames_obj;
	public string filename_selected;
	/// <summary>
	/// Filled by create_zombies_times with one entry per non-human person in LoadMission order;
	/// humans are skipped, so these indices do not match the per-character lists.
	/// </summary>
	private List<float> zombies_distances_objetivo;
	private List<float> zombies_tiempo_objetivo;

	/// <summary>
	/// Alpha used for every "_RenderBehindColor" set in this class; the RGB part follows the box or
	/// line colour.
	/// </summary>
	private float alphacolor=0.35f;

	public tk2dUITextInput textinput;
	/// <summary>
	/// Mission name written to the file. It starts as the loaded description and is replaced by the
	/// text input when that is not empty.
	/// </summary>
	string nombremision=string.Empty;

	public GameObject loading_obj;
	public tk2dTextMesh loading_text;

	public GameObject ui_puntosintermedio_template;

	/// <summary>
	/// Body ids above 20 that may be saved, built by check_zombies_blocked and read by
	/// check_if_zombie_blocked.
	/// </summary>
	private List<int> superzombies_permitted;
	public GameObject ui_candado_superzombie;
	public tk2dBaseSprite btn_savezombie;
	public GameObject btn_addzombie;
	public GameObject btn_addhuman;

	public GameObject btn_savecharacter;
	public GameObject btn_cancelsavecharacter;

	public GameObject ui_infopanel;
	
	public GameObject btn_back;
	public GameObject btn_savemission;

	/// <summary>
	/// Copies the current text of the input field into nombremision; the value is logged first.
	/// </summary>
	void update_levelname()
	{
		Debug.Log("textinput:"+textinput.Text);

		nombremision=textinput.Text;
	}


	/// <summary>
	/// Disables the save-mission button's collider and fades its sprite and label to alpha 0.25,
	/// keeping their RGB; activate_bnt_savemission restores alpha 1 and turns the collider back on.
	/// </summary>
	void deactivate_bnt_savemission()
	{
		ui_btn_savemission_collider.collider.enabled = false;
		ui_btn_savemission_sprite.color = new Color(ui_btn_savemission_sprite.color.r,ui_btn_savemission_sprite.color.g,ui_btn_savemission_sprite.color.b,0.25f);
		ui_btn_savemission_text_sprite.color = new Color(ui_btn_savemission_text_sprite.color.r,ui_btn_savemission_text_sprite.color.g,ui_btn_savemission_text_sprite.color.b,0.25f);
	}

	void activate_bnt_savemission()
	{
		ui_btn_savemission_collider.collider.enabled = true;
		ui_btn_savemission_sprite.color = new Color(ui_btn_savemission_sprite.color.r,ui_btn_savemission_sprite.color.g,ui_btn_savemission_sprite.color.b,1f);
		ui_btn_savemission_text_sprite.color = new Color(ui_btn_savemission_text_sprite.color.r,ui_btn_savemission_text_sprite.color.g,ui_btn_savemission_text_sprite.color.b,1f);
	}


	/// <summary>
	/// Estimates, for each non-human person in LoadMission, the route length and the time to reach
	/// the objective. The results are kept in the two lists and written to the log.
	/// </summary>
	void create_zombies_times()
	{

		zombies_tiempo_objetivo=new List<float>();
		zombies_distances_objetivo=new List<float>();

		for(int i=0;i<LoadMission.person_initial_position.Count;i++)
		{
			// Type 0 marks a human; only zombies get an entry, so the list positions shift past
			// every human.
			if(LoadMission.person_type_human[i]!=0){

				// The route is the start point, then whichever of the three intermediates and the
				// objective are nonzero, in that order.
				List<Vector3> puntos=new List<Vector3>();
				puntos.Add(spawns[LoadMission.person_initial_position[i]].position);
				if(LoadMission.waypoint_intermedio_1[i]!=0){
					puntos.Add(spawns[LoadMission.waypoint_intermedio_1[i]].position);
				}
				if(LoadMission.waypoint_intermedio_2[i]!=0){
					puntos.Add(spawns[LoadMission.waypoint_intermedio_2[i]].position);
				}
				if(LoadMission.waypoint_intermedio_3[i]!=0){
					puntos.Add(spawns[LoadMission.waypoint_intermedio_3[i]].position);
				}
				if(LoadMission.person_objetive_position[i]!=0){
					puntos.Add(spawns[LoadMission.person_objetive_position[i]].position);
				}

				float distance=0;
				int a=0;
				// Sums straight segments between consecutive points; a route with only a start
				// point runs the loop zero times and gives distance 0.
				for(a=0;a<puntos.Count-1;a++){
					float dist=Vector3.Distance(puntos[a],puntos[a+1]);
					distance+=dist;
				}
				zombies_distances_objetivo.Add(distance);

				float tiempo=0;
				if(LoadMission.initial_speed[i]!=0f){
					// Example: segments of 4 and 3 give distance 7; at speed 1 the walk is 7 / 1.1
					// ≈ 6.36 s; adding waits 1, 0 and 0, start-to-walk 0.1 and up-time 0 gives
					// 7.46 s, and type 1 adds 2.5 for 9.96 s.
					tiempo+=(distance/(LoadMission.initial_speed[i]*1.1f));
					tiempo+=LoadMission.waittimes0[i]+LoadMission.waittimes1[i]+LoadMission.waittimes2[i]+LoadMission.start_to_up[i]+LoadMission.start_to_walk[i];
					
					if(LoadMission.person_type_human[i]==1){
						tiempo+=2.5f;
					}
				}else{
					// check_ui_character stores speed 0 for any character without a second point,
					// so a fixed 1000 is used instead of dividing by zero.
					tiempo+=1000;
				}

				zombies_tiempo_objetivo.Add(tiempo);
				Debug.Log("zombie"+i+" distancia: "+distance+" tiempo: "+tiempo );
			}
		}

		

	}

	/// <summary>
	/// Sets the global editor-mode flag, finds the createmutantes and CameraTouchActions objects,
	/// shows the loading panel with the mission description, and freezes scene animations when
	/// createmutantes exists. The loading panel stays up until open_mission hides it.
	/// </summary>
	void Awake()
	{
		DeadHunter.MODE_LEVEL_LOCAL_EDITOR=true;
		mycreatemutantes=UnityEngine.Object.FindObjectOfType<createmutantes>();
		mytouchactions=UnityEngine.Object.FindObjectOfType<CameraTouchActions>();

		loading_obj.SetActive(true);
		loading_text.text=LoadMission.mission_description+string.Empty;
		loading_text.Commit();

		if(mycreatemutantes)
			mycreatemutantes.freezeSceneAnimations();
	}

	/// <summary>
	/// First delayed setup step. It collects one SpawnPlayerValues per child of "SpawnsPlayer" in
	/// child order; a child without the component leaves a null entry. It limits camera movement to
	/// the "CameraEditorLimits" box when present, puts the panels in their idle layout, and builds
	/// superzombies_permitted for later body checks.
	/// </summary>
	void Starting1()
	{
		Debug.Log("Mode Editor LOCAL");

		boxPlayerEditor.parent=null;
		
		GameObject spawnsplayerscontainer=GameObject.Find("SpawnsPlayer");
		if(spawnsplayerscontainer){
			spawnplayervalues=new SpawnPlayerValues[spawnsplayerscontainer.transform.childCount];
			int i=0;
			foreach(Transform child in spawnsplayerscontainer.transform){
				spawnplayervalues[i]=child.GetComponent<SpawnPlayerValues>();
				i++;
			}
		}
		CamEditorTBPan=UnityEngine.Object.FindObjectOfType<CameraTouchActions>();
		GameObject limitscontainer=GameObject.Find("CameraEditorLimits");
		if(limitscontainer)
			CamEditorTBPan.moveArea=limitscontainer.GetComponent<BoxCollider>();

		status=type_status.cero;

		this.mypanelinfo.update_instructions(status,false);
		hide_ui_character_parameters();
		hide_ui_player_parameters();
		// Setting the flag to true first makes show_hide_characters_list move the list to its
		// (-147,-1) offset and clear the flag.
		ui_menu_character_replegado=true;
		show_hide_characters_list();
		ui_middleleft_menu_container.gameObject.SetActive(false);
		deactivate_bnt_savemission();

		check_zombies_blocked();
	}

	
	/// <summary>
	/// Clones boxspawn at each child of "spawns", naming every clone after its child. OnFingerUp
	/// parses that name as the spawn index that select_character and the line code look up in
	/// spawns, so child names must be integers equal to each child's position for routes to
	/// resolve. The clones sit in spawn_container, which stays hidden until a route is edited.
	/// </summary>
	void create_spawns()
	{
		spawn_container.gameObject.SetActive(false);

		GameObject spawnscontainer=GameObject.Find("spawns");

		if(spawnscontainer){
			spawns=new Transform[spawnscontainer.transform.childCount];
			int i=0;
			foreach(Transform child in spawnscontainer.transform){
				GameObject go=(GameObject)UnityEngine.Object.Instantiate(boxspawn,child.position,child.rotation);
				go.name=child.name;
				go.transform.parent=spawn_container;
				spawns[i]=go.transform;
				i++;
			}
		}
		boxspawn.SetActive(false);
		boxspawn_character.SetActive(false);
	}

	/// <summary>
	/// Setup runs as four calls 0.2 s apart. ResetAll reads spawnplayervalues built by Starting1,
	/// and open_mission reads spawns built by create_spawns as well as superzombies_permitted from
	/// Starting1, so the order must stay as written.
	/// </summary>
	void Start()
	{
		Invoke("Starting1",0.2f);
		Invoke("create_spawns",0.4f);
		Invoke("ResetAll",0.6f);
		
		Invoke("open_mission",0.8f);
	}

	/// <summary>
	/// Destroys every line, model, start marker and menu entry owned by saved characters, replaces
	/// all per-character lists with empty ones and resets counter, so open_mission can refill them
	/// from index 0. It then resets the panels and puts the player box on its spawn.
	/// </summary>
	void ResetAll()
	{
		counter=0;
		disable_cam_character();

		ui_character_created_template.SetActive(false);
		initialpositionsID=new List<int>();	
		objetiveposition=new List<int>();
		intermedio_points_1=new List<int>();
		intermedio_points_2=new List<int>();
		intermedio_points_3=new List<int>();
		
		if(lineRenderersFinal.Count>0){
			foreach(GameObject go in lineRenderersFinal){
				Destroy(go);
			}
		}
		lineRenderersFinal=new List<GameObject>();

		typehuman_final=new List<int>();
		body_final=new List<int>();
		isobjetive_final=new List<int>();
		initial_rotation_final=new List<float>();

		if(character_saved.Count>0){
			foreach(GameObject go in character_saved){
				Destroy(go);
			}
		}
		character_saved=new List<GameObject>();
		initial_rotation_final=new List<float>();
		initial_speed_final=new List<float>();
		initial_starttowalk_final=new List<float>();
		initial_waittime1_final=new List<float>();
		initial_waittime2_final=new List<float>();
		initial_waittime3_final=new List<float>();
		timetoup_final=new List<float>();


		if(ui_characters_created!=null){
			foreach(GameObject go in ui_characters_created){
				Destroy(go);
			}
		}
		ui_characters_created=new List<GameObject>();

		uniqueIDs=new List<int>();
		
		if(initialboxspawn!=null){
			foreach(GameObject go in initialboxspawn){
				Destroy(go);
			}
		}
		initialboxspawn=new List<GameObject>();
		
		// Scene names room to room4 give map ids 1 to 4; any other name leaves mapa_id and
		// scenename unchanged, and open_mission overwrites mapa_id from the loaded mission in any
		// case.
		string levelname=Application.loadedLevelName;
		switch (levelname)
		{
		case "room":
		{
			mapa_id=1;
			scenename="room";
			break;
		}
		case "room2":
		{
			mapa_id=2;
			scenename="room2";
			break;
		}
		case "room3":
		{
			mapa_id=3;
			scenename="room3";
			break;
		}
		case "room4":
		{
			mapa_id=4;
			scenename="room4";
			break;
		}
		}
		
		this.hide_ui_character_parameters();
		this.hide_ui_player_parameters();
		ui_character_parameters.SetActive(false);	
		ui_menu_character_replegado=true;
		show_hide_characters_list();
		ui_middleleft_menu_container.gameObject.SetActive(false);
		
		// Places the player box at spawn PlayerPosId, then turns it to the middle of that spawn's
		// yaw gap through ResetRotation.
		update_posPlayer();
		ResetRotation();
		update_ui_player_parameters();
	}

	/// <summary>
	/// Unless a new empty mission was requested, loads the selected local file into LoadMission. It
	/// copies the mission settings into fields, then rebuilds each stored person in order: its list
	/// entries, route line, start marker, model and menu entry, with IDs 1..n. Finally it picks the
	/// helicopter or foot start, sets the status, refreshes panels and lightmap, and hides the
	/// loading panel.
	/// </summary>
	public void open_mission()
	{
		if(!ServerMaps.newemptymission){
			Debug.Log("open file:"+ServerMaps.local_map_selected.path);
			ServerMaps.carga_local_mision_inLoadMission(ServerMaps.local_map_selected.path,ServerMaps.local_map_selected.region);
		}

		mapa_id=LoadMission.mission_map;
		// A fog prefab per map is optional; when Resources has none under this name, only a log
		// line is written.
		string prefabStr="Prefabs/Fog_map"+mapa_id;
		if(Resources.Load(prefabStr) as GameObject){
			GameObject feff=(GameObject)Instantiate(Resources.Load(prefabStr),Vector3.zero,Quaternion.identity);
		}else{
			Debug.Log("no existe el prefab:"+prefabStr);
		}

		rec_power=(int)LoadMission.mission_recomended_power;
		zombies_objetive=LoadMission.mission_zombies_objetive;
		total_zombies=zombies_objetive;
		humans_permitted=LoadMission.human_died_permitted;
		total_humans=humans_permitted;
		weather=LoadMission.weather;
		helicopter=LoadMission.helicopter;
		helicopterTime=LoadMission.helicopterTime;
		posOffset=LoadMission.initialposXoffset;
		PlayerRotation=LoadMission.initialrotation;
		PlayerPosId=LoadMission.SpawnPlayerID;

		Debug.Log("description:"+LoadMission.mission_description);
		textinput.inputLabel.text=LoadMission.mission_description;
		textinput.Text=LoadMission.mission_description;

		nombremision=LoadMission.mission_description;


		for(int i=0;i<LoadMission.person_initial_position.Count;i++){
			// Loaded people get IDs 1, 2, 3... in file order, so after loading every ID equals its
			// list index plus one.
			counter++;

			//variables unicas
			uniqueIDs.Add(counter);

			//variables iniciales
			initialpositionsID.Add(LoadMission.person_initial_position[i]);
			objetiveposition.Add(LoadMission.person_objetive_position[i]);
			intermedio_points_1.Add(LoadMission.waypoint_intermedio_1[i]);
			intermedio_points_2.Add(LoadMission.waypoint_intermedio_2[i]);
			intermedio_points_3.Add(LoadMission.waypoint_intermedio_3[i]);
			typehuman_final.Add(LoadMission.person_type_human[i]);
			body_final.Add(LoadMission.person_cuerpo[i]);
			isobjetive_final.Add(LoadMission.is_objetive[i]);
			initial_rotation_final.Add(LoadMission.person_initial_rotation[i]);
			initial_speed_final.Add(LoadMission.initial_speed[i]);
			initial_starttowalk_final.Add(LoadMission.start_to_walk[i]);
			initial_waittime1_final.Add(LoadMission.waittimes0[i]);
			initial_waittime2_final.Add(LoadMission.waittimes1[i]);
			initial_waittime3_final.Add(LoadMission.waittimes2[i]);
			timetoup_final.Add(LoadMission.start_to_up[i]);
			
			//LINERENDER FINAL//
			GameObject goLine_final=(GameObject)UnityEngine.Object.Instantiate((lineRendererTemplate).gameObject);
			goLine_final.transform.parent=lineRenderer_container;
			lineRenderersFinal.Add(goLine_final);
			// Must run after all route lists for index i are filled, since it reads them by i; it
			// also adds the letter labels on the route points.
			update_line_rendere_create(i);
			
			//pintar initial box
			Vector3 spawnposition_initial=spawns[LoadMission.person_initial_position[i]].transform.position;
			GameObject ini_spawnbox=(GameObject)UnityEngine.Object.Instantiate(boxspawn_character,spawnposition_initial+new Vector3(0,0.5f,0),Quaternion.identity);
			if(LoadMission.person_type_human[i]!=0){
				ini_spawnbox.renderer.material.color=BoxColorZombie;
			}else{
				ini_spawnbox.renderer.material.color=BoxColorHuman;
			}
			ini_spawnbox.SetActive(true);
			ini_spawnbox.transform.parent=box_initials_spawn_container;
			
			tk2dTextMesh textid=ini_spawnbox.GetComponentInChildren<tk2dTextMesh>();
			textid.text=counter+string.Empty;
			textid.Commit();
			if(LoadMission.person_type_human[i]!=0){
				textid.color=BoxColorZombie;
			}else{
				textid.color=BoxColorHuman;
			}
			initialboxspawn.Add(ini_spawnbox);
			
			//pintar personaje
			GameObject character=new GameObject();
			Quaternion inirotation=Quaternion.Euler(new Vector3(0,LoadMission.person_initial_rotation[i],0));
			
			string rout;
			// Bodies 7 to 9 share one prefab, 0 to 6 share another, and 21 to 38 load
			// "Prefabs/characterSp" followed by the id.
			switch(LoadMission.person_cuerpo[i])
			{
			case 7:
			case 8:
			case 9:
				character=(GameObject)Instantiate(Resources.Load("Prefabs/character07"),spawnposition_initial,inirotation);
				break;
			case 0:case 1: case 2: case 3: case 4: case 5: case 6:
				character=(GameObject)Instantiate(Resources.Load("Prefabs/character01v2"),spawnposition_initial,inirotation);
				break;
			case 21:case 22: case 23: case 24: case 25: 
			case 26: case 27: case 28: case 29: case 30:
			case 31: case 32: case 33: case 34: case 35:
			case 36:case 37: case 38: 
				rout="Prefabs/characterSp"+LoadMission.person_cuerpo[i];
				character=(GameObject)Instantiate(Resources.Load(rout),spawnposition_initial,inirotation);
				break;
			}

			character.SetActive(true);
			PersonControl2 cs=character.GetComponent<PersonControl2>();
			cs.person_actual_type=LoadMission.person_type_human[i];
			// Humans (type 0) get isobjetive 0 and every other type 1, the same rule
			// create_zombie_character applies.
			if (LoadMission.person_type_human[i]==0)
				cs.isobjetive=0;
			else
				cs.isobjetive=1;
			// Ids below 20 are shifted down by two, so body 2 gives cuerpo_id 0 and body 8 gives
			// 6; ids above 20 use 0.
			if(LoadMission.person_cuerpo[i]<20)
				cs.cuerpo_id=LoadMission.person_cuerpo[i]-2;
			else
				cs.cuerpo_id=0;
			
			character_saved.Add(character);
			
			//creando listado zombies_list
			GameObject zombiecharacteruilist=(GameObject)UnityEngine.Object.Instantiate(ui_character_created_template);
			EditorCharacter editorUIcharacter=zombiecharacteruilist.GetComponent<EditorCharacter>();
			editorUIcharacter.idfromlist=counter;
			editorUIcharacter.iszombie=(LoadMission.person_type_human[i]==0)?false:true;
			editorUIcharacter.uniqueID=counter;
			editorUIcharacter.update_text();
			zombiecharacteruilist.transform.parent=ui_character_created_container;
			ui_characters_created.Add(zombiecharacteruilist);
		
		}



		// With a helicopter start the foot player box is hidden, the helicopter object is shown
		// and its path drawn, and pitch is preset to 30. Without one, the helicopter line is
		// hidden.
		if(helicopter>0){
			boxPlayerEditor.gameObject.SetActive(false);
			mycreatemutantes.HelicopterMaster.SetActive(true);
			myhelicoptero=UnityEngine.Object.FindObjectOfType<HelicopterController>();
			draw_helicopter_line();
			PlayerRotation=new Vector3(30,0,0);
		}else{
			lineRendererHelicoptero.gameObject.SetActive(false);
		}



		// Any loaded person puts the editor in inicio; an empty mission uses nuevamision.
		if(counter>0)
			status=type_status.inicio;
		else{
			status=type_status.nuevamision;

			// The editor tutorial appears only for an empty mission on map 1 while the PlayerPrefs
			// key "hidetutEditor" is 0 or absent.
			if(PlayerPrefs.GetInt("hidetutEditor",0)==0){
				if(mapa_id==1){
					GameObject tut=(GameObject)Instantiate(Resources.Load("Prefabs/TUTORIAL_EDITOR"));
				}
			}
		}

		this.mypanelinfo.update_instructions(status,false);
		update_posPlayer();
		updateRotationPlayer();
		update_ui_player_parameters();
		update_list_ui_character();
		mycreatemutantes.change_lightmap();

		ui_player_parameters.SetActive(true);

		// Runs after the loop so spawns and all LoadMission lists are ready; its results are only
		// stored in the two timing lists.
		create_zombies_times();
		loading_obj.SetActive(false);
		// Sets the lock and save-button state from the current id_body_selected, which is still at
		// its default here.
		check_if_zombie_blocked();
	}

	/// <summary>
	/// Clamps helicopter into 1..number of paths, so the plus and minus steps stop at the ends;
	/// with 3 paths, 5 becomes 3 and 0 becomes 1. It samples that path's bezier at 50 points t = 0,
	/// 0.02, ..., 0.98 into the helicopter line. When helicopterTime is 0, it takes the path
	/// animator's pathTime, truncated to whole seconds.
	/// </summary>
	void draw_helicopter_line()
	{
		Debug.Log("HELICOPTERO:"+helicopter);
		helicopter=Mathf.Max(1,Mathf.Min(helicopter,myhelicoptero.helicopter_path.Length));

		if(myhelicoptero){
			CameraPathBezier campathbezier=myhelicoptero.helicopter_path[helicopter-1].GetComponent<CameraPathBezier>();
			lineRendererHelicoptero.SetVertexCount(50);
			for(int i=0;i<50;i++){
				lineRendererHelicoptero.SetPosition(i,campathbezier.GetPathPosition(0.02f*i));
			}
			if(helicopterTime==0){
				CameraPathBezierAnimator campathbezieranimator=myhelicoptero.helicopter_path[helicopter-1].GetComponent<CameraPathBezierAnimator>();
				if(campathbezieranimator){
					helicopterTime=(int)campathbezieranimator.pathTime;
					update_ui_player_parameters();
				}
			}
		}
	}

	/// <summary>
	/// Counts saved characters into total_humans (type 0) and total_zombies (any other type),
	/// overwriting both fields. It shows one alert for each kind that is missing and returns false
	/// when either count is zero.
	/// </summary>
	private bool is_mission_check()
	{
		bool isgood=true;
		
		int haycombinacionigual=0;
		total_zombies=0;
		total_humans=0;
		
		Debug.Log("uniqueIDs"+uniqueIDs.Count+"   person_type:"+typehuman_final.Count);
		for(int i=0;i<typehuman_final.Count;i++){
			if(typehuman_final[i]!=0)
				total_zombies++;
			else
				total_humans++;
			
			List<int> ini=objetiveposition.FindAll(s => s.Equals(objetiveposition[i]));
			if(ini.Count>1){
				haycombinacionigual++;
			}else{
				List<int> max=initialpositionsID.FindAll(s => s.Equals(objetiveposition[i]));
				if(max.Count>0){
					haycombinacionigual++;
				}
			}
		}
		
		if(total_zombies==0){
			EtceteraAndroid.showAlert(LoadLanguage.gettext("REVISA TU ESCENA"),LoadLanguage.gettext("CREA AL MENOS UN ZOMBIE"),LoadLanguage.gettext("OK"));
		}
		if(total_humans==0){
			EtceteraAndroid.showAlert(LoadLanguage.gettext("REVISA TU ESCENA"),LoadLanguage.gettext("CREA AL MENOS UN HUMANO"),LoadLanguage.gettext("OK"));
		}
		
		if (total_zombies==0 || total_humans==0)
			isgood=false;
		
		return isgood;
	}

	/// <summary>
	/// When is_mission_check passes, writes the mission file and leaves the editor. The file gets a
	/// header line (file name, user id, name, map, power, targets, humans allowed, weather,
	/// FBParameters.userId or "0"), a player or helicopter line, and one line per saved character
	/// in uniqueIDs order. The file is saved under LoadMission.localfilename, and then the
	/// ServerMaps scene is loaded.
	/// </summary>
	private void create_mission_file()
	{
	
		bool isgood=is_mission_check();
		Debug.Log("Es la mission correcta:"+isgood);
		if(isgood){

			this.status=type_status.guardando_mision;
			ServerMaps.reset_local_lines();
			
			string ios_FBid="0";
			if(FBParameters.userId!=string.Empty)
				ios_FBid=FBParameters.userId;

			// An empty text field keeps the previous name, which is the loaded description unless
			// update_levelname changed it.
			if (textinput.Text!=string.Empty)
				nombremision=textinput.Text;

			Debug.Log("GUARDA MISION:"+textinput.Text);


			ServerMaps.local_add_line_1(LoadMission.localfilename,LoadMission.localuserid,nombremision,mapa_id,rec_power,zombies_objetive,humans_permitted,weather,ios_FBid,1);
			ServerMaps.local_add_line_2(posOffset,PlayerRotation,PlayerPosId,helicopter,helicopterTime);
			
			for(int i=0;i<uniqueIDs.Count;i++){
				
				// Argument order follows the file's column order, so reordering them here changes
				// what each column holds.
				ServerMaps.local_add_line_zombie(initialpositionsID[i],objetiveposition[i],intermedio_points_1[i],intermedio_points_2[i],intermedio_points_3[i],initial_rotation_final[i],typehuman_final[i],isobjetive_final[i],0,body_final[i],initial_speed_final[i],timetoup_final[i],initial_starttowalk_final[i],initial_waittime1_final[i],initial_waittime2_final[i],initial_waittime3_final[i]);
			}
			
			ServerMaps.save_local_mission(LoadMission.localfilename);

			// Both PlayerPrefs keys tied to this file name, with and without the "_tested" suffix,
			// are removed after the save.
			string tested=LoadMission.localfilename+"_tested";
			if(PlayerPrefs.HasKey(tested))
				PlayerPrefs.DeleteKey(tested);

			if(PlayerPrefs.HasKey (LoadMission.localfilename))
				PlayerPrefs.DeleteKey(LoadMission.localfilename);

			
			Debug.Log("FILE MODIFICADO:"+tested);
	
			back();
		}
	}



	void back()
	{		
		Application.LoadLevel("ServerMaps");
	}

	// Update is called once per frame
	void Update ()
	{
	}



	/// <summary>
	/// Returns the angle from a to b with a sign taken from the cross product against up. In
	/// Unity's axes, forward to right gives +90 and forward to left gives -90. Mathf.Sign returns 1
	/// for 0, so parallel vectors give 0 and opposite ones give +180.
	/// </summary>
	float SignedAngle(Vector3 a, Vector3 b) {
		float angle = Vector3.Angle (a, b);
		float sign = Mathf.Sign(Vector3.Dot(Vector3.up, Vector3.Cross( a, b)));
		
		// angle in [-179,180]
		float signed_angle = angle * sign;
		return signed_angle;
	}
	

	/// <summary>
	/// A press on a layer 10 object stops camera panning so the press does not move the view;
	/// OnFingerUp turns panning back on at every release, before its null check.
	/// </summary>
	void OnFingerDown( FingerDownEvent e ) 
	{
		if(e.Selection==null)
			return;

		Debug.Log("e.selection:"+e.Selection.layer);
		
		if(e.Selection.layer==10)
			CamEditorTBPan.enabled=false;
		

	}

	/// <summary>
	/// Handles taps that did not end a drag or pinch. While a route is being edited, a tap on a
	/// layer 16 spawn box adds it as the next point (if fewer than five are set) or removes it if
	/// it is already in the route. Outside editing, a tap on a layer 17 start marker opens that
	/// character through select_character.
	/// </summary>
	void OnFingerUp( FingerUpEvent e ) 
	{
		CamEditorTBPan.enabled=true;

		if(e.Selection==null)
			return;
		
		Debug.Log("e.selection:"+e.Selection.layer);

		if( !mytouchactions.isDragging && !mytouchactions.isPinching) 
		{
			Debug.Log("touch:"+e.Selection);
			selected = e.Selection;

			if(creating_new_zombie_state&&(e.Selection.layer==16)){
				
				// Spawn box names are the spawn indices given in create_spawns.
				int id=int.Parse(e.Selection.name);
				
				if(!(box_points_selected.Contains(e.Selection))){
					Debug.Log("check01");

					if(points_selected.Count<5){

						Debug.Log("check01a");
						
						box_points_selected.Add(e.Selection);
						
						if(iszombie)
							e.Selection.renderer.material.color=BoxColorZombieSelected;
						else
							e.Selection.renderer.material.color=BoxColorHumanSelected;
						
						Color newColor=e.Selection.renderer.material.color;
						e.Selection.renderer.material.SetColor("_RenderBehindColor", new Color(newColor.r,newColor.g,newColor.b,alphacolor));
						
						points_selected.Add(id);
						
						update_line_renderer_selected();
						// The label slot is the new route length, so the second box added shows as
						// "<id>B" and the first gets none.
						update_intermedio_punto(id,uniqueID_selected,box_points_selected.Count,true,iszombie);
					
					}

					Debug.Log("check02");

					ui_character_initialspeed.SetActive(true);
					// The first point creates the preview model: new_zombie_character_selected
					// picks the type and a random body, then builds the model 0.1 s later.
					if(points_selected.Count==1){
						Debug.Log("check02a");

						this.status=type_status.puntoinicial;
						this.mypanelinfo.update_instructions(this.status,iszombie);
						
						show_ui_character_parameters();

						Debug.Log("check02b");
						new_zombie_character_selected();
					}

					Debug.Log("check03");

					// From the second point on, the model faces from the first box toward the
					// second, rounded up to a whole degree; a second box straight along +X gives
					// yaw 90.
					if(points_selected.Count>1){
						if(points_selected.Count>4){
							this.status=type_status.maximopuntos;
						}else{
							this.status=type_status.otrospuntos;
						}
						this.mypanelinfo.update_instructions(this.status,iszombie);
						
						ui_character_initialwaittime.SetActive(true);

						Vector3 relativePos=box_points_selected[1].transform.position-box_points_selected[0].transform.position;
						Vector3 finalrot=Quaternion.LookRotation(relativePos).eulerAngles;
						initial_rotation_selected=(Mathf.CeilToInt(finalrot.y));
						zombie_character_selected.transform.eulerAngles=new Vector3(0,initial_rotation_selected,0);
					}

				}else{
					
					// A tap on the start box (index 0) returns without change, so the start can
					// only go away with the whole route through cancel or delete.
					int indexmenos=box_points_selected.IndexOf(e.Selection);
					
					//no puede quitar el de salida
					if(indexmenos==0 && box_points_selected.Count>0)
						return;

					// Removes the label of the slot the tapped box held, before the box leaves the
					// lists.
					update_intermedio_punto(id,uniqueID_selected,indexmenos+1,false,iszombie);

					box_points_selected.Remove(e.Selection);
					e.Selection.renderer.material.color=BoxColorDefault;
					e.Selection.renderer.material.SetColor("_RenderBehindColor", new Color(BoxColorDefault.r,BoxColorDefault.g,BoxColorDefault.b,alphacolor));
					points_selected.Remove(int.Parse(e.Selection.name));
				
					update_line_renderer_selected();

					// After a removal, no points left drops the preview model and goes back to
					// nuevozombie, one point is puntoinicial, and more points stay otrospuntos.
					this.status=type_status.otrospuntos;
					if(points_selected.Count==0){
						this.status=type_status.nuevozombie;
						delete_zombie_character_selected();
					}else if(points_selected.Count==1){
						this.status=type_status.puntoinicial;
					}

					// Every box after the removed one moves up a slot, so its old label is removed
					// and the next lower one added. Example: removing the second of four points
					// relabels the old third from C to B and the old fourth from D to C.
					if(box_points_selected.Count>0 && indexmenos<box_points_selected.Count){
						for(int i=indexmenos;i<box_points_selected.Count;i++){
							int id2=int.Parse(box_points_selected[i].name);
							update_intermedio_punto(id2,uniqueID_selected,i+2,false,iszombie);
							update_intermedio_punto(id2,uniqueID_selected,i+1,true,iszombie);
						}
					}
				}
			}

			if(!creating_new_zombie_state&&e.Selection.layer==17){
				
				// Start markers and menu entries share indices, so the marker's index picks the
				// EditorCharacter whose uniqueID is opened.
				bool esboxdezombie=initialboxspawn.Contains(e.Selection.gameObject);
				Debug.Log("esboxdezombie:"+esboxdezombie);
				if(esboxdezombie){
					int indice=initialboxspawn.IndexOf(e.Selection.gameObject);
					if(indice<ui_characters_created.Count){
						EditorCharacter ec=ui_characters_created[indice].GetComponent<EditorCharacter>();
						if(ec)
							select_character(ec.uniqueID,ec.iszombie);
					}
				}
				
			}

			// Runs after every accepted tap so the panel rows and preview camera follow the new
			// point count.
			check_ui_character();
		}

	}
	

	/// <summary>
	/// Start-marker colliders are turned off while a route is edited and back on by clean_temp, so
	/// the markers respond to taps only outside editing.
	/// </summary>
	void activate_collider_boxplayers()
	{
		foreach( GameObject go in initialboxspawn){ 			
			go.collider.enabled=true;
		}

	}
	
	void Deactivate_collider_boxplayers()
	{
		foreach( GameObject go in initialboxspawn){ 
			
			go.collider.enabled=false;
		}

	}


	/// <summary>
	/// Rebuilds saved character idsel's line from its route lists, skipping zero entries. Points
	/// are raised 0.5, and human lines are also shifted 0.2 in X and Z, so a human and a zombie on
	/// the same spawns draw separate lines. It labels each point with idsel+1, which matches the
	/// 1..n IDs that open_mission assigns.
	/// </summary>
	void update_line_rendere_create(int idsel)
	{
		LineRenderer lnr=lineRenderersFinal[idsel].GetComponent<LineRenderer>();

		List<int> puntos=new List<int>();
		puntos.Add(initialpositionsID[idsel]);
		if(intermedio_points_1[idsel]!=0){
			puntos.Add(intermedio_points_1[idsel]);
		}
		if(intermedio_points_2[idsel]!=0){
			puntos.Add(intermedio_points_2[idsel]);
		}
		if(intermedio_points_3[idsel]!=0){
			puntos.Add(intermedio_points_3[idsel]);
		}
		if(objetiveposition[idsel]!=0){
			puntos.Add(objetiveposition[idsel]);
		}

		lnr.SetVertexCount(puntos.Count);
		for(int i=0;i<puntos.Count;i++){

			if(typehuman_final[idsel]!=0){
				lnr.SetPosition(i,spawns[puntos[i]].gameObject.transform.position+new Vector3(0,0.5f,0));
			}else{
				lnr.SetPosition(i,spawns[puntos[i]].gameObject.transform.position+new Vector3(0.2f,0.5f,0.2f));
			}

			bool iszombielocal=(typehuman_final[idsel]==0)?false:true;
			update_intermedio_punto(puntos[i],idsel+1,i+1,true,iszombielocal);
		}

		
		if(typehuman_final[idsel]!=0){
			lnr.renderer.material.color=BoxColorZombieSelected;
		}else{
			lnr.renderer.material.color=BoxColorHumanSelected;
		}
		
		Color newColor=lnr.renderer.material.color;
		lnr.renderer.material.SetColor("_RenderBehindColor", new Color(newColor.r,newColor.g,newColor.b,alphacolor));
	}

	/// <summary>
	/// Adds or removes the label "&lt;camino&gt;&lt;letter&gt;" on the marker named
	/// "puntointermedio" plus the spawn index, with the letter taken from letras[altura]. Example:
	/// camino 3, altura 2 gives "3B". altura indexes letras, so it must be 0 to 9, and 1 (the
	/// start) is skipped. A marker is created, raised 0.5 over the spawn, only when adding a label
	/// and none exists; a removal with no marker does nothing.
	/// </summary>
	void update_intermedio_punto(int indicedelspawn,int camino,int altura, bool iscreate,bool iszombie)
	{
		if(altura==1)//solo equivale a 1 porque es la caja princial y no hay nada que crear
			return;

		string[] letras={"0","A","B","C","D","E","F","G","H","I"};
		string save_text=camino+string.Empty+letras[altura];
		string search_string="puntointermedio"+indicedelspawn;
		if(iscreate)
			Debug.Log("añadir:"+search_string+"   "+save_text);
		else
			Debug.Log("quitar:"+search_string+"   "+save_text);

		GameObject go=GameObject.Find(search_string);
		if(go){

			puntointermedio pi=go.GetComponent<puntointermedio>();
			if(pi){
				if(iscreate){
					pi.addtexto(save_text,iszombie);
				}else{
					pi.deletetexto(save_text,iszombie);
				}
			}

		}else{
			if(indicedelspawn<spawns.Length){
				if(iscreate){
					GameObject goi=(GameObject)UnityEngine.Object.Instantiate(ui_puntosintermedio_template,spawns[indicedelspawn].position+new Vector3(0,0.5f,0),ui_puntosintermedio_template.transform.rotation);
					goi.name="puntointermedio"+indicedelspawn;
					goi.SetActive(true);

					puntointermedio pi=goi.GetComponent<puntointermedio>();
					if(pi){
						pi.addtexto(save_text,iszombie);
					}
				}
			}
		}
	}

	/// <summary>
	/// Draws the working line through the chosen boxes in route order, with the same 0.5 raise,
	/// human offset and colours as saved lines.
	/// </summary>
	void update_line_renderer_selected()
	{
		lineRendererSelected.SetVertexCount(box_points_selected.Count);
		for(int i=0;i<box_points_selected.Count;i++){

			if(iszombie)				
				lineRendererSelected.SetPosition(i,box_points_selected[i].transform.position+new Vector3(0,0.5f,0));
			else
				lineRendererSelected.SetPosition(i,box_points_selected[i].transform.position+new Vector3(0.2f,0.5f,0.2f));
		
		}

		if(iszombie)
			lineRendererSelected.renderer.material.color=BoxColorZombieSelected;
		else
			lineRendererSelected.renderer.material.color=BoxColorHumanSelected;

		Color newColor=lineRendererSelected.renderer.material.color;
		lineRendererSelected.renderer.material.SetColor("_RenderBehindColor", new Color(newColor.r,newColor.g,newColor.b,alphacolor));
	}




	void new_zombie_line()
	{
		iszombie=true;
		new_character_line();
	}

	void new_human_line()
	{
		iszombie=false;
		new_character_line();
	}

	/// <summary>
	/// Starts a new character. It shows the spawn boxes, turns off start-marker colliders, and
	/// reserves ID counter+1 without incrementing counter yet. It then clears the working route and
	/// replaces the working line with a fresh clone of the template.
	/// </summary>
	void new_character_line()
	{
		spawn_container.gameObject.SetActive(true);
		Deactivate_collider_boxplayers();
		this.status=type_status.nuevozombie;
		this.mypanelinfo.update_instructions(this.status,iszombie);
		uniqueID_selected=counter+1;
		creating_new_zombie_state=true;
		points_selected=new List<int>();
		box_points_selected=new List<GameObject>();
		
		if(lineRendererSelected!=null)
			Destroy(lineRendererSelected.gameObject);

		lineRendererSelected=null;
		
		//LINERENDERER//
		GameObject go=(GameObject)UnityEngine.Object.Instantiate((lineRendererTemplate).gameObject);
		go.transform.parent=lineRenderer_container;
		lineRendererSelected=go.GetComponent<LineRenderer>();

		check_ui_character();
		
	}

	
	/// <summary>
	/// Commits the working character. If uniqueID_selected is already saved, its entries are
	/// overwritten at that index; otherwise a new entry is appended to every list, counter is
	/// incremented, and a start marker and menu entry are built. With n points the start is
	/// points[0], the objective points[n-1], and intermediates 1 to 3 are filled only when n
	/// exceeds 2, 3 and 4. Example: [5,9,12] stores start 5, intermediate 9, objective 12 and zeros
	/// elsewhere.
	/// </summary>
	void save_character_line()
	{
		creating_new_zombie_state=false;
		this.status=type_status.guardando_zombie;
		this.mypanelinfo.update_instructions(this.status,iszombie);

		activate_bnt_savemission();
		
		if(uniqueIDs.Contains(uniqueID_selected)){
	
			Debug.Log("reemplaza zombie existente");
	
			int indiceguardado=uniqueIDs.IndexOf(uniqueID_selected);
			
			//variables iniciales
			initialpositionsID[indiceguardado]=points_selected[0];
			if(points_selected.Count>2){
				intermedio_points_1[indiceguardado]=points_selected[1];
			}else{
				intermedio_points_1[indiceguardado]=0;
			}
			if(points_selected.Count>3){
				intermedio_points_2[indiceguardado]=points_selected[2];
			}else{
				intermedio_points_2[indiceguardado]=0;
			}
			if(points_selected.Count>4){
				intermedio_points_3[indiceguardado]=points_selected[3];
			}else{
				intermedio_points_3[indiceguardado]=0;
			}
			
			if(points_selected.Count>1){
				objetiveposition[indiceguardado]=points_selected[points_selected.Count-1];
			}else{
				objetiveposition[indiceguardado]=0;
			}
			// The working line and model become the saved ones and the working fields are cleared,
			// so clean_temp finds nothing temporary to destroy.
			lineRenderersFinal[indiceguardado]=lineRendererSelected.gameObject;
			lineRendererSelected=null;


			//personaje
			typehuman_final[indiceguardado]=type_body_selected;
			body_final[indiceguardado]=id_body_selected;
			isobjetive_final[indiceguardado]=is_objetive_selected;
			initial_rotation_final[indiceguardado]=initial_rotation_selected;
			character_saved[indiceguardado]=zombie_character_selected;
			zombie_character_selected=null;

			initial_speed_final[indiceguardado]=initial_speed_selected;
			initial_starttowalk_final[indiceguardado]=initial_starttowalk_selected;
			initial_waittime1_final[indiceguardado]=initial_waittime1_selected;
			initial_waittime2_final[indiceguardado]=initial_waittime2_selected;
			initial_waittime3_final[indiceguardado]=initial_waittime3_selected;
			timetoup_final[indiceguardado]=timetoup_selected;
			
			// The existing start marker is moved above the route's current first box.
			initialboxspawn[indiceguardado].transform.position=box_points_selected[0].transform.position+new Vector3(0,1,0);
	

			update_list_ui_character();
			update_zombies_objetive_and_humans(iszombie);
			
			this.ui_character_parameters.SetActive(false);
			
			clean_temp();

		}else{
			uniqueIDs.Add(uniqueID_selected);
			
			counter++;
			
			if(points_selected.Count>0){

			//variables iniciales
			initialpositionsID.Add(points_selected[0]);
			if(points_selected.Count>1){
				objetiveposition.Add(points_selected[points_selected.Count-1]);
			}else{
				objetiveposition.Add(0);
			}
			if(points_selected.Count>2){
				intermedio_points_1.Add(points_selected[1]);
			}else{
				intermedio_points_1.Add(0);
			}
			if(points_selected.Count>3){
				intermedio_points_2.Add(points_selected[2]);
			}else{
				intermedio_points_2.Add(0);
			}
			if(points_selected.Count>4){
				intermedio_points_3.Add(points_selected[3]);
			}else{
				intermedio_points_3.Add(0);
			}
			lineRenderersFinal.Add(lineRendererSelected.gameObject);

				lineRendererSelected.renderer.material.color=iszombie?BoxColorZombie:BoxColorHuman;

			Color newColor=lineRendererSelected.renderer.material.color;
			lineRendererSelected.renderer.material.SetColor("_RenderBehindColor", new Color(newColor.r,newColor.g,newColor.b,alphacolor));

			lineRendererSelected=null;



			//pintar initial box
			Vector3 spawnposition_initial=box_points_selected[0].transform.position;
			GameObject ini_spawnbox=(GameObject)UnityEngine.Object.Instantiate(boxspawn_character,spawnposition_initial+new Vector3(0,0.5f,0),Quaternion.identity);

			ini_spawnbox.renderer.material.color=iszombie?BoxColorZombie:BoxColorHuman;
			Color newBColor=ini_spawnbox.renderer.material.color;
			ini_spawnbox.renderer.material.SetColor("_RenderBehindColor", new Color(newBColor.r,newBColor.g,newBColor.b,alphacolor));

			ini_spawnbox.SetActive(true);
			ini_spawnbox.transform.parent=box_initials_spawn_container;
			
			tk2dTextMesh textid=ini_spawnbox.GetComponentInChildren<tk2dTextMesh>();
			textid.text=uniqueID_selected+string.Empty;
			textid.Commit();
				textid.color=iszombie?BoxColorZombie:BoxColorHuman;
			initialboxspawn.Add(ini_spawnbox);
			
			//zombieplayer
			typehuman_final.Add(type_body_selected);
			body_final.Add(id_body_selected);
			isobjetive_final.Add(is_objetive_selected);
			initial_rotation_final.Add(initial_rotation_selected);
			character_saved.Add(zombie_character_selected);
			zombie_character_selected=null;


			// A new character with a route gets speed 0.5 and start-to-walk 0.1 when these were
			// left at 0, and states 3 and 4 get up-time 0.1 when it is 0.
			if(points_selected.Count>1 && initial_speed_selected==0f)
				initial_speed_selected=0.5f;

			initial_speed_final.Add(initial_speed_selected);
			
			if(points_selected.Count>1 && initial_starttowalk_selected==0f)
				initial_starttowalk_selected=0.1f;

			initial_starttowalk_final.Add(initial_starttowalk_selected);
			initial_waittime1_final.Add(initial_waittime1_selected);
			initial_waittime2_final.Add(initial_waittime2_selected);
			initial_waittime3_final.Add(initial_waittime3_selected);

			if(type_body_selected==3||type_body_selected==4){
				if(timetoup_selected==0f)
					timetoup_selected=0.1f;
			}
			timetoup_final.Add(timetoup_selected);
			
			GameObject zombiecharacteruilist=(GameObject)UnityEngine.Object.Instantiate(ui_character_created_template);
			EditorCharacter editorUIcharacter=zombiecharacteruilist.GetComponent<EditorCharacter>();
			// Records the new entry's list index, which equals the index of its data in every
			// per-character list at this moment.
			editorUIcharacter.idfromlist=(initialpositionsID.Count-1);
			editorUIcharacter.iszombie=iszombie;
			editorUIcharacter.uniqueID=uniqueID_selected;
			editorUIcharacter.update_text();
			zombiecharacteruilist.transform.parent=ui_character_created_container;
			ui_characters_created.Add(zombiecharacteruilist);
			
			
			update_list_ui_character();
			update_zombies_objetive_and_humans(iszombie);
			
			this.ui_character_parameters.SetActive(false);
			

			// The save-mission button object is switched on once more than one character exists.
			if(uniqueIDs.Count>1)
				ui_btn_savemission.SetActive(true);

			clean_temp();

			}
		}
	}

	/// <summary>
	/// Recounts humans and non-humans, then adjusts the targets. zombies_objetive becomes the total
	/// when newzombie is true, is lowered to the total when above it, and is reset to the total
	/// when it falls to 0 or below; humans_permitted is kept between 1 and total_humans. Examples:
	/// with 3 zombies, lowering the objective from 1 to 0 gives 3; with 2 humans, raising permitted
	/// from 2 to 3 gives 2; with no humans it ends at 0.
	/// </summary>
	void update_zombies_objetive_and_humans(bool newzombie)
	{

		total_zombies=0;
		total_humans=0;
		for(int i=0;i<typehuman_final.Count;i++){
			if(typehuman_final[i]==0)
				total_humans++;
			else
				total_zombies++;
		}


		if(newzombie)
			zombies_objetive=total_zombies;

		if(zombies_objetive>total_zombies)
			zombies_objetive=total_zombies;
		
		if(zombies_objetive<=0)
			zombies_objetive=total_zombies;
		
		
		if(total_humans>0 && humans_permitted==0)
			humans_permitted=1;
		
		if(humans_permitted<1)
			humans_permitted=1;
		
		humans_permitted=Mathf.Min(total_humans,humans_permitted);
		
		update_ui_player_parameters();
	}
	
	/// <summary>
	/// Ends editing: hides spawn boxes, destroys any body and line still held as working objects
	/// that no saved character owns, and resets the route and values to defaults.
	/// </summary>
	void clean_temp()
	{
		spawn_container.gameObject.SetActive(false);

		activate_collider_boxplayers();

		if(zombie_character_selected!=null && !character_saved.Contains(zombie_character_selected))
			Destroy(zombie_character_selected);
		
		if(lineRendererSelected!=null && !lineRenderersFinal.Contains(lineRendererSelected.gameObject))
			Destroy(lineRendererSelected.gameObject);
		
		if(box_points_selected.Count>0){
			foreach(GameObject box in box_points_selected){
				box.renderer.material.color=BoxColorDefault;
				box.renderer.material.SetColor("_RenderBehindColor", new Color(BoxColorDefault.r,BoxColorDefault.g,BoxColorDefault.b,alphacolor));
			}
		}
		
		points_selected.Clear();
		box_points_selected.Clear();
		
		type_body_selected=0;
		id_body_selected=0;
		is_objetive_selected=0;
		iszombie=false;
		initial_rotation_selected=180;
		lineRendererSelected=null;
		
		zombie_character_selected=null;
		
		initial_speed_selected=0f;
		initial_starttowalk_selected=0f;
		initial_waittime1_selected=0f;
		initial_waittime2_selected=0f;
		initial_waittime3_selected=0f;
		timetoup_selected=0f;
		
		hide_ui_character_parameters();
		disable_cam_character();
		creating_new_zombie_state=false;
	}
	
	/// <summary>
	/// Stacks the menu entries 10 units apart downward, entry i at y = -10*i, and sets the scroll
	/// length to count × 10.2, so 5 entries give 51.
	/// </summary>
	void update_list_ui_character()
	{
		ui_middleleft_menu_container.gameObject.SetActive(true);

		for(int i=0;i<ui_characters_created.Count;i++){
			ui_characters_created[i].transform.localPosition=new Vector3(0,-10*i,0);
			ui_characters_created[i].SetActive(true);
		}
		ui_contentzombies_scrollArea.ContentLength=ui_characters_created.Count*10*1.02f;
		
		ui_character_created_template.SetActive(false);
	}

	/// <summary>
	/// Builds superzombies_permitted. If the PlayerPrefs string "editorplus" equals "Z", all
	/// eighteen listed ids are allowed. Otherwise each group m = 1..5 reads
	/// "last_zombie_day_unblocked_m": 2 allows the group's first id, 3 the first two, 4 the first
	/// three, 99 all four, and any other value none. Group five lists 34 three times, so it can add
	/// 34 more than once, which Contains ignores.
	/// </summary>
	void check_zombies_blocked()
	{
		string unblocked=PlayerPrefs.GetString("editorplus","A");
		if(unblocked=="Z"){
			superzombies_permitted=new List<int>();
			superzombies_permitted.Add(21);
			superzombies_permitted.Add(25);
			superzombies_permitted.Add(22);
			superzombies_permitted.Add(24);
			superzombies_permitted.Add(26);
			superzombies_permitted.Add(29);
			superzombies_permitted.Add(28);
			superzombies_permitted.Add(30);
			superzombies_permitted.Add(23);
			superzombies_permitted.Add(32);
			superzombies_permitted.Add(33);
			superzombies_permitted.Add(36);
			superzombies_permitted.Add(35);
			superzombies_permitted.Add(31);
			superzombies_permitted.Add(37);
			superzombies_permitted.Add(38);
			superzombies_permitted.Add(27);
			superzombies_permitted.Add(34);
		}else{
			int[] lvl1=new int[]{21,25,22,24};
			int[] lvl2=new int[]{26,29,28,30};
			int[] lvl3=new int[]{23,32,33,36};
			int[] lvl4=new int[]{35,31,37,38};
			int[] lvl5=new int[]{27,34,34,34};
			
			superzombies_permitted=new List<int>();
			for(int m=1;m<6;m++){
				int unblockedzombiesbylvl=SaveLoadData.loadInt("last_zombie_day_unblocked_"+m,0);
				
				int[] arlvlactual=new int[4];
				switch(m){
				case 1:
					arlvlactual=lvl1;
					break;
				case 2:
					arlvlactual=lvl2;
					break;
				case 3:
					arlvlactual=lvl3;
					break;
				case 4:
					arlvlactual=lvl4;
					break;
				case 5:
					arlvlactual=lvl5;
					break;
				}
				switch(unblockedzombiesbylvl)
				{
				case 2:
					superzombies_permitted.Add(arlvlactual[0]);
					break;
				case 3:
					superzombies_permitted.Add(arlvlactual[0]);
					superzombies_permitted.Add(arlvlactual[1]);
					break;
				case 4:
					superzombies_permitted.Add(arlvlactual[0]);
					superzombies_permitted.Add(arlvlactual[1]);
					superzombies_permitted.Add(arlvlactual[2]);
					break;
				case 99:
					superzombies_permitted.Add(arlvlactual[0]);
					superzombies_permitted.Add(arlvlactual[1]);
					superzombies_permitted.Add(arlvlactual[2]);
					superzombies_permitted.Add(arlvlactual[3]);
					break;
				}
			}
			Debug.Log("superzombies permitted:"+superzombies_permitted);
			string converttostring=string.Empty;
			foreach(int i in superzombies_permitted){
				converttostring+=i+" // ";
			}
			Debug.Log("superzombies permitted:"+converttostring);
		}
	}

	/// <summary>
	/// Bodies below 21 are always allowed; others only if they are in superzombies_permitted. When
	/// a body is allowed the lock is hidden and the save button is opaque and clickable; when
	/// blocked the lock shows, the button alpha drops to 60 of 255 and its collider is off.
	/// </summary>
	void check_if_zombie_blocked()
	{
		bool iszombiepermitted=false;
		if(id_body_selected<21){
			iszombiepermitted=true;
		}else if(superzombies_permitted.Count>0 && superzombies_permitted.Contains(id_body_selected)){
			iszombiepermitted=true;
		}

		if(iszombiepermitted){
			ui_candado_superzombie.SetActive(false);
			btn_savezombie.color=new Color32(238,101,0,255);
			btn_savezombie.gameObject.collider.enabled=true;
		}else{
			ui_candado_superzombie.SetActive(true);
			btn_savezombie.color=new Color32(238,101,0,60);
			btn_savezombie.gameObject.collider.enabled=false;
		}
	}

	/// <summary>
	/// Steps the body forward: 0 to 8 one at a time, then 8 jumps to 21 for zombies or wraps to 2
	/// for humans. From 21 it climbs to DeadHunter.ultimo_id_superzombie, then wraps to 2. Example
	/// for a zombie: 7, 8, 21, 22, ..., last, 2. The lock check and model rebuild follow every
	/// step.
	/// </summary>
	void change_body_up()
	{
		//////UP/////
		if(id_body_selected<8){
			id_body_selected++;
		}else if(id_body_selected==8){
			if(iszombie)
				id_body_selected=21;
			else
				id_body_selected=2;
		}else if(id_body_selected>20 && id_body_selected<DeadHunter.ultimo_id_superzombie){
			id_body_selected++;
		}else if(id_body_selected>=DeadHunter.ultimo_id_superzombie){
			id_body_selected=2;
		}

		check_if_zombie_blocked();
		create_zombie_character();
	}

	/// <summary>
	/// Steps the body back: 3 to 19 go down by one, and 2 wraps to the last special body for
	/// zombies or to 8 for humans. From ultimo_id_superzombie down to 22 they step down one at a
	/// time, and 21 jumps to 8.
	/// </summary>
	void change_body_down()
	{
		//////DOWN/////
		if(id_body_selected>2 && id_body_selected<20){
			id_body_selected--;
		}else if(id_body_selected==2){
			if(iszombie)
				id_body_selected=DeadHunter.ultimo_id_superzombie;
			else
				id_body_selected=8;
		}else if(id_body_selected>21 && id_body_selected<=DeadHunter.ultimo_id_superzombie){
			id_body_selected--;
		}else if(id_body_selected==21){
			id_body_selected=8;
		}

		check_if_zombie_blocked();
		create_zombie_character();
	}

	/// <summary>
	/// Turns the model in 45-degree steps. Going up, 315 + 45 wraps to 0; going down, 45 - 45
	/// becomes 360. Both values give the same heading but are stored differently.
	/// </summary>
	void change_rotation_up()
	{
		initial_rotation_selected+=45;
		if(initial_rotation_selected>=360)
			initial_rotation_selected=0;
		
		zombie_character_selected.transform.eulerAngles=new Vector3(0,initial_rotation_selected,0);
		
		check_ui_character();
	}
	
	void change_rotation_down()
	{
		initial_rotation_selected-=45;
		if(initial_rotation_selected<=0)
			initial_rotation_selected=360;
		
		zombie_character_selected.transform.eulerAngles=new Vector3(0,initial_rotation_selected,0);
		
		check_ui_character();
	}

	/// <summary>
	/// Destroys the preview model and parks the preview camera; the working route is left as it is.
	/// </summary>
	void delete_zombie_character_selected()
	{
		if(zombie_character_selected!=null)
			Destroy(zombie_character_selected);

		disable_cam_character();
	}
	
	/// <summary>
	/// New zombies start in state 2 and humans in state 0. Random.Range with int bounds excludes
	/// the upper one, so the body is 2 to 8. The model is built 0.1 s later.
	/// </summary>
	void new_zombie_character_selected()
	{
		if(iszombie)
			type_body_selected=2;
		else
			type_body_selected=0;

		id_body_selected=UnityEngine.Random.Range(2,9);
		Invoke("create_zombie_character",0.1f);
	}
	
	/// <summary>
	/// Cycles the state through 1 to 4: 4 wraps to 1, and 0 (a human) also moves to 1. The model is
	/// rebuilt with the new state.
	/// </summary>
	void change_zombie_status_up()
	{
		if(type_body_selected<4)
			type_body_selected=(type_body_selected)+1;
		else
			type_body_selected=1;
		
		create_zombie_character();
	}
	
	/// <summary>
	/// Reverse cycle: 1 and 0 both go to 4.
	/// </summary>
	void change_zombie_status_down()
	{
		if(type_body_selected>1)
			type_body_selected=(type_body_selected)-1;
		else
			type_body_selected=4;
		
		create_zombie_character();
	}

	/// <summary>
	/// The preview camera is moved far out of the scene instead of being disabled, and
	/// check_ui_character moves it back next to a model.
	/// </summary>
	void disable_cam_character()
	{
		CamCharacter.transform.position=new Vector3(1000f,1000f,1000f);
	}

	/// <summary>
	/// Refreshes the character panel and normalises the working values. The rows shown follow the
	/// route length: one point shows none, two show start wait, speed and wait 1, three add wait 2,
	/// and four or five add wait 3. The preview camera sits 6 up and 5 behind the model. States 3
	/// and 4 show up-time (default 3 s) and other states set it to 0. With a route, speed and
	/// start-to-walk are at least 0.1; without one both are 0.
	/// </summary>
	void check_ui_character()
	{
		//UI_ZOMBIE/HUMAN STATUS
		if(iszombie==false){
			ui_character_zombiestatus.SetActive(false);
		}else{
			ui_character_zombiestatus.SetActive(true);
		}

		Debug.Log("puntos count:"+points_selected.Count);
		switch(points_selected.Count){
		case 0:
			ui_character_initialwaittime.SetActive(false);
			ui_character_initialspeed.SetActive(false);
			ui_character_waittime1.SetActive(false);
			ui_character_waittime2.SetActive(false);
			ui_character_waittime3.SetActive(false);
			break;
		case 1:
			ui_character_initialwaittime.SetActive(false);
			ui_character_initialspeed.SetActive(false);
			ui_character_waittime1.SetActive(false);
			ui_character_waittime2.SetActive(false);
			ui_character_waittime3.SetActive(false);
			break;
		case 2:
			if(initial_speed_selected==0f)
				initial_speed_selected=0.5f;
			ui_character_initialwaittime.SetActive(true);
			ui_character_initialspeed.SetActive(true);
			ui_character_waittime1.SetActive(true);
			ui_character_waittime2.SetActive(false);
			ui_character_waittime3.SetActive(false);
			break;
		case 3:
			ui_character_initialwaittime.SetActive(true);
			ui_character_initialspeed.SetActive(true);
			ui_character_waittime1.SetActive(true);
			ui_character_waittime2.SetActive(true);
			ui_character_waittime3.SetActive(false);
			break;
		case 4: case 5:
			ui_character_initialwaittime.SetActive(true);
			ui_character_initialspeed.SetActive(true);
			ui_character_waittime1.SetActive(true);
			ui_character_waittime2.SetActive(true);
			ui_character_waittime3.SetActive(true);
			break;
		}

		if(zombie_character_selected!=null){
			CamCharacter.transform.position=zombie_character_selected.transform.position+new Vector3(0,6f,-5f);
			CamCharacter.enabled=true;
		}else{
			disable_cam_character();
		}

		if(type_body_selected==3 || type_body_selected==4){
			ui_character_starttoup.SetActive(true);
			
			if(timetoup_selected==0f)
				timetoup_selected=3f;

		}else{
			ui_character_starttoup.SetActive(false);
			timetoup_selected=0f;
		}
		
		if(points_selected.Count>1){
			initial_speed_selected=Mathf.Max(0.1f,initial_speed_selected);
			initial_starttowalk_selected=Mathf.Max(0.1f,initial_starttowalk_selected);
		}else{
			initial_speed_selected=0f;
			initial_starttowalk_selected=0f;
		}


		// Speed is rounded to one decimal before display and storage: 0.46 × 10 = 4.6 rounds to 5,
		// giving 0.5.
		initial_speed_selected=0.1f*Mathf.RoundToInt(initial_speed_selected*10f);
		initialspeed_text.text=(string.Empty+initial_speed_selected)	;
		initialspeed_text.Commit();
		
		string initialstarttowalk_final=string.Empty+initial_starttowalk_selected;
		// A start-to-walk of 0.1 or less is shown as "0", so the 0.1 floor set above reads as zero
		// to the user.
		if(initial_starttowalk_selected<=0.1f){
			initialstarttowalk_final="0";
		}
		initialstarttowalk_text.text=initialstarttowalk_final;
		initialstarttowalk_text.Commit();
		
		waittime1_text.text=(string.Empty+initial_waittime1_selected);
		waittime1_text.Commit();
		waittime2_text.text=(string.Empty+initial_waittime2_selected);
		waittime2_text.Commit();
		waittime3_text.text=(string.Empty+initial_waittime3_selected);
		waittime3_text.Commit();
		
		timetoup_text.text=(string.Empty+timetoup_selected);
		timetoup_text.Commit();
	}

	/// <summary>
	/// Needs at least one route box. It replaces the preview model with the prefab for
	/// id_body_selected at the first box, facing initial_rotation_selected, and sets
	/// is_objetive_selected to 0 for state 0 and to 1 for any other state.
	/// </summary>
	void create_zombie_character()
	{
		if(box_points_selected.Count==0)
			return;

		if(zombie_character_selected!=null)
			Destroy(zombie_character_selected);
		
		Quaternion inirotation=Quaternion.Euler(new Vector3(0,initial_rotation_selected,0));

		Debug.Log("creat_charcter_body:"+id_body_selected);
		
		string rout;
		switch(id_body_selected)
		{
		case 7:
		case 8:
		case 9:
			zombie_character_selected=(GameObject)Instantiate(Resources.Load("Prefabs/character07"),box_points_selected[0].transform.position,inirotation);
			break;

		case 0:case 1: case 2: case 3: case 4: case 5: case 6:
			zombie_character_selected=(GameObject)Instantiate(Resources.Load("Prefabs/character01v2"),box_points_selected[0].transform.position,inirotation);
			break;

		case 21:case 22: case 23: case 24: case 25: 
		case 26: case 27: case 28: case 29: case 30:
		case 31: case 32: case 33: case 34: case 35:
		case 36:case 37: case 38: 
			rout="Prefabs/characterSp"+id_body_selected;
			zombie_character_selected=(GameObject)Instantiate(Resources.Load(rout),box_points_selected[0].transform.position,inirotation);
			break;
		}
		
		zombie_character_selected.SetActive(true);
		PersonControl2 cs=zombie_character_selected.GetComponent<PersonControl2>();
		cs.person_actual_type=type_body_selected;
		if (type_body_selected==0){
			cs.isobjetive=0;
			is_objetive_selected=0;
		}else{
			cs.isobjetive=1;
			is_objetive_selected=1;
		}
		// Same body-to-cuerpo_id mapping as open_mission: body 2 gives 0, and ids above 20 give 0.
		if(id_body_selected<20)
			cs.cuerpo_id=id_body_selected-2;
		else
			cs.cuerpo_id=0;
		
		check_ui_character();
		
	}

	/// <summary>
	/// Raises speed by 0.1 up to 3 and reports the changespeed step to the instructions panel.
	/// </summary>
	void change_initial_speed_up()
	{
		initial_speed_selected+=0.1f;
		if(initial_speed_selected>3f)
			initial_speed_selected=3f;
		
		check_ui_character();
		
		this.status=type_status.changespeed;
		this.mypanelinfo.update_instructions(this.status,false);
	}
	
	/// <summary>
	/// Lowers speed by 0.1 down to 0; with a route, check_ui_character then lifts it back to at
	/// least 0.1.
	/// </summary>
	void change_initial_speed_down()
	{
		initial_speed_selected-=0.1f;
		if(initial_speed_selected<0f)
			initial_speed_selected=0f;
		
		check_ui_character();
	}
	
	/// <summary>
	/// The wait values step by 0.5 s with no upper limit; the matching down methods stop at 0, and
	/// check_ui_character shows the results.
	/// </summary>
	void change_initial_waittime_up()
	{
		initial_starttowalk_selected+=0.5f;
		
		check_ui_character();
	}
	
	void change_initial_waittime_down()
	{
		initial_starttowalk_selected-=0.5f;
		if(initial_starttowalk_selected<0)
			initial_starttowalk_selected=0f;
		
		check_ui_character();
	}
	
	void change_waittime1_up()
	{
		initial_waittime1_selected+=0.5f;
		
		check_ui_character();
	}
	
	void change_waittime1_down()
	{
		initial_waittime1_selected-=0.5f;
		initial_waittime1_selected=Mathf.Max(0f,initial_waittime1_selected);
		
		check_ui_character();
	}
	
	void change_waittime2_up()
	{
		initial_waittime2_selected+=0.5f;
		
		check_ui_character();
	}
	
	void change_waittime2_down()
	{
		initial_waittime2_selected-=0.5f;
		initial_waittime2_selected=Mathf.Max(0f,initial_waittime2_selected);
		
		check_ui_character();
	}
	
	void change_waittime3_up()
	{
		initial_waittime3_selected+=0.5f;
		
		check_ui_character();
	}
	
	void change_waittime3_down()
	{
		initial_waittime3_selected-=0.5f;
		initial_waittime3_selected=Mathf.Max(0f,initial_waittime3_selected);
		
		check_ui_character();
	}

	void change_timeup_up()
	{
		timetoup_selected+=0.5f;
		
		check_ui_character();
	}
	
	void change_timeup_down()
	{
		timetoup_selected-=0.5f;
		timetoup_selected=Mathf.Max(0f,timetoup_selected);

		
		check_ui_character();
	}

	/// <summary>
	/// Opens saved character unique_idlist for editing, which must be in uniqueIDs. It clears any
	/// work and rebuilds points_selected and box_points_selected from the saved route, skipping
	/// zero slots. The working line, model and values are loaded from the saved entries; the line
	/// and model are the saved objects themselves, so clean_temp later leaves them alive. It then
	/// colours the boxes, flies the camera to the model and shows the parameters panel.
	/// </summary>
	public void select_character(int unique_idlist,bool iszombielist)
	{
		clean_temp();
		deactivate_bnt_savemission();

		spawn_container.gameObject.SetActive(true);
		Deactivate_collider_boxplayers();

		Debug.Log("select character:"+unique_idlist);
		
		int idinarray=uniqueIDs.IndexOf(unique_idlist);
		
		uniqueID_selected=unique_idlist;
		
		points_selected.Add(initialpositionsID[idinarray]);
		box_points_selected.Add(spawns[points_selected[0]].gameObject);
		if(intermedio_points_1[idinarray]!=0){
			points_selected.Add(intermedio_points_1[idinarray]);
			box_points_selected.Add(spawns[points_selected[points_selected.Count-1]].gameObject);
		}
		if(intermedio_points_2[idinarray]!=0){
			points_selected.Add(intermedio_points_2[idinarray]);
			box_points_selected.Add(spawns[points_selected[points_selected.Count-1]].gameObject);
		}
		if(intermedio_points_3[idinarray]!=0){
			points_selected.Add(intermedio_points_3[idinarray]);
			box_points_selected.Add(spawns[points_selected[points_selected.Count-1]].gameObject);
		}
		if(objetiveposition[idinarray]!=0){
			points_selected.Add(objetiveposition[idinarray]);
			box_points_selected.Add(spawns[points_selected[points_selected.Count-1]].gameObject);
		}
		lineRendererSelected=(LineRenderer)lineRenderersFinal[idinarray].GetComponent<LineRenderer>();
		
		type_body_selected=typehuman_final[idinarray];
		id_body_selected=body_final[idinarray];
		is_objetive_selected=isobjetive_final[idinarray];
		initial_rotation_selected=initial_rotation_final[idinarray];
		
		zombie_character_selected=character_saved[idinarray];
		
		initial_speed_selected=initial_speed_final[idinarray];
		initial_starttowalk_selected=initial_starttowalk_final[idinarray];
		initial_waittime1_selected=initial_waittime1_final[idinarray];
		initial_waittime2_selected=initial_waittime2_final[idinarray];
		initial_waittime3_selected=initial_waittime3_final[idinarray];
		timetoup_selected=timetoup_final[idinarray];
		
		iszombie=iszombielist;
		foreach(GameObject box in box_points_selected){
			if(iszombie)
				box.renderer.material.color=BoxColorZombieSelected;
			else
				box.renderer.material.color=BoxColorHumanSelected;
			
			Color new_color=box.renderer.material.color;
			box.renderer.material.SetColor("_RenderBehindColor", new Color(new_color.r,new_color.g,new_color.b,alphacolor));
		}

		CamEditorTBPan.FlyTo(zombie_character_selected.transform.position);

		creating_new_zombie_state=true;	
		show_ui_character_parameters();
		check_ui_character();
		
		this.status=type_status.zombie_seleccionado;
		this.mypanelinfo.update_instructions(this.status,iszombie);

		ui_menu_character_replegado=true;
		show_hide_characters_list();

	}

	/// <summary>
	/// For a character already in uniqueIDs, cancelling removes it completely through
	/// delete_character. For a new one, it clears label slots 0 to 5 on every chosen point and
	/// discards the work through clean_temp. Both paths re-enable the save-mission button and
	/// recount the targets.
	/// </summary>
	void cancelar_change_character_line()
	{
		creating_new_zombie_state=false;
		activate_bnt_savemission();

		if(uniqueIDs.Contains(uniqueID_selected)){
			delete_character(uniqueID_selected);
		}else{

			foreach(int pointselected in points_selected){
				for(int i=0;i<6;i++){
					update_intermedio_punto(pointselected,uniqueID_selected,i,false,iszombie);
				}
			}
			clean_temp();
		}
		this.status=type_status.esperandonuevozombie;
		this.mypanelinfo.update_instructions(this.status,false);
		
		ui_character_parameters.SetActive(false);
		update_list_ui_character();
		update_zombies_objetive_and_humans(iszombie);
	}

	/// <summary>
	/// Clears label slots 0 to 5 on all five route points, then removes index idinarray from every
	/// per-character list and destroys its line, model, start marker and menu entry. Later
	/// characters move down one index but keep their IDs. Every spawn box is reset to the default
	/// colour.
	/// </summary>
	public void delete_character(int unique_idlist)
	{
		this.status=type_status.zombie_eliminado;
		int idinarray=uniqueIDs.IndexOf(unique_idlist);

		bool iszombiequeseeliminaparaquitarlospuntos=(typehuman_final[idinarray]==0)?false:true;

		for(int i=0;i<6;i++){
			update_intermedio_punto(initialpositionsID[idinarray],unique_idlist,i,false,iszombiequeseeliminaparaquitarlospuntos);
			update_intermedio_punto(intermedio_points_1[idinarray],unique_idlist,i,false,iszombiequeseeliminaparaquitarlospuntos);
			update_intermedio_punto(intermedio_points_2[idinarray],unique_idlist,i,false,iszombiequeseeliminaparaquitarlospuntos);
			update_intermedio_punto(intermedio_points_3[idinarray],unique_idlist,i,false,iszombiequeseeliminaparaquitarlospuntos);
			update_intermedio_punto(objetiveposition[idinarray],unique_idlist,i,false,iszombiequeseeliminaparaquitarlospuntos);
		}

		uniqueIDs.RemoveAt(idinarray);

		initialpositionsID.RemoveAt(idinarray);
		intermedio_points_1.RemoveAt(idinarray);
		intermedio_points_2.RemoveAt(idinarray);
		intermedio_points_3.RemoveAt(idinarray);
		objetiveposition.RemoveAt(idinarray);

		Destroy(lineRenderersFinal[idinarray]);
		lineRenderersFinal.RemoveAt(idinarray);

		typehuman_final.RemoveAt(idinarray);
		body_final.RemoveAt(idinarray);
		isobjetive_final.RemoveAt(idinarray);
		initial_rotation_final.RemoveAt(idinarray);
		Destroy(character_saved[idinarray]);
		character_saved.RemoveAt(idinarray);
		initial_speed_final.RemoveAt(idinarray);
		initial_starttowalk_final.RemoveAt(idinarray);
		initial_waittime1_final.RemoveAt(idinarray);
		initial_waittime2_final.RemoveAt(idinarray);
		initial_waittime3_final.RemoveAt(idinarray);
		timetoup_final.RemoveAt(idinarray);
		
		foreach(Transform box in spawns){
			box.renderer.material.color=BoxColorDefault;
			box.renderer.material.SetColor("_RenderBehindColor", new Color(BoxColorDefault.r,BoxColorDefault.g,BoxColorDefault.b,alphacolor));
		}

		Destroy(initialboxspawn[idinarray]);
		initialboxspawn.RemoveAt(idinarray);

		Destroy(ui_characters_created[idinarray]);
		ui_characters_created.RemoveAt(idinarray);

		clean_temp();
		update_list_ui_character();
		update_zombies_objetive_and_humans(false);
	}
	
	
	/// <summary>
	/// Moves the character list between offsets (-147,86) and (-147,-1) from ui_downright_ref and
	/// flips the flag each call.
	/// </summary>
	void show_hide_characters_list(){
		
		if(!ui_menu_character_replegado){
			ui_middleleft_menu_container.transform.position=ui_downright_ref.position+new Vector3(-147,86,0);
			ui_menu_character_replegado=true;
		}else{
			ui_middleleft_menu_container.transform.position=ui_downright_ref.position+new Vector3(-147,-1,0);
			ui_menu_character_replegado=false;
		}
	}

	void show_hide_ui_character_parameters()
	{
		if(ui_character_parameters_visible)
			hide_ui_character_parameters();
		else
			show_ui_character_parameters();
		
	}
	
	/// <summary>
	/// The character panel and the list and player panels are shown in turn: opening one hides the
	/// other two, and hiding it shows them again.
	/// </summary>
	void show_ui_character_parameters()
	{
		ui_character_parameters_visible=true;
		ui_character_parameters.SetActive(true);
		
		ui_zombielist_parameters.SetActive(false);
		ui_player_parameters.SetActive(false);

	}
	
	void hide_ui_character_parameters()
	{
		ui_character_parameters_visible=false;
		ui_character_parameters.SetActive(false);
		ui_zombielist_parameters.SetActive(true);
		ui_player_parameters.SetActive(true);
	}
	
	/// <summary>
	/// Any toggle of the player panel also re-enables the save-mission button.
	/// </summary>
	void show_hide_ui_player_parameters()
	{
		activate_bnt_savemission();

		if(ui_player_parameters_visible)
			hide_ui_player_parameters();
		else
			show_ui_player_parameters();
		
	}
	
	/// <summary>
	/// The player panel stays active and is moved between a shown offset (-78,1.3) and a hidden one
	/// (-78,-123) from ui_downright_ref; showing it also flies the camera to the player box.
	/// </summary>
	void show_ui_player_parameters()
	{
		ui_player_parameters_visible=true;
		ui_player_parameters.transform.position=ui_downright_ref.position+new Vector3(-78,1.3f,0);
		
		ui_character_parameters.SetActive(false);
		ui_player_parameters.SetActive(true);

		moveCamToPlayer();

		update_ui_player_parameters();

	}
	
	void hide_ui_player_parameters()
	{
		ui_player_parameters_visible=false;
		ui_player_parameters.transform.position=ui_downright_ref.position+new Vector3(-78,-123f,0);
		ui_player_parameters.SetActive(true);
	}
	
	/// <summary>
	/// Shows humans allowed, weather and helicopter time, and picks the helicopter or foot
	/// sub-panel. posOffset is rounded up to hundredths here, so 0.123 becomes 0.13.
	/// </summary>
	void update_ui_player_parameters()
	{
		
		humans_permitted_text.text=humans_permitted+string.Empty;
		humans_permitted_text.Commit();
		
		weather_text.text=LoadLanguage.gettext(weather);
		weather_text.Commit();

		posOffset=0.01f*Mathf.CeilToInt(posOffset*100f);

		if(helicopter>0){
			ui_player_player_subpanel.SetActive(false);
			ui_player_helicopter_subpanel.SetActive(true);
		}else{
			ui_player_player_subpanel.SetActive(true);
			ui_player_helicopter_subpanel.SetActive(false);
		}

		helicopterTime_text.text=helicopterTime+"s";
		helicopterTime_text.Commit();
	}
	
	/// <summary>
	/// Moves to the next player spawn, wrapping to 0 after the last; the offset is reset and the
	/// box is placed and turned before the camera moves.
	/// </summary>
	void change_posID_up()
	{
		PlayerPosId++;
		if(PlayerPosId>=spawnplayervalues.Length)
			PlayerPosId=0;

		posOffset=0f;
		update_posPlayer();
		moveCamToPlayer();
		ResetRotation();
		update_ui_player_parameters();
	}
	
	void change_posID_down()
	{
		PlayerPosId--;
		if(PlayerPosId<0)
			PlayerPosId=spawnplayervalues.Length-1;

		posOffset=0f;
		update_posPlayer();
		moveCamToPlayer();
		ResetRotation();
		update_ui_player_parameters();
	}

	/// <summary>
	/// Shifts the player by 1 unit; update_posPlayer then clamps the offset to the spawn's limits.
	/// </summary>
	void change_Offset_up()
	{
		posOffset+=1f;
		update_posPlayer();
		update_ui_player_parameters();
	}
	
	void change_Offset_down()
	{
		posOffset-=1f;
		update_posPlayer();
		update_ui_player_parameters();
	}
	

	/// <summary>
	/// Pitch and yaw change in 5-degree steps; updateRotationPlayer rounds and limits them.
	/// </summary>
	void change_rotation_x_up()
	{
		PlayerRotation+=new Vector3(5f,0,0);
		updateRotationPlayer();
	}
	void change_rotation_x_down()
	{
		PlayerRotation-=new Vector3(5f,0,0);
		updateRotationPlayer();
	}

	void change_rotation_y_up()
	{
		PlayerRotation+=new Vector3(0,5,0);
		updateRotationPlayer();
	}
	void change_rotation_y_down()
	{
		PlayerRotation-=new Vector3(0,5,0);
		updateRotationPlayer();
	}
	

	/// <summary>
	/// Rounds yaw up to tenths and wraps it once into 0..360. If the spawn's ladooPuesto is false,
	/// yaws below 180 are capped at yaw_min and the rest raised to at least yaw_max, leaving a
	/// range that wraps through 0. If it is true, yaw is clamped to yaw_min..yaw_max. Example with
	/// 60 and 300: 90 becomes 60 and 200 becomes 300. Pitch follows the first rule with pitch_min
	/// and pitch_max.
	/// </summary>
	void updateRotationPlayer()
	{
		float newY=0.1f*Mathf.CeilToInt(PlayerRotation.y*10);
		if(!spawnplayervalues[PlayerPosId].ladooPuesto){
			if(newY>360)
				newY=newY-360;
			if(newY<0)
				newY=360+newY;

			if(newY>=0 && newY<180){
				newY=Mathf.Min(newY,spawnplayervalues[PlayerPosId].yaw_min);
			}else{
				newY=Mathf.Max(newY,spawnplayervalues[PlayerPosId].yaw_max);
			}
		}else{
			newY=Mathf.Clamp(newY,spawnplayervalues[PlayerPosId].yaw_min,spawnplayervalues[PlayerPosId].yaw_max);
		}

		float newX=0.1f*Mathf.CeilToInt(PlayerRotation.x*10);
		if(newX>360)
			newX=newX-360;
		if(newX<0)
			newX=360+newX;

		if(newX>=0 && newX<180){
			newX=Mathf.Min(newX,spawnplayervalues[PlayerPosId].pitch_min);
		}else{
			newX=Mathf.Max(newX,spawnplayervalues[PlayerPosId].pitch_max);
		}
		PlayerRotation=new Vector3(newX,newY,0);

		boxPlayerEditor.eulerAngles=PlayerRotation;
		update_ui_player_parameters();
	}
	
	/// <summary>
	/// Centres yaw in the gap that wraps through 0. The gap is yaw_min + (360 - yaw_max), and the
	/// result is yaw_min minus half the gap, wrapped positive. Example: yaw_min 30, yaw_max 270
	/// gives gap 120 and 30 - 60 = -30, so 330. Pitch is reset to 0.
	/// </summary>
	void ResetRotation()
	{
		float rotation2=spawnplayervalues[PlayerPosId].yaw_min+(360-spawnplayervalues[PlayerPosId].yaw_max);
		float rotationfinal=spawnplayervalues[PlayerPosId].yaw_min-rotation2*0.5f;
		if(rotationfinal<0)
			rotationfinal=360+rotationfinal;
		rotationfinal=0.1f*Mathf.CeilToInt(rotationfinal*10);
		
		boxPlayerEditor.eulerAngles=new Vector3(0,rotationfinal,0);
		PlayerRotation=boxPlayerEditor.eulerAngles;
	}
	
	/// <summary>
	/// For spawn 0 the camera target is 40 units back along -Z from the player box; other spawns
	/// use the box itself.
	/// </summary>
	void moveCamToPlayer()
	{
		if(PlayerPosId==0)
			CamEditorTBPan.FlyTo(boxPlayerEditor.position+new Vector3(0,0,-40f));
		else
			CamEditorTBPan.FlyTo(boxPlayerEditor.position);
	}
	
	/// <summary>
	/// Resets the box to the spawn point and rounds posOffset up to tenths. The offset is applied
	/// along X when the spawn's offsetX_max is nonzero, else along Z; the resulting coordinate is
	/// clamped to the spawn's limits and the offset actually used is stored back. Example: spawn x
	/// 10, limits 8 to 12, offset 5 gives 15, clamped to 12, so posOffset becomes 2.
	/// </summary>
	void update_posPlayer()
	{
		boxPlayerEditor.position=spawnplayervalues[PlayerPosId].transform.position;
		
		posOffset=0.1f*Mathf.CeilToInt(posOffset*10f);
		
		float newoffset=0f;
		if(spawnplayervalues[PlayerPosId].offsetX_max!=0){
			newoffset=boxPlayerEditor.position.x+posOffset;
			newoffset=Mathf.Max(spawnplayervalues[PlayerPosId].offsetX_min,newoffset);
			newoffset=Mathf.Min(spawnplayervalues[PlayerPosId].offsetX_max,newoffset);
			posOffset=newoffset-boxPlayerEditor.position.x;
			boxPlayerEditor.position+=new Vector3(posOffset,0,0);
		}else{
			newoffset=boxPlayerEditor.position.z+posOffset;
			newoffset=Mathf.Max(spawnplayervalues[PlayerPosId].offsetZ_min,newoffset);
			newoffset=Mathf.Min(spawnplayervalues[PlayerPosId].offsetZ_max,newoffset);
			
			posOffset=newoffset-boxPlayerEditor.position.z;
			
			boxPlayerEditor.position+=new Vector3(0,0,posOffset);
		}
		
	}

	/// <summary>
	/// Steps the helicopter path; draw_helicopter_line clamps the value and redraws the line.
	/// </summary>
	void change_helicopter_plus()
	{
		helicopter++;
		draw_helicopter_line();
	}
	void change_helicopter_minus()
	{
		helicopter--;
		draw_helicopter_line();
	}
	
	/// <summary>
	/// Adds 10 s below 40 and 5 s from 40 up, capped at 140: 35 becomes 45, 40 becomes 45, and 138
	/// becomes 140. Lowering takes 5 s and stops at 10.
	/// </summary>
	void change_helicopter_time_add()
	{
		if(helicopterTime<40)
			helicopterTime+=10;
		else
			helicopterTime+=5;

		helicopterTime=Mathf.Min(helicopterTime,140);
		update_ui_player_parameters();
	}
	void change_helicopter_time_no()
	{
		helicopterTime-=5;
		if(helicopterTime<10)
			helicopterTime=10;
		update_ui_player_parameters();
	}

	/// <summary>
	/// Cycles sunny, night, rain; any other value, such as the initial "default", becomes sunny.
	/// LoadMission.weather is updated before change_lightmap runs.
	/// </summary>
	void change_weather()
	{
		if(weather=="sunny") 		weather="night";
		else if(weather=="night") 	weather="rain";
		else if(weather=="rain") 	weather="sunny";
		else						weather="sunny";
		
		LoadMission.weather=weather;
		
		mycreatemutantes.change_lightmap();
		
		update_ui_player_parameters();
		
	}

	/// <summary>
	/// Target and allowed-human steps change by one, and update_zombies_objetive_and_humans then
	/// brings them back into their ranges.
	/// </summary>
	void change_zombiesobjetive_up()
	{
		zombies_objetive++;
		update_zombies_objetive_and_humans(false);
	}
	
	void change_zombiesobjetive_down()
	{
		zombies_objetive--;
		update_zombies_objetive_and_humans(false);
	}
	
	void change_human_permitted_up()
	{
		humans_permitted++;
		update_zombies_objetive_and_humans(false);
	}
	
	void change_human_permitted_down()
	{
		humans_permitted--;
		update_zombies_objetive_and_humans(false);
	}


}
