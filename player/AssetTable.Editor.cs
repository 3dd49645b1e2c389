// The player's table: the level editor and shared levels.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class AssetTable
{
	static readonly Dictionary<string, Action> EditorScenes = new Dictionary<string, Action>
	{
		// the player's level editor, loaded over the level's map (createmutantes in editor mode)
		["editorLocal"] = () =>
		{
			EditorParts.Limits();
			EditorParts.Camera(new GameObject("CameraEditor", typeof(Camera), typeof(CameraTouchActions)));
			SceneBuilder.Build<ModeEditorLocal>(c =>
			{
				EditorParts.Root(c);
				EditorParts.Owned(c, ref c.CamEditorTBPan, null);
				EditorParts.Owned(c, ref c.myhelicoptero, null);
				EditorParts.Owned(c, ref c.lineRendererSelected, null);
				UnityEngine.Object.DestroyImmediate(c.zombie_character_selected);
				EditorParts.Box(c.boxspawn, 16, true);
				EditorParts.Box(c.boxspawn_character, 17, true);
				new GameObject("id", typeof(tk2dTextMesh)).transform.SetParent(c.boxspawn_character.transform, false);
				SceneBuilder.Add<EditorCharacter>(c.ui_character_created_template);
				SceneBuilder.Add<puntointermedio>(c.ui_puntosintermedio_template);
				c.ui_puntosintermedio_template.SetActive(false);
				// the save button's sprite: a locked super zombie dims it and turns its collider off
				UnityEngine.Object.DestroyImmediate(c.btn_savezombie.gameObject);
				c.btn_savezombie = c.btn_savecharacter.AddComponent<tk2dSprite>();
				// the character's panel sits in the lower right corner of the UI
				var downright = new GameObject("uidownright");
				downright.transform.SetParent(c.transform, false);
				c.ui_character_parameters.transform.SetParent(downright.transform, false);
				// its save and cancel buttons are the panel's (a spawn tapped shows it; a save or a cancel hides it)
				c.btn_savecharacter.transform.SetParent(c.ui_character_parameters.transform, false);
				c.btn_cancelsavecharacter.transform.SetParent(c.ui_character_parameters.transform, false);
				EditorParts.Button(c.btn_addzombie, "new_zombie_line", c.gameObject);
				EditorParts.Button(c.btn_addhuman, "new_human_line", c.gameObject);
				EditorParts.Button(c.btn_savecharacter, "save_character_line", c.gameObject);
				EditorParts.Button(c.btn_cancelsavecharacter, "cancelar_change_character_line", c.gameObject);
				EditorParts.Button(c.btn_savemission, "create_mission_file", c.gameObject);
				EditorParts.Button(c.btn_back, "back", c.gameObject);
			});
		},
		// the studio's mission editor, loaded over the map (createmutantes in editor mode)
		["editor"] = () =>
		{
			EditorParts.Limits();
			SceneBuilder.Build<ModeEditor>(c =>
			{
				EditorParts.Root(c);
				EditorParts.Camera(c.CamEditor.gameObject).AddComponent<TBPan>();
				EditorParts.Owned(c, ref c.lineRendererSelected, null);
				UnityEngine.Object.DestroyImmediate(c.zombie_character_selected);
				EditorParts.Box(c.boxspawn, 16, false);
				EditorParts.Box(c.boxspawn_character, 17, false);
				new GameObject("id", typeof(tk2dTextMesh)).transform.SetParent(c.boxspawn_character.transform, false);
				SceneBuilder.Add<EditorCharacter>(c.ui_character_created_template);
				SceneBuilder.Add<EditorFilename>(c.btn_filename_template);
				c.btn_filename_template.AddComponent<tk2dSlicedSprite>();
				EditorParts.Button(c.btn_filename_template, "select_this_file", c.btn_filename_template);
			});
		},
		["ServerMaps"] = () =>
		{
			SceneBuilder.Build<HeartsControl>(h => h.btn_more_energy.SetActive(false));
			// the editor packs' offers (the list's own start then clears the window flag the first one sets)
			DHStoreKit_pack4 pack = StoreParts.EditorPack();
			EditorParts.Pack(pack.gameObject, pack.banner, pack.master);
			DHStoreKit_PowerUps plus = StoreParts.EditorPlusPack();
			EditorParts.Pack(plus.gameObject, plus.banner, plus.master);
			SceneBuilder.Build<ServerMapsRequest>(c =>
			{
				EditorParts.Owned(c.mission_template, ref c.mission_template.myserverrequest, c);
				EditorParts.Button(c.mission_template.gameObject, "select_this_mission", c.mission_template.gameObject);
				c.mission_template.ui_sure_delete.SetActive(false);
				c.ui_selected.SetActive(false);
				EditorParts.Button(c.btn_edit, "edit_local_mission", c.gameObject);
				// the list's buttons (a new level, a download, back to the menu) and the selected level's (play, share)
				foreach (var (name, method, panel) in new[] { ("btn_create_level", "create_level", c.gameObject), ("btn_download_level", "download_level", c.gameObject),
					("btn_back", "go_back", c.gameObject), ("btn_play_level", "play_external_mission", c.ui_selected), ("btn_share_level", "share_level", c.ui_selected) })
					MissionParts.Button(panel, name, method, c.gameObject);
			});
		},
	};

	static readonly Dictionary<string, Func<GameObject>> EditorPrefabs = new Dictionary<string, Func<GameObject>>
	{
		["Prefabs/ui_create_level"] = () => SceneBuilder.Build<ui_create_level>(c =>
		{
			EditorParts.Owned(c, ref c.servermapsrequest, null);
			EditorParts.TextField(c.textinput, "update_levelname", c.gameObject);
			EditorParts.Button(c.bnt_create_sprite.gameObject, "create_level", c.gameObject);
			EditorParts.Button(c.btn_helicopter_si, "change_helicopter", c.gameObject);
			EditorParts.Button(c.btn_helicopter_no, "change_helicopter", c.gameObject);
			// one toggle button for each map, with its padlock: a click selects its map
			int maps = DeadHunter.numero_regiones;
			c.map_toggle.toggleBtns = new tk2dUIToggleButton[maps];
			c.colliders_button_maps = new Collider[maps];
			c.candados = new GameObject[maps];
			for (int i = 0; i < maps; i++)
			{
				var btn = new GameObject("btn_map" + (i + 1));
				btn.transform.SetParent(c.map_toggle.transform, false);
				EditorParts.Button(btn, "update_map", c.gameObject);
				c.colliders_button_maps[i] = btn.GetComponent<BoxCollider>();
				c.map_toggle.toggleBtns[i] = btn.AddComponent<tk2dUIToggleButton>();
				c.candados[i] = new GameObject("candado");
				c.candados[i].transform.SetParent(btn.transform, false);
			}
			c.btn_helicopter_si.SetActive(false);
		}).gameObject,
		// the editor's tutorial over a new level of the first map: a panel for each step
		["Prefabs/TUTORIAL_EDITOR"] = () => SceneBuilder.Build<TutorialEditor>(t =>
		{
			// an overlay of its own, away from the map
			t.transform.position = new Vector3(0f, 2000f, 0f);
			EditorParts.Button(t.step0a, "tutorial_1", t.gameObject);
			t.steps_tutorial = new GameObject[10];
			for (int i = 0; i < t.steps_tutorial.Length; i++)
			{
				t.steps_tutorial[i] = new GameObject("step" + i);
				t.steps_tutorial[i].transform.SetParent(t.transform, false);
				t.steps_tutorial[i].SetActive(false);
			}
			EditorParts.Button(t.steps_tutorial[8], "tutorial_10", t.gameObject);
			EditorParts.Button(t.steps_tutorial[9], "tutorial_11", t.gameObject);
		}).gameObject,
		["Prefabs/ui_download_level"] = () => SceneBuilder.Build<ui_download_level>(c =>
		{
			EditorParts.TextField(c.textinput, "update_codename", c.gameObject);
			EditorParts.Button(c.btn_download, "press_download", c.gameObject);
		}).gameObject,
		["Prefabs/ui_share_level"] = () => SceneBuilder.Build<ui_share_level>(c =>
		{
			c.btn_upload_level.AddComponent<tk2dSprite>();
			EditorParts.Button(c.btn_upload_level, "action_upload_level", c.gameObject);
			EditorParts.Button(c.btn_check_level, "test_level", c.gameObject);
			c.uploading_obj.SetActive(false);
		}).gameObject,
	};

	static class EditorParts
	{
		// the editor's camera over the map: the main camera
		public static GameObject Camera(GameObject cam)
		{
			cam.tag = "MainCamera";
			cam.transform.SetParent(null, false);
			cam.transform.position = new Vector3(0f, 40f, -30f);
			cam.transform.eulerAngles = new Vector3(50f, 0f, 0f);
			return cam;
		}

		// the editor's UI sits away from the map (under its own camera), out of the taps on the map;
		// taps and lifts on the map are sent to it
		public static void Root(Component editor)
		{
			editor.gameObject.name = "MODE_EDITOR";
			editor.transform.position = new Vector3(0f, 1000f, 0f);
			editor.gameObject.AddComponent<FingerDownDetector>();
			editor.gameObject.AddComponent<FingerUpDetector>();
		}

		// a box to tap on its layer: a spawn point of a route (16) or a character's start (17); in the
		// player's editor it grows with the camera's zoom
		public static void Box(GameObject box, int layer, bool zoomed)
		{
			box.layer = layer;
			box.AddComponent<MeshRenderer>();
			BoxCollider collider = box.AddComponent<BoxCollider>();
			if (!zoomed) return;
			var b = box.AddComponent<boxeditorcollider>();
			b.mycollider = collider;
			b.myaction = UnityEngine.Object.FindObjectOfType<CameraTouchActions>();
		}

		// the bounds of the editor's camera over the map (no collider to tap)
		public static void Limits()
		{
			if (GameObject.Find("CameraEditorLimits")) return;
			var limits = new GameObject("CameraEditorLimits").AddComponent<BoxCollider>();
			limits.size = new Vector3(200f, 10f, 200f);
			limits.enabled = false;
		}

		// the helicopter's flight paths over the map (a level's helicopter picks one, the editor draws it)
		public static void HelicopterPaths(HelicopterController helicopter)
		{
			helicopter.helicopter_path = new GameObject[3];
			for (int i = 0; i < helicopter.helicopter_path.Length; i++)
			{
				var path = new GameObject("helicopter_path" + (i + 1), typeof(CameraPathBezier), typeof(CameraPathBezierAnimator));
				path.transform.SetParent(helicopter.transform, false);
				path.GetComponent<CameraPathBezierAnimator>().playOnStart = false;
				path.GetComponent<CameraPathBezierAnimator>().pathTime = 30f + 10f * i;
				for (int k = 0; k < 3; k++)
				{
					var point = new GameObject("point" + k, typeof(CameraPathBezierControlPoint));
					point.transform.SetParent(path.transform, false);
					point.transform.position = new Vector3(-40f + 40f * k, 25f + 5f * i, -20f + 20f * i);
				}
				helicopter.helicopter_path[i] = path;
			}
		}

		// a tk2d button on that object: its click sends the method to the target
		public static void Button(GameObject go, string method, GameObject target)
		{
			go.AddComponent<BoxCollider>();
			tk2dUIItem item = go.AddComponent<tk2dUIItem>();
			item.sendMessageTarget = target;
			item.SendMessageOnClickMethodName = method;
		}

		// a pack's offer: its banner opens the popup, whose buttons buy the pack and close it
		public static void Pack(GameObject pack, GameObject banner, GameObject popup)
		{
			Button(banner, "open_purchasepack", pack);
			foreach (var (name, method) in new[] { ("btn_buy", "purchase_pack"), ("btn_close", "close_purchasepack") })
			{
				var btn = new GameObject(name);
				btn.transform.SetParent(popup.transform, false);
				Button(btn, method, pack);
			}
		}

		// a text field whose typing sends the method to the target
		public static void TextField(tk2dUITextInput field, string method, GameObject target)
		{
			field.sendMessageTarget = target;
			field.SendMessageOnTextChangeMethodName = method;
		}

		// a reference the builder filled with a new object of its own: dropped for the given one
		public static void Owned<T>(Component holder, ref T field, T value) where T : Component
		{
			if (field != null && field.transform.parent == holder.transform) UnityEngine.Object.DestroyImmediate(field.gameObject);
			field = value;
		}
	}
}
