// The player's table: the mission modes (bonus, cutscene, trailer, tutorial), the power-ups and "be a zombie".
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class AssetTable
{
	static readonly Dictionary<string, Action> ModeScenes = new Dictionary<string, Action>
	{
	};

	static readonly Dictionary<string, Func<GameObject>> ModePrefabs = new Dictionary<string, Func<GameObject>>
	{
		["Prefabs/MODEINTRO"] = ModeParts.Intro,
		["Prefabs/MODEBONUS"] = ModeParts.Bonus,
		["Prefabs/MODETRAILER"] = () => SceneBuilder.Build<MODETRAILER>(t => t.finalscreen_material = new Material()).gameObject,
		["Prefabs/MODE_TUTORIAL"] = ModeParts.Tutorial,
		["Prefabs/dog"] = ModeParts.Dog,
		["Prefabs/misil"] = ModeParts.Missile,
		["Prefabs/beZombie"] = ModeParts.Zombie,
		["Prefabs/beZombieDetectorHuman"] = ModeParts.HumanDetector,
		["Prefabs/beZombieBooster"] = () => ModeParts.Booster(b => b.booster_speed = true),
		["Prefabs/beZombieBoosterLife"] = () => ModeParts.Booster(b => b.booster_life = true),
		["Prefabs/beZombieBoosterTime"] = () => ModeParts.Booster(b => b.booster_time = true),
		["Prefabs/beZombieMap1"] = ModeParts.ZombieMap,
		["Prefabs/beZombieMap2"] = () => new GameObject("beZombieMap2"),
		["Prefabs/UIFinalGameBeZombie"] = ModeParts.ZombieResults,
	};

	static class ModeParts
	{
		static T Child<T>(GameObject parent, string name) where T : Component
		{
			var child = new GameObject(name);
			child.transform.SetParent(parent.transform, false);
			return child.AddComponent<T>();
		}

		static GameObject[] Hidden(GameObject parent, string name, int count)
		{
			var all = new GameObject[count];
			for (int i = 0; i < count; i++)
			{
				all[i] = new GameObject(name + i);
				all[i].transform.SetParent(parent.transform, false);
				all[i].SetActive(false);
			}
			return all;
		}

		// The sniper's GUI camera as the tutorial finds it (CameraGUI/btn_fire, btn_pause, btn_swap, ...),
		// the power-up buttons (btn_extras), the radar and the freeze tint. Called by the player prefab.
		public static void Player(AutoFireCS a)
		{
			Transform gui = a.camaraUI.transform;
			GameObject Wrap(string name, GameObject inner)
			{
				var holder = new GameObject(name);
				holder.transform.SetParent(gui, false);
				if (inner) inner.transform.SetParent(holder.transform, false);
				return holder;
			}
			foreach (GameObject go in new[] { a.btn_fire, a.btn_zoom, a.gui_mirilla, a.radar.gameObject, a.fxfreeze.gameObject }) go.transform.SetParent(gui, false);
			Wrap("btn_pause", a.btn_pausa);
			GameObject swap = Wrap("btn_swap", a.btn_cambiarweapon);
			GameObject slider = Wrap("btn_slider", a.scrollzoombar.gameObject);
			GameObject bullets = Wrap("ui_panelbalas", a.bullets_text.gameObject);
			Wrap("ui_rightup", a.zombies_uipanel_obj);
			MissionParts.Button(Wrap("btn_left", null), null, "mover_izquierda", a.gameObject);
			MissionParts.Button(Wrap("btn_right", null), null, "mover_derecha", a.gameObject);
			GameObject extras = Wrap("btn_extras", null);
			MissionParts.Button(extras, "btn_slowmotion", "action_spanky", a.gameObject);
			MissionParts.Button(extras, "btn_bullethollow", "action_hollow", a.gameObject);
			MissionParts.Button(extras, "btn_dogs", "action_dog", a.gameObject);
			MissionParts.Button(extras, "btn_radar", "action_radar", a.gameObject);
			// pinned to the screen's edges, or where the layout saved in options (<name>_x, _y) puts them
			foreach ((GameObject control, AlignPos edge) in new[] { (a.btn_fire, AlignPos.DownRight), (swap, AlignPos.DownRight), (bullets, AlignPos.DownRight),
				(a.btn_zoom, AlignPos.DownLeft), (extras, AlignPos.DownCenter), (slider, AlignPos.MiddleRight) })
			{
				AdjustPos pin = control.AddComponent<AdjustPos>();
				pin.UINamePos = control.name;
				pin.CameraUI = a.camaraUI;
				pin.align = edge;
			}
			a.ui_comprar_mas.SetActive(false);
			a.fxfreeze.mymaterial = new Material();
			RadarControl r = a.radar;
			// the marks (zombies red, humans green, boxes yellow) glow white every few seconds
			foreach ((GameObject mark, Color color) in new[] { (r.zombie_mark_template, Color.red), (r.human_mark_template, Color.green), (r.caja_mark_template, Color.yellow) })
			{
				mark.AddComponent<tk2dSprite>();
				tk2dRadar blink = mark.AddComponent<tk2dRadar>();
				blink.effect_glow = true;
				blink.initialColor = color;
				blink.GlowColor = Color.white;
			}
			foreach (GameObject map in new[] { r.map1, r.map2, r.map3, r.map4 }) map.SetActive(false);
		}

		// A person's animator controller: the transitions that the code's triggers start and that it reads back.
		public static void Controller(Animator animator)
		{
			animator.triggerStates["mordido"] = "Base Layer.human_mordido";
		}

		// What the mission room holds for the modes: the scenery that follows the weather (the sun's
		// light and shadows, the glow on the camera), a car with its alarm, the start marks, the sirens
		// far off, and the secret box that may drop above a spawn.
		public static void Room(createmutantes c)
		{
			SceneBuilder.Build<LightVolumeWeather>(l =>
			{
				l.weathers_pos = new Transform[3];
				for (int i = 0; i < 3; i++)
				{
					l.weathers_pos[i] = new GameObject("weather" + i).transform;
					l.weathers_pos[i].SetParent(l.transform, false);
					l.weathers_pos[i].localPosition = new Vector3(0f, 50f, -20f * i);
					l.weathers_pos[i].localEulerAngles = new Vector3(50f - 10f * i, 30f * i, 0f);
				}
			});
			SceneBuilder.Build<BloomControl>(b =>
			{
				b.gameObject.AddComponent<Camera>();
				b.myscript.enabled = false;
			});
			// a car driving its route off to the side, with its alarm
			GameObject car = SceneBuilder.Build("car", typeof(AudioSource), typeof(Rigidbody), typeof(BoxCollider));
			car.SetActive(false);
			car.transform.position = new Vector3(25f, 0f, -10f);
			car.GetComponent<BoxCollider>().size = new Vector3(2f, 1.5f, 4f);
			AICar_Script driver = SceneBuilder.Add<AICar_Script>(car);
			driver.GearRatio = new[] { 4.3f, 2.7f, 1.9f, 1.4f, 1.1f };
			driver.arranca = true;
			driver.waypointContainer.transform.SetParent(null, true);
			driver.waypointContainer.name = "car_route";
			for (int i = 0; i < 3; i++)
			{
				var point = new GameObject("point" + i);
				point.transform.SetParent(driver.waypointContainer.transform, false);
				point.transform.position = new Vector3(25f + 20f * (i + 1), 0f, 40f * (i + 1));
			}
			SceneBuilder.Add<car_control>(car);
			car.SetActive(true);
			// the story's car (off until a mission names its route): two routes, each with its start
			GameObject story = c.CarControllerMaster;
			story.AddComponent<Rigidbody>();
			AudioSource engine = story.AddComponent<AudioSource>();
			AICar storyCar = SceneBuilder.Add<AICar>(story);
			storyCar.myaudio = engine;
			storyCar.GearRatio = new[] { 4.3f, 2.7f, 1.9f, 1.4f, 1.1f };
			storyCar.posicionesNacimiento = new Transform[2];
			storyCar.waypointContainers = new GameObject[2];
			for (int r = 0; r < 2; r++)
			{
				float side = r == 0 ? -1f : 1f;
				storyCar.posicionesNacimiento[r] = new GameObject("car_start" + r).transform;
				storyCar.posicionesNacimiento[r].position = new Vector3(35f * side, 0f, 60f);
				storyCar.posicionesNacimiento[r].eulerAngles = new Vector3(0f, 180f, 0f);
				storyCar.waypointContainers[r] = new GameObject("car_path" + r);
				for (int i = 0; i < 4; i++)
				{
					var point = new GameObject("point" + i);
					point.transform.SetParent(storyCar.waypointContainers[r].transform, false);
					point.transform.position = new Vector3(35f * side - 20f * side * i, 0f, 40f - 15f * i);
				}
			}
			// the marks over the start of the level that fade once the round is on
			SceneBuilder.Build<initialdetector>(d => d.RadarMaterial = new Material());
			SceneBuilder.Build<sounds_emergency>(e =>
			{
				e.sounds = new[] { new AudioClip { length = 12f }, new AudioClip { length = 9f } };
				// its source starts with a clip set, which play_emergency reads even on a skipped play
				e.gameObject.AddComponent<AudioSource>().clip = e.sounds[0];
				e.main_music = c.myaudio;
			});
			c.boxhelp_prefab = Engine.BuildAsset(() =>
			{
				var go = new GameObject("boxhelp");
				go.AddComponent<BoxCollider>();
				go.AddComponent<Rigidbody>();
				boxhelp box = go.AddComponent<boxhelp>();
				box.mymaterial = new Material();
				box.particles = new GameObject("particles");
				box.particles.transform.SetParent(go.transform, false);
				box.boxhelp_ui_prefab = Engine.BuildAsset(() => SceneBuilder.Build<boxhelp_ui>(b =>
				{
					MissionParts.Button(b.btn_open, null, "open_box", b.gameObject);
					MissionParts.Button(b.btn_close, null, "close_box", b.gameObject);
					MissionParts.Button(b.btn_ok, null, "close_box", b.gameObject);
				}).gameObject);
				return go;
			});
		}

		// what the missions screen holds for its tutorial: the notes button, the next button at the
		// bottom (the tutorial hooks it to play), and the tutorial itself, which wakes with the screen
		public static void MissionsScreen()
		{
			var ui = new GameObject("UI");
			new GameObject("button_NOTES").transform.SetParent(ui.transform, false);
			var down = new GameObject("ui_downcenter");
			down.transform.SetParent(ui.transform, false);
			var next = new GameObject("button_fire");
			next.transform.SetParent(down.transform, false);
			next.AddComponent<tk2dUIItem>();
			Tutorial().name = "MODE_TUTORIAL";
		}

		// the first run's cutscene: continue starts one camera path; at 75% of it the play begins
		public static GameObject Intro()
		{
			return SceneBuilder.Build<MODEINTRO>(m =>
			{
				MissionParts.Unset(m, "ultimaanimation");
				m.primeraanimationcam.playOnStart = false;
				m.primeraanimationcam.pathTime = 8f;
				m.ultimaanimation = m.primeraanimationcam;
				m.humo.SetActive(false);
				m.boton_continua.SetActive(false);
				m.boton_saltar.SetActive(false);
				MissionParts.Button(m.boton_continua, null, "Comienza", m.gameObject);
				MissionParts.Button(m.boton_saltar, null, "saltar_intro", m.gameObject);
			}).gameObject;
		}

		// the bonus round: the clock, the prizes panel, start and exit, and the crate it throws in
		public static GameObject Bonus()
		{
			return SceneBuilder.Build<MODEBONUS>(m =>
			{
				m.obj_finish.SetActive(false);
				MissionParts.Button(m.obj_start, null, "startbonus", m.gameObject);
				MissionParts.Button(m.obj_finish, "btn_salir", "salir", m.gameObject);
				GameObject crate = m.secretbox_template;
				crate.SetActive(false);
				crate.AddComponent<Rigidbody>();
				bonusbox box = crate.AddComponent<bonusbox>();
				box.mymodebonus = m;
				box.cajaobj = new GameObject("caja");
				box.cajaobj.transform.SetParent(crate.transform, false);
				box.cajaobj.AddComponent<MeshRenderer>();
				box.cajaobj.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 1.5f);
				box.resultobj = new GameObject("cartel");
				box.resultobj.transform.SetParent(crate.transform, false);
				box.resultobj.SetActive(false);
				box.value_text = Child<tk2dTextMesh>(box.resultobj, "value_text");
				box.icon_sprite = Child<tk2dSprite>(box.resultobj, "icon_sprite");
			}).gameObject;
		}

		// the tutorial's hints (hidden until a step shows them)
		public static GameObject Tutorial()
		{
			return SceneBuilder.Build<ModeTutorial>(t =>
			{
				foreach (GameObject hint in new[] { t.ishuman, t.remember_zoom, t.cam_tut_spankys, t.leftmovemark, t.rightmovemark }) hint.SetActive(false);
				t.steps_games = Hidden(t.gameObject, "step_game_", 10);
				t.steps_menu_main = Hidden(t.gameObject, "step_main_", 3);
				t.steps_menu_improve = Hidden(t.gameObject, "step_improve_", 4);
				t.steps_menu_missions = Hidden(t.gameObject, "step_missions_", 2);
				t.HitLayers = 1 << 8;
				// each screen hint's button leads to the next hint
				for (int i = 0; i < 4; i++) MissionParts.Button(t.steps_menu_improve[i], null, "tutorial_improve_screen_1_" + (i + 2), t.gameObject);
				MissionParts.Button(t.steps_menu_main[0], null, "press_tutorial_main_screen_1_1", t.gameObject);
				MissionParts.Button(t.steps_menu_missions[0], null, "press_tutorial_missions_screen_1_1", t.gameObject);
			}).gameObject;
		}

		// the helper dog: its bite collider at the height of a person's trigger
		public static GameObject Dog()
		{
			return SceneBuilder.Build<dogControl>(d =>
			{
				MissionParts.Unset(d, "dogcollider", "doganimation");
				d.dogcollider = d.gameObject.AddComponent<SphereCollider>();
				d.dogcollider.isTrigger = true;
				d.dogcollider.center = new Vector3(0f, 0.5f, 0f);
				d.doganimation = d.gameObject.AddComponent<Animation>();
			}).gameObject;
		}

		// the missile's blast: a sphere growing to the weapon's reach
		public static GameObject Missile()
		{
			return SceneBuilder.Build<MisilTrigger>(m =>
			{
				MissionParts.Unset(m, "col", "myautofire");
				m.col = m.gameObject.AddComponent<SphereCollider>();
				m.col.isTrigger = true;
				m.col.radius = 0.5f;
				m.ondasystem = new[] { Child<ParticleSystem>(m.gameObject, "onda") };
			}).gameObject;
		}

		// the player as a zombie: body parts the sniper can hit, the bite trigger, the joystick and the UI
		public static GameObject Zombie()
		{
			return SceneBuilder.Build<ZombieMultiplayerControl>(z =>
			{
				z.gameObject.AddComponent<Animator>();
				MissionParts.Unset(z, "tr", "mycreatemutantes", "alert_sniper_sprite", "centro", "cadera1", "cadera2", "pierna1", "pierna2", "pecho", "cuello", "hombro1", "hombro2", "brazo1", "brazo2");
				z.tr = z.transform;
				Transform Part(string name, float x, float y, Vector3 size, int zone)
				{
					BeZombieBodyParameter part = MissionParts.BodyPart<BeZombieBodyParameter>(z.gameObject, name, x, y, size);
					part.zone_body = zone;
					return part.transform;
				}
				z.cuello = Part("cuello", 0f, 1.65f, new Vector3(0.3f, 0.3f, 0.3f), 1);
				z.pecho = Part("pecho", 0f, 1.3f, new Vector3(0.45f, 0.4f, 0.3f), 2);
				z.centro = Part("centro", 0f, 0.95f, new Vector3(0.4f, 0.3f, 0.3f), 4);
				z.hombro1 = Part("hombro1", -0.3f, 1.4f, new Vector3(0.15f, 0.25f, 0.15f), 3);
				z.hombro2 = Part("hombro2", 0.3f, 1.4f, new Vector3(0.15f, 0.25f, 0.15f), 3);
				z.brazo1 = Part("brazo1", -0.35f, 1.1f, new Vector3(0.12f, 0.3f, 0.12f), 3);
				z.brazo2 = Part("brazo2", 0.35f, 1.1f, new Vector3(0.12f, 0.3f, 0.12f), 3);
				z.cadera1 = Part("cadera1", -0.12f, 0.7f, new Vector3(0.18f, 0.3f, 0.18f), 4);
				z.cadera2 = Part("cadera2", 0.12f, 0.7f, new Vector3(0.18f, 0.3f, 0.18f), 4);
				z.pierna1 = Part("pierna1", -0.12f, 0.3f, new Vector3(0.15f, 0.5f, 0.15f), 4);
				z.pierna2 = Part("pierna2", 0.12f, 0.3f, new Vector3(0.15f, 0.5f, 0.15f), 4);
				z.francotiradorRaycast = 1 << 13;
				z.alert_sniper_sprite = z.alert_sniper_obj.AddComponent<tk2dSprite>();
				z.alert_sniper_obj.SetActive(false);
				z.human_bodies = new Mesh[40];
				z.zombie_maintextures = new Texture[40];
				for (int i = 0; i < 40; i++) { z.human_bodies[i] = new Mesh(); z.zombie_maintextures[i] = new Texture2D(1, 1); }
				foreach (GameObject panel in new[] { z.humano_mordido_signalUI, z.timeextraSMS, z.PreEndGame, z.concreteSplatter, z.bloodSplatter }) panel.SetActive(false);
				MissionParts.Button(z.beZombieUI_initial, "btn_play", "Comenzar", z.gameObject);
				// the on-screen stick, on the screen's canvas, shown once the round begins
				z.JoystickOBJ.transform.SetParent(z.CanvasObj.transform, false);
				z.myjoystick.transform.SetParent(z.JoystickOBJ.transform, false);
				triggerMultiplayerZombie bite = Child<triggerMultiplayerZombie>(z.gameObject, "trigger");
				bite.gameObject.AddComponent<SphereCollider>().isTrigger = true;
				bite.personcontrol = z;
				bite.positionref = z.centro;
				z.gameObject.AddComponent<ZombieOnTheGround>();
			}).gameObject;
		}

		// The engine lays a thrown zombie's body on the ground, and DesactivaBody stands the zombie 0.25 m under its
		// hips. The stand-in's bodies don't fall, so the hips stay at their standing height: in the frame it stands,
		// this puts the zombie back at the height it lay at.
		class ZombieOnTheGround : MonoBehaviour
		{
			float? lay;
			void LateUpdate()
			{
				Rigidbody hips = GetComponent<ZombieMultiplayerControl>().centro.rigidbody;
				if (hips && !hips.isKinematic) lay = transform.position.y;
				else if (lay.HasValue) { transform.position = new Vector3(transform.position.x, lay.Value, transform.position.z); lay = null; }
			}
		}

		// a human's danger marks (four levels), placed on the human by the mission
		public static GameObject HumanDetector()
		{
			return SceneBuilder.Build<BeZombieDetectorHuman>(d =>
			{
				MissionParts.Unset(d, "myhumancontrol");
				d.warnings = Hidden(d.gameObject, "warning", 4);
			}).gameObject;
		}

		// the first map's extras for the zombie: springs that throw it and give it time
		public static GameObject ZombieMap()
		{
			var map = new GameObject("beZombieMap1");
			foreach (Vector3 at in new[] { new Vector3(-10f, 0f, 25f), new Vector3(10f, 0f, 25f), new Vector3(-25f, 0f, 10f), new Vector3(25f, 0f, 10f) })
			{
				var spring = new GameObject("muelle");
				spring.transform.SetParent(map.transform, false);
				spring.transform.position = at;
				BoxCollider box = spring.AddComponent<BoxCollider>();
				box.isTrigger = true;
				box.size = new Vector3(1.5f, 1.2f, 1.5f);
				box.center = new Vector3(0f, 0.5f, 0f);
				spring.AddComponent<beZombieMuelle>().multiplicador = 5f;
			}
			return map;
		}

		public static GameObject Booster(Action<beZombieBooster> kind)
		{
			return SceneBuilder.Build<beZombieBooster>(b =>
			{
				b.gameObject.AddComponent<SphereCollider>().isTrigger = true;
				kind(b);
			}).gameObject;
		}

		// the end of a round as a zombie: bites, total, the video offer and exit
		public static GameObject ZombieResults()
		{
			return SceneBuilder.Build<ui_resultado_beZombie>(r =>
			{
				MissionParts.Unset(r, "mymoneycontrol");
				GameObject money = SceneBuilder.Build("moneycontrol", typeof(tk2dTextMesh), typeof(moneycontrol));
				money.transform.SetParent(r.transform, false);
				r.mymoneycontrol = money.GetComponent<moneycontrol>();
				foreach (GameObject panel in new[] { r.perfect_obj, r.extra_premio_obj, r.blackBack, r.popupObj }) panel.SetActive(false);
				MissionParts.Button(r.extra_premio_obj, null, "go_video_reward", r.gameObject);
				MissionParts.Button(r.gameObject, "btn_salir", "salir", r.gameObject);
				MissionParts.Button(r.popupObj, "btn_video", "watchVideoX5", r.gameObject);
				MissionParts.Button(r.popupObj, "btn_close", "HideX5PopUp", r.gameObject);
			}).gameObject;
		}
	}
}
