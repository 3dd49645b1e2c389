using UnityEngine;
using System.Collections;

/// <summary>
/// The sniper: placed on the mission's player spawn (a child of "SpawnsPlayer"), aims by dragging
/// (FingerManager adds the finger's motion to posX/posY, consumed each frame within the spawn's yaw
/// and pitch limits), zooms through the scope and fires the selected weapon: a ray from the player
/// camera through the crosshair (the screen centre) hits body parts (ZombieBodyParameter) of the
/// persons or a secret box. Kills and headshots are counted in DeadHunter; the mission is won when
/// the objective zombies are dead and lost when a human is shot or too many are bitten. final opens
/// the results. isfiring, set by pop-ups and tutorials, holds the aim and the trigger.
/// </summary>
public class AutoFireCS : MonoBehaviour {

	public delegate void EndGameHandler();
	public event EndGameHandler OnEndGame;

	//jugador y camaras
	public Transform player;
	public Transform mytransform;
	public Camera camaraplayer;
	public Camera camaraUI;
	public GameObject camara_mordido;
	public Vector3 playerPOS;
	public Vector3 look_position;
	public Vector3 lastzombiemordiendo_pos;
	public SpawnPlayerValues[] spawnplayervalues = new SpawnPlayerValues[0];
	public int spawnID;
	public LayerMask HitLayers = -1;

	//estado
	public bool isfiring;
	public bool endgame;
	public bool is_scroll_zooming;
	public float posX;
	public float posY;
	public float move_sensibilidad = 3f;
	public bool freezeMovingOnPlay;
	public bool open_question_powerups;
	public bool login_to_fb_opened;
	public int bullets;
	public bool isreloading;

	//power ups permitidos
	public bool allow_swap_weapon = true;
	public bool allow_spankys = true;
	public bool allow_hollows = true;
	public bool allow_dogs = true;
	public bool allow_radar = true;
	public int spankys;
	public int bullets_hollow;
	public int radarcells;
	public int dogs;
	public int missiles;
	//power ups: the radar on the GUI camera and the freeze tint over the view
	public RadarControl radar;
	public fxfreezeloop fxfreeze;
	int hollow_loaded;
	bool spanky_on;
	bool radar_on;

	//ui
	public GameObject gui_mirilla;
	public Renderer gui_zoom_mirilla;
	public tk2dUIProgressBar scrollzoombar;
	public GameObject weapon_models;
	public GameObject zombies_uipanel_obj;
	public tk2dTextMesh zombies_text;
	public tk2dTextMesh bullets_text;
	public GameObject btn_pausa;
	public GameObject btn_cambiarweapon;
	public GameObject btn_fire;
	public GameObject btn_zoom;
	public GameObject btn_recargarmanual;
	public GameObject ui_aceptar_powerup;
	public GameObject ui_comprar_mas;
	public CriticalHitUI criticalhit_ui;

	createmutantes mycreatemutantes;
	float normal_fov = 60f;
	float next_fire_time;
	bool finalizado;
	int bullets_primaria = -1;
	int bullets_secundaria = -1;

	void Awake () {
		// the transform that aims: the "player" child when the prefab has one
		if (player == null) player = transform;
		mytransform = player;
		move_sensibilidad = SaveLoadData.loadFloat("move_sensibilidad", DeadHunter.move_sensibilidad_default);
		if (camaraplayer) normal_fov = camaraplayer.fieldOfView;
		if (gui_zoom_mirilla) gui_zoom_mirilla.enabled = false;
		if (ui_aceptar_powerup) ui_aceptar_powerup.SetActive(false);
		if (ui_comprar_mas) ui_comprar_mas.SetActive(false);
		if (camara_mordido) camara_mordido.SetActive(false);
		DeadHunter.iszoom = false;
	}

