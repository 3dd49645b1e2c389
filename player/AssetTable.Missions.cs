// The player's table: missions, the mission scenes and their modes.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class AssetTable
{
	static readonly Dictionary<string, Action> MissionScenes = new Dictionary<string, Action>
	{
		["missions"] = MissionParts.Missions,
		["room"] = MissionParts.Room,
		["room2"] = MissionParts.Room,
		["roomTrialCrossBow"] = MissionParts.TrialRoom,
		// the special zombies' gallery: the zombie shown, browsed either way, and back to the map
		["ZombieRoom"] = () => SceneBuilder.Build<ZombieScene>(z =>
		{
			z.BlackMaterial = new Material();
			MissionParts.Button(z.gameObject, "btn_next", "button_nextzombie");
			MissionParts.Button(z.gameObject, "btn_previous", "button_previouszombie");
			MissionParts.Button(z.gameObject, "btn_back", "button_back");
		}),
	};

	static readonly Dictionary<string, Func<GameObject>> MissionPrefabs = MissionParts.Characters(new Dictionary<string, Func<GameObject>>
	{
		["Prefabs/PlayerAndCamerasPrefab"] = MissionParts.Player,
		["Prefabs/character01v2"] = MissionParts.Character,
		["Prefabs/character07"] = MissionParts.Character,
		["Prefabs/ui_resultado"] = MissionParts.Results,
		["Prefabs/ui_pause"] = () => SceneBuilder.Build<ControlPause>(p =>
		{
			MissionParts.Unset(p, "uicamera");
			p.uiuppermenu_prefab = MissionParts.UpperMenu();
			MissionParts.Button(p.gameObject, "btn_reanudar", "reanudar");
			MissionParts.Button(p.gameObject, "btn_menuprincipal", "menuprincipal");
			MissionParts.Sensitivity().transform.SetParent(p.transform, false);
		}).gameObject,
		// the first run's fly-over of map 2, over its mission room
		["Prefabs/SCENEPREVIEW2"] = () => SceneBuilder.Build<SCENEPREVIEW>().gameObject,
		["Prefabs/UI_LOADING_SCENE"] = () => SceneBuilder.Build<ui_loading_scene>().gameObject,
		["Prefabs/ui_box_aceptarmision"] = () => SceneBuilder.Build<ui_box_aceptarmision>(b =>
		{
			MissionParts.Button(b.gameObject, "btn_accept", "press_accept");
			MissionParts.Button(b.gameObject, "btn_close", "press_close");
			MissionParts.Button(b.gameObject, "btn_store", "press_gotoweaponstore");
		}).gameObject,
		["Prefabs/ui_box_sms"] = () => SceneBuilder.Build<ui_box_sms>(b =>
		{
			MissionParts.Button(b.gameObject, "btn_close", "press_close");
			MissionParts.Button(b.gameObject, "btn_improve", "press_gotoweaponimprove");
			MissionParts.Button(b.gameObject, "btn_store", "press_gotoweaponstore");
		}).gameObject,
		["Prefabs/ui_notes"] = MissionParts.Notes,
	});

	static class MissionParts
	{
		// the special zombies' bodies (ids 21..38), built as the others
		public static Dictionary<string, Func<GameObject>> Characters(Dictionary<string, Func<GameObject>> table)
		{
			for (int id = 21; id <= 38; id++) table["Prefabs/characterSp" + id] = Character;
			return table;
		}

		// the missions map of a region: a tile for each type of mission, play, back, the notes and the
		// zombies' gallery
		public static void Missions()
		{
			SceneBuilder.Build<HeartsControl>(MoreEnergy);
			MissionControl control = SceneBuilder.Build<MissionControl>(m =>
			{
				foreach (GameObject icon in new[] { m.icon_power, m.icon_stability, m.icon_zoom, m.icon_capacity }) icon.SetActive(false);
				m.heartscontrol = null;
			});
			for (int type = 1; type <= 4; type++)
			{
				int t = type;
				GameObject tile = SceneBuilder.Build("btn_mission_" + t, typeof(btn_missionbox));
				btn_missionbox box = tile.GetComponent<btn_missionbox>();
				box.type_mission = t;
				box.change_sprite_zombie = t == 2;
				Button(tile, null, "select_mission", control.gameObject);
			}
			Button(control.gameObject, "btn_play", "play");
			Button(control.gameObject, "btn_back", "atras");
			Button(control.gameObject, "btn_zombieroom", "go_zombieroom");
			ModeParts.MissionsScreen();
			Button(GameObject.Find("UI/button_NOTES"), null, "show_notes", control.gameObject);
		}

		// the "more energy" box (shown out of hearts), hidden, and its close
		static void MoreEnergy(HeartsControl h)
		{
			h.btn_more_energy.SetActive(false);
			Button(h.btn_more_energy, "btn_close_energy", "hide_more_energy", h.gameObject);
		}

		// the notes viewer that the missions screen's notes button opens: browse and close
		public static GameObject Notes()
		{
			notes n = SceneBuilder.Build<notes>();
			n.gameObject.name = "ui_notes";
			Button(n.btn_left, null, "previous_note", n.gameObject);
			Button(n.btn_right, null, "next_note", n.gameObject);
			Button(n.gameObject, "btn_close", "close");
			return n.gameObject;
		}

		// the sensitivity bar of the pause menu: ten steps lit up to the chosen one, more and less
		public static GameObject Sensitivity()
		{
			ui_sensiblidad_desp s = SceneBuilder.Build<ui_sensiblidad_desp>();
			for (int i = 0; i < 10; i++)
			{
				var step = new GameObject("step" + i);
				step.transform.SetParent(s.sensibilidad_container, false);
				step.AddComponent<MeshRenderer>();
			}
			Button(s.gameObject, "btn_mas", "aumenta_sensibilidad", s.gameObject);
			Button(s.gameObject, "btn_menos", "reduce_sensiblidad", s.gameObject);
			return s.gameObject;
		}

		// a mission's scene: the route points, the sniper's spawn and the controller that builds the
		// mission from LoadMission (the player and cameras come from their prefab)
		public static void Room() { Room(Briefing()); }

		// the weapon trial (region 2's daily mission 21 with the lent crossbow): its own briefing, and
		// the trial's end panel (no code of the game opens it: the scene holds it, its button to main)
		public static void TrialRoom()
		{
			Room(Engine.BuildAsset(() => SceneBuilder.Build<TrailCrossBeforeLevelCtrl>(b =>
			{
				Unset(b, "autofire", "CameraPlayer", "CameraUI");
				b.BrokenScreen.SetActive(false);
				b.recordvideo_ON.SetActive(false);
				Button(b.button_start.gameObject, null, "startGame", b.gameObject);
				FlyOver(b.cameraZombie);
			}).gameObject));
			Button(SceneBuilder.Build<TrialFinalUI>().gameObject, "btn_trial_main", "go_to_main_menu");
		}

		static void Room(GameObject briefing)
		{
			var spawns = new GameObject("spawns");
			Vector3[] points = {
				new Vector3(0, 0, 40), new Vector3(0, 0, 0), new Vector3(-10, 0, 15), new Vector3(-20, 0, 30), new Vector3(-30, 0, 20),
				new Vector3(10, 0, 15), new Vector3(20, 0, 30), new Vector3(30, 0, 20), new Vector3(-5, 0, 45), new Vector3(5, 0, 45) };
			// the level editor reads a spawn's index from its name; the example levels (ServerMaps) and
			// the editor's tutorial use spawns up to 261: a grid behind the first ten
			for (int i = 0; i < 262; i++)
			{
				var point = new GameObject(i.ToString());
				point.transform.SetParent(spawns.transform, false);
				point.transform.position = i < points.Length ? points[i] : new Vector3((i % 20) * 4f - 40f, 0f, (i / 20) * 4f + 50f);
			}
			// the sniper's places: in front of the route points (sliding along x), on either side (along z)
			// and two more in front, as many as the level editor's example levels use
			var spawnsPlayer = new GameObject("SpawnsPlayer");
			Vector3[] places = { new Vector3(0, 3, -30), new Vector3(-40, 3, 15), new Vector3(40, 3, 15), new Vector3(-20, 6, -25), new Vector3(20, 6, -25) };
			for (int i = 0; i < places.Length; i++)
			{
				bool front = i == 0 || i > 2;
				var spawn = new GameObject("spawnplayer" + i);
				spawn.transform.SetParent(spawnsPlayer.transform, false);
				spawn.transform.position = places[i];
				SpawnPlayerValues values = spawn.AddComponent<SpawnPlayerValues>();
				// the aim's arcs: yaw 60 either side of ahead (through 0), or clamped around the side; pitch 30 up or down
				values.pitch_min = 30f;
				values.pitch_max = 330f;
				if (front) { values.offsetX_min = -5f; values.offsetX_max = 10f; values.yaw_min = 60f; values.yaw_max = 300f; }
				else
				{
					values.offsetZ_min = -5f; values.offsetZ_max = 5f; values.invertX = i == 1 ? 1f : -1f;
					values.ladooPuesto = true; values.yaw_min = i == 1 ? 30f : 210f; values.yaw_max = i == 1 ? 150f : 330f;
				}
			}

			// the sniper's rig is the scene's in the modes with a sniper (the human modes find it by name;
			// the trailer's and the preview's warnings look through its camera): a zombie round has none,
			// and the editors tap through their own camera
			bool sniperless = DeadHunter.MODE_MULTIPLAYER && DeadHunter.MODE_MULTIPLAYER_ISZOMBIE || DeadHunter.MODE_LEVEL_EDITOR || DeadHunter.MODE_LEVEL_LOCAL_EDITOR;
			AutoFireCS sniper = sniperless ? null : Player().GetComponent<AutoFireCS>();
			AudioSource music = SceneBuilder.Build("music", typeof(AudioSource)).GetComponent<AudioSource>();
			AudioSource ambient = SceneBuilder.Build("ambientfx", typeof(AudioSource)).GetComponent<AudioSource>();
			SceneBuilder.Build<createmutantes>(c =>
			{
				Unset(c, "autofirecs", "CameraGUIinicial", "CameraBlackPrefab", "camara_ui_initial_action_prefab", "camara_ui_initial_action_obj",
					"warnings_template", "warning_orientation", "warning_dog_template", "dog_warning_orientation", "boxhelp_prefab", "myaudio", "ambientfxsounds");
				c.autofirecs = sniper;
				c.CameraGUIinicial = briefing;
				c.CameraBlackPrefab = Engine.BuildAsset(() => new GameObject("CameraBlack"));
				c.warnings_template = Warning("warning");
				c.warning_orientation = Warning("warning_orientation");
				c.warning_dog_template = Warning("dog_warning");
				c.dog_warning_orientation = Warning("dog_warning_orientation");
				c.myaudio = music;
				c.ambientfxsounds = ambient;
				c.clips_normal = new[] { new AudioClip() };
				c.clips_action = new[] { new AudioClip() };
				c.clips_mistery = new[] { new AudioClip() };
				// one lighting for each weather: sunny, night, rain
				c.updateLightMap = true;
				c.lightmaptexture = new[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
				c.lightprobes = new[] { new LightProbes(), new LightProbes(), new LightProbes() };
				c.lightBGMaterial = new Material();
				c.lightBGColor = new[] { Color.white, Color.gray, Color.gray };
				c.lightSkyMaterial = new Material();
				c.lightSkytexture = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
				c.rain.AddComponent<ParticleSystem>();
				c.rain.SetActive(false);
				SceneBuilder.Add<HelicopterController>(c.HelicopterMaster);
				EditorParts.HelicopterPaths(c.HelicopterMaster.GetComponent<HelicopterController>());
				c.HelicopterMaster.SetActive(false);
				c.CarControllerMaster.SetActive(false);
				ModeParts.Room(c);
			});
		}

		// the briefing's zombie camera: its fly-over to a zombie of the mission
		static void FlyOver(GameObject cameraZombie)
		{
			ZombieCamPath z = SceneBuilder.Add<ZombieCamPath>(cameraZombie);
			Unset(z, "mycreatemutantes");
			z.cameranimator.bezier = z.camerapath;
			z.cameranimator.playOnStart = false;
			z.cameranimator.animationTarget = Child<Camera>(z.gameObject, "ZombieCamera").transform;
		}

		// the briefing before a mission starts (its start button begins the round)
		static GameObject Briefing()
		{
			return Engine.BuildAsset(() => SceneBuilder.Build<UIGameInitialControl>(b =>
			{
				Unset(b, "autofire", "CameraPlayer", "CameraUI");
				b.BrokenScreen.SetActive(false);
				Button(b.button_start.gameObject, null, "startGame", b.gameObject);
				FlyOver(b.cameraZombie);
			}).gameObject);
		}

		static GameObject Warning(string name)
		{
			return Engine.BuildAsset(() =>
			{
				GameObject go = SceneBuilder.Build<warning>().gameObject;
				go.name = name;
				go.AddComponent<MeshRenderer>();
				return go;
			});
		}

		// the sniper: the turning rig with the player camera, the game's UI camera, the buttons
		// (fire, zoom, reload, swap, pause) and the finger-drag aim
		public static GameObject Player()
		{
			AutoFireCS fire = SceneBuilder.Build<AutoFireCS>(a =>
			{
				a.gameObject.name = "PlayerAndCamerasPrefab";
				Unset(a, "mytransform");
				a.camaraplayer.gameObject.name = "CameraPlayer";
				a.camaraplayer.gameObject.tag = "MainCamera";
				a.camaraplayer.transform.SetParent(a.player, false);
				a.camaraUI.gameObject.name = "CameraGUI";
				a.camaraUI.orthographic = true;
				// held to fire (an automatic weapon keeps firing until released)
				Button(a.btn_fire, null, null, a.gameObject);
				a.btn_fire.GetComponent<tk2dUIItem>().SendMessageOnDownMethodName = "fire";
				a.btn_fire.GetComponent<tk2dUIItem>().SendMessageOnReleaseMethodName = "fire_release";
				Button(a.btn_zoom, null, "zoom", a.gameObject);
				Button(a.btn_recargarmanual, null, "recargar", a.gameObject);
				Button(a.btn_cambiarweapon, null, "cambiar_arma", a.gameObject);
				Button(a.btn_pausa, null, "pause", a.gameObject);
				var fingers = new GameObject("FingerManager");
				fingers.transform.SetParent(a.transform, false);
				fingers.AddComponent<FingerMotionDetector>();
				fingers.AddComponent<FingerManager>().myautofire = a;
				ModeParts.Player(a);
				// the Facebook prompt of the mission (asks for free dogs; pauses until closed), closed
				DHFacebookInGame fb = SceneBuilder.Build<DHFacebookInGame>(f => Button(f.bnt_close, null, "close", f.gameObject));
				fb.transform.SetParent(a.transform, false);
				fb.gameObject.SetActive(false);
			});
			return fire.gameObject;
		}

		// a person of a mission (human or zombie, as createmutantes sets it): body parts with colliders
		// by zone (1 head, 2 arms, 3 trunk, 4 legs), the health bar and the bite trigger
		public static GameObject Character()
		{
			var go = new GameObject("character");
			go.SetActive(false);
			Animator animator = go.AddComponent<Animator>();
			ModeParts.Controller(animator);
			// a human bitten (not a zombie) plays its bitten scream
			animator.triggerStatesIf.Add(new[] { "mordido", "iszombie", "false", "human_mordido" });
			go.AddComponent<AudioSource>();
			PersonControl2 pc = go.AddComponent<PersonControl2>();
			Transform Part(string name, float x, float y, Vector3 size, int zone)
			{
				ZombieBodyParameter part = BodyPart<ZombieBodyParameter>(go, name, x, y, size);
				part.zone_body = zone;
				return part.transform;
			}
			pc.cuello = Part("cuello", 0f, 1.65f, new Vector3(0.3f, 0.3f, 0.3f), 1);
			pc.pecho = Part("pecho", 0f, 1.3f, new Vector3(0.45f, 0.4f, 0.3f), 3);
			pc.centro = Part("centro", 0f, 0.95f, new Vector3(0.4f, 0.3f, 0.3f), 3);
			pc.hombro1 = Part("hombro1", -0.3f, 1.4f, new Vector3(0.15f, 0.25f, 0.15f), 2);
			pc.hombro2 = Part("hombro2", 0.3f, 1.4f, new Vector3(0.15f, 0.25f, 0.15f), 2);
			pc.brazo1 = Part("brazo1", -0.35f, 1.1f, new Vector3(0.12f, 0.3f, 0.12f), 2);
			pc.brazo2 = Part("brazo2", 0.35f, 1.1f, new Vector3(0.12f, 0.3f, 0.12f), 2);
			pc.cadera1 = Part("cadera1", -0.12f, 0.7f, new Vector3(0.18f, 0.3f, 0.18f), 4);
			pc.cadera2 = Part("cadera2", 0.12f, 0.7f, new Vector3(0.18f, 0.3f, 0.18f), 4);
			pc.pierna1 = Part("pierna1", -0.12f, 0.3f, new Vector3(0.15f, 0.5f, 0.15f), 4);
			pc.pierna2 = Part("pierna2", 0.12f, 0.3f, new Vector3(0.15f, 0.5f, 0.15f), 4);
			pc.bodyrenderer = Child<SkinnedMeshRenderer>(go, "body");
			pc.meshrenderer = (SkinnedMeshRenderer)pc.bodyrenderer;
			pc.progressBar = Child<tk2dUIProgressBar>(go, "progressBar");
			pc.bloodbiter = new GameObject("bloodbiter");
			pc.bloodbiter.transform.SetParent(go.transform, false);
			pc.DecalMaterial = new Material();
			pc.human_maintextures = new Texture[10];
			pc.zombie_maintextures = new Texture[10];
			for (int i = 0; i < 10; i++) { pc.human_maintextures[i] = new Texture2D(1, 1); pc.zombie_maintextures[i] = new Texture2D(1, 1); }
			triggerdetectperson trigger = Child<triggerdetectperson>(go, "trigger");
			SphereCollider sphere = trigger.gameObject.AddComponent<SphereCollider>();
			sphere.isTrigger = true;
			sphere.radius = 0.6f;
			trigger.personcontrol = pc;
			trigger.positionref = pc.centro;
			// the whole person on the persons' layer (8), as the tutorial looks for one; shots pass triggers
			var person = new GameObject("person");
			person.transform.SetParent(go.transform, false);
			person.layer = 8;
			BoxCollider volume = person.AddComponent<BoxCollider>();
			volume.isTrigger = true;
			volume.center = new Vector3(0f, 1f, 0f);
			volume.size = new Vector3(0.8f, 2f, 0.8f);
			return go;
		}

		// a part of a character's body: a box on the characters' layer (13), where a shot lands
		public static T BodyPart<T>(GameObject body, string name, float x, float y, Vector3 size) where T : Component
		{
			var part = new GameObject(name);
			part.transform.SetParent(body.transform, false);
			part.transform.localPosition = new Vector3(x, y, 0f);
			part.AddComponent<BoxCollider>().size = size;
			T component = part.AddComponent<T>();
			part.layer = 13;
			return component;
		}

		static T Child<T>(GameObject parent, string name) where T : Component
		{
			var child = new GameObject(name);
			child.transform.SetParent(parent.transform, false);
			return child.AddComponent<T>();
		}

		// the results after a mission, over the upper menu (coins, gold, rank, hearts)
		public static GameObject Results()
		{
			return SceneBuilder.Build<ui_resultado>(r =>
			{
				Unset(r, "mymoneycontrol", "heartscontrol");
				r.uiuppermenu_prefab = UpperMenu();
				r.ui_arma_cedida_prefab = Engine.BuildAsset(() => SceneBuilder.Build<ui_box_arma>().gameObject);
				foreach (GameObject panel in new[] { r.uiFINAL, r.ui_resultado_perfect, r.ui_resultado_localmission, r.ui_doble_coins, r.secretbox_obj,
					r.popupObj, r.blackBack, r.ui_result_main_icon_ok, r.ui_result_main_icon_nook, r.promo_doblecoins_obj }) panel.SetActive(false);
				// the pack offers (the double-coins pack, the region's weapons pack) open the store on its packs
				Button(r.promo_doblecoins_obj, null, "go_double_pack", r.gameObject);
				Button(r.ui_weaponspack, null, "go_double_pack", r.gameObject);
				// the weapons pack's offer names the region's pack and holds the power pack's buy and replay
				StoreParts.FinalPack().transform.SetParent(r.ui_weaponspack.transform, false);
				DHStoreKit_PowerPack powerPack = StoreParts.PowerPack();
				powerPack.transform.SetParent(r.ui_weaponspack.transform, false);
				Button(powerPack.gameObject, "btn_buy_powerpack", "purchase_pack", powerPack.gameObject);
				Button(powerPack.gameObject, "btn_replay_powerpack", "reiniciar_partida", powerPack.gameObject);
				// the ways on: the weapon shop, improving the weapon; the double-coins video of a won
				// mission; the x5 popup's video and close
				Button(r.uiFINAL, "btn_weapon_shop", "go_to_weapon_shop", r.gameObject);
				Button(r.uiFINAL, "btn_improve_weapon", "go_to_improve_weapon", r.gameObject);
				Button(r.extra_premio_obj, null, "go_video_reward", r.gameObject);
				Button(r.popupObj, "btn_video_x5", "watchVideoX5", r.gameObject);
				Button(r.popupObj, "btn_close_x5", "HideX5PopUp", r.gameObject);
				// the offers on a replay (power-ups; the mission's recommended weapon), closed: no script of
				// the game opens them (ui_resultado only counts the replays for the first)
				Popup<ui_offer_powerups>(r.gameObject, "btn_shop", "show_shop", "btn_iap", "show_iap", "btn_no", "rechazar_oferta");
				// the power-ups the player holds, shown on the offer (the store updates them after a purchase)
				foreach (string power in new[] { "spankys", "hollow_bullets", "missiles", "dogs", "radarcells" })
				{
					ui_consumibles counter = SceneBuilder.Build<ui_consumibles>(c => c.activawarningifzero = true);
					counter.gameObject.name = "consumibles_" + power;
					counter.GetType().GetField(power).SetValue(counter, true);
					counter.transform.SetParent(r.transform.Find("ui_offer_powerups"), false);
				}
				Popup<ui_offer_weapon>(r.gameObject, "btn_viewsale", "press_viewsale", "btn_nothanks", "press_nothanks");
				Button(r.btn_reiniciar.gameObject, null, "reiniciar", r.gameObject);
				Button(r.btn_siguiente.gameObject, null, "go_to_main_menu", r.gameObject);
			}).gameObject;
		}

		static void Popup<T>(GameObject parent, params string[] buttons) where T : Component
		{
			T popup = SceneBuilder.Build<T>();
			popup.transform.SetParent(parent.transform, false);
			for (int i = 0; i < buttons.Length; i += 2) Button(popup.gameObject, buttons[i], buttons[i + 1], popup.gameObject);
			popup.gameObject.SetActive(false);
		}

		public static GameObject UpperMenu()
		{
			return Engine.BuildAsset(() =>
			{
				var menu = new GameObject("UIUpperMenu");
				SceneBuilder.Build("moneycontrol", typeof(tk2dTextMesh), typeof(moneycontrol)).transform.SetParent(menu.transform, false);
				SceneBuilder.Build("goldcontrol", typeof(tk2dTextMesh), typeof(goldcontrol)).transform.SetParent(menu.transform, false);
				SceneBuilder.Build<HeartsControl>(MoreEnergy).transform.SetParent(menu.transform, false);
				SceneBuilder.Build<rankcontrol>(k => k.panel_levelup_template = NextRankBox()).transform.SetParent(menu.transform, false);
				return menu;
			});
		}

		// the next-rank box: the hearts of the new rank, ok (its buttons point at the rank control) and
		// the video for gold (sent to the box itself)
		static GameObject NextRankBox()
		{
			return Engine.BuildAsset(() =>
			{
				GameObject box = SceneBuilder.Build("ui_box_nextrank", typeof(tk2dAssignTargetToButton), typeof(ui_box_nextrankscript), typeof(ui_box_nexrank_Events));
				Button(box, "btn_ok", "hide_nivel");
				return box;
			});
		}

		// a tk2d button on (a child named name of) holder that sends method to target (holder's root by default)
		public static void Button(GameObject holder, string name, string method, GameObject target = null)
		{
			GameObject button = holder;
			if (name != null)
			{
				button = new GameObject(name);
				button.transform.SetParent(holder.transform, false);
			}
			tk2dUIItem item = button.AddComponent<tk2dUIItem>();
			item.sendMessageTarget = target ?? holder.transform.root.gameObject;
			item.SendMessageOnClickMethodName = method ?? "";
		}

		// references the scene leaves unset (filled ones are dropped with their objects)
		public static void Unset(Component c, params string[] fields)
		{
			foreach (string name in fields)
			{
				FieldInfo f = c.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				UnityEngine.Object value = f.GetValue(c) as UnityEngine.Object;
				if (value is Component part) UnityEngine.Object.DestroyImmediate(part.gameObject);
				else if (value is GameObject go) UnityEngine.Object.DestroyImmediate(go);
				f.SetValue(c, null);
			}
		}
	}
}
