/*
 * Runs an in-scene mission editor: the user opens or starts a mission, places characters by
 * tapping spawn boxes, tunes each character's body and timing, sets mission-wide and player-start
 * values, and writes the result through SaveMissions. Awake and Start build the spawn boxes and
 * the player start list before ResetAll clears the editor. Each saved character is one index
 * across a set of parallel lists, from uniqueIDs to ui_characters_created, so every add, replace
 * and remove must touch all of them at the same index. The character being edited lives in the
 * *_selected fields, the edit line and the preview model until save_character_line copies it into
 * those lists or clean_temp discards it. Loaded missions arrive through the static LoadMission
 * fields, and most handlers end by calling an update_ui or check_ui method to refresh the labels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ModeEditor : MonoBehaviour
{
	/// <summary>
	/// Set at each editing step, for example inicio after ResetAll and esperandonuevozombie once a
	/// character is saved or discarded.
	/// </summary>
	public ModeEditor.type_status status;

	/// <summary>
	/// Field-of-view limits in degrees for CamEditor; zoom_in and zoom_out move 20 at a time
	/// between them, so from a reset the reachable values are 60, 40 and 20.
	/// </summary>
	private float max_zoom = 60f;

	private float min_zoom = 20f;

	private createmutantes mycreatemutantes;

	/// <summary>
	/// One transform per child of the scene object named "spawns", in child order. Spawn ids in the
	/// point lists index this array, and OnFingerDown turns a tapped box's name into an id with
	/// int.Parse, so a lookup lands on the tapped box only when each child is named with its own
	/// index.
	/// </summary>
	private Transform[] spawns;

	/// <summary>
	/// Template cloned once per spawn point; create_spawns deactivates it after cloning.
	/// </summary>
	public GameObject boxspawn;

	/// <summary>
	/// Template for the numbered marker box that floats above each saved character's starting
	/// spawn.
	/// </summary>
	public GameObject boxspawn_character;

	public Transform spawn_container;

	public Camera CamCharacter;

	public Camera CamEditor;

	/// <summary>
	/// Pan controller on CamEditor; OnFingerDown turns it off while a layer-10 object is held and
	/// OnFingerUp turns it back on.
	/// </summary>
	private TBPan CamEditorTBPan;

	/// <summary>
	/// Current field of view, kept in step with CamEditor by OnUpdateZoom so a new zoom tween
	/// starts from wherever the last one reached.
	/// </summary>
	private float actual_zoom;

	private GameObject selected;

	/// <summary>
	/// True from new_character_line, new_human_random_line or select_character until the edit is
	/// saved or discarded; while true, taps on spawn boxes edit the path and back() only discards
	/// the edit.
	/// </summary>
	public bool creating_new_zombie_state = false;

	/// <summary>
	/// Mission type; type 4 adds the loaned weapon values to the saved file and shows the weapon
	/// panel.
	/// </summary>
	private int type_mission_id = 3;

	/// <summary>
	/// Last part of the saved file name, kept at 1 or more by change_number_mission_down.
	/// </summary>
	private int number_mission = 1;

	private int mapa_id;

	private string description;

	private int reward;

	private int rec_power;

	private float rec_stability;

	private float rec_zoom;

	private int rec_capacity;

	private float rec_infrared;

	/// <summary>
	/// Holds the loaded rank value divided by DeadHunter.multiplicador_rank; the editor steps it by
	/// 0.05.
	/// </summary>
	private float rank_incremento;

	private int rec_obligatorio;

	/// <summary>
	/// Kept at most total_zombies by update_zombies_objetive_and_humans, and reset to total_zombies
	/// when it drops to 0 or below.
	/// </summary>
	private int zombies_objetive;

	/// <summary>
	/// total_zombies and total_humans are recounted from typehuman_final on every save, delete or
	/// target change.
	/// </summary>
	private int total_zombies;

	private int humans_permitted;

	private int total_humans;

	private int unlock_nexttype;

	private int unlock_nextmap;

	/// <summary>
	/// Starts as "default", which change_weather in Awake turns into "sunny".
	/// </summary>
	private string weather = "default";

	private string scenename;

	private int helicopter;

	private int helicopterTime;

	/// <summary>
	/// Only set from a loaded file; when non-zero it is passed as an extra value to
	/// SaveMissions.add_line_2.
	/// </summary>
	private int CarPathId;

	/// <summary>
	/// Shift of the player start along X or Z from its spawn point; update_posPlayer clamps it to
	/// that spawn's limits.
	/// </summary>
	private float posOffset;

	private Vector3 PlayerRotation;

	/// <summary>
	/// Index into spawnplayervalues; the change_posID methods wrap it at both ends.
	/// </summary>
	private int PlayerPosId;

	private int arma_cedida_id;

	private int power_status_arma_cedida;

	private int capacity_status_arma_cedida;

	private int stability_status_arma_cedida;

	private int zoom_status_arma_cedida;

	/// <summary>
	/// Filled in Start from the children of "SpawnsPlayer" in child order, before ResetAll first
	/// indexes it.
	/// </summary>
	public SpawnPlayerValues[] spawnplayervalues;

	/// <summary>
	/// Marker for the player start; update_posPlayer moves it and updateRotationPlayer and
	/// ResetRotation turn it.
	/// </summary>
	public Transform boxPlayerEditor;

	/// <summary>
	/// Display id of each saved character, in the same order as the parallel lists; IndexOf on this
	/// list turns an id coming from the UI into a list index.
	/// </summary>
	public List<int> uniqueIDs;

	/// <summary>
	/// Id of the character being edited: counter + 1 for a new one, or an existing id after
	/// select_character, which is what makes save_character_line replace instead of add.
	/// </summary>
	public int uniqueID_selected;

	/// <summary>
	/// Highest id handed out since the last ResetAll; ids start at 1 and are not reused after
	/// delete_character.
	/// </summary>
	private int counter;

	/// <summary>
	/// Kind of the character being edited; picks the selection colours, the starting type in
	/// new_zombie_character_selected and whether body ids 21 and up are reachable.
	/// </summary>
	public bool iszombie = true;

	/// <summary>
	/// Yaw in degrees for the edited character; 180 after clean_temp, replaced by the heading from
	/// the first to the second point once a second point is tapped.
	/// </summary>
	private float initial_rotation_selected = 180f;

	/// <summary>
	/// Alpha used for the "_RenderBehindColor" shader colour on every box and line this class
	/// colours.
	/// </summary>
	private float alphacolor = 0.35f;

	public Transform ui_character_created_container;

	public Transform ui_downleft_menu_ref;

	public Transform lineRenderer_container;

	public Transform box_initials_spawn_container;

	public Transform ui_middleleft_menu_container;

	public Transform ui_upper_left_ref;

	/// <summary>
	/// Toggled by show_hide_characters_list; true after the list was moved onto ui_upper_left_ref,
	/// false after it was moved 70 units left of it.
	/// </summary>
	public bool ui_menu_character_replegado;

	public LineRenderer lineRendererTemplate;

	/// <summary>
	/// First of the parallel per-character lists: entry i of each list from here to timetoup_final,
	/// together with lineRenderersFinal, character_saved, initialboxspawn and
	/// ui_characters_created, describes the character with uniqueIDs[i]. Waypoint and objective
	/// entries hold spawn indices, with 0 meaning no point.
	/// </summary>
	private List<int> initialpositionsID;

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
	/// Numbered marker box for each saved character, at the same index as the lists above.
	/// </summary>
	private List<GameObject> initialboxspawn;

	public GameObject ui_character_created_template;

	/// <summary>
	/// List row for each saved character, same order; update_list_ui_character lays them out by
	/// index.
	/// </summary>
	private List<GameObject> ui_characters_created;

	public tk2dUIScrollableArea ui_contentzombies_scrollArea;

	/// <summary>
	/// Path line of each saved character, same order; ResetAll and delete_character destroy the
	/// objects as well as the entries.
	/// </summary>
	public List<GameObject> lineRenderersFinal;

	/// <summary>
	/// Placed model of each saved character; clean_temp checks membership here before destroying a
	/// preview.
	/// </summary>
	public List<GameObject> character_saved;

	/// <summary>
	/// Spawn ids of the path being edited in tap order: the first is the start and the last the
	/// objective, with up to three waypoints between, so five entries at most.
	/// </summary>
	public List<int> points_selected;

	/// <summary>
	/// Spawn box objects matching points_selected entry for entry.
	/// </summary>
	public List<GameObject> box_points_selected;

	public Color BoxColorDefault = Color.white;

	public Color BoxColorZombieSelected = Color.red;

	public Color BoxColorHumanSelected = Color.green;

	public Color BoxColorZombie = Color.red;

	public Color BoxColorHuman = Color.green;

	/// <summary>
	/// Line drawn for the path being edited; null when nothing is being edited.
	/// </summary>
	public LineRenderer lineRendererSelected;

	/// <summary>
	/// Preview model at the first path point; create_zombie_character replaces it whenever the body
	/// or type changes.
	/// </summary>
	public GameObject zombie_character_selected;

	/// <summary>
	/// State of the edited character: 0 for a human, 1 to 4 for a zombie, with 3 and 4 also using
	/// timetoup_selected.
	/// </summary>
	public int type_body_selected;

	/// <summary>
	/// Body id: 0 to 11 use one of two shared prefabs, 21 and up load a prefab named after the id.
	/// </summary>
	public int id_body_selected;

	/// <summary>
	/// Derived in create_zombie_character: 1 for any non-zero type, else 0.
	/// </summary>
	public int is_objetive_selected;

	public float initial_speed_selected;

	public float initial_starttowalk_selected;

	public float initial_waittime1_selected;

	public float initial_waittime2_selected;

	public float initial_waittime3_selected;

	public float timetoup_selected;

	public tk2dTextMesh zombiestatus_text;

	public tk2dTextMesh manualrotation_text;

	public tk2dTextMesh initialspeed_text;

	public tk2dTextMesh initialstarttowalk_text;

	public tk2dTextMesh waittime1_text;

	public tk2dTextMesh waittime2_text;

	public tk2dTextMesh waittime3_text;

	public tk2dTextMesh timetoup_text;

	public tk2dTextMesh mapa_id_text;

	public tk2dTextMesh type_mission_text;

	public tk2dTextMesh number_mission_text;

	public tk2dTextMesh reward_text;

	public tk2dTextMesh rec_power_text;

	public tk2dTextMesh rec_stability_text;

	public tk2dTextMesh rec_zoom_text;

	public tk2dTextMesh rec_capacity_text;

	public tk2dTextMesh rank_text;

	public tk2dTextMesh obligatorio_text;

	public tk2dTextMesh zombies_objetive_text;

	public tk2dTextMesh humans_permitted_text;

	public tk2dTextMesh unlocknexttype_text;

	public tk2dTextMesh unlocknextmap_text;

	public tk2dTextMesh weather_text;

	public tk2dTextMesh posOffset_text;

	public tk2dTextMesh Player_rotation_y_text;

	public tk2dTextMesh Player_rotation_x_text;

	public tk2dTextMesh Player_posID_text;

	public tk2dTextMesh arma_text;

	public tk2dTextMesh power_text;

	public tk2dTextMesh stability_text;

	public tk2dTextMesh zoom_text;

	public tk2dTextMesh capacity_text;

	public tk2dTextMesh helicopter_text;

	public tk2dTextMesh helicopterTime_text;

	public GameObject ui_character_parameters;

	public GameObject ui_general_parameters;

	public GameObject ui_player_parameters;

	public GameObject ui_arma_parameters;

	private bool ui_general_parameters_visible;

	private bool ui_character_parameters_visible;

	private bool ui_player_parameters_visible;

	private bool ui_arma_parameters_visible;

	public GameObject ui_character_zombiestatus;

	public GameObject ui_character_initialspeed;

	public GameObject ui_character_initialwaittime;

	public GameObject ui_character_waittime1;

	public GameObject ui_character_waittime2;

	public GameObject ui_character_waittime3;

	public GameObject ui_character_starttoup;

	public GameObject ui_panel_filemenu;

	public GameObject ui_btn_newzombie;

	public GameObject ui_btn_newzombierandom;

	public GameObject ui_btn_newhuman;

	public GameObject ui_btn_savecharacter;

	public GameObject ui_btn_savemission;

	public GameObject ui_touchfirstbutton;

	/// <summary>
	/// Parent of one button per mission file found by create_content_files.
	/// </summary>
	public Transform contentbrowser;

	public tk2dUIScrollableArea ui_contentbrowser_scrollArea;

	public GameObject btn_filename_template;

	public List<GameObject> content_filenames_obj;

	/// <summary>
	/// Set by select_mission_file; read by open_mission_selected and test_mission_file.
	/// </summary>
	public string filename_selected;

	public bool secret_box_creation = false;

	public GameObject secret_box_prefab;

	public Vector3 secret_box_position;

	public float secret_box_rotation_y;

	/// <summary>
	/// For every loaded person whose type is not 0, walks the stored path from the start through
	/// non-zero waypoints to the objective and records its length and an estimated time to reach
	/// the end. Time is length / (speed × 1.1) plus the three waits, start_to_up and start_to_walk,
	/// plus 2.5 for type 1; a speed of 0 gives 1000. Example: length 11, speed 0.5, waits 1, 0, 0,
	/// start_to_walk 0.1, type 1 give 20 + 1.1 + 2.5 = 23.6. Entries exist only for non-human
	/// persons, so their index differs from the LoadMission index when humans come first.
	/// </summary>
	private void create_zombies_times()
	{
		this.zombies_tiempo_objetivo = new List<float>();
		this.zombies_distances_objetivo = new List<float>();
		for (int i = 0; i < LoadMission.person_initial_position.Count; i++)
		{
			if (LoadMission.person_type_human[i] != 0)
			{
				// Spawn positions along the path; a waypoint or objective of 0 means none and is
				// left out.
				List<Vector3> list = new List<Vector3>();
				list.Add(this.spawns[LoadMission.person_initial_position[i]].position);
				if (LoadMission.waypoint_intermedio_1[i] != 0)
				{
					list.Add(this.spawns[LoadMission.waypoint_intermedio_1[i]].position);
				}
				if (LoadMission.waypoint_intermedio_2[i] != 0)
				{
					list.Add(this.spawns[LoadMission.waypoint_intermedio_2[i]].position);
				}
				if (LoadMission.waypoint_intermedio_3[i] != 0)
				{
					list.Add(this.spawns[LoadMission.waypoint_intermedio_3[i]].position);
				}
				if (LoadMission.person_objetive_position[i] != 0)
				{
					list.Add(this.spawns[LoadMission.person_objetive_position[i]].position);
				}
				float num = 0f;
				// Sums segment lengths; a path holding only the start gives 0.
				for (int j = 0; j < list.Count - 1; j++)
				{
					num += Vector3.Distance(list[j], list[j + 1]);
				}
				this.zombies_distances_objetivo.Add(num);
				float num2 = 0f;
				if (LoadMission.initial_speed[i] != 0f)
				{
					num2 += num / (LoadMission.initial_speed[i] * 1.1f);
					num2 += LoadMission.waittimes0[i] + LoadMission.waittimes1[i] + LoadMission.waittimes2[i] + LoadMission.start_to_up[i] + LoadMission.start_to_walk[i];
					if (LoadMission.person_type_human[i] == 1)
					{
						num2 += 2.5f;
					}
				}
				else
				{
					num2 += 1000f;
				}
				this.zombies_tiempo_objetivo.Add(num2);
				UnityEngine.Debug.Log(string.Concat(new object[]
				{
					"zombie",
					i,
					" distancia: ",
					num,
					" tiempo: ",
					num2
				}));
			}
		}
	}

	/// <summary>
	/// Connects the editor camera's pan limits to the collider on "CameraEditorLimits", raises the
	/// global editor flag and builds the spawn boxes. mycreatemutantes must be found before
	/// change_weather, which calls change_lightmap on it and turns the starting weather into
	/// "sunny".
	/// </summary>
	private void Awake()
	{
		UnityEngine.Debug.Log("Mode Editor");
		this.CamEditorTBPan = this.CamEditor.GetComponent<TBPan>();
		GameObject gameObject = GameObject.Find("CameraEditorLimits");
		this.CamEditorTBPan.moveArea = gameObject.GetComponent<BoxCollider>();
		this.status = ModeEditor.type_status.inicio;
		DeadHunter.MODE_LEVEL_EDITOR = true;
		this.mycreatemutantes = UnityEngine.Object.FindObjectOfType<createmutantes>();
		this.create_spawns();
		this.change_weather();
	}

	/// <summary>
	/// spawnplayervalues must be filled before ResetAll, whose update_posPlayer and ResetRotation
	/// index it by PlayerPosId. After the reset, mission type and reward come from LoadMission, and
	/// the mission number is one past LoadMission.number_mission.
	/// </summary>
	private void Start()
	{
		this.boxPlayerEditor.parent = null;
		GameObject gameObject = GameObject.Find("SpawnsPlayer");
		this.spawnplayervalues = new SpawnPlayerValues[gameObject.transform.childCount];
		int num = 0;
		// Array slots follow child order, so PlayerPosId n means the nth child of "SpawnsPlayer".
		foreach (Transform transform in gameObject.transform)
		{
			this.spawnplayervalues[num] = transform.GetComponent<SpawnPlayerValues>();
			num++;
		}
		this.ResetAll();
		this.type_mission_id = LoadMission.mission_type;
		this.number_mission = LoadMission.number_mission + 1;
		this.reward = LoadMission.mission_reward;
	}

	/// <summary>
	/// Returns the editor to the file menu: destroys every saved character's line, model, marker
	/// box and list row, empties all parallel lists, sets counter to 0 so ids restart at 1, zooms
	/// fully out and rebuilds the file list. Mission-level values such as reward, weather,
	/// PlayerPosId and the weapon fields are left as they are.
	/// </summary>
	private void ResetAll()
	{
		this.counter = 0;
		this.disable_cam_character();
		this.ui_character_created_template.SetActive(false);
		this.ui_panel_filemenu.SetActive(true);
		this.ui_btn_newhuman.SetActive(false);
		this.ui_btn_newzombie.SetActive(false);
		this.ui_btn_newzombierandom.SetActive(false);
		this.ui_btn_savecharacter.SetActive(false);
		this.ui_btn_savemission.SetActive(false);
		this.initialpositionsID = new List<int>();
		this.objetiveposition = new List<int>();
		this.intermedio_points_1 = new List<int>();
		this.intermedio_points_2 = new List<int>();
		this.intermedio_points_3 = new List<int>();
		if (this.lineRenderersFinal.Count > 0)
		{
			foreach (GameObject obj in this.lineRenderersFinal)
			{
				UnityEngine.Object.Destroy(obj);
			}
		}
		this.lineRenderersFinal = new List<GameObject>();
		this.typehuman_final = new List<int>();
		this.body_final = new List<int>();
		this.isobjetive_final = new List<int>();
		this.initial_rotation_final = new List<float>();
		if (this.character_saved.Count > 0)
		{
			foreach (GameObject obj2 in this.character_saved)
			{
				UnityEngine.Object.Destroy(obj2);
			}
		}
		this.character_saved = new List<GameObject>();
		this.initial_rotation_final = new List<float>();
		this.initial_speed_final = new List<float>();
		this.initial_starttowalk_final = new List<float>();
		this.initial_waittime1_final = new List<float>();
		this.initial_waittime2_final = new List<float>();
		this.initial_waittime3_final = new List<float>();
		this.timetoup_final = new List<float>();
		if (this.ui_characters_created != null)
		{
			foreach (GameObject obj3 in this.ui_characters_created)
			{
				UnityEngine.Object.Destroy(obj3);
			}
		}
		this.ui_characters_created = new List<GameObject>();
		this.uniqueIDs = new List<int>();
		if (this.initialboxspawn != null)
		{
			foreach (GameObject obj4 in this.initialboxspawn)
			{
				UnityEngine.Object.Destroy(obj4);
			}
		}
		this.initialboxspawn = new List<GameObject>();
		this.CamEditor.fieldOfView = this.max_zoom;
		this.actual_zoom = this.max_zoom;
		// Only the scenes "room" and "room2" set mapa_id and scenename here; in any other scene
		// both keep their earlier values.
		string name = UnityEngine.Application.loadedLevelName;
		if (name != null)
		{
			switch (name)
			{
			case "room":
				this.mapa_id = 1;
				this.scenename = "room";
				break;
			case "room2":
				this.mapa_id = 2;
				this.scenename = "room2";
				break;
			}
		}
		this.ui_touchfirstbutton.SetActive(false);
		// Each hide_ method switches the other panels back on, so the four SetActive(false) calls
		// after them are what leave every parameter panel off.
		this.hide_ui_general_parameters();
		this.hide_ui_character_parameters();
		this.hide_ui_player_parameters();
		this.hide_ui_arma_parameters();
		this.ui_general_parameters.SetActive(false);
		this.ui_character_parameters.SetActive(false);
		this.ui_player_parameters.SetActive(false);
		this.ui_arma_parameters.SetActive(false);
		// Set false first so the toggle below moves the list onto its reference point and flips
		// the flag to true.
		this.ui_menu_character_replegado = false;
		this.show_hide_characters_list();
		this.ui_middleleft_menu_container.gameObject.SetActive(false);
		this.update_ui_generalparameters();
		this.update_posPlayer();
		this.ResetRotation();
		this.update_ui_player_parameters();
		this.create_content_files();
		this.status = ModeEditor.type_status.inicio;
	}

	/// <summary>
	/// Lists the saved missions for the current LoadMission map and type as buttons. Clones of
	/// btn_filename_template are stacked 8 units apart downward from the template's position and
	/// the scroll length is count × 8; three files sit at offsets 0, -8 and -16 with a length of
	/// 24. The template is hidden after cloning and each clone is switched on explicitly.
	/// </summary>
	private void create_content_files()
	{
		if (this.content_filenames_obj.Count > 0)
		{
			foreach (GameObject obj in this.content_filenames_obj)
			{
				UnityEngine.Object.Destroy(obj);
			}
		}
		this.content_filenames_obj = new List<GameObject>();
		// Fills SaveMissions.filesFromPath, which the rest of this method reads.
		SaveMissions.getFilesfromFolder(LoadMission.mission_map, LoadMission.mission_type, false);
		if (SaveMissions.filesFromPath.Count > 0)
		{
			UnityEngine.Debug.Log("EXISTEN " + SaveMissions.filesFromPath.Count + " FICHEROS");
			for (int i = 0; i < SaveMissions.filesFromPath.Count; i++)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(this.btn_filename_template, this.btn_filename_template.transform.position - new Vector3(0f, (float)(8 * i), 0f), Quaternion.identity) as GameObject;
				gameObject.transform.parent = this.contentbrowser;
				this.content_filenames_obj.Add(gameObject);
				EditorFilename component = gameObject.GetComponent<EditorFilename>();
				component.filename = SaveMissions.filesFromPath[i];
				component.updatetext();
				gameObject.SetActive(true);
				UnityEngine.Debug.Log("add " + i + " file");
			}
		}
		this.btn_filename_template.SetActive(false);
		this.ui_contentbrowser_scrollArea.ContentLength = (float)SaveMissions.filesFromPath.Count * 8f;
	}

	/// <summary>
	/// Remembers the chosen file and shows its button in full white while dimming every other file
	/// button to 25% grey.
	/// </summary>
	public void select_mission_file(string filename, GameObject thisbtn)
	{
		UnityEngine.Debug.Log("select file:" + filename);
		this.filename_selected = filename;
		foreach (GameObject gameObject in this.content_filenames_obj)
		{
			tk2dSlicedSprite component = gameObject.GetComponent<tk2dSlicedSprite>();
			if (gameObject == thisbtn)
			{
				component.color = new Color(1f, 1f, 1f, 1f);
			}
			else
			{
				component.color = new Color(0.25f, 0.25f, 0.25f, 1f);
			}
		}
	}

	/// <summary>
	/// Loads filename_selected through LoadMission.carga_mision, copies every mission value into
	/// the editor's fields, then rebuilds each stored person as a full saved slot: list entries,
	/// path line, marker box, model and list row. Ids run 1, 2, 3 … because counter was left at 0
	/// by ResetAll. Steps in the loop keep their order because update_line_rendere_create(i) reads
	/// entry i of the point lists and of lineRenderersFinal.
	/// </summary>
	public void open_mission_selected()
	{
		UnityEngine.Debug.Log("open file:" + this.filename_selected);
		this.ui_panel_filemenu.SetActive(false);
		LoadMission.carga_mision(this.filename_selected, LoadMission.mission_map, LoadMission.mission_type, 0);
		this.mapa_id = LoadMission.mission_map;
		this.type_mission_id = LoadMission.mission_type;
		this.number_mission = 1;
		int.TryParse(LoadMission.mission_daytext, out this.number_mission);
		this.reward = LoadMission.mission_reward;
		this.rec_power = (int)LoadMission.mission_recomended_power;
		this.rec_stability = LoadMission.mission_recomended_stability;
		this.rec_zoom = LoadMission.mission_recomended_zoom;
		this.rec_capacity = LoadMission.mission_recomended_capacity;
		this.rec_infrared = LoadMission.mission_recomended_infrared;
		// The loaded rank value is divided by DeadHunter.multiplicador_rank before it is shown and
		// stepped.
		this.rank_incremento = LoadMission.aumento_rank / DeadHunter.multiplicador_rank;
		this.rec_obligatorio = LoadMission.mission_recomended_obligatorio;
		this.zombies_objetive = LoadMission.mission_zombies_objetive;
		// Totals start equal to the file's targets; update_zombies_objetive_and_humans recounts
		// them on the next save, delete or target change.
		this.total_zombies = this.zombies_objetive;
		this.humans_permitted = LoadMission.human_died_permitted;
		this.total_humans = this.humans_permitted;
		this.unlock_nexttype = LoadMission.unblock_next_type;
		this.unlock_nextmap = LoadMission.unblock_next_map;
		this.scenename = LoadMission.scenename;
		this.weather = LoadMission.weather;
		this.helicopter = LoadMission.helicopter;
		this.helicopterTime = LoadMission.helicopterTime;
		this.CarPathId = LoadMission.CarPathId;
		this.posOffset = LoadMission.initialposXoffset;
		this.PlayerRotation = LoadMission.initialrotation;
		this.PlayerPosId = LoadMission.SpawnPlayerID;
		// Weapon values are read only for type 4, matching create_mission_file, which writes them
		// only for that type.
		if (this.type_mission_id == 4)
		{
			this.arma_cedida_id = LoadMission.temporal_arma_cedida_id;
			this.power_status_arma_cedida = LoadMission.temporal_level_power_arma_cedida;
			this.stability_status_arma_cedida = LoadMission.temporal_level_stability_arma_cedida;
			this.zoom_status_arma_cedida = LoadMission.temporal_level_zoom_arma_cedida;
			this.capacity_status_arma_cedida = LoadMission.temporal_level_capacity_arma_cedida;
		}
		for (int i = 0; i < LoadMission.person_initial_position.Count; i++)
		{
			this.counter++;
			this.uniqueIDs.Add(this.counter);
			this.initialpositionsID.Add(LoadMission.person_initial_position[i]);
			this.objetiveposition.Add(LoadMission.person_objetive_position[i]);
			this.intermedio_points_1.Add(LoadMission.waypoint_intermedio_1[i]);
			this.intermedio_points_2.Add(LoadMission.waypoint_intermedio_2[i]);
			this.intermedio_points_3.Add(LoadMission.waypoint_intermedio_3[i]);
			this.typehuman_final.Add(LoadMission.person_type_human[i]);
			this.body_final.Add(LoadMission.person_cuerpo[i]);
			this.isobjetive_final.Add(LoadMission.is_objetive[i]);
			this.initial_rotation_final.Add(LoadMission.person_initial_rotation[i]);
			this.initial_speed_final.Add(LoadMission.initial_speed[i]);
			this.initial_starttowalk_final.Add(LoadMission.start_to_walk[i]);
			this.initial_waittime1_final.Add(LoadMission.waittimes0[i]);
			this.initial_waittime2_final.Add(LoadMission.waittimes1[i]);
			this.initial_waittime3_final.Add(LoadMission.waittimes2[i]);
			this.timetoup_final.Add(LoadMission.start_to_up[i]);
			GameObject gameObject = UnityEngine.Object.Instantiate(this.lineRendererTemplate.gameObject) as GameObject;
			gameObject.transform.parent = this.lineRenderer_container;
			this.lineRenderersFinal.Add(gameObject);
			// Runs after every point list and lineRenderersFinal have an entry i.
			this.update_line_rendere_create(i);
			Vector3 vector = this.spawns[LoadMission.person_initial_position[i]].transform.position;
			// Marker box 0.5 above the start spawn, labelled with the new id; any non-zero type
			// gets the zombie colour.
			GameObject gameObject2 = UnityEngine.Object.Instantiate(this.boxspawn_character, vector + new Vector3(0f, 0.5f, 0f), Quaternion.identity) as GameObject;
			gameObject2.renderer.material.color = ((LoadMission.person_type_human[i] != 0) ? this.BoxColorZombie : this.BoxColorHuman);
			gameObject2.SetActive(true);
			gameObject2.transform.parent = this.box_initials_spawn_container;
			tk2dTextMesh componentInChildren = gameObject2.GetComponentInChildren<tk2dTextMesh>();
			componentInChildren.text = string.Empty + this.counter;
			componentInChildren.Commit();
			this.initialboxspawn.Add(gameObject2);
			GameObject gameObject3 = new GameObject();
			Quaternion rotation = Quaternion.Euler(new Vector3(0f, LoadMission.person_initial_rotation[i], 0f));
			string path;
			// Bodies 0–6, 10 and 11 share character01v2, 7–9 share character07, and 21–38 load
			// "Prefabs/characterSp" followed by the id, so 25 loads Prefabs/characterSp25.
			switch (LoadMission.person_cuerpo[i])
			{
			case 0:
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 10:
			case 11:
				gameObject3 = (UnityEngine.Object.Instantiate(Resources.Load("Prefabs/character01v2"), vector, rotation) as GameObject);
				break;
			case 7:
			case 8:
			case 9:
				gameObject3 = (UnityEngine.Object.Instantiate(Resources.Load("Prefabs/character07"), vector, rotation) as GameObject);
				break;
			default:
				switch (LoadMission.person_cuerpo[i])
				{
				case 21:
				case 22:
				case 23:
				case 24:
				case 25:
				case 26:
				case 27:
				case 28:
				case 29:
				case 30:
				case 31:
				case 32:
				case 33:
				case 34:
				case 35:
				case 36:
				case 37:
				case 38:
					path = "Prefabs/characterSp" + LoadMission.person_cuerpo[i];
					gameObject3 = (UnityEngine.Object.Instantiate(Resources.Load(path), vector, rotation) as GameObject);
					break;
				}
				break;
			}
			gameObject3.SetActive(true);
			PersonControl2 component = gameObject3.GetComponent<PersonControl2>();
			component.person_actual_type = LoadMission.person_type_human[i];
			if (LoadMission.person_type_human[i] != 0)
			{
				component.isobjetive = 1;
			}
			else
			{
				component.isobjetive = 0;
			}
			// Bodies under 20 pass their id less 2, so body 7 gives cuerpo_id 5; special bodies
			// pass 0.
			if (LoadMission.person_cuerpo[i] < 20)
			{
				component.cuerpo_id = LoadMission.person_cuerpo[i] - 2;
			}
			else
			{
				component.cuerpo_id = 0;
			}
			this.character_saved.Add(gameObject3);
			// Row for the list panel, labelled by update_text from the id and kind set here.
			GameObject gameObject4 = UnityEngine.Object.Instantiate(this.ui_character_created_template) as GameObject;
			EditorCharacter component2 = gameObject4.GetComponent<EditorCharacter>();
			component2.idfromlist = this.counter;
			component2.iszombie = (LoadMission.person_type_human[i] != 0);
			component2.uniqueID = this.counter;
			component2.update_text();
			gameObject4.transform.parent = this.ui_character_created_container;
			this.ui_characters_created.Add(gameObject4);
		}
		this.update_posPlayer();
		this.updateRotationPlayer();
		this.update_ui_player_parameters();
		this.update_ui_generalparameters();
		this.update_list_ui_character();
		// Type 4 missions also show the loaned weapon panel.
		if (this.type_mission_id == 4)
		{
			this.update_ui_arma_parameters();
			this.ui_arma_parameters.SetActive(true);
		}
		this.mycreatemutantes.change_lightmap();
		this.update_ui_player_parameters();
		this.ui_general_parameters.SetActive(true);
		this.ui_player_parameters.SetActive(true);
		this.ui_btn_newhuman.SetActive(true);
		this.ui_btn_newzombie.SetActive(true);
		this.ui_btn_newzombierandom.SetActive(true);
		this.ui_btn_savemission.SetActive(true);
		this.status = ModeEditor.type_status.esperandonuevozombie;
		// Runs after spawns and the LoadMission lists it reads are in place.
		this.create_zombies_times();
	}

	/// <summary>
	/// Starts an empty mission in the already-reset editor: the file menu and parameter panels are
	/// hidden and only the new-character buttons are shown. The save-mission button stays hidden
	/// until save_character_line has stored more than one character.
	/// </summary>
	public void create_new_mission()
	{
		this.status = ModeEditor.type_status.nuevamision;
		this.ui_panel_filemenu.SetActive(false);
		this.ui_general_parameters.SetActive(false);
		this.ui_player_parameters.SetActive(false);
		this.ui_arma_parameters.SetActive(false);
		this.ui_btn_newhuman.SetActive(true);
		this.ui_btn_newzombie.SetActive(true);
		this.ui_btn_newzombierandom.SetActive(true);
		this.status = ModeEditor.type_status.esperandonuevozombie;
	}

	/// <summary>
	/// Loads the selected file and switches the global flags from editor to test mode before
	/// loading the scene named by the loaded mission.
	/// </summary>
	public void test_mission_file()
	{
		UnityEngine.Debug.Log("test mission selected" + this.filename_selected);
		this.ui_panel_filemenu.SetActive(false);
		LoadMission.carga_mision(this.filename_selected, LoadMission.mission_map, LoadMission.mission_type, 0);
		DeadHunter.MODE_LEVEL_EDITOR = false;
		DeadHunter.MODE_LEVEL_TEST = true;
		UnityEngine.Application.LoadLevel(LoadMission.scenename);
	}

	private void create_mission_file()
	{
		this.status = ModeEditor.type_status.guardando_mision;
		SaveMissions.checkpath();
		SaveMissions.reset_Values();
		SaveMissions.add_line_1(this.mapa_id, this.type_mission_id, this.number_mission, this.reward, this.rec_power, this.rec_stability, this.rec_zoom, this.rec_capacity, this.rec_infrared, this.rank_incremento, this.rec_obligatorio);
		if (this.CarPathId != 0)
		{
			SaveMissions.add_line_2(this.zombies_objetive, this.humans_permitted, this.unlock_nexttype, this.unlock_nextmap, this.scenename, this.weather, this.helicopter, this.helicopterTime, this.CarPathId);
		}
		else
		{
			SaveMissions.add_line_2(this.zombies_objetive, this.humans_permitted, this.unlock_nexttype, this.unlock_nextmap, this.scenename, this.weather, this.helicopter, this.helicopterTime);
		}
		if (this.type_mission_id != 4)
		{
			SaveMissions.add_line_3(this.posOffset, this.PlayerRotation, this.PlayerPosId);
		}
		else
		{
			SaveMissions.add_line_3_arma(this.posOffset, this.PlayerRotation, this.PlayerPosId, this.arma_cedida_id, this.power_status_arma_cedida, this.capacity_status_arma_cedida, this.stability_status_arma_cedida, this.zoom_status_arma_cedida);
		}
		// Reads every parallel list at the same i, so each must be as long as uniqueIDs.
		for (int i = 0; i < this.uniqueIDs.Count; i++)
		{
			SaveMissions.add_line_zombie(this.initialpositionsID[i], this.objetiveposition[i], this.intermedio_points_1[i], this.intermedio_points_2[i], this.intermedio_points_3[i], this.initial_rotation_final[i], this.typehuman_final[i], this.isobjetive_final[i], 0, this.body_final[i], this.initial_speed_final[i], this.timetoup_final[i], this.initial_starttowalk_final[i], this.initial_waittime1_final[i], this.initial_waittime2_final[i], this.initial_waittime3_final[i]);
		}
		SaveMissions.save_mission(string.Concat(new object[]
		{
			"scenes/",
			this.mapa_id,
			"/",
			this.type_mission_id,
			"/mission_",
			this.mapa_id,
			"_",
			this.type_mission_id,
			"_",
			this.number_mission,
			".txt"
		}));
		this.ResetAll();
	}

	/// <summary>
	/// While a character is being edited, discards only that edit. Otherwise it loads the
	/// "missions" scene when the file menu is open, and in every case clears any edit and resets
	/// the editor.
	/// </summary>
	private void back()
	{
		if (this.creating_new_zombie_state)
		{
			this.clean_temp();
		}
		else
		{
			if (this.ui_panel_filemenu.activeSelf)
			{
				UnityEngine.Application.LoadLevel("missions");
			}
			this.clean_temp();
			this.ResetAll();
		}
	}

	/// <summary>
	/// Clones boxspawn at every child of "spawns", naming each clone after its child so a tap can
	/// be mapped back to an id, and stores the clones in child order. The default colour goes on
	/// sharedMaterial, the material all clones share; later per-box colours go through
	/// renderer.material, which in Unity gives that box its own copy. Both templates are
	/// deactivated once the clones exist.
	/// </summary>
	private void create_spawns()
	{
		GameObject gameObject = GameObject.Find("spawns");
		this.spawns = new Transform[gameObject.transform.childCount];
		int num = 0;
		foreach (Transform transform in gameObject.transform)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(this.boxspawn, transform.position, transform.rotation) as GameObject;
			gameObject2.name = transform.name;
			gameObject2.transform.parent = this.spawn_container;
			gameObject2.renderer.sharedMaterial.color = this.BoxColorDefault;
			gameObject2.renderer.sharedMaterial.SetColor("_RenderBehindColor", new Color(this.BoxColorDefault.r, this.BoxColorDefault.g, this.BoxColorDefault.b, this.alphacolor));
			this.spawns[num] = gameObject2.transform;
			UnityEngine.Debug.Log(string.Concat(new object[]
			{
				"spawn:",
				num,
				" pos:",
				this.spawns[num].position
			}));
			num++;
		}
		this.boxspawn.SetActive(false);
		this.boxspawn_character.SetActive(false);
	}

	private void Update()
	{
	}

	/// <summary>
	/// Angle from a to b in degrees, negative when their cross product points down. Example: a =
	/// (0,0,1), b = (1,0,0) gives 90 with cross (0,1,0), so +90; swapping them gives -90.
	/// Mathf.Sign returns 1 for 0, so parallel or opposite vectors give +0 or +180.
	/// </summary>
	private float SignedAngle(Vector3 a, Vector3 b)
	{
		float num = Vector3.Angle(a, b);
		float num2 = num;
		Vector3 vector = Vector3.Cross(a, b);
		return num2 * Mathf.Sign(vector.y);
	}

	/// <summary>
	/// Restores camera panning that OnFingerDown may have turned off.
	/// </summary>
	private void OnFingerUp(FingerUpEvent e)
	{
		this.CamEditorTBPan.enabled = true;
	}

	/// <summary>
	/// Handles a tap on a scene object. A layer-10 object stops camera panning until the finger
	/// lifts. While a character is being edited, a layer-16 spawn box is added to the path if new
	/// or removed if already in it, and the status, panels, preview model and line follow the new
	/// point count. check_ui_character then refreshes the character panel.
	/// </summary>
	private void OnFingerDown(FingerDownEvent e)
	{
		if (!(e.Selection == null))
		{
			if (e.Selection.layer == 10)
			{
				this.CamEditorTBPan.enabled = false;
			}
			UnityEngine.Debug.Log("touch:" + e.Selection);
			this.selected = e.Selection;
			if (this.creating_new_zombie_state && e.Selection.layer == 16)
			{
				if (!this.box_points_selected.Contains(e.Selection))
				{
					// At five points a new box is not added to the path.
					if (this.points_selected.Count < 5)
					{
						this.box_points_selected.Add(e.Selection);
						e.Selection.renderer.material.color = ((!this.iszombie) ? this.BoxColorHumanSelected : this.BoxColorZombieSelected);
						Color color = e.Selection.renderer.material.color;
						e.Selection.renderer.material.SetColor("_RenderBehindColor", new Color(color.r, color.g, color.b, this.alphacolor));
						// The box's name is parsed as its spawn id; create_spawns named it after
						// its source child.
						this.points_selected.Add(int.Parse(e.Selection.name));
						this.update_line_renderer_selected();
					}
					this.ui_character_initialspeed.SetActive(true);
					// The first point creates the preview model and opens the character panel.
					if (this.points_selected.Count == 1)
					{
						this.status = ModeEditor.type_status.puntoinicial;
						this.ui_touchfirstbutton.SetActive(false);
						this.show_ui_character_parameters();
						this.ui_btn_savecharacter.SetActive(true);
						this.new_zombie_character_selected();
					}
					// Faces the character from the first box toward the second, rounding the yaw
					// up to a whole degree: an offset of (0, 0, 1) gives 0, and a yaw of 44.2
					// would become 45.
					if (this.points_selected.Count > 1)
					{
						this.status = ModeEditor.type_status.otrospuntos;
						this.ui_character_initialwaittime.SetActive(true);
						Vector3 vector = this.box_points_selected[1].transform.position - this.box_points_selected[0].transform.position;
						Quaternion quaternion = Quaternion.LookRotation(vector);
						Vector3 eulerAngles = quaternion.eulerAngles;
						this.initial_rotation_selected = (float)Mathf.CeilToInt(eulerAngles.y);
						this.zombie_character_selected.transform.eulerAngles = new Vector3(0f, this.initial_rotation_selected, 0f);
						this.manualrotation_text.text = string.Empty + this.initial_rotation_selected;
						this.manualrotation_text.Commit();
					}
				}
				else
				{
					// The first box is the start and is not removed by tapping it; the return also
					// skips the panel refresh.
					if (this.box_points_selected.IndexOf(e.Selection) == 0 && this.box_points_selected.Count > 0)
					{
						return;
					}
					this.box_points_selected.Remove(e.Selection);
					e.Selection.renderer.material.color = this.BoxColorDefault;
					e.Selection.renderer.material.SetColor("_RenderBehindColor", new Color(this.BoxColorDefault.r, this.BoxColorDefault.g, this.BoxColorDefault.b, this.alphacolor));
					// List<int>.Remove drops the first matching id and later points shift down one
					// place, so the line is redrawn through the remaining points in order.
					this.points_selected.Remove(int.Parse(e.Selection.name));
					this.update_line_renderer_selected();
					this.status = ModeEditor.type_status.otrospuntos;
					// Removing the last point discards the preview model; one point left goes back
					// to puntoinicial.
					if (this.points_selected.Count == 0)
					{
						this.status = ModeEditor.type_status.nuevozombie;
						this.delete_zombie_character_selected();
					}
					else if (this.points_selected.Count == 1)
					{
						this.status = ModeEditor.type_status.puntoinicial;
					}
				}
			}
			this.check_ui_character();
		}
	}

	/// <summary>
	/// Draws the path line of saved slot idsel through its start, non-zero waypoints and objective,
	/// each 0.5 above its spawn box, in the selected colour for its kind. A slot with start 4,
	/// waypoints 0, 7, 0 and objective 9 gets three vertices: 4, 7, 9.
	/// </summary>
	private void update_line_rendere_create(int idsel)
	{
		LineRenderer component = this.lineRenderersFinal[idsel].GetComponent<LineRenderer>();
		List<int> list = new List<int>();
		list.Add(this.initialpositionsID[idsel]);
		if (this.intermedio_points_1[idsel] != 0)
		{
			list.Add(this.intermedio_points_1[idsel]);
		}
		if (this.intermedio_points_2[idsel] != 0)
		{
			list.Add(this.intermedio_points_2[idsel]);
		}
		if (this.intermedio_points_3[idsel] != 0)
		{
			list.Add(this.intermedio_points_3[idsel]);
		}
		if (this.objetiveposition[idsel] != 0)
		{
			list.Add(this.objetiveposition[idsel]);
		}
		component.SetVertexCount(list.Count);
		for (int i = 0; i < list.Count; i++)
		{
			component.SetPosition(i, this.spawns[list[i]].gameObject.transform.position + new Vector3(0f, 0.5f, 0f));
		}
		component.material.color = ((this.typehuman_final[idsel] != 0) ? this.BoxColorZombieSelected : this.BoxColorHumanSelected);
		Color color = component.material.color;
		component.material.SetColor("_RenderBehindColor", new Color(color.r, color.g, color.b, this.alphacolor));
	}

	/// <summary>
	/// Redraws the edit line through the tapped boxes in tap order, 0.5 above each, one vertex per
	/// box; with no boxes the line has no vertices.
	/// </summary>
	private void update_line_renderer_selected()
	{
		this.lineRendererSelected.SetVertexCount(this.box_points_selected.Count);
		for (int i = 0; i < this.box_points_selected.Count; i++)
		{
			this.lineRendererSelected.SetPosition(i, this.box_points_selected[i].transform.position + new Vector3(0f, 0.5f, 0f));
		}
		this.lineRendererSelected.material.color = ((!this.iszombie) ? this.BoxColorHumanSelected : this.BoxColorZombieSelected);
		Color color = this.lineRendererSelected.material.color;
		this.lineRendererSelected.material.SetColor("_RenderBehindColor", new Color(color.r, color.g, color.b, this.alphacolor));
	}

	/// <summary>
	/// iszombie is set before new_character_line so every colour and type chosen during the edit
	/// matches the kind.
	/// </summary>
	private void new_zombie_line()
	{
		this.iszombie = true;
		this.new_character_line();
	}

	private void new_human_line()
	{
		this.iszombie = false;
		this.new_character_line();
	}

	/// <summary>
	/// Starts a new human already standing on a random spawn box, skipping the first tap:
	/// Random.Range with int bounds returns 0 to spawns.Length − 1, so any box can be chosen. The
	/// box index itself is stored as the point id, which matches tapped ids when box names equal
	/// their indices. The preview model is created and the camera flies to it.
	/// </summary>
	private void new_human_random_line()
	{
		this.iszombie = false;
		this.status = ModeEditor.type_status.nuevozombie;
		this.ui_btn_newhuman.SetActive(false);
		this.ui_btn_newzombie.SetActive(false);
		this.ui_btn_newzombierandom.SetActive(false);
		this.uniqueID_selected = this.counter + 1;
		this.creating_new_zombie_state = true;
		this.points_selected = new List<int>();
		this.box_points_selected = new List<GameObject>();
		if (this.lineRendererSelected != null)
		{
			UnityEngine.Object.Destroy(this.lineRendererSelected.gameObject);
		}
		this.lineRendererSelected = null;
		GameObject gameObject = UnityEngine.Object.Instantiate(this.lineRendererTemplate.gameObject) as GameObject;
		gameObject.transform.parent = this.lineRenderer_container;
		this.lineRendererSelected = gameObject.GetComponent<LineRenderer>();
		int num = UnityEngine.Random.Range(0, this.spawns.Length);
		GameObject gameObject2 = this.spawns[num].gameObject;
		this.iszombie = false;
		this.box_points_selected.Add(gameObject2);
		gameObject2.renderer.material.color = ((!this.iszombie) ? this.BoxColorHumanSelected : this.BoxColorZombieSelected);
		Color color = gameObject2.renderer.material.color;
		gameObject2.renderer.material.SetColor("_RenderBehindColor", new Color(color.r, color.g, color.b, this.alphacolor));
		this.points_selected.Add(num);
		this.update_line_renderer_selected();
		this.ui_character_initialspeed.SetActive(true);
		this.status = ModeEditor.type_status.puntoinicial;
		this.ui_touchfirstbutton.SetActive(false);
		this.show_ui_character_parameters();
		this.ui_btn_savecharacter.SetActive(true);
		this.new_zombie_character_selected();
		this.check_ui_character();
		this.CamEditorTBPan.FlyTo(this.zombie_character_selected.transform.position);
	}

	/// <summary>
	/// Opens an edit for a new character: reserves id counter + 1, empties the point lists and
	/// replaces any leftover edit line with a fresh clone of lineRendererTemplate. Nothing is
	/// placed until the first spawn box is tapped.
	/// </summary>
	private void new_character_line()
	{
		this.status = ModeEditor.type_status.nuevozombie;
		this.ui_btn_newhuman.SetActive(false);
		this.ui_btn_newzombie.SetActive(false);
		this.ui_btn_newzombierandom.SetActive(false);
		this.ui_touchfirstbutton.SetActive(true);
		this.uniqueID_selected = this.counter + 1;
		this.creating_new_zombie_state = true;
		this.points_selected = new List<int>();
		this.box_points_selected = new List<GameObject>();
		if (this.lineRendererSelected != null)
		{
			UnityEngine.Object.Destroy(this.lineRendererSelected.gameObject);
		}
		this.lineRendererSelected = null;
		GameObject gameObject = UnityEngine.Object.Instantiate(this.lineRendererTemplate.gameObject) as GameObject;
		gameObject.transform.parent = this.lineRenderer_container;
		this.lineRendererSelected = gameObject.GetComponent<LineRenderer>();
		this.check_ui_character();
	}

	/// <summary>
	/// Stores the edit in the parallel lists: an id already in uniqueIDs is overwritten at its
	/// index, otherwise each list gets one entry. Points map by count: 1 keeps only the start; 2
	/// give start and objective; 3 add waypoint 1; 4 add waypoint 2; 5 add waypoint 3, the
	/// objective always being the last point. So [4, 7, 9] saves start 4, waypoint 1 = 7, waypoints
	/// 2 and 3 = 0 and objective 9.
	/// </summary>
	private void save_character_line()
	{
		this.creating_new_zombie_state = false;
		this.status = ModeEditor.type_status.guardando_zombie;
		if (this.uniqueIDs.Contains(this.uniqueID_selected))
		{
			UnityEngine.Debug.Log("reemplaza zombie existente");
			int index = this.uniqueIDs.IndexOf(this.uniqueID_selected);
			this.initialpositionsID[index] = this.points_selected[0];
			if (this.points_selected.Count > 2)
			{
				this.intermedio_points_1[index] = this.points_selected[1];
			}
			else
			{
				this.intermedio_points_1[index] = 0;
			}
			if (this.points_selected.Count > 3)
			{
				this.intermedio_points_2[index] = this.points_selected[2];
			}
			else
			{
				this.intermedio_points_2[index] = 0;
			}
			if (this.points_selected.Count > 4)
			{
				this.intermedio_points_3[index] = this.points_selected[3];
			}
			else
			{
				this.intermedio_points_3[index] = 0;
			}
			if (this.points_selected.Count > 1)
			{
				this.objetiveposition[index] = this.points_selected[this.points_selected.Count - 1];
			}
			else
			{
				this.objetiveposition[index] = 0;
			}
			// The edit line and preview now belong to the slot, so the fields are cleared before
			// clean_temp runs.
			this.lineRenderersFinal[index] = this.lineRendererSelected.gameObject;
			this.lineRendererSelected = null;
			this.typehuman_final[index] = this.type_body_selected;
			this.body_final[index] = this.id_body_selected;
			this.isobjetive_final[index] = this.is_objetive_selected;
			this.initial_rotation_final[index] = this.initial_rotation_selected;
			this.character_saved[index] = this.zombie_character_selected;
			this.zombie_character_selected = null;
			this.initial_speed_final[index] = this.initial_speed_selected;
			this.initial_starttowalk_final[index] = this.initial_starttowalk_selected;
			this.initial_waittime1_final[index] = this.initial_waittime1_selected;
			this.initial_waittime2_final[index] = this.initial_waittime2_selected;
			this.initial_waittime3_final[index] = this.initial_waittime3_selected;
			this.timetoup_final[index] = this.timetoup_selected;
			// The marker box follows the new start, here placed 1 above the box.
			this.initialboxspawn[index].transform.position = this.box_points_selected[0].transform.position + new Vector3(0f, 1f, 0f);
			this.update_list_ui_character();
			this.update_zombies_objetive_and_humans(this.iszombie);
			this.ui_btn_newhuman.SetActive(true);
			this.ui_btn_newzombie.SetActive(true);
			this.ui_btn_newzombierandom.SetActive(true);
			this.ui_btn_savecharacter.SetActive(false);
			this.ui_character_parameters.SetActive(false);
			this.clean_temp();
		}
		else
		{
			this.uniqueIDs.Add(this.uniqueID_selected);
			// counter catches up with the id reserved as counter + 1, so it stays equal to the
			// highest id.
			this.counter++;
			if (this.points_selected.Count > 0)
			{
				this.initialpositionsID.Add(this.points_selected[0]);
				if (this.points_selected.Count > 1)
				{
					this.objetiveposition.Add(this.points_selected[this.points_selected.Count - 1]);
				}
				else
				{
					this.objetiveposition.Add(0);
				}
				if (this.points_selected.Count > 2)
				{
					this.intermedio_points_1.Add(this.points_selected[1]);
				}
				else
				{
					this.intermedio_points_1.Add(0);
				}
				if (this.points_selected.Count > 3)
				{
					this.intermedio_points_2.Add(this.points_selected[2]);
				}
				else
				{
					this.intermedio_points_2.Add(0);
				}
				if (this.points_selected.Count > 4)
				{
					this.intermedio_points_3.Add(this.points_selected[3]);
				}
				else
				{
					this.intermedio_points_3.Add(0);
				}
				// The edit line becomes the saved line and switches from the selected colour to
				// the saved colour.
				this.lineRenderersFinal.Add(this.lineRendererSelected.gameObject);
				this.lineRendererSelected.renderer.material.color = ((!this.iszombie) ? this.BoxColorHuman : this.BoxColorZombie);
				Color color = this.lineRendererSelected.renderer.material.color;
				this.lineRendererSelected.renderer.material.SetColor("_RenderBehindColor", new Color(color.r, color.g, color.b, this.alphacolor));
				this.lineRendererSelected = null;
				GameObject gameObject = UnityEngine.Object.Instantiate(this.boxspawn_character, this.box_points_selected[0].transform.position + new Vector3(0f, 0.5f, 0f), Quaternion.identity) as GameObject;
				gameObject.renderer.material.color = ((!this.iszombie) ? this.BoxColorHuman : this.BoxColorZombie);
				Color color2 = gameObject.renderer.material.color;
				gameObject.renderer.material.SetColor("_RenderBehindColor", new Color(color2.r, color2.g, color2.b, this.alphacolor));
				gameObject.SetActive(true);
				gameObject.transform.parent = this.box_initials_spawn_container;
				tk2dTextMesh componentInChildren = gameObject.GetComponentInChildren<tk2dTextMesh>();
				componentInChildren.text = string.Empty + this.uniqueID_selected;
				componentInChildren.Commit();
				this.initialboxspawn.Add(gameObject);
				this.typehuman_final.Add(this.type_body_selected);
				this.body_final.Add(this.id_body_selected);
				this.isobjetive_final.Add(this.is_objetive_selected);
				this.initial_rotation_final.Add(this.initial_rotation_selected);
				this.character_saved.Add(this.zombie_character_selected);
				this.zombie_character_selected = null;
				// A moving character is saved with speed 0.5 and start-to-walk 0.1 when either is
				// still 0.
				if (this.points_selected.Count > 1 && this.initial_speed_selected == 0f)
				{
					this.initial_speed_selected = 0.5f;
				}
				this.initial_speed_final.Add(this.initial_speed_selected);
				if (this.points_selected.Count > 1 && this.initial_starttowalk_selected == 0f)
				{
					this.initial_starttowalk_selected = 0.1f;
				}
				this.initial_starttowalk_final.Add(this.initial_starttowalk_selected);
				this.initial_waittime1_final.Add(this.initial_waittime1_selected);
				this.initial_waittime2_final.Add(this.initial_waittime2_selected);
				this.initial_waittime3_final.Add(this.initial_waittime3_selected);
				// Types 3 and 4 get a time-to-up of 0.1 if none was set.
				if (this.type_body_selected == 3 || this.type_body_selected == 4)
				{
					if (this.timetoup_selected == 0f)
					{
						this.timetoup_selected = 0.1f;
					}
				}
				this.timetoup_final.Add(this.timetoup_selected);
				GameObject gameObject2 = UnityEngine.Object.Instantiate(this.ui_character_created_template) as GameObject;
				EditorCharacter component = gameObject2.GetComponent<EditorCharacter>();
				// The row's list id is the new slot's index.
				component.idfromlist = this.initialpositionsID.Count - 1;
				component.iszombie = this.iszombie;
				component.uniqueID = this.uniqueID_selected;
				component.update_text();
				gameObject2.transform.parent = this.ui_character_created_container;
				this.ui_characters_created.Add(gameObject2);
				this.update_list_ui_character();
				this.update_zombies_objetive_and_humans(this.iszombie);
				this.ui_btn_newhuman.SetActive(true);
				this.ui_btn_newzombie.SetActive(true);
				this.ui_btn_newzombierandom.SetActive(true);
				this.ui_btn_savecharacter.SetActive(false);
				this.ui_character_parameters.SetActive(false);
				// The save-mission button appears once two or more characters are stored.
				if (this.uniqueIDs.Count > 1)
				{
					this.ui_btn_savemission.SetActive(true);
				}
				this.clean_temp();
			}
		}
	}

	/// <summary>
	/// Recounts humans (type 0) and zombies (any other type) and keeps the targets in range. With
	/// newzombie true the zombie target becomes the total, and save_character_line passes iszombie,
	/// so saving a zombie resets it to all zombies. Otherwise it is capped at the total and, at 0
	/// or below, reset to the total: stepping down from 1 with 4 zombies gives 4. Allowed human
	/// deaths end between 1 and the human count, or 0 with no humans: 3 humans with 5 allowed gives
	/// 3.
	/// </summary>
	private void update_zombies_objetive_and_humans(bool newzombie)
	{
		this.total_zombies = 0;
		this.total_humans = 0;
		for (int i = 0; i < this.typehuman_final.Count; i++)
		{
			if (this.typehuman_final[i] == 0)
			{
				this.total_humans++;
			}
			else
			{
				this.total_zombies++;
			}
		}
		if (newzombie)
		{
			this.zombies_objetive = this.total_zombies;
		}
		if (this.zombies_objetive > this.total_zombies)
		{
			this.zombies_objetive = this.total_zombies;
		}
		if (this.zombies_objetive <= 0)
		{
			this.zombies_objetive = this.total_zombies;
		}
		if (this.total_humans > 0 && this.humans_permitted == 0)
		{
			this.humans_permitted = 1;
		}
		if (this.humans_permitted < 1)
		{
			this.humans_permitted = 1;
		}
		this.humans_permitted = Mathf.Min(this.total_humans, this.humans_permitted);
		this.update_ui_player_parameters();
	}

	/// <summary>
	/// Ends the current edit. It destroys the preview character and edit line if they are still
	/// referenced and not owned by a saved slot, and repaints the picked boxes in default colour.
	/// Callers that want to keep those objects must null the fields first.
	/// </summary>
	private void clean_temp()
	{
		if (this.zombie_character_selected != null && !this.character_saved.Contains(this.zombie_character_selected))
		{
			UnityEngine.Object.Destroy(this.zombie_character_selected);
		}
		if (this.lineRendererSelected != null && !this.lineRenderersFinal.Contains(this.lineRendererSelected.gameObject))
		{
			UnityEngine.Object.Destroy(this.lineRendererSelected.gameObject);
		}
		if (this.box_points_selected.Count > 0)
		{
			foreach (GameObject gameObject in this.box_points_selected)
			{
				gameObject.renderer.material.color = this.BoxColorDefault;
				gameObject.renderer.material.SetColor("_RenderBehindColor", new Color(this.BoxColorDefault.r, this.BoxColorDefault.g, this.BoxColorDefault.b, this.alphacolor));
			}
		}
		this.points_selected.Clear();
		this.box_points_selected.Clear();
		this.type_body_selected = 0;
		this.id_body_selected = 0;
		this.is_objetive_selected = 0;
		this.iszombie = false;
		this.initial_rotation_selected = 180f;
		this.lineRendererSelected = null;
		this.zombie_character_selected = null;
		this.initial_speed_selected = 0f;
		this.initial_starttowalk_selected = 0f;
		this.initial_waittime1_selected = 0f;
		this.initial_waittime2_selected = 0f;
		this.initial_waittime3_selected = 0f;
		this.timetoup_selected = 0f;
		this.hide_ui_character_parameters();
		this.disable_cam_character();
		this.creating_new_zombie_state = false;
		this.status = ModeEditor.type_status.esperandonuevozombie;
	}

	private void check_interface()
	{
	}

	/// <summary>
	/// Lays the rows out 8 units apart downward by list index and sets the scroll length to count ×
	/// 8 × 1.02, so five rows give 40.8. The template row is hidden again each time.
	/// </summary>
	private void update_list_ui_character()
	{
		this.ui_middleleft_menu_container.gameObject.SetActive(true);
		for (int i = 0; i < this.ui_characters_created.Count; i++)
		{
			this.ui_characters_created[i].transform.localPosition = new Vector3(0f, (float)(-8 * i), 0f);
			this.ui_characters_created[i].SetActive(true);
		}
		this.ui_contentzombies_scrollArea.ContentLength = (float)this.ui_characters_created.Count * 8f * 1.02f;
		this.ui_character_created_template.SetActive(false);
	}

	/// <summary>
	/// Receives each tweened value from the iTween calls in zoom_in and zoom_out, applying it to
	/// the camera and remembering it in actual_zoom.
	/// </summary>
	private void OnUpdateZoom(float newzoom)
	{
		this.CamEditor.fieldOfView = newzoom;
		this.actual_zoom = newzoom;
	}

	/// <summary>
	/// Tweens the field of view 20 degrees narrower over one second, never below min_zoom: 60 goes
	/// to 40, 40 to 20, and 20 stays 20.
	/// </summary>
	private void zoom_in()
	{
		UnityEngine.Debug.Log("zoom in");
		float num = Mathf.Max(this.min_zoom, this.actual_zoom - 20f);
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			"from",
			this.actual_zoom,
			"to",
			num,
			"time",
			1f,
			"onupdate",
			"OnUpdateZoom",
			"easetype",
			iTween.EaseType.easeOutCubic
		}));
	}

	/// <summary>
	/// Mirror of zoom_in, widening by 20 up to max_zoom.
	/// </summary>
	private void zoom_out()
	{
		float num = Mathf.Min(this.max_zoom, this.actual_zoom + 20f);
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			"from",
			this.actual_zoom,
			"to",
			num,
			"time",
			1f,
			"onupdate",
			"OnUpdateZoom",
			"easetype",
			iTween.EaseType.easeOutCubic
		}));
	}

	/// <summary>
	/// Body ids cycle 2..11 for everyone. Zombies then continue at 21..ultimo_id_superzombie before
	/// wrapping to 2; humans wrap straight from 11 to 2.
	/// </summary>
	private void change_body_up()
	{
		// Bodies below 11, including 0 and 1, step up by one.
		if (this.id_body_selected < 11)
		{
			this.id_body_selected++;
		}
		else if (this.id_body_selected == 11)
		{
			if (this.iszombie)
			{
				this.id_body_selected = 21;
			}
			else
			{
				this.id_body_selected = 2;
			}
		}
		else if (this.id_body_selected > 20 && this.id_body_selected < DeadHunter.ultimo_id_superzombie)
		{
			this.id_body_selected++;
		}
		else if (this.id_body_selected >= DeadHunter.ultimo_id_superzombie)
		{
			this.id_body_selected = 2;
		}
		this.create_zombie_character();
	}

	/// <summary>
	/// Reverse of change_body_up, except a human steps from 2 to 8 and super bodies step down from
	/// 21 to 8, not to 11.
	/// </summary>
	private void change_body_down()
	{
		// Bodies 12 to 19 also step down by one.
		if (this.id_body_selected > 2 && this.id_body_selected < 20)
		{
			this.id_body_selected--;
		}
		else if (this.id_body_selected == 2)
		{
			if (this.iszombie)
			{
				this.id_body_selected = DeadHunter.ultimo_id_superzombie;
			}
			else
			{
				this.id_body_selected = 8;
			}
		}
		else if (this.id_body_selected > 21 && this.id_body_selected <= DeadHunter.ultimo_id_superzombie)
		{
			this.id_body_selected--;
		}
		else if (this.id_body_selected == 21)
		{
			this.id_body_selected = 8;
		}
		this.create_zombie_character();
	}

	/// <summary>
	/// Turns the preview 45 degrees; 315 goes to 0, never 360. Needs a preview model to exist.
	/// </summary>
	private void change_rotation_up()
	{
		this.initial_rotation_selected += 45f;
		if (this.initial_rotation_selected >= 360f)
		{
			this.initial_rotation_selected = 0f;
		}
		this.zombie_character_selected.transform.eulerAngles = new Vector3(0f, this.initial_rotation_selected, 0f);
		this.check_ui_character();
	}

	/// <summary>
	/// Turns back 45 degrees; 45 and 0 both go to 360, so this direction shows 360 where
	/// change_rotation_up shows 0.
	/// </summary>
	private void change_rotation_down()
	{
		this.initial_rotation_selected -= 45f;
		if (this.initial_rotation_selected <= 0f)
		{
			this.initial_rotation_selected = 360f;
		}
		this.zombie_character_selected.transform.eulerAngles = new Vector3(0f, this.initial_rotation_selected, 0f);
		this.check_ui_character();
	}

	/// <summary>
	/// Destroys the preview model if there is one and parks the character camera.
	/// </summary>
	private void delete_zombie_character_selected()
	{
		if (this.zombie_character_selected != null)
		{
			UnityEngine.Object.Destroy(this.zombie_character_selected);
		}
		this.disable_cam_character();
	}

	/// <summary>
	/// Starts the preview with type 2 for a zombie or 0 for a human and a random body from 2 to 8,
	/// the upper bound of an int Random.Range being excluded.
	/// </summary>
	private void new_zombie_character_selected()
	{
		this.type_body_selected = ((!this.iszombie) ? 0 : 2);
		this.id_body_selected = UnityEngine.Random.Range(2, 9);
		this.create_zombie_character();
	}

	/// <summary>
	/// Cycles zombie types 1 → 2 → 3 → 4 → 1; a human at 0 steps to 1. The preview is rebuilt so
	/// its PersonControl2 gets the new type.
	/// </summary>
	private void change_zombie_status_up()
	{
		if (this.type_body_selected < 4)
		{
			this.type_body_selected++;
		}
		else
		{
			this.type_body_selected = 1;
		}
		this.create_zombie_character();
	}

	/// <summary>
	/// Cycles 4 → 3 → 2 → 1 → 4; 0 also goes to 4.
	/// </summary>
	private void change_zombie_status_down()
	{
		if (this.type_body_selected > 1)
		{
			this.type_body_selected--;
		}
		else
		{
			this.type_body_selected = 4;
		}
		this.create_zombie_character();
	}

	/// <summary>
	/// Hides the character close-up by moving its camera to (1000, 1000, 1000) instead of disabling
	/// it.
	/// </summary>
	private void disable_cam_character()
	{
		this.CamCharacter.transform.position = new Vector3(1000f, 1000f, 1000f);
	}

	/// <summary>
	/// Brings the character panel in line with the edit: which timing controls show, the close-up
	/// camera, defaults and limits for timing values, and every label. Controls follow the point
	/// count: 0 or 1 point shows none, 2 shows start wait, speed and wait 1, 3 adds wait 2, 4 adds
	/// wait 3. At five points no case matches, so they stay as set at four.
	/// </summary>
	private void check_ui_character()
	{
		if (!this.iszombie)
		{
			this.ui_character_zombiestatus.SetActive(false);
		}
		else
		{
			this.ui_character_zombiestatus.SetActive(true);
		}
		switch (this.points_selected.Count)
		{
		case 0:
			this.ui_character_initialwaittime.SetActive(false);
			this.ui_character_initialspeed.SetActive(false);
			this.ui_character_waittime1.SetActive(false);
			this.ui_character_waittime2.SetActive(false);
			this.ui_character_waittime3.SetActive(false);
			break;
		case 1:
			this.ui_character_initialwaittime.SetActive(false);
			this.ui_character_initialspeed.SetActive(false);
			this.ui_character_waittime1.SetActive(false);
			this.ui_character_waittime2.SetActive(false);
			this.ui_character_waittime3.SetActive(false);
			break;
		// A second point gives a default speed of 0.5.
		case 2:
			if (this.initial_speed_selected == 0f)
			{
				this.initial_speed_selected = 0.5f;
			}
			this.ui_character_initialwaittime.SetActive(true);
			this.ui_character_initialspeed.SetActive(true);
			this.ui_character_waittime1.SetActive(true);
			this.ui_character_waittime2.SetActive(false);
			this.ui_character_waittime3.SetActive(false);
			break;
		case 3:
			this.ui_character_initialwaittime.SetActive(true);
			this.ui_character_initialspeed.SetActive(true);
			this.ui_character_waittime1.SetActive(true);
			this.ui_character_waittime2.SetActive(true);
			this.ui_character_waittime3.SetActive(false);
			break;
		case 4:
			this.ui_character_initialwaittime.SetActive(true);
			this.ui_character_initialspeed.SetActive(true);
			this.ui_character_waittime1.SetActive(true);
			this.ui_character_waittime2.SetActive(true);
			this.ui_character_waittime3.SetActive(true);
			break;
		}
		if (this.zombie_character_selected != null)
		{
			// The close-up camera sits 5.5 above and 5 behind the preview along Z.
			this.CamCharacter.transform.position = this.zombie_character_selected.transform.position + new Vector3(0f, 5.5f, -5f);
			this.CamCharacter.enabled = true;
		}
		else
		{
			this.disable_cam_character();
		}
		// Only types 3 and 4 use time-to-up, defaulting to 3; every other type has it forced to 0.
		if (this.type_body_selected == 3 || this.type_body_selected == 4)
		{
			this.ui_character_starttoup.SetActive(true);
			if (this.timetoup_selected == 0f)
			{
				this.timetoup_selected = 3f;
			}
		}
		else
		{
			this.ui_character_starttoup.SetActive(false);
			this.timetoup_selected = 0f;
		}
		// A moving character keeps speed and start-to-walk at 0.1 or more; a standing one has both
		// set to 0.
		if (this.points_selected.Count > 1)
		{
			this.initial_speed_selected = Mathf.Max(0.1f, this.initial_speed_selected);
			this.initial_starttowalk_selected = Mathf.Max(0.1f, this.initial_starttowalk_selected);
		}
		else
		{
			this.initial_speed_selected = 0f;
			this.initial_starttowalk_selected = 0f;
		}
		this.zombiestatus_text.text = string.Empty + this.type_body_selected;
		this.zombiestatus_text.Commit();
		this.manualrotation_text.text = string.Empty + this.initial_rotation_selected;
		this.manualrotation_text.Commit();
		// Speed is rounded to the nearest tenth so repeated 0.1 steps do not drift, e.g. 0.6000001
		// rounds to 6 tenths.
		this.initial_speed_selected = 0.1f * (float)Mathf.RoundToInt(this.initial_speed_selected * 10f);
		this.initialspeed_text.text = string.Empty + this.initial_speed_selected;
		this.initialspeed_text.Commit();
		this.initialstarttowalk_text.text = string.Empty + this.initial_starttowalk_selected;
		this.initialstarttowalk_text.Commit();
		this.waittime1_text.text = string.Empty + this.initial_waittime1_selected;
		this.waittime1_text.Commit();
		this.waittime2_text.text = string.Empty + this.initial_waittime2_selected;
		this.waittime2_text.Commit();
		this.waittime3_text.text = string.Empty + this.initial_waittime3_selected;
		this.waittime3_text.Commit();
		this.timetoup_text.text = string.Empty + this.timetoup_selected;
		this.timetoup_text.Commit();
	}

	/// <summary>
	/// Replaces the preview model at the first path box with one built from id_body_selected,
	/// facing initial_rotation_selected, and sets its PersonControl2 type, objective flag and
	/// cuerpo_id. Does nothing until the path has a box. The objective flag is 1 for any non-zero
	/// type and is copied to is_objetive_selected for saving.
	/// </summary>
	private void create_zombie_character()
	{
		if (this.box_points_selected.Count != 0)
		{
			if (this.zombie_character_selected != null)
			{
				UnityEngine.Object.Destroy(this.zombie_character_selected);
			}
			Quaternion rotation = Quaternion.Euler(new Vector3(0f, this.initial_rotation_selected, 0f));
			UnityEngine.Debug.Log("creat_charcter_body:" + this.id_body_selected);
			string path;
			// Same body-to-prefab mapping as open_mission_selected: 0–6, 10 and 11 to
			// character01v2, 7–9 to character07, 21–38 to characterSp plus the id.
			switch (this.id_body_selected)
			{
			case 0:
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 10:
			case 11:
				this.zombie_character_selected = (UnityEngine.Object.Instantiate(Resources.Load("Prefabs/character01v2"), this.box_points_selected[0].transform.position, rotation) as GameObject);
				break;
			case 7:
			case 8:
			case 9:
				this.zombie_character_selected = (UnityEngine.Object.Instantiate(Resources.Load("Prefabs/character07"), this.box_points_selected[0].transform.position, rotation) as GameObject);
				break;
			default:
				switch (this.id_body_selected)
				{
				case 21:
				case 22:
				case 23:
				case 24:
				case 25:
				case 26:
				case 27:
				case 28:
				case 29:
				case 30:
				case 31:
				case 32:
				case 33:
				case 34:
				case 35:
				case 36:
				case 37:
				case 38:
					path = "Prefabs/characterSp" + this.id_body_selected;
					this.zombie_character_selected = (UnityEngine.Object.Instantiate(Resources.Load(path), this.box_points_selected[0].transform.position, rotation) as GameObject);
					break;
				}
				break;
			}
			this.zombie_character_selected.SetActive(true);
			PersonControl2 component = this.zombie_character_selected.GetComponent<PersonControl2>();
			component.person_actual_type = this.type_body_selected;
			if (this.type_body_selected != 0)
			{
				component.isobjetive = 1;
				this.is_objetive_selected = 1;
			}
			else
			{
				component.isobjetive = 0;
				this.is_objetive_selected = 0;
			}
			// Body 2 gives cuerpo_id 0 and body 11 gives 9.
			if (this.id_body_selected < 20)
			{
				component.cuerpo_id = this.id_body_selected - 2;
			}
			else
			{
				component.cuerpo_id = 0;
			}
			this.check_ui_character();
		}
	}

	/// <summary>
	/// Adds 0.1 to the speed, capped at 3.
	/// </summary>
	private void change_initial_speed_up()
	{
		this.initial_speed_selected += 0.1f;
		if (this.initial_speed_selected > 3f)
		{
			this.initial_speed_selected = 3f;
		}
		this.check_ui_character();
	}

	/// <summary>
	/// Floors at 0 here, but check_ui_character lifts it back to 0.1 while the path has more than
	/// one point.
	/// </summary>
	private void change_initial_speed_down()
	{
		this.initial_speed_selected -= 0.1f;
		if (this.initial_speed_selected < 0f)
		{
			this.initial_speed_selected = 0f;
		}
		this.check_ui_character();
	}

	/// <summary>
	/// Adds 0.5 to the start-to-walk delay, with no upper limit.
	/// </summary>
	private void change_initial_waittime_up()
	{
		this.initial_starttowalk_selected += 0.5f;
		this.check_ui_character();
	}

	/// <summary>
	/// Lowers it by 0.5 with a floor of 0, which check_ui_character raises to 0.1 for a moving
	/// character.
	/// </summary>
	private void change_initial_waittime_down()
	{
		this.initial_starttowalk_selected -= 0.5f;
		if (this.initial_starttowalk_selected < 0f)
		{
			this.initial_starttowalk_selected = 0f;
		}
		this.check_ui_character();
	}

	/// <summary>
	/// Wait times 1 to 3 and time-to-up step by 0.5, with no cap going up and a floor of 0 going
	/// down.
	/// </summary>
	private void change_waittime1_up()
	{
		this.initial_waittime1_selected += 0.5f;
		this.check_ui_character();
	}

	private void change_waittime1_down()
	{
		this.initial_waittime1_selected -= 0.5f;
		this.initial_waittime1_selected = Mathf.Max(0f, this.initial_waittime1_selected);
		this.check_ui_character();
	}

	private void change_waittime2_up()
	{
		this.initial_waittime2_selected += 0.5f;
		this.check_ui_character();
	}

	private void change_waittime2_down()
	{
		this.initial_waittime2_selected -= 0.5f;
		this.initial_waittime2_selected = Mathf.Max(0f, this.initial_waittime2_selected);
		this.check_ui_character();
	}

	private void change_waittime3_up()
	{
		this.initial_waittime3_selected += 0.5f;
		this.check_ui_character();
	}

	private void change_waittime3_down()
	{
		this.initial_waittime3_selected -= 0.5f;
		this.initial_waittime3_selected = Mathf.Max(0f, this.initial_waittime3_selected);
		this.check_ui_character();
	}

	/// <summary>
	/// check_ui_character resets time-to-up to 0 for types other than 3 and 4, so these steps only
	/// stick for those types.
	/// </summary>
	private void change_timeup_up()
	{
		this.timetoup_selected += 0.5f;
		this.check_ui_character();
	}

	private void change_timeup_down()
	{
		this.timetoup_selected -= 0.5f;
		this.timetoup_selected = Mathf.Max(0f, this.timetoup_selected);
		this.check_ui_character();
	}

	/// <summary>
	/// Loads a saved slot into the edit fields. clean_temp must run first: after this the fields
	/// point to the slot's own character and line, which a later clean_temp leaves in place.
	/// </summary>
	public void select_character(int unique_idlist, bool iszombielist)
	{
		this.clean_temp();
		this.status = ModeEditor.type_status.zombie_seleccionado;
		UnityEngine.Debug.Log("select character:" + unique_idlist);
		// Index of the slot; the path is rebuilt from its stored points with zero entries skipped,
		// so start 4, waypoints 0, 0, 0 and objective 9 give [4, 9].
		int index = this.uniqueIDs.IndexOf(unique_idlist);
		this.uniqueID_selected = unique_idlist;
		this.points_selected.Add(this.initialpositionsID[index]);
		this.box_points_selected.Add(this.spawns[this.points_selected[0]].gameObject);
		if (this.intermedio_points_1[index] != 0)
		{
			this.points_selected.Add(this.intermedio_points_1[index]);
			this.box_points_selected.Add(this.spawns[this.points_selected[this.points_selected.Count - 1]].gameObject);
		}
		if (this.intermedio_points_2[index] != 0)
		{
			this.points_selected.Add(this.intermedio_points_2[index]);
			this.box_points_selected.Add(this.spawns[this.points_selected[this.points_selected.Count - 1]].gameObject);
		}
		if (this.intermedio_points_3[index] != 0)
		{
			this.points_selected.Add(this.intermedio_points_3[index]);
			this.box_points_selected.Add(this.spawns[this.points_selected[this.points_selected.Count - 1]].gameObject);
		}
		if (this.objetiveposition[index] != 0)
		{
			this.points_selected.Add(this.objetiveposition[index]);
			this.box_points_selected.Add(this.spawns[this.points_selected[this.points_selected.Count - 1]].gameObject);
		}
		this.lineRendererSelected = this.lineRenderersFinal[index].GetComponent<LineRenderer>();
		this.type_body_selected = this.typehuman_final[index];
		this.id_body_selected = this.body_final[index];
		this.is_objetive_selected = this.isobjetive_final[index];
		this.initial_rotation_selected = this.initial_rotation_final[index];
		this.zombie_character_selected = this.character_saved[index];
		this.initial_speed_selected = this.initial_speed_final[index];
		this.initial_starttowalk_selected = this.initial_starttowalk_final[index];
		this.initial_waittime1_selected = this.initial_waittime1_final[index];
		this.initial_waittime2_selected = this.initial_waittime2_final[index];
		this.initial_waittime3_selected = this.initial_waittime3_final[index];
		this.timetoup_selected = this.timetoup_final[index];
		this.iszombie = iszombielist;
		foreach (GameObject gameObject in this.box_points_selected)
		{
			gameObject.renderer.material.color = ((!this.iszombie) ? this.BoxColorHumanSelected : this.BoxColorZombieSelected);
			Color color = gameObject.renderer.material.color;
			gameObject.renderer.material.SetColor("_RenderBehindColor", new Color(color.r, color.g, color.b, this.alphacolor));
		}
		this.ui_btn_newhuman.SetActive(false);
		this.ui_btn_newzombie.SetActive(false);
		this.ui_btn_newzombierandom.SetActive(false);
		this.ui_btn_savecharacter.SetActive(true);
		this.CamEditorTBPan.FlyTo(this.zombie_character_selected.transform.position);
		// Set true so taps edit this path, and a later save replaces the slot because
		// uniqueID_selected is already in uniqueIDs.
		this.creating_new_zombie_state = true;
		this.show_ui_character_parameters();
		this.check_ui_character();
	}

	/// <summary>
	/// Removes the slot with this id from every parallel list at one index, destroying its line,
	/// model, marker box and list row. All spawn boxes return to the default colour and any edit is
	/// cleared. counter is left as it is, so the deleted id is not given out again; the targets are
	/// then recounted without forcing the zombie target.
	/// </summary>
	public void delete_character(int unique_idlist)
	{
		this.status = ModeEditor.type_status.zombie_eliminado;
		int index = this.uniqueIDs.IndexOf(unique_idlist);
		this.uniqueIDs.RemoveAt(index);
		this.initialpositionsID.RemoveAt(index);
		this.intermedio_points_1.RemoveAt(index);
		this.intermedio_points_2.RemoveAt(index);
		this.intermedio_points_3.RemoveAt(index);
		this.objetiveposition.RemoveAt(index);
		UnityEngine.Object.Destroy(this.lineRenderersFinal[index]);
		this.lineRenderersFinal.RemoveAt(index);
		this.typehuman_final.RemoveAt(index);
		this.body_final.RemoveAt(index);
		this.isobjetive_final.RemoveAt(index);
		this.initial_rotation_final.RemoveAt(index);
		UnityEngine.Object.Destroy(this.character_saved[index]);
		this.character_saved.RemoveAt(index);
		this.initial_speed_final.RemoveAt(index);
		this.initial_starttowalk_final.RemoveAt(index);
		this.initial_waittime1_final.RemoveAt(index);
		this.initial_waittime2_final.RemoveAt(index);
		this.initial_waittime3_final.RemoveAt(index);
		this.timetoup_final.RemoveAt(index);
		foreach (Transform transform in this.spawns)
		{
			transform.renderer.material.color = this.BoxColorDefault;
			transform.renderer.material.SetColor("_RenderBehindColor", new Color(this.BoxColorDefault.r, this.BoxColorDefault.g, this.BoxColorDefault.b, this.alphacolor));
		}
		UnityEngine.Object.Destroy(this.initialboxspawn[index]);
		this.initialboxspawn.RemoveAt(index);
		UnityEngine.Object.Destroy(this.ui_characters_created[index]);
		this.ui_characters_created.RemoveAt(index);
		this.ui_btn_newhuman.SetActive(true);
		this.ui_btn_newzombie.SetActive(true);
		this.ui_btn_newzombierandom.SetActive(true);
		this.ui_btn_savecharacter.SetActive(false);
		this.clean_temp();
		this.update_list_ui_character();
		this.update_zombies_objetive_and_humans(false);
	}

	/// <summary>
	/// Writes the mission-wide values to their labels.
	/// </summary>
	private void update_ui_generalparameters()
	{
		this.mapa_id_text.text = string.Empty + this.mapa_id;
		this.mapa_id_text.Commit();
		this.type_mission_text.text = string.Empty + this.type_mission_id;
		this.type_mission_text.Commit();
		this.number_mission_text.text = string.Empty + this.number_mission;
		this.number_mission_text.Commit();
		this.reward_text.text = string.Empty + this.reward;
		this.reward_text.Commit();
		this.rec_power_text.text = string.Empty + this.rec_power;
		this.rec_power_text.Commit();
		this.rec_stability_text.text = string.Empty + this.rec_stability + "%";
		this.rec_stability_text.Commit();
		// Recommended zoom is shown as (DeadHunter.zoom_max_value − rec_zoom) × 0.5 followed by x,
		// and as 0x when rec_zoom is 0; a rec_zoom 4 below the maximum shows 2x.
		float num = (DeadHunter.zoom_max_value - this.rec_zoom) * 0.5f;
		if (this.rec_zoom == 0f)
		{
			num = 0f;
		}
		this.rec_zoom_text.text = string.Empty + num + "x";
		this.rec_zoom_text.Commit();
		this.rec_capacity_text.text = string.Empty + this.rec_capacity;
		this.rec_capacity_text.Commit();
		this.rank_text.text = string.Empty + this.rank_incremento;
		this.rank_text.Commit();
		if (this.rec_obligatorio == 1)
		{
			this.obligatorio_text.text = LoadLanguage.gettext("YES");
		}
		else
		{
			this.obligatorio_text.text = LoadLanguage.gettext("NO");
		}
		this.obligatorio_text.Commit();
	}

	/// <summary>
	/// Cycles mission type 1 to 4, wrapping 4 to 1. A non-zero unlock_nexttype follows as the type
	/// after it, so type 2 unlocks 3.
	/// </summary>
	private void change_type_map_up()
	{
		this.type_mission_id++;
		if (this.type_mission_id >= 5)
		{
			this.type_mission_id = 1;
		}
		if (this.unlock_nexttype != 0)
		{
			this.unlock_nexttype = this.type_mission_id + 1;
		}
		this.update_ui_generalparameters();
	}

	/// <summary>
	/// Steps the type down; a non-zero unlock_nexttype again follows as the type after it.
	/// </summary>
	private void change_type_map_down()
	{
		this.type_mission_id--;
		if (this.type_mission_id <= 0)
		{
			this.type_mission_id = 3;
		}
		if (this.unlock_nexttype != 0)
		{
			this.unlock_nexttype = this.type_mission_id + 1;
		}
		this.update_ui_generalparameters();
	}

	private void change_number_mission_up()
	{
		this.number_mission++;
		this.update_ui_generalparameters();
	}

	private void change_number_mission_down()
	{
		this.number_mission--;
		if (this.number_mission <= 0)
		{
			this.number_mission = 1;
		}
		this.update_ui_generalparameters();
	}

	/// <summary>
	/// Reward steps by 25 and never goes below 0.
	/// </summary>
	private void change_reward_up()
	{
		this.reward += 25;
		this.update_ui_generalparameters();
	}

	private void change_reward_down()
	{
		this.reward -= 25;
		if (this.reward <= 0)
		{
			this.reward = 0;
		}
		this.update_ui_generalparameters();
	}

	/// <summary>
	/// Recommended power is either 0 or at least 20: a step up from 0 lands on 20 instead of 5, and
	/// steps of 5 follow.
	/// </summary>
	private void change_rec_power_up()
	{
		this.rec_power += 5;
		if (this.rec_power < 20 && this.rec_power > 0)
		{
			this.rec_power = 20;
		}
		this.update_ui_generalparameters();
	}

	/// <summary>
	/// Any step that would go under 20 drops straight to 0, so 20 becomes 0.
	/// </summary>
	private void change_rec_power_down()
	{
		this.rec_power -= 5;
		if (this.rec_power < 20)
		{
			this.rec_power = 0;
		}
		this.update_ui_generalparameters();
	}

	/// <summary>
	/// Stability works the same way with 60 as the least non-zero value and steps of 0.5: 0 goes to
	/// 60 and 60 goes to 0.
	/// </summary>
	private void change_rec_stability_up()
	{
		this.rec_stability += 0.5f;
		if (this.rec_stability > 0f && this.rec_stability < 60f)
		{
			this.rec_stability = 60f;
		}
		this.update_ui_generalparameters();
	}

	private void change_rec_stability_down()
	{
		this.rec_stability -= 0.5f;
		if (this.rec_stability < 60f)
		{
			this.rec_stability = 0f;
		}
		this.update_ui_generalparameters();
	}

	/// <summary>
	/// Up lowers rec_zoom by 0.5 with a floor of 0; down raises it with no limit.
	/// </summary>
	private void change_rec_zoom_up()
	{
		this.rec_zoom -= 0.5f;
		if (this.rec_zoom < 0f)
		{
			this.rec_zoom = 0f;
		}
		this.update_ui_generalparameters();
	}

	private void change_rec_zoom_down()
	{
		this.rec_zoom += 0.5f;
		this.update_ui_generalparameters();
	}

	private void change_rec_capacity_up()
	{
		this.rec_capacity++;
		this.update_ui_generalparameters();
	}

	private void change_rec_capacity_down()
	{
		this.rec_capacity--;
		if (this.rec_capacity < 0)
		{
			this.rec_capacity = 0;
		}
		this.update_ui_generalparameters();
	}

	/// <summary>
	/// Rank increment steps by 0.05 with a floor of 0.
	/// </summary>
	private void change_rank_up()
	{
		this.rank_incremento += 0.05f;
		this.update_ui_generalparameters();
	}

	private void change_rank_down()
	{
		this.rank_incremento -= 0.05f;
		if (this.rank_incremento < 0f)
		{
			this.rank_incremento = 0f;
		}
		this.update_ui_generalparameters();
	}

	private void change_obligatorio_up()
	{
		this.rec_obligatorio = 1;
		this.update_ui_generalparameters();
	}

	private void change_obligatorio_down()
	{
		this.rec_obligatorio = 0;
		this.update_ui_generalparameters();
	}

	/// <summary>
	/// Slides the character list between ui_upper_left_ref and 70 units left of it, flipping the
	/// flag each time.
	/// </summary>
	private void show_hide_characters_list()
	{
		if (!this.ui_menu_character_replegado)
		{
			this.ui_middleleft_menu_container.transform.position = this.ui_upper_left_ref.position + new Vector3(0f, 0f, 0f);
			this.ui_menu_character_replegado = true;
		}
		else
		{
			this.ui_middleleft_menu_container.transform.position = this.ui_upper_left_ref.position + new Vector3(-70f, 0f, 0f);
			this.ui_menu_character_replegado = false;
		}
	}

	private void show_hide_general_parameters()
	{
		if (this.ui_general_parameters_visible)
		{
			this.hide_ui_general_parameters();
		}
		else
		{
			this.show_ui_general_parameters();
		}
	}

	/// <summary>
	/// Parameter panels share one slot: the open one sits at ui_downleft_menu_ref and a closed one
	/// 50 below it. Opening one switches the others off, and the weapon panel is only touched for
	/// type 4.
	/// </summary>
	private void show_ui_general_parameters()
	{
		this.ui_general_parameters_visible = true;
		this.ui_general_parameters.transform.position = this.ui_downleft_menu_ref.position + new Vector3(0f, 0f, 0f);
		this.ui_character_parameters.SetActive(false);
		this.ui_player_parameters.SetActive(false);
		if (this.type_mission_id == 4)
		{
			this.ui_arma_parameters.SetActive(false);
		}
	}

	/// <summary>
	/// Closing switches the other panels back on.
	/// </summary>
	private void hide_ui_general_parameters()
	{
		this.ui_general_parameters_visible = false;
		this.ui_general_parameters.transform.position = this.ui_downleft_menu_ref.position + new Vector3(0f, -50f, 0f);
		this.ui_character_parameters.SetActive(true);
		this.ui_player_parameters.SetActive(true);
		if (this.type_mission_id == 4)
		{
			this.ui_arma_parameters.SetActive(true);
		}
	}

	private void show_hide_ui_character_parameters()
	{
		if (this.ui_character_parameters_visible)
		{
			this.hide_ui_character_parameters();
		}
		else
		{
			this.show_ui_character_parameters();
		}
	}

	private void show_ui_character_parameters()
	{
		this.ui_character_parameters_visible = true;
		this.ui_character_parameters.transform.position = this.ui_downleft_menu_ref.position + new Vector3(0f, 0f, 0f);
		this.ui_general_parameters.SetActive(false);
		this.ui_character_parameters.SetActive(true);
		this.ui_player_parameters.SetActive(false);
		if (this.type_mission_id == 4)
		{
			this.ui_arma_parameters.SetActive(false);
		}
	}

	private void hide_ui_character_parameters()
	{
		this.ui_character_parameters_visible = false;
		this.ui_character_parameters.transform.position = this.ui_downleft_menu_ref.position + new Vector3(0f, -50f, 0f);
		this.ui_general_parameters.SetActive(true);
		this.ui_character_parameters.SetActive(true);
		this.ui_player_parameters.SetActive(true);
		if (this.type_mission_id == 4)
		{
			this.ui_arma_parameters.SetActive(true);
		}
	}

	private void show_hide_ui_player_parameters()
	{
		if (this.ui_player_parameters_visible)
		{
			this.hide_ui_player_parameters();
		}
		else
		{
			this.show_ui_player_parameters();
		}
	}

	private void show_hide_ui_arma_parameters()
	{
		if (this.ui_arma_parameters_visible)
		{
			this.hide_ui_arma_parameters();
		}
		else
		{
			this.show_ui_arma_parameters();
		}
	}

	/// <summary>
	/// The weapon panel's own open and close do not check the mission type.
	/// </summary>
	private void show_ui_arma_parameters()
	{
		this.ui_arma_parameters_visible = true;
		this.ui_arma_parameters.transform.position = this.ui_downleft_menu_ref.position + new Vector3(0f, 0f, 0f);
		this.ui_general_parameters.SetActive(false);
		this.ui_character_parameters.SetActive(false);
		this.ui_player_parameters.SetActive(false);
		this.ui_arma_parameters.SetActive(true);
	}

	private void hide_ui_arma_parameters()
	{
		this.ui_arma_parameters_visible = false;
		this.ui_arma_parameters.transform.position = this.ui_downleft_menu_ref.position + new Vector3(0f, -50f, 0f);
		this.ui_general_parameters.SetActive(true);
		this.ui_character_parameters.SetActive(true);
		this.ui_player_parameters.SetActive(true);
	}

	/// <summary>
	/// Also flies the camera to the player start and refreshes its labels.
	/// </summary>
	private void show_ui_player_parameters()
	{
		this.ui_player_parameters_visible = true;
		this.ui_player_parameters.transform.position = this.ui_downleft_menu_ref.position + new Vector3(0f, 0f, 0f);
		this.ui_general_parameters.SetActive(false);
		this.ui_character_parameters.SetActive(false);
		this.ui_player_parameters.SetActive(true);
		if (this.type_mission_id == 4)
		{
			this.ui_arma_parameters.SetActive(false);
		}
		this.moveCamToPlayer();
		this.update_ui_player_parameters();
	}

	private void hide_ui_player_parameters()
	{
		this.ui_player_parameters_visible = false;
		this.ui_player_parameters.transform.position = this.ui_downleft_menu_ref.position + new Vector3(0f, -50f, 0f);
		this.ui_general_parameters.SetActive(true);
		this.ui_character_parameters.SetActive(true);
		this.ui_player_parameters.SetActive(true);
		if (this.type_mission_id == 4)
		{
			this.ui_arma_parameters.SetActive(true);
		}
	}

	/// <summary>
	/// Writes targets, unlocks, weather, player start and helicopter values to their labels. It
	/// also rounds posOffset up to the next hundredth in place, so 1.234 becomes 1.24 and -1.234
	/// becomes -1.23; calling it changes state as well as text.
	/// </summary>
	private void update_ui_player_parameters()
	{
		this.zombies_objetive_text.text = string.Empty + this.zombies_objetive;
		this.zombies_objetive_text.Commit();
		this.humans_permitted_text.text = string.Empty + this.humans_permitted;
		this.humans_permitted_text.Commit();
		this.unlocknexttype_text.text = string.Empty + this.unlock_nexttype;
		this.unlocknexttype_text.Commit();
		this.unlocknextmap_text.text = string.Empty + this.unlock_nextmap;
		this.unlocknextmap_text.Commit();
		this.weather_text.text = this.weather;
		this.weather_text.Commit();
		this.posOffset = 0.01f * (float)Mathf.CeilToInt(this.posOffset * 100f);
		this.posOffset_text.text = string.Empty + this.posOffset;
		this.posOffset_text.Commit();
		this.Player_rotation_y_text.text = string.Empty + this.PlayerRotation.y;
		this.Player_rotation_y_text.Commit();
		this.Player_rotation_x_text.text = string.Empty + this.PlayerRotation.x;
		this.Player_rotation_x_text.Commit();
		this.Player_posID_text.text = string.Empty + this.PlayerPosId;
		this.Player_posID_text.Commit();
		this.helicopter_text.text = string.Empty + this.helicopter;
		this.helicopter_text.Commit();
		this.helicopterTime_text.text = string.Empty + this.helicopterTime + "s";
		this.helicopterTime_text.Commit();
	}

	/// <summary>
	/// Moves to the next player start, wrapping past the last to 0, and resets offset and facing
	/// for the new start before moving the camera and refreshing labels.
	/// </summary>
	private void change_posID_up()
	{
		this.PlayerPosId++;
		if (this.PlayerPosId >= this.spawnplayervalues.Length)
		{
			this.PlayerPosId = 0;
		}
		this.posOffset = 0f;
		this.update_posPlayer();
		this.moveCamToPlayer();
		this.ResetRotation();
		this.update_ui_player_parameters();
	}

	/// <summary>
	/// Same as change_posID_up in the other direction, wrapping from 0 to the last start.
	/// </summary>
	private void change_posID_down()
	{
		this.PlayerPosId--;
		if (this.PlayerPosId < 0)
		{
			this.PlayerPosId = this.spawnplayervalues.Length - 1;
		}
		this.posOffset = 0f;
		this.update_posPlayer();
		this.moveCamToPlayer();
		this.ResetRotation();
		this.update_ui_player_parameters();
	}

	/// <summary>
	/// Offset steps by 1 and update_posPlayer then clamps it to the start's limits.
	/// </summary>
	private void change_Offset_up()
	{
		this.posOffset += 1f;
		this.update_posPlayer();
		this.update_ui_player_parameters();
	}

	private void change_Offset_down()
	{
		this.posOffset -= 1f;
		this.update_posPlayer();
		this.update_ui_player_parameters();
	}

	/// <summary>
	/// Pitch and yaw step by 5 degrees; updateRotationPlayer then rounds and limits them, so
	/// stepping past a limit leaves the value at the limit.
	/// </summary>
	private void change_rotation_x_up()
	{
		this.PlayerRotation += new Vector3(5f, 0f, 0f);
		this.updateRotationPlayer();
	}

	private void change_rotation_x_down()
	{
		this.PlayerRotation -= new Vector3(5f, 0f, 0f);
		this.updateRotationPlayer();
	}

	private void change_rotation_y_up()
	{
		this.PlayerRotation += new Vector3(0f, 5f, 0f);
		this.updateRotationPlayer();
	}

	private void change_rotation_y_down()
	{
		this.PlayerRotation -= new Vector3(0f, 5f, 0f);
		this.updateRotationPlayer();
	}

	/// <summary>
	/// Rounds yaw and pitch up to a tenth of a degree, brings them into 0 to 360 with a single
	/// wrap, limits them by the current start's SpawnPlayerValues, then turns the marker and
	/// refreshes the labels. Roll is always 0.
	/// </summary>
	private void updateRotationPlayer()
	{
		float num = 0.1f * (float)Mathf.CeilToInt(this.PlayerRotation.y * 10f);
		// Without ladooPuesto the allowed yaw is a range crossing 0: values in [0, 180) are capped
		// at yaw_min and the rest raised to yaw_max. With yaw_min 60 and yaw_max 300, 90 becomes
		// 60, 200 becomes 300, and 30 and 330 stay.
		if (!this.spawnplayervalues[this.PlayerPosId].ladooPuesto)
		{
			if (num > 360f)
			{
				num -= 360f;
			}
			if (num < 0f)
			{
				num = 360f + num;
			}
			if (num >= 0f && num < 180f)
			{
				num = Mathf.Min(num, this.spawnplayervalues[this.PlayerPosId].yaw_min);
			}
			else
			{
				num = Mathf.Max(num, this.spawnplayervalues[this.PlayerPosId].yaw_max);
			}
		}
		else
		{
			// With ladooPuesto the yaw is a plain clamp between yaw_min and yaw_max.
			num = Mathf.Clamp(num, this.spawnplayervalues[this.PlayerPosId].yaw_min, this.spawnplayervalues[this.PlayerPosId].yaw_max);
		}
		// Pitch always uses the crossing-0 rule with pitch_min and pitch_max.
		float num2 = 0.1f * (float)Mathf.CeilToInt(this.PlayerRotation.x * 10f);
		if (num2 > 360f)
		{
			num2 -= 360f;
		}
		if (num2 < 0f)
		{
			num2 = 360f + num2;
		}
		if (num2 >= 0f && num2 < 180f)
		{
			num2 = Mathf.Min(num2, this.spawnplayervalues[this.PlayerPosId].pitch_min);
		}
		else
		{
			num2 = Mathf.Max(num2, this.spawnplayervalues[this.PlayerPosId].pitch_max);
		}
		this.PlayerRotation = new Vector3(num2, num, 0f);
		this.boxPlayerEditor.eulerAngles = this.PlayerRotation;
		this.update_ui_player_parameters();
	}

	/// <summary>
	/// Shows the weapon name from WeaponsManager.arma_name at arma_cedida_id and the four levels.
	/// </summary>
	private void update_ui_arma_parameters()
	{
		this.arma_text.text = WeaponsManager.arma_name[this.arma_cedida_id];
		this.arma_text.Commit();
		this.power_text.text = string.Empty + this.power_status_arma_cedida;
		this.power_text.Commit();
		this.stability_text.text = string.Empty + this.stability_status_arma_cedida;
		this.stability_text.Commit();
		this.zoom_text.text = string.Empty + this.zoom_status_arma_cedida;
		this.zoom_text.Commit();
		this.capacity_text.text = string.Empty + this.capacity_status_arma_cedida;
		this.capacity_text.Commit();
	}

	/// <summary>
	/// Moves to the next id in WeaponsManager.id_arma, wrapping from the last to the first; an id
	/// not in the list gives IndexOf −1, so the first id is chosen.
	/// </summary>
	private void change_arma_cedida()
	{
		int num = WeaponsManager.id_arma.IndexOf(this.arma_cedida_id);
		num = ((num >= WeaponsManager.id_arma.Count - 1) ? 0 : (num + 1));
		this.arma_cedida_id = WeaponsManager.id_arma[num];
		this.update_ui_arma_parameters();
	}

	/// <summary>
	/// Each weapon level cycles 1 → 2 → 3 → 4 → 1 going up and the reverse going down; 0 steps up
	/// to 1 and down to 4.
	/// </summary>
	private void change_status_power_up()
	{
		this.power_status_arma_cedida++;
		if (this.power_status_arma_cedida >= 5)
		{
			this.power_status_arma_cedida = 1;
		}
		this.update_ui_arma_parameters();
	}

	private void change_status_power_down()
	{
		this.power_status_arma_cedida--;
		if (this.power_status_arma_cedida <= 0)
		{
			this.power_status_arma_cedida = 4;
		}
		this.update_ui_arma_parameters();
	}

	private void change_status_stability_up()
	{
		this.stability_status_arma_cedida++;
		if (this.stability_status_arma_cedida >= 5)
		{
			this.stability_status_arma_cedida = 1;
		}
		this.update_ui_arma_parameters();
	}

	private void change_status_stability_down()
	{
		this.stability_status_arma_cedida--;
		if (this.stability_status_arma_cedida <= 0)
		{
			this.stability_status_arma_cedida = 4;
		}
		this.update_ui_arma_parameters();
	}

	private void change_status_zoom_up()
	{
		this.zoom_status_arma_cedida++;
		if (this.zoom_status_arma_cedida >= 5)
		{
			this.zoom_status_arma_cedida = 1;
		}
		this.update_ui_arma_parameters();
	}

	private void change_status_zoom_down()
	{
		this.zoom_status_arma_cedida--;
		if (this.zoom_status_arma_cedida <= 0)
		{
			this.zoom_status_arma_cedida = 4;
		}
		this.update_ui_arma_parameters();
	}

	private void change_status_capacity_up()
	{
		this.capacity_status_arma_cedida++;
		if (this.capacity_status_arma_cedida >= 5)
		{
			this.capacity_status_arma_cedida = 1;
		}
		this.update_ui_arma_parameters();
	}

	private void change_status_capacity_down()
	{
		this.capacity_status_arma_cedida--;
		if (this.capacity_status_arma_cedida <= 0)
		{
			this.capacity_status_arma_cedida = 4;
		}
		this.update_ui_arma_parameters();
	}

	/// <summary>
	/// Faces the player marker at the middle of the allowed yaw range that crosses 0. The range is
	/// yaw_min + (360 − yaw_max) wide and its centre is yaw_min minus half that, wrapped into 0 to
	/// 360 and rounded up to a tenth. With yaw_min 30 and yaw_max 270 the width is 120 and the
	/// centre −30, so 330. Pitch and roll are 0.
	/// </summary>
	private void ResetRotation()
	{
		float num = this.spawnplayervalues[this.PlayerPosId].yaw_min + (360f - this.spawnplayervalues[this.PlayerPosId].yaw_max);
		float num2 = this.spawnplayervalues[this.PlayerPosId].yaw_min - num * 0.5f;
		if (num2 < 0f)
		{
			num2 = 360f + num2;
		}
		num2 = 0.1f * (float)Mathf.CeilToInt(num2 * 10f);
		this.boxPlayerEditor.eulerAngles = new Vector3(0f, num2, 0f);
		// PlayerRotation is read back from the transform as Unity reports it.
		this.PlayerRotation = this.boxPlayerEditor.eulerAngles;
	}

	/// <summary>
	/// Flies the editor camera to the marker, 40 units further back along Z for start 0.
	/// </summary>
	private void moveCamToPlayer()
	{
		if (this.PlayerPosId == 0)
		{
			this.CamEditorTBPan.FlyTo(this.boxPlayerEditor.position + new Vector3(0f, 0f, -40f));
		}
		else
		{
			this.CamEditorTBPan.FlyTo(this.boxPlayerEditor.position);
		}
	}

	/// <summary>
	/// Puts the marker on the current start and applies posOffset along X when the start has a
	/// non-zero offsetX_max, otherwise along Z. The offset is rounded up to a tenth, the resulting
	/// coordinate is clamped to the start's min and max as world values, and posOffset becomes the
	/// shift that survived. Example: start x 10, limits 5 and 12, offset 4 gives x 14, clamped to
	/// 12, so posOffset 2.
	/// </summary>
	private void update_posPlayer()
	{
		this.boxPlayerEditor.transform.position = this.spawnplayervalues[this.PlayerPosId].transform.position;
		this.posOffset = 0.1f * (float)Mathf.CeilToInt(this.posOffset * 10f);
		float num = 0f;
		if (this.spawnplayervalues[this.PlayerPosId].offsetX_max != 0f)
		{
			num = this.boxPlayerEditor.transform.position.x + this.posOffset;
			num = Mathf.Max(this.spawnplayervalues[this.PlayerPosId].offsetX_min, num);
			num = Mathf.Min(this.spawnplayervalues[this.PlayerPosId].offsetX_max, num);
			this.posOffset = num - this.boxPlayerEditor.transform.position.x;
			this.boxPlayerEditor.transform.position += new Vector3(this.posOffset, 0f, 0f);
		}
		else
		{
			num = this.boxPlayerEditor.transform.position.z + this.posOffset;
			num = Mathf.Max(this.spawnplayervalues[this.PlayerPosId].offsetZ_min, num);
			num = Mathf.Min(this.spawnplayervalues[this.PlayerPosId].offsetZ_max, num);
			this.posOffset = num - this.boxPlayerEditor.transform.position.z;
			this.boxPlayerEditor.transform.position += new Vector3(0f, 0f, this.posOffset);
		}
	}

	/// <summary>
	/// Each press adds one to helicopter; change_helicopter_no resets it to 0.
	/// </summary>
	private void change_helicopter_yes()
	{
		this.helicopter++;
		this.update_ui_player_parameters();
	}

	private void change_helicopter_no()
	{
		this.helicopter = 0;
		this.update_ui_player_parameters();
	}

	/// <summary>
	/// Helicopter time grows by 10 up to 40, then by 5: 0, 10, 20, 30, 40, 45, 50 and on.
	/// </summary>
	private void change_helicopter_time_add()
	{
		if (this.helicopterTime < 40)
		{
			this.helicopterTime += 10;
		}
		else
		{
			this.helicopterTime += 5;
		}
		this.update_ui_player_parameters();
	}

	private void change_helicopter_time_no()
	{
		this.helicopterTime = 0;
		this.update_ui_player_parameters();
	}

	/// <summary>
	/// From 0 the first press gives 1, then 2, 3, 4 and back to 2.
	/// </summary>
	private void change_unlonextmode_yes()
	{
		this.unlock_nexttype++;
		if (this.unlock_nexttype >= 5)
		{
			this.unlock_nexttype = 2;
		}
		this.update_ui_player_parameters();
	}

	private void change_unlonextmode_no()
	{
		this.unlock_nexttype = 0;
		this.update_ui_player_parameters();
	}

	/// <summary>
	/// From 0 the first press gives 1, then 2, 3 and back to 2.
	/// </summary>
	private void change_unlocknextmap_yes()
	{
		this.unlock_nextmap++;
		if (this.unlock_nextmap >= 4)
		{
			this.unlock_nextmap = 2;
		}
		this.update_ui_player_parameters();
	}

	private void change_unlocknextmap_no()
	{
		this.unlock_nextmap = 0;
		this.update_ui_player_parameters();
	}

	/// <summary>
	/// Cycles sunny → night → rain → sunny; any other value, such as the starting "default",
	/// becomes sunny. The shared LoadMission.weather is updated before change_lightmap is called.
	/// </summary>
	private void change_weather()
	{
		if (this.weather == "sunny")
		{
			this.weather = "night";
		}
		else if (this.weather == "night")
		{
			this.weather = "rain";
		}
		else if (this.weather == "rain")
		{
			this.weather = "sunny";
		}
		else
		{
			this.weather = "sunny";
		}
		LoadMission.weather = this.weather;
		this.mycreatemutantes.change_lightmap();
		this.update_ui_player_parameters();
	}

	/// <summary>
	/// Target changes go through update_zombies_objetive_and_humans with false, so going above the
	/// zombie count clamps back and going to 0 jumps to the count.
	/// </summary>
	private void change_zombiesobjetive_up()
	{
		this.zombies_objetive++;
		this.update_zombies_objetive_and_humans(false);
	}

	private void change_zombiesobjetive_down()
	{
		this.zombies_objetive--;
		this.update_zombies_objetive_and_humans(false);
	}

	/// <summary>
	/// The human-death allowance is kept between 1 and the number of humans, or 0 with none.
	/// </summary>
	private void change_human_permitted_up()
	{
		this.humans_permitted++;
		this.update_zombies_objetive_and_humans(false);
	}

	private void change_human_permitted_down()
	{
		this.humans_permitted--;
		this.update_zombies_objetive_and_humans(false);
	}

	private void create_secretbox()
	{
	}

	private void delete_secretbox()
	{
	}

	/// <summary>
	/// Path length per non-human person in the last opened file, filled by create_zombies_times.
	/// </summary>
	public List<float> zombies_distances_objetivo;

	/// <summary>
	/// Estimated time per non-human person, in the same order as zombies_distances_objetivo.
	/// </summary>
	public List<float> zombies_tiempo_objetivo;

	/// <summary>
	/// Steps recorded in status, e.g. inicio after a reset, esperandonuevozombie while idle, and
	/// nuevozombie, puntoinicial and otrospuntos as path points are tapped.
	/// </summary>
	public enum type_status
	{

		inicio,

		nuevamision,

		esperandonuevozombie,

		nuevozombie,

		puntoinicial,

		otrospuntos,

		panel_general_abierto,

		panel_player_abierto,

		guardando_mision,

		guardando_zombie,

		zombie_actualizado,

		zombie_seleccionado,

		zombie_eliminado
	}
}
