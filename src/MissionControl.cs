using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The missions screen of a region: one tile (btn_missionbox) for each mission type the region has
/// (story days, superzombie days, special missions, daily weapon missions), each on the newest
/// mission of that type the player has unlocked. Choosing a tile selects its type; play checks the
/// selected weapon against the mission's recommended stats (a not-recommended weapon asks first
/// through ui_box_aceptarmision; an obligatory one sends to improve it through ui_box_sms), spends a
/// heart and loads the mission's scene through the loading screen. atras goes back to the main menu;
/// the notes button opens the notes viewer, and the gallery button the special zombies' gallery.
/// </summary>
public class MissionControl : MonoBehaviour {

	public List<GameObject> ui_NOT_recomended = new List<GameObject>();
	public int no_recomended_values;

	//iconos de los requisitos no cumplidos (plantillas)
	public GameObject icon_power;
	public GameObject icon_stability;
	public GameObject icon_zoom;
	public GameObject icon_capacity;

	public tk2dTextMesh region_title;
	public HeartsControl heartscontrol;
	public int mapa_seleccionado = 1;

	List<btn_missionbox> tiles = new List<btn_missionbox>();

	void Start () {
		DeadHunter.ultima_pantalla_visitada = "Missions Screen";
		DeadHunter.is_ui_window_opened = false;
		if (heartscontrol == null) heartscontrol = FindObjectOfType<HeartsControl>();
		heartscontrol.presstoplay = false;
		if (!WeaponsManager.weapons_loaded) {
			WeaponsManager.Load_armas();
			WeaponsManager.id_arma_primaria = SaveLoadData.loadInt("id_arma_primaria", 0);
			WeaponsManager.id_arma_secundaria = SaveLoadData.loadInt("id_arma_secundaria", 1);
			WeaponsManager.id_arma_selected = SaveLoadData.loadInt("id_arma_selected", 0);
		}
		SaveMissions.checkpath();
		LoadMission.check_available_regions();
		LoadMission.load_regions_names();
		tiles.AddRange(FindObjectsOfType<btn_missionbox>());
		tiles.Sort((a, b) => a.type_mission.CompareTo(b.type_mission));
		int mapa = SaveLoadData.loadInt("last_map_selected", 1);
		select_map(LoadMission.available_regions.Contains(mapa) ? mapa : 1);
	}

	/// <summary>
	/// Shows a region's tiles; a type without missions in the region has no tile.
	/// </summary>
	public void select_map (int mapa) {
		mapa_seleccionado = mapa;
		LoadMission.busca_misiones_existentes(mapa);
		LoadMission.mission_map = mapa;
		if (LoadMission.maps_titles != null && mapa - 1 < LoadMission.maps_titles.Count) LoadMission.actual_map_title = LoadMission.maps_titles[mapa - 1];
		if (region_title) {
			region_title.text = LoadMission.actual_map_title;
			region_title.Commit();
		}
		update_tiles();
		check_recomended();
	}

	void update_tiles () {
		foreach (btn_missionbox tile in tiles) {
			List<int> ids = ids_of(tile.type_mission);
			tile.gameObject.SetActive(ids.Count > 0);
			if (ids.Count == 0) continue;
			int last = last_unblocked(tile.type_mission);
			tile.number_region = mapa_seleccionado;
			tile.number_total_missions = ids.Count;
			tile.button_blocked = last == 0;
			tile.button_selected = tile.type_mission == LoadMission.last_type_mission_selected;
			// A superzombie tile shows the special zombie of its mission, counted among the type's missions.
			tile.number_mission = tile.change_sprite_zombie ? Mathf.Max(1, ids.IndexOf(last) + 1) : last;
			tile.update_button();
		}
	}

	static List<int> ids_of (int type) {
		List<int> ids = null;
		switch (type) {
		case 1: ids = LoadMission.ids_type_mission_1; break;
		case 2: ids = LoadMission.ids_type_mission_2; break;
		case 3: ids = LoadMission.ids_type_mission_3; break;
		case 4: ids = LoadMission.ids_type_mission_4; break;
		}
		return ids ?? new List<int>();
	}

	static int last_unblocked (int type) {
		switch (type) {
		case 1: return LoadMission.last_mission_1_unblocked;
		case 2: return LoadMission.last_mission_2_unblocked;
		case 3: return LoadMission.last_mission_3_unblocked;
		case 4: return LoadMission.last_mission_4_unblocked;
		}
		return 0;
	}