	void Start () {
		mycreatemutantes = FindObjectOfType<createmutantes>();
		if (radar) radar.gameObject.SetActive(false);
		if (fxfreeze) fxfreeze.gameObject.SetActive(false);
		// The spawn's values come from the scene's "SpawnsPlayer" children, picked by the mission.
		GameObject spawnsplayer = GameObject.Find("SpawnsPlayer");
		if (spawnsplayer) {
			spawnplayervalues = spawnsplayer.GetComponentsInChildren<SpawnPlayerValues>();
			spawnID = Mathf.Clamp(LoadMission.SpawnPlayerID, 0, Mathf.Max(0, spawnplayervalues.Length - 1));
		}
		if (spawnplayervalues.Length == 0) spawnplayervalues = new SpawnPlayerValues[] { gameObject.AddComponent<SpawnPlayerValues>() };
		SpawnPlayerValues spawn = spawnplayervalues[spawnID];
		if (spawn.transform != transform) {
			Vector3 offset = spawn.offsetX_max != 0f ? new Vector3(LoadMission.initialposXoffset, 0, 0) : new Vector3(0, 0, LoadMission.initialposXoffset);
			player.position = spawn.transform.position + offset;
		}
		player.eulerAngles = LoadMission.initialrotation;
		playerPOS = Vector3.zero;
		load_weapon();
		update_powers_from_secretbox();
		update_zombies_panel();
	}

	void load_weapon () {
		if (!WeaponsManager.weapons_loaded) WeaponsManager.Load_armas();
		DeadHunter.es_arma_cedida = LoadMission.armamento_especifico;
		if (LoadMission.armamento_especifico) {
			WeaponsManager.update_parameters_arma_cedida();
		} else {
			if (WeaponsManager.id_arma_selected < 0) WeaponsManager.id_arma_selected = WeaponsManager.id_arma_primaria;
			WeaponsManager.update_parameters_selected();
		}
		bullets = WeaponsManager.selected_actual_capacity;
		update_bullets_text();
	}

	/// <summary>
	/// Starts the round (after the briefing or the cutscene): the zombies and humans set off.
	/// </summary>
	public void startgame () {
		endgame = false;
		isfiring = false;
		if (mycreatemutantes == null) mycreatemutantes = FindObjectOfType<createmutantes>();
		if (mycreatemutantes && DeadHunter.status_game != 2) {
			mycreatemutantes.activarZombies();
			mycreatemutantes.activarinitialhelps();
		}
		DeadHunter.status_game = 2;
		Metricas.played_tiempo_inicial = Time.time;
		// After the first run's cutscene (once it has given the buttons back) the tutorial's first
		// step teaches aim, zoom and fire.
		if (DeadHunter.MODE_CUTSCENE && !DeadHunter.MODE_BONUS && DeadHunter.tutorial_status != 99) Invoke("start_tutorial", 0.5f);
	}

	void start_tutorial () {
		if (endgame || FindObjectOfType<ModeTutorial>() != null) return;
		GameObject tutorial = (GameObject)Instantiate(Resources.Load("Prefabs/MODE_TUTORIAL"));
		tutorial.name = "MODE_TUTORIAL";
		tutorial.GetComponent<ModeTutorial>().ActivarTutorialGame(1);
	}

	void Update () {
		if (endgame || isfiring || DeadHunter.status_game != 2) {
			posX = 0; posY = 0;
			return;
		}
		if (posX != 0f || posY != 0f) {
			// Zoomed in, the drag turns the aim less, in proportion to the field of view.
			float factor = move_sensibilidad * 0.02f * (camaraplayer ? camaraplayer.fieldOfView / normal_fov : 1f);
			Vector3 euler = player.localEulerAngles;
			float yaw = euler.y + posX * factor * DeadHunter.ejes;
			float pitch = euler.x - posY * factor;
			posX = 0; posY = 0;
			player.localEulerAngles = new Vector3(limit(pitch, spawnplayervalues[spawnID].pitch_min, spawnplayervalues[spawnID].pitch_max, false), limit(yaw, spawnplayervalues[spawnID].yaw_min, spawnplayervalues[spawnID].yaw_max, spawnplayervalues[spawnID].ladooPuesto), 0f);
		}
		look_position = player.position + player.forward * 50f;
	}

	// Angles wrap into 0..360. With a full range (0..360) nothing is limited; with ladooPuesto the
	// angle is clamped to min..max, otherwise the allowed arc runs from max through 0 to min.
	float limit (float angle, float min, float max, bool direct) {
		angle = Mathf.Repeat(angle, 360f);
		if (min <= 0f && max >= 360f) return angle;
		if (direct) return Mathf.Clamp(angle, min, max);
		if (angle < 180f) return Mathf.Min(angle, min);
		return Mathf.Max(angle, max);
	}

	//BOTONES
	void fire () {
		if (endgame || isfiring || isreloading || DeadHunter.status_game != 2 || Time.time < next_fire_time) return;
		CancelInvoke("disparar");
		disparar();
		float next = WeaponsManager.time_next_fire[WeaponsManager.id_arma_selected];
		if (WeaponsManager.selected_actual_automatic == 1) InvokeRepeating("disparar", next, next);
	}

