// The player's table: the main menu and the prefabs it opens.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class AssetTable
{
	/// <summary>
	/// each entry maps a scene name to the action that builds its objects; "main" is the only scene
	/// here, and its steps run in order, so objects that later steps look up must already exist.
	/// </summary>
	static readonly Dictionary<string, Action> MenuScenes = new Dictionary<string, Action>
	{
		["main"] = () =>
		{
			SceneBuilder.Build("moneycontrol", typeof(tk2dTextMesh), typeof(moneycontrol));
			SceneBuilder.Build("goldcontrol", typeof(tk2dTextMesh), typeof(goldcontrol));
			SceneBuilder.Build("MusicMenu", typeof(AudioSource), typeof(MusicVolume));
			SceneBuilder.Build<SceneStatistics>(s => { s.sceneName = "main"; s.nextUIName = "missions"; });
			SceneBuilder.Build<SetLanguageText>(s => s.textKey = "LOADING");
			SceneBuilder.Build<rankcontrol>(r => r.panel_levelup_template = MenuParts.LevelUpPanel());
			SceneBuilder.Build<HeartsControl>(h => h.btn_more_energy.SetActive(false));
			// the exit popup is passed as the asset Engine.BuildAsset returns for the builder
			// lambda, not as an object placed in the scene.
			SceneBuilder.Build<AppExitCreator>(a => a.AppExitPrefab = Engine.BuildAsset(() => SceneBuilder.Build<AppExit>().gameObject));
			// the bonus round's and the be-a-zombie event's offers: their buttons start them
			SceneBuilder.Build<generatorCoins>(g => MissionParts.Button(g.master, "btn_bonus", "GetCoins", g.gameObject));
			// the streak panel: nothing opens it, the menu holds it open and it shows itself at the start
			SceneBuilder.Build<ui_daily_generator>(g =>
			{
				// five green markers named rec_verde0..rec_verde4 under the panel, all hidden at
				// start, beside a second row of five text meshes named textocap0..textocap4.
				g.rec_verdes = MenuParts.Many(g, "rec_verde", 5);
				foreach (GameObject go in g.rec_verdes) go.SetActive(false);
				g.textoscap = MenuParts.Many<tk2dTextMesh>(g, "textocap", 5);
				MissionParts.Button(g.gameObject, "btn_close_streak", "close", g.gameObject);
			});
			SceneBuilder.Build<eventoBeZombieUI>(e => MissionParts.Button(e.master, "btn_bezombie", "PlayEvent", e.gameObject));
			// both popups sit on inactive holders; the newsletter's text field sends
			// update_levelname to its own object on each change.
			MenuParts.Panel<ReviewUI>();
			newsletterUI newsletter = MenuParts.Panel<newsletterUI>();
			EditorParts.TextField(newsletter.textinput, "update_levelname", newsletter.gameObject);
			SceneBuilder.Build<push_sample>();
			// the Back key's handler lives on across scenes: one for the game
			if (UnityEngine.Object.FindObjectOfType<AndroidTouchButtons>() == null) SceneBuilder.Build<AndroidTouchButtons>();
			SceneBuilder.Build<DHFacebook>();
			SceneBuilder.Build<FBPanelUI>();
			// the avatar is a root of its own: the menu keeps it across loads and destroys it with itself
			GameObject avatar = SceneBuilder.Build("MainMenuAvatar", typeof(Animator), typeof(MainMenuAvatar));
			StoreParts.MainMenu();
			WeaponParts.UpgradeBox();
			SceneBuilder.Build<MenuControl>(m =>
			{
				// the screen buttons need the menu's object as their click target, so they are
				// made inside its build.
				MenuParts.ScreenButtons(m.gameObject);
				MenuParts.Drop(ref m.arma_primaria);
				MenuParts.Drop(ref m.arma_secundaria);
				UnityEngine.Object.DestroyImmediate(m.avatar.gameObject);
				m.avatar = avatar.GetComponent<MainMenuAvatar>();
				// the weapon buttons switch the weapons (a swipe does not while the avatar is set)
				StoreParts.ButtonOn(m.btn_firstweapon, m.gameObject, "show_firstweapon");
				StoreParts.ButtonOn(m.btn_secondweapon, m.gameObject, "show_secondweapon");
				UnityEngine.Object.DestroyImmediate(m.moneycontroller.gameObject);
				m.moneycontroller = UnityEngine.Object.FindObjectOfType<moneycontrol>();
				options o = SceneBuilder.Add<options>(m.ui_options);
				MissionParts.Button(o.options_container, "btn_credits", "show_credits", o.gameObject);
				// ten bars under the sensitivity container, one for each step of the setting.
				for (int i = 0; i < 10; i++)
					new GameObject("bar" + i, typeof(MeshRenderer)).transform.SetParent(o.sensibilidad_container, false);
				// each flag must be the name of a public field of button_onoff: "music", for
				// example, makes btn_music under the options and sets only its music field to
				// true.
				foreach (string flag in new[] { "invertireje", "music", "soundfx", "notifications", "shadows", "fov", "blood" })
				{
					var toggle = new GameObject("btn_" + flag);
					toggle.transform.SetParent(m.ui_options.transform, false);
					typeof(button_onoff).GetField(flag).SetValue(SceneBuilder.Add<button_onoff>(toggle), true);
				}
				// the layout editor: its camera, and the HUD's controls that a finger drags (the
				// release saves the place) and that a saved layout places
				UICONFIGURATOR hud = SceneBuilder.Add<UICONFIGURATOR>(o.uiconfigurator);
				// one orthographic UI camera, set back 10 units on z under the configurator,
				// shared by the drag and the placement component of each control.
				var cameraUI = new GameObject("CameraUI").AddComponent<Camera>();
				cameraUI.orthographic = true;
				cameraUI.transform.SetParent(hud.transform, false);
				cameraUI.transform.localPosition = new Vector3(0f, 0f, -10f);
				// the two names become two controls, btn_fire at x 6 and btn_zoom at x -6, both at
				// y -3; hud.uis holds their UIDragPosition components in that same order.
				hud.uis = Array.ConvertAll(new[] { "btn_fire", "btn_zoom" }, name =>
				{
					var control = new GameObject(name, typeof(BoxCollider));
					control.transform.SetParent(hud.transform, false);
					control.transform.localPosition = new Vector3(name == "btn_fire" ? 6f : -6f, -3f, 0f);
					UIDragPosition drag = SceneBuilder.Add<UIDragPosition>(control);
					drag.ui_name = name;
					StoreParts.Swap(ref drag.CameraUI, cameraUI);
					AdjustPos place = SceneBuilder.Add<AdjustPos>(control);
					place.UINamePos = name;
					StoreParts.Swap(ref place.CameraUI, cameraUI);
					// a release sends updatePos to the control itself, and the drag item moves the
					// control through this same UI item.
					tk2dUIItem item = control.AddComponent<tk2dUIItem>();
					item.sendMessageTarget = control;
					item.SendMessageOnReleaseMethodName = "updatePos";
					control.AddComponent<tk2dUIDragItem>().uiItem = item;
					return drag;
				});
				// the configurator and the options are built while active and only hidden once all
				// their parts are in place.
				o.uiconfigurator.SetActive(false);
				m.ui_options.SetActive(false);
				m.gameObject.AddComponent<SwipeRecognizer>();
			});
			// the level editor's button: the levels list
			EditorParts.Button(new GameObject("btn_editor"), "load_editor_scene", GameObject.Find("MenuControl"));
		},
	};

	/// <summary>
	/// each entry maps a prefab path to a function that builds the prefab's root object and returns
	/// it.
	/// </summary>
	static readonly Dictionary<string, Func<GameObject>> MenuPrefabs = new Dictionary<string, Func<GameObject>>
	{
		["Prefabs/ui_welcomeGift"] = () => SceneBuilder.Build<welcomegift>().gameObject,
		["Prefabs/ui_appoxee_reward"] = () => SceneBuilder.Build<AppoxeeRewardUI>(a =>
		{
			// the third and fourth prize types start hidden.
			foreach (GameObject go in new[] { a.premio_type3, a.premio_type4 }) go.SetActive(false);
		}).gameObject,
		["Prefabs/ui_appoxee_doblerewardui"] = () => SceneBuilder.Build<appoxee_doblerewardcountdown>().gameObject,
		["Prefabs/ui_appoxee_firestormgif"] = () => SceneBuilder.Build<appoxee_doblerewardcountdown>(c => c.isfirestormgif = true).gameObject,
		["Prefabs/ui_dailyreward"] = () => SceneBuilder.Build<dailyreward>(d =>
		{
			// seven rows of four children each, named with indexes 0..3, such as
			// reward_value0..reward_value3 and money_icon0..money_icon3.
			d.reward_values = MenuParts.Many<tk2dTextMesh>(d, "reward_value", 4);
			d.money_icons = MenuParts.Many(d, "money_icon", 4);
			d.gold_icons = MenuParts.Many(d, "gold_icon", 4);
			d.spanky_icons = MenuParts.Many(d, "spanky_icon", 4);
			d.hollowbullet_icons = MenuParts.Many(d, "hollowbullet_icon", 4);
			d.radar_icons = MenuParts.Many(d, "radar_icon", 4);
			d.dogs_icons = MenuParts.Many(d, "dogs_icon", 4);
		}).gameObject,
		["Prefabs/ui_ticketsdaily5days"] = () => SceneBuilder.Build<ticketsdaily>(t =>
		{
			// the day template gets its marker component, and the five day checks
			// (checkday0..checkday4) start hidden.
			SceneBuilder.Add<diasmarcados>(t.template_diasmarcados);
			t.checkdays = MenuParts.Many(t, "checkday", 5);
			foreach (GameObject go in t.checkdays) go.SetActive(false);
			t.rewardtext_obj.SetActive(false);
			MissionParts.Button(t.gameObject, "btn_close_daily", "cerrar", t.gameObject);
		}).gameObject,
		["Prefabs/ui_ticketsdailyExplorer"] = () => SceneBuilder.Build<ticketsdailyExplorer>(t =>
		{
			// the explorer's version of the same panel has six day checks instead of five.
			t.checkdays = MenuParts.Many(t, "checkday", 6);
			foreach (GameObject go in t.checkdays) go.SetActive(false);
		}).gameObject,
		["Prefabs/ui_explorer"] = () => SceneBuilder.Build<ExploradorScript>(e =>
		{
			// the renderer gets two materials, and each of the human and zombie sets gets three
			// 1x1 textures.
			e.human_renderer.materials = new[] { new Material(), new Material() };
			e.human_textures = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
			e.zombie_textures = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
			e.mainWindow.SetActive(false);
			e.btn_recoger.SetActive(false);
			e.btn_regresar.SetActive(false);
		}).gameObject,
		["Prefabs/ui_developerUI"] = () => SceneBuilder.Build<developerUI>().gameObject,
	};

	static class MenuParts
	{
		// the menu's bottom bar and weapon panel, as the screen tutorial finds them under "UI", with
		// the play (the missions) and improve buttons
		public static void ScreenButtons(GameObject menu)
		{
			// an existing "UI" root is reused, so these buttons join it rather than making a
			// second one.
			GameObject ui = GameObject.Find("UI") ?? new GameObject("UI");
			foreach (string path in new[] { "ui_downcenter/button_fire", "ui_downcenter/ui_dogs", "ui_downcenter/ui_spanky", "ui_downcenter/ui_bullethollow", "ui_downcenter/ui_missiles", "ui_downcenter/ui_radar", "ui_weaponna/button_mejorarweapon" })
			{
				Transform parent = ui.transform;
				// each path is walked a part at a time: "ui_downcenter/button_fire" finds or
				// creates ui_downcenter under UI, then button_fire under that, and later paths
				// reuse the same ui_downcenter.
				foreach (string part in path.Split('/'))
				{
					Transform child = parent.Find(part) ?? new GameObject(part).transform;
					child.SetParent(parent, false);
					parent = child;
				}
				// only the two "button_" paths get a click: button_fire sends load_next_scene and
				// button_mejorarweapon sends load_mejora_scene, while the five ui_ objects stay
				// plain.
				if (path.Contains("button_")) StoreParts.ButtonOn(parent.gameObject, menu, path.EndsWith("button_fire") ? "load_next_scene" : "load_mejora_scene");
			}
		}

		// the level-up box: its button's target is set to the rank bar when it opens
		public static GameObject LevelUpPanel()
		{
			return Engine.BuildAsset(() =>
			{
				GameObject panel = SceneBuilder.Build<tk2dAssignTargetToButton>().gameObject;
				panel.name = "panel_levelup";
				var ok = new GameObject("btn_ok");
				ok.transform.SetParent(panel.transform, false);
				// the ok button gets only its method name here; it has no target set.
				ok.AddComponent<tk2dUIItem>().SendMessageOnClickMethodName = "hide_nivel";
				return panel;
			});
		}

		// a popup of the menu that the scene holds closed
		public static T Panel<T>() where T : Component
		{
			// the holder is made inactive before the component is added, so the component's Awake
			// waits until the holder is activated.
			var holder = new GameObject(typeof(T).Name);
			holder.SetActive(false);
			return SceneBuilder.Add<T>(holder);
		}

		// a reference the scene leaves unset
		public static void Drop(ref GameObject field)
		{
			// the destroyed object's reference is set to null so the field holds nothing.
			UnityEngine.Object.DestroyImmediate(field);
			field = null;
		}

		// a row of children named name0, name1, ...
		public static GameObject[] Many(Component parent, string name, int count)
		{
			// a count of 0 returns an empty array; a count of 4 with "money_icon" gives
			// money_icon0..money_icon3, parented with their local transforms kept.
			var all = new GameObject[count];
			for (int i = 0; i < count; i++)
			{
				all[i] = new GameObject(name + i);
				all[i].transform.SetParent(parent.transform, false);
			}
			return all;
		}

		public static T[] Many<T>(Component parent, string name, int count) where T : Component
		{
			// the same row of children, with a T added to each one and returned in the order of
			// the row.
			return Array.ConvertAll(Many(parent, name, count), go => go.AddComponent<T>());
		}
	}
}