	/// <summary>
	/// A tile's button: selects its type (a blocked tile, or a daily mission not yet available,
	/// takes no choice).
	/// </summary>
	void select_mission (Component item) {
		btn_missionbox tile = item ? item.GetComponent<btn_missionbox>() : null;
		if (tile == null || tile.button_blocked || DeadHunter.is_ui_window_opened) return;
		if (tile.type_mission == 4 && !tile.couldplay) return;
		LoadMission.last_type_mission_selected = tile.type_mission;
		SaveLoadData.saveInt("last_type_mission_selected" + mapa_seleccionado, tile.type_mission);
		update_tiles();
		check_recomended();
	}

	/// <summary>
	/// Loads the selected mission and lists what the selected weapon lacks of its recommended power,
	/// stability, zoom and capacity (a recommendation of 0 asks nothing).
	/// </summary>
	public void check_recomended () {
		int type = LoadMission.last_type_mission_selected;
		LoadMission.carga_mision("", mapa_seleccionado, type, last_unblocked(type));
		ui_NOT_recomended.Clear();
		if (WeaponsManager.id_arma_selected < 0) WeaponsManager.id_arma_selected = WeaponsManager.id_arma_primaria;
		WeaponsManager.update_parameters_selected();
		if (LoadMission.mission_recomended_power != 0 && WeaponsManager.selected_actual_power < LoadMission.mission_recomended_power)
			ui_NOT_recomended.Add(icon_power);
		float stability = 100 - Mathf.CeilToInt(100 * (WeaponsManager.selected_actual_stability / DeadHunter.stability_max_value));
		if (LoadMission.mission_recomended_stability != 0 && stability < LoadMission.mission_recomended_stability)
			ui_NOT_recomended.Add(icon_stability);
		if (LoadMission.mission_recomended_zoom != 0 && WeaponsManager.selected_actual_zoom > LoadMission.mission_recomended_zoom)
			ui_NOT_recomended.Add(icon_zoom);
		if (LoadMission.mission_recomended_capacity != 0 && WeaponsManager.selected_actual_capacity < LoadMission.mission_recomended_capacity)
			ui_NOT_recomended.Add(icon_capacity);
		no_recomended_values = ui_NOT_recomended.Count;
		DeadHunter.not_recomended_requeriments_weapon = no_recomended_values;
	}

	/// <summary>
	/// Plays the selected mission: one heart, then its scene through the loading screen.
	/// </summary>
	public void play () {
		if (heartscontrol.presstoplay) return;
		if (no_recomended_values > 0) {
			string box = LoadMission.mission_recomended_obligatorio == 1 ? "Prefabs/ui_box_sms" : "Prefabs/ui_box_aceptarmision";
			Instantiate(Resources.Load(box));
			return;
		}
		if (heartscontrol.actual_hearts <= 0) {
			heartscontrol.show_more_energy();
			return;
		}
		heartscontrol.presstoplay = true;
		heartscontrol.delete_heart();
		// a daily mission is played once a day: its flag is cleared and the play count kept, as the story does
		if (LoadMission.last_type_mission_selected == 4 && SaveLoadData.loadInt("couldplay_daily_" + mapa_seleccionado, 0) != 0) {
			SaveLoadData.saveInt("couldplay_daily_" + mapa_seleccionado, 0);
			SaveLoadData.saveInt("last_partidasjugadas_" + mapa_seleccionado, SaveLoadData.loadInt("partidasjugadas_" + mapa_seleccionado, 0));
		}
		LoadMission.last_map_played = mapa_seleccionado;
		SaveLoadData.saveInt("last_map_selected", mapa_seleccionado);
		string scene = string.IsNullOrEmpty(LoadMission.scenename) ? "room" : LoadMission.scenename;
		ui_loading_scene loader = FindObjectOfType<ui_loading_scene>();
		if (loader == null) loader = (Instantiate(Resources.Load("Prefabs/UI_LOADING_SCENE")) as GameObject).GetComponent<ui_loading_scene>();
		loader.LoadScene(scene);
	}

	void atras () {
		if (DeadHunter.is_ui_window_opened) return;
		Application.LoadLevel("main");
	}

	// the notes button: the notes viewer, an open window until its close
	void show_notes () {
		if (DeadHunter.is_ui_window_opened) return;
		DeadHunter.is_ui_window_opened = true;
		Instantiate(Resources.Load("Prefabs/ui_notes"));
	}

	// the special zombies' gallery (it shows the superzombie tile's zombie and comes back here)
	void go_zombieroom () {
		if (DeadHunter.is_ui_window_opened) return;
		Application.LoadLevel("ZombieRoom");
	}
}