	void fire_release () {
		CancelInvoke("disparar");
	}

	/// <summary>
	/// One shot of the selected weapon through the crosshair.
	/// </summary>
	void disparar () {
		if (endgame || isfiring || isreloading || DeadHunter.status_game != 2) { CancelInvoke("disparar"); return; }
		if (bullets <= 0) { CancelInvoke("disparar"); action_recarga(); return; }
		int id = WeaponsManager.id_arma_selected;
		next_fire_time = Time.time + WeaponsManager.time_next_fire[id];
		bullets--;
		DeadHunter.disparos++;
		update_bullets_text();

		Ray ray = camaraplayer.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f));
		// The missile kit (weapon 5) fires a saved missile: its blast counts what it reaches.
		if (id == 5) {
			if (missiles <= 0) { bullets++; if (ui_comprar_mas) ui_comprar_mas.SetActive(true); return; }
			SaveLoadData.saveInt("missiles", --missiles, false);
			RaycastHit ground;
			Vector3 at = Physics.Raycast(ray, out ground, 10000f, HitLayers) ? ground.point : ray.GetPoint(100f);
			Instantiate(Resources.Load("Prefabs/misil"), at, Quaternion.identity);
			return;
		}
		// The characters' detection triggers are not hit; the first solid collider takes the shot.
		foreach (RaycastHit hit in Physics.RaycastAll(ray, 10000f, HitLayers)) {
			if (hit.collider.isTrigger) continue;
			impacto(hit, ray.direction);
			break;
		}
		if (hollow_loaded > 0) hollow_loaded--;
		if (bullets <= 0) {
			CancelInvoke("disparar");
			Invoke("action_recarga", 0.3f);
		}
	}

	void impacto (RaycastHit hit, Vector3 direction) {
		int id = WeaponsManager.id_arma_selected;
		Vector3 fuerza = direction * WeaponsManager.forceShoot[id];
		boxhelp box = hit.collider.GetComponentInParent<boxhelp>();
		if (box) {
			box.oldstatus = DeadHunter.status_game;
			box.desactivarCaja(fuerza, hit.point, bullets <= 0);
			return;
		}
		bonusbox crate = hit.collider.GetComponentInParent<bonusbox>();
		if (crate) {
			crate.activarCaja(fuerza, hit.point);
			return;
		}
		// A shot car sets off its alarm.
		car_control car = hit.collider.GetComponentInParent<car_control>();
		if (car) {
			car.activa_alarma();
			return;
		}
		PersonControl2 pc = hit.collider.GetComponentInParent<PersonControl2>();
		if (pc == null || pc.isdead) return;
		ZombieBodyParameter part = hit.collider.GetComponent<ZombieBodyParameter>();
		float multiplier = part ? part.damage_multiplier : 0.5f;
		int zone = part ? part.zone_body : 3;

		if (pc.ishuman) {
			DeadHunter.has_disparado_humano = true;
			pc.activaBody(WeaponsManager.selected_actual_power, multiplier, fuerza, hit.transform, hit.point, zone);
			final(false);
			return;
		}

		// A critical hit doubles the damage; the chance is the weapon's rate.
		float damage = WeaponsManager.selected_actual_power;
		if (hollow_loaded > 0) damage *= 1.5f;
		DeadHunter.CriticalHit = Random.value < WeaponsManager.criticalhit_rate[id];
		if (DeadHunter.CriticalHit) {
			damage *= 2f;
			if (criticalhit_ui && criticalhit_ui.ui) criticalhit_ui.show();
		}
		pc.activaBody(damage, multiplier, fuerza, hit.transform, hit.point, zone);
		if (pc.isdead) {
			DeadHunter.zombies_died++;
			if (zone == 1) DeadHunter.headshots++;
			DeadHunter.zombies_objetivo = Mathf.Min(DeadHunter.zombies_objetivo + 1, LoadMission.mission_zombies_objetive);
			Metricas.estadisticas_saveIntIncremental("zombies_killed", 1);
			SaveLoadData.saveIntIncremental("zombies_killed", 1);
			alerta_panel_zombies();
			if (DeadHunter.zombies_objetivo >= LoadMission.mission_zombies_objetive && !endgame) {
				endgame = true;
				CancelInvoke("disparar");
				final(true);
			}
		}
	}

	public void action_recarga () {
		if (isreloading || bullets >= WeaponsManager.selected_actual_capacity) return;
		isreloading = true;
		Invoke("fin_recarga", WeaponsManager.time_next_recarga[WeaponsManager.id_arma_selected]);
	}

	void fin_recarga () {
		isreloading = false;
		hollow_loaded = 0;
		bullets = WeaponsManager.selected_actual_capacity;
		update_bullets_text();
	}

	void recargar () {
		action_recarga();
	}

	void zoom () {
		if (endgame || isfiring) return;
		StartCoroutine("cambiazoom");
	}

	/// <summary>
	/// Toggles the scope: the camera's field of view moves to the weapon's zoom (or back) over
	/// ten frames, and the scope overlay shows while zoomed.
	/// </summary>
	IEnumerator cambiazoom () {
		DeadHunter.iszoom = !DeadHunter.iszoom;
		if (gui_zoom_mirilla) gui_zoom_mirilla.enabled = DeadHunter.iszoom;
		if (gui_mirilla) gui_mirilla.SetActive(!DeadHunter.iszoom);
		float target = DeadHunter.iszoom ? Mathf.Min(normal_fov, WeaponsManager.selected_actual_zoom) : normal_fov;
		if (scrollzoombar) scrollzoombar.Value = DeadHunter.iszoom ? 1f : 0f;
		if (camaraplayer == null) yield break;
		float start = camaraplayer.fieldOfView;
		for (int i = 1; i <= 10; i++) {
			camaraplayer.fieldOfView = Mathf.Lerp(start, target, i / 10f);
			yield return null;
		}
	}

	/// <summary>
	/// Swaps between the primary and the secondary weapon; each keeps the bullets it had.
	/// </summary>
	void cambiar_arma () {
		if (!allow_swap_weapon || endgame || isfiring || LoadMission.armamento_especifico) return;
		CancelInvoke("disparar");
		CancelInvoke("fin_recarga");
		isreloading = false;
		bool primaria = WeaponsManager.id_arma_selected == WeaponsManager.id_arma_primaria;
		if (primaria) bullets_primaria = bullets; else bullets_secundaria = bullets;
		WeaponsManager.id_arma_selected = primaria ? WeaponsManager.id_arma_secundaria : WeaponsManager.id_arma_primaria;
		WeaponsManager.update_parameters_selected();
		int kept = primaria ? bullets_secundaria : bullets_primaria;
		bullets = kept >= 0 ? kept : WeaponsManager.selected_actual_capacity;
		if (DeadHunter.iszoom && camaraplayer) camaraplayer.fieldOfView = Mathf.Min(normal_fov, WeaponsManager.selected_actual_zoom);
		update_bullets_text();
	}

	void mover_izquierda () { mover(-0.5f); }
	void mover_derecha () { mover(0.5f); }

	// The player slides along x when the spawn allows an x offset, else along z.
	void mover (float step) {
		if (freezeMovingOnPlay || endgame) return;
		SpawnPlayerValues spawn = spawnplayervalues[spawnID];
		bool alongx = spawn.offsetX_max != 0f;
		float min = alongx ? spawn.offsetX_min : spawn.offsetZ_min;
		float max = alongx ? spawn.offsetX_max : spawn.offsetZ_max;
		float actual = Mathf.Clamp(playerPOS.x + step * spawn.invertX, min, max);
		player.position += (alongx ? Vector3.right : Vector3.forward) * (actual - playerPOS.x);
		playerPOS.x = actual;
	}

	void pause () {
		if (endgame || FindObjectOfType<ControlPause>() != null) return;
		Instantiate(Resources.Load("Prefabs/ui_pause"));
	}

	void no_activate_powerup () {
		open_question_powerups = false;
		if (ui_aceptar_powerup) ui_aceptar_powerup.SetActive(false);
		if (ui_comprar_mas) ui_comprar_mas.SetActive(false);
		DeadHunter.is_ui_window_opened = false;
	}

	/// <summary>
	/// Re-reads the saved power-up counts (after a secret box, the Facebook dogs or a purchase) and
	/// shows their buttons.
	/// </summary>
	public void update_powers_from_secretbox () {
		spankys = SaveLoadData.loadInt("spankys", 0);
		bullets_hollow = SaveLoadData.loadInt("bullets_hollow", 0);
		radarcells = SaveLoadData.loadInt("radarcells", 0);
		dogs = SaveLoadData.loadInt("dogs_received", 0);
		missiles = SaveLoadData.loadInt("missiles", 0);
	}

	// POWER UPS (the buttons of btn_extras): each spends one saved charge; without one the offer to
	// buy more shows.
	bool power_ready (bool allowed, int count) {
		if (!allowed || endgame || DeadHunter.status_game != 2) return false;
		if (mycreatemutantes == null) mycreatemutantes = FindObjectOfType<createmutantes>();
		if (count > 0) return true;
		if (ui_comprar_mas) ui_comprar_mas.SetActive(true);
		return false;
	}

	// The helper dog runs from below the sniper to the zombie nearest to eat a human and bites it.
	void action_dog () {
		if (!power_ready(allow_dogs, dogs)) return;
		PersonControl2 zombie = mycreatemutantes.zombieMasPeligrosoParaPerro();
		if (zombie == null) return;
		SaveLoadData.saveInt("dogs_received", --dogs, false);
		Metricas.played_dogs_consumidos++;
		Vector3 start = new Vector3(player.position.x, zombie.transform.position.y, player.position.z);
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefabs/dog"), start, Quaternion.identity);
		dogControl dog = go.GetComponent<dogControl>();
		dog.targetOfthePerson = zombie.transform;
		dog.isActive = true;
		mycreatemutantes.dogstr.Add(go.transform);
		mycreatemutantes.dogs_controls.Add(dog);
		mycreatemutantes.create_dog_warning();
	}

	// Slow motion for tiempo_para_consumibles seconds: the persons, the scene and the rain slowed.
	void action_spanky () {
		if (spanky_on || !power_ready(allow_spankys, spankys)) return;
		SaveLoadData.saveInt("spankys", --spankys, false);
		Metricas.played_spankys_consumidos++;
		spanky_on = true;
		mycreatemutantes.UpdateSpeedAllanimations(true);
		mycreatemutantes.activarSpankyMatZombies();
		mycreatemutantes.freeze_rain();
		if (fxfreeze) {
			fxfreeze.gameObject.SetActive(true);
			fxfreeze.SendMessage("activafreeze");
		}
		Invoke("end_spanky", DeadHunter.tiempo_para_consumibles);
	}

	void end_spanky () {
		spanky_on = false;
		mycreatemutantes.UpdateSpeedAllanimations(false);
		mycreatemutantes.desactivarSpankyMatZombies();
		mycreatemutantes.UNfreeze_rain();
	}

	// A magazine of hollow points: half as many again as the weapon holds, each hit half as strong again.
	void action_hollow () {
		if (!power_ready(allow_hollows, bullets_hollow)) return;
		SaveLoadData.saveInt("bullets_hollow", --bullets_hollow, false);
		Metricas.played_bulletshollows_consumidos++;
		CancelInvoke("fin_recarga");
		isreloading = false;
		bullets = Mathf.CeilToInt(WeaponsManager.selected_actual_capacity * 1.5f);
		hollow_loaded = bullets;
		update_bullets_text();
	}

	// The radar shows the persons and the boxes on the map and outlines the persons.
	void action_radar () {
		if (radar_on || !power_ready(allow_radar, radarcells)) return;
		SaveLoadData.saveInt("radarcells", --radarcells, false);
		Metricas.played_radar_consumidos++;
		radar_on = true;
		if (radar) {
			radar.gameObject.SetActive(true);
			radar.activarRadar();
		}
		mycreatemutantes.activarRadarMatPersons();
		Invoke("end_radar", DeadHunter.tiempo_para_consumibles);
	}

	void end_radar () {
		radar_on = false;
		if (radar) {
			radar.desactivarRadar();
			radar.gameObject.SetActive(false);
		}
		mycreatemutantes.desactivarRadarMatPersons();
	}

	public void add_dogs_from_fb () {
		update_powers_from_secretbox();
	}

	/// <summary>
	/// A bitten human rose as a zombie: it is one more to kill.
	/// </summary>
	public void add_zombie_panels_zombies () {
		LoadMission.mission_zombies_objetive++;
		update_zombies_panel();
	}

	public void alerta_panel_zombies () {
		update_zombies_panel();
		if (zombies_uipanel_obj && zombies_uipanel_obj.activeInHierarchy) iTween.ScaleFrom(zombies_uipanel_obj, iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.3f));
	}

	void update_zombies_panel () {
		if (zombies_text == null) return;
		zombies_text.text = DeadHunter.zombies_objetivo + "/" + LoadMission.mission_zombies_objetive;
		zombies_text.Commit();
	}

	void update_bullets_text () {
		if (bullets_text == null) return;
		bullets_text.text = bullets + string.Empty;
		bullets_text.Commit();
	}

	/// <summary>
	/// A zombie reached a human: past the deaths the mission permits, it is lost.
	/// </summary>
	public void humano_atacado () {
		DeadHunter.humanos_alcanzados++;
		if (DeadHunter.humanos_alcanzados >= LoadMission.human_died_permitted && !endgame) final(false);
	}

	public void activarCamMordido (Vector3 position) {
		if (camara_mordido == null || endgame) return;
		camara_mordido.SetActive(true);
		camara_mordido.transform.position = position;
		camara_mordido.transform.LookAt(lastzombiemordiendo_pos);
		CancelInvoke("desactivarCamMordido");
		Invoke("desactivarCamMordido", 3f);
	}

	void desactivarCamMordido () {
		if (camara_mordido) camara_mordido.SetActive(false);
	}

	public void desactivaButtonsTutorial () {
		set_buttons(false);
	}

	public void ReactivaButtonsTutorial () {
		set_buttons(true);
	}

	void set_buttons (bool active) {
		foreach (GameObject b in new GameObject[] { btn_fire, btn_zoom, btn_recargarmanual, btn_cambiarweapon, btn_pausa })
			if (b) b.SetActive(active);
		if (gui_mirilla) gui_mirilla.SetActive(active);
	}

	public void end_cutscene_02 () {
		ReactivaButtonsTutorial();
		if (zombies_uipanel_obj) zombies_uipanel_obj.SetActive(true);
		if (weapon_models) weapon_models.SetActive(true);
	}

	/// <summary>
	/// Ends the mission once, won or lost. A win counts the surviving humans and unlocks the next
	/// mission (and the region it opens); the results open two seconds later (the bonus round and
	/// the trailer have none).
	/// </summary>
	public void final (bool completed) {
		if (finalizado) return;
		finalizado = true;
		endgame = true;
		CancelInvoke("disparar");
		DeadHunter.iscompleted = completed;
		if (DeadHunter.iszoom) StartCoroutine("cambiazoom");
		if (mycreatemutantes == null) mycreatemutantes = FindObjectOfType<createmutantes>();
		if (completed) {
			DeadHunter.safehumans = 0;
			if (mycreatemutantes)
				foreach (PersonControl2 h in mycreatemutantes.humanPersonControl)
					if (h && !h.isdead && h.ishuman) DeadHunter.safehumans++;
			if (!DeadHunter.MODE_CUTSCENE && !DeadHunter.MODE_BONUS && !DeadHunter.MODE_LEVEL_TEST && !DeadHunter.MODE_TEST_LOCALMISSION)
				unlock_next();
		}
		if (mycreatemutantes) mycreatemutantes.findejuego();
		set_buttons(false);
		if (OnEndGame != null) OnEndGame();
		if (!DeadHunter.MODE_BONUS && !DeadHunter.MODE_TRAILER) Invoke("show_results", 2f);
	}

	// Only the newest unlocked mission of its type opens the next one; a replayed older one does not.
	void unlock_next () {
		DeadHunter.nivel_id_completado = LoadMission.number_mission;
		SaveMissions.checkpath();
		int type = LoadMission.mission_type;
		LoadMission.busca_misiones_existentes(LoadMission.mission_map);
		LoadMission.mission_type = type;
		int[] unblocked = { 0, LoadMission.last_mission_1_unblocked, LoadMission.last_mission_2_unblocked, LoadMission.last_mission_3_unblocked, LoadMission.last_mission_4_unblocked };
		if (type < 1 || type > 4 || unblocked[type] != LoadMission.number_mission) return;
		LoadMission.unlock_next_mission();
		if (LoadMission.unblock_next_map != 0) {
			SaveLoadData.saveInt("region_unlocked_" + LoadMission.unblock_next_map, 1);
			SaveLoadData.saveInt("new_region_unblocked", LoadMission.unblock_next_map);
		}
		SaveLoadData.saveInt("last_map_selected", LoadMission.mission_map);
	}

	void show_results () {
		DeadHunter.status_game = 1;
		Instantiate(Resources.Load("Prefabs/ui_resultado"));
	}
}
