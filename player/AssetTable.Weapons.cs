// The player's table: the weapon shop and improve-weapon scenes, and the weapons' models.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class AssetTable
{
	static readonly Dictionary<string, Action> WeaponScenes = new Dictionary<string, Action>
	{
		["tienda"] = () => SceneBuilder.Build<WeaponShopControl>(c =>
		{
			WeaponParts.Drop(ref c.selected_weapon);
			c.uiuppermenu_prefab = WeaponParts.UpperMenu();
			WeaponParts.Place(c.arma_pos_ref_Left, -10f);
			WeaponParts.Place(c.arma_pos_ref_Right, 10f);
			// the free-weapon button works for this shop; its "no money" box is the video popup
			Weapon_gift_btn_controller gift = c.wgbtn_Ctrl;
			UnityEngine.Object.DestroyImmediate(gift.wpCtrl.gameObject);
			gift.wpCtrl = c;
			SceneBuilder.Add<ui_lackMoney_Events>(gift.lackMoneyObj);
			foreach (GameObject go in new[] { gift.lackMoneyObj, c.ui_confirmar_compra, c.ui_weapon_description, c.oneTimesaleOBJ, c.ui_locked, c.weapon_region_asociada_obj, c.getfreeoncomplete_obj })
				go.SetActive(false);
			c.gameObject.AddComponent<SwipeRecognizer>();	// sends OnSwipe
		}),
		["improveweapon"] = () =>
		{
			WeaponParts.UpgradeBox();
			SceneBuilder.Build<MejoraArmaMenuControl>(c =>
			{
				WeaponParts.Drop(ref c.arma_selected);
				// the coins are the upper menu's
				UnityEngine.Object.DestroyImmediate(c.moneycontroller.gameObject);
				c.moneycontroller = null;
				c.uiuppermenu_prefab = WeaponParts.UpperMenu();
				WeaponParts.Place(c.PrimaryWeaponHidePos, 10f);
				WeaponParts.Place(c.SecondWeaponHidePos, -10f);
				// each upgrade price label sits on its button, inside the stat's panel
				WeaponParts.ButtonIn(c.ui_power, c.bt_upgrade_power);
				WeaponParts.ButtonIn(c.ui_stability, c.bt_upgrade_stability);
				WeaponParts.ButtonIn(c.ui_zoom, c.bt_upgrade_zoom);
				WeaponParts.ButtonIn(c.ui_capacity, c.bt_upgrade_capacity);
				foreach (ProgressBar bar in new[] { c.ui_bar_power, c.ui_bar_stability, c.ui_bar_zoom, c.ui_bar_capacity })
				{
					bar.boxes = WeaponParts.Boxes(bar, "box");
					bar.boxes_yellow = WeaponParts.Boxes(bar, "box_yellow");
				}
				SceneBuilder.Add<ui_lackMoney_Events>(c.lackMoneyPopup);
				c.lackMoneyPopup.SetActive(false);
				// the swipe is wired to HandleOnSwipe
				c.gameObject.AddComponent<SwipeRecognizer>().EventMessageName = "HandleOnSwipe";
			});
		},
	};

	static readonly Dictionary<string, Func<GameObject>> WeaponPrefabs = WeaponParts.Models();

	static class WeaponParts
	{
		// the weapons' models, "_menu" for the menus and "_game" for a mission, one pair for each
		// prefab name of the weapon table (src/Resources/armamento*.txt)
		public static Dictionary<string, Func<GameObject>> Models()
		{
			var table = new Dictionary<string, Func<GameObject>>();
			foreach (string name in new[] { "hunting_rifle", "pistol", "assault_rifle", "bolt_rifle", "scout_rifle", "missile_kit", "marksman_rifle",
				"long_rifle", "heavy_rifle", "silenced_rifle", "tactical_rifle", "submachine_gun", "spankys", "bullets_hollow", "dogs_received",
				"carbine", "radarcells", "battle_rifle", "prototype_rifle", "antimateriel_rifle", "elite_rifle", "light_machine_gun", "shotgun",
				"semiauto_sniper_rifle", "firestorm", "scoped_assault_rifle", "defender", "compact_smg" })
				foreach (string use in new[] { "_menu", "_game" })
				{
					string path = "Prefabs/" + name + use;
					table[path] = () => SceneBuilder.Build<WeaponPrefabData>(w => w.gameObject.name = path).gameObject;
				}
			return table;
		}

		// the upper bar of the menus: the coins and the gold
		public static GameObject UpperMenu()
		{
			return Engine.BuildAsset(() =>
			{
				var menu = new GameObject("UIUpperMenu");
				SceneBuilder.Build("moneycontrol", typeof(tk2dTextMesh), typeof(moneycontrol)).transform.SetParent(menu.transform, false);
				SceneBuilder.Build("goldcontrol", typeof(tk2dTextMesh), typeof(goldcontrol)).transform.SetParent(menu.transform, false);
				return menu;
			});
		}

		// the box of an upgrade that has arrived, with its buttons: close and show it (the main
		// menu's) or OK
		public static void UpgradeBox()
		{
			SceneBuilder.Build<CheckUpgradeWeapons>(u =>
			{
				foreach (var (button, method) in new[] { (u.btn_close, "cerrar"), (u.btn_show, "aceptar_mejora"), (u.btn_ok, "aceptar_mejora") })
				{
					button.transform.SetParent(u.uibtn.transform, false);
					StoreParts.ButtonOn(button, u.gameObject, method);
				}
			});
		}

		// a reference the scene leaves unset
		public static void Drop(ref GameObject field)
		{
			UnityEngine.Object.DestroyImmediate(field);
			field = null;
		}

		public static void Place(Transform t, float x) { t.position = new Vector3(x, 0f, 0f); }

		public static void ButtonIn(GameObject panel, tk2dTextMesh label)
		{
			var button = new GameObject("btn_" + label.name);
			button.transform.SetParent(panel.transform, false);
			label.transform.SetParent(button.transform, false);
		}

		// a bar of one box for each upgrade level, 0..DeadHunter.num_max_status
		public static Renderer[] Boxes(ProgressBar bar, string name)
		{
			var boxes = new Renderer[DeadHunter.num_max_status + 1];
			for (int i = 0; i < boxes.Length; i++)
			{
				var box = new GameObject(name + i);
				box.transform.SetParent(bar.transform, false);
				boxes[i] = box.AddComponent<MeshRenderer>();
			}
			return boxes;
		}
	}
}
