/*
 * Exercises the weapon shop (tienda) and the improve-weapon scene through GameRun sends, drags and
 * waits, checking saved keys, WeaponsManager and on-screen text. Open starts a run with weapons 0
 * and 1 owned, lets a test's prepare add its own save, then loads the scene and waits for it;
 * OpenImprove adds the choice of 0 as primary and 1 as secondary. Upgrade timing is tested without
 * real waits: the saved finish timestamp is moved back and the scene reloaded so its check runs
 * again. Prices and counts asserted follow from each test's starting money and gold.
 */
using System;
using UnityEngine;
using Xunit;

public class WeaponTests
{
	// a player who owns the first rifle and pistol, opening the shop or the improve-weapon screen
	static GameRun Open(string scene, Action prepare = null)
	{
		// prepare runs inside Start's setup after the two owned weapons are saved, so it can add
		// to or overwrite them.
		var run = new GameRun().Start(() =>
		{
			SaveLoadData.saveInt("weapon_0_unlocked", 1);
			SaveLoadData.saveInt("weapon_1_unlocked", 1);
			if (prepare != null) prepare();
		});
		// The scene is loaded after start-up and waited for; the 0.1 s lets its UI settle before
		// assertions.
		Application.LoadLevel(scene);
		run.RunUntilLoaded(scene, 1);
		run.Play("wait 0.1");
		return run;
	}

	[Fact]
	public void ShopBrowsesACategoryNextAndPreviousThenBackToTheCategoriesAndMain()
	{
		using (var run = Open("tienda"))
		{
			var shop = UnityEngine.Object.FindObjectOfType<WeaponShopControl>();
			Assert.True(shop.ui_select_category.activeSelf);
			run.Play("send WeaponShopControl select_primary");
			Assert.False(shop.ui_select_category.activeSelf);
			Assert.Equal(0, shop.ID_WEAPON);
			Assert.Equal("Hunting Rifle", shop.weapon_name.text);
			// The primary list opens on weapon 0 with no previous button, as it is the first.
			Assert.False(shop.btn_previous_weapon.activeSelf);
			Assert.True(shop.estuseleccion.activeSelf);
			// One next step goes from weapon 0 to 3, priced 800; the wait lets the models slide,
			// leaving the chosen model at x 0 and the previous one 10 units to the left.
			run.Play("send WeaponShopControl show_next_weapon", "wait 1.5");
			Assert.Equal(3, shop.ID_WEAPON);
			Assert.True(shop.btn_comprar.activeSelf);
			Assert.Equal("800", shop.weapon_money.text);
			Assert.Equal("Prefabs/bolt_rifle_menu(Clone)", shop.selected_weapon.name);
			Assert.NotNull(shop.selected_weapon.GetComponent<WeaponPrefabData>());
			Assert.Equal(0f, shop.selected_weapon.transform.position.x, 2);
			Assert.Equal(-10f, shop.weapons_primary_loaded[0].transform.position.x, 2);
			run.Play("send WeaponShopControl show_previous_weapon");
			Assert.Equal(0, shop.ID_WEAPON);
			run.Play("send WeaponShopControl atras");
			Assert.True(shop.ui_select_category.activeSelf);
			// Backing out to the categories empties the loaded models.
			Assert.Empty(shop.weapons_primary_loaded);
			run.Play("send WeaponShopControl select_consumibles");
			// The consumables category opens at ID 12.
			Assert.Equal(12, shop.ID_WEAPON);
			Assert.True(shop.ui_container_consumibles_descrp.activeSelf);
			// The first back returns to the categories, the second leaves for main.
			run.Play("send WeaponShopControl atras", "send WeaponShopControl atras");
			run.RunUntilLoaded("main", 1);
		}
	}

	[Fact]
	public void ShopSwipesBetweenTheWeaponModels()
	{
		using (var run = Open("tienda"))
		{
			var shop = UnityEngine.Object.FindObjectOfType<WeaponShopControl>();
			run.Play("send WeaponShopControl select_primary");
			// A left drag of 600 steps forward and a right one steps back: 0 to 3 to 4 and back to
			// 3.
			run.Play("drag -600 0");
			Assert.Equal(3, shop.ID_WEAPON);
			run.Play("drag -600 0");
			Assert.Equal(4, shop.ID_WEAPON);
			run.Play("drag 600 0");
			Assert.Equal(3, shop.ID_WEAPON);
			Assert.Equal(3, shop.weapons_primary_loaded.Count);
		}
	}

	[Fact]
	public void ShopOpensOnTheRequestedWeapon()
	{
		using (var run = Open("tienda", () => DeadHunter.shop_show_id_weapon = 7))
		{
			var shop = UnityEngine.Object.FindObjectOfType<WeaponShopControl>();
			Assert.Equal(7, shop.ID_WEAPON);
			// The primary list runs 0, 3, 4, 6, 7, as the next steps in these tests show, so
			// weapon 7 sits at position 4.
			Assert.Equal(4, shop.pos_from_list_weapon_selected);
			Assert.Equal("Long Rifle", shop.weapon_name.text);
			// The request is reset to 0 once used.
			Assert.Equal(0, DeadHunter.shop_show_id_weapon);
		}
	}

	[Fact]
	public void ShopOpensOnTheFirstWeaponThatCanMeetTheMissionAndShowsItsRegionLock()
	{
		using (var run = Open("tienda", () => { LoadMission.mission_recomended_power = 300f; DeadHunter.shop_show_best_weapon = true; }))
		{
			var shop = UnityEngine.Object.FindObjectOfType<WeaponShopControl>();
			// For a recommended power of 300 the shop opens on weapon 19, clears the request flag
			// and shows it region-locked: lock on, buy button off and power shown as -.
			Assert.Equal(19, shop.ID_WEAPON);
			Assert.False(DeadHunter.shop_show_best_weapon);
			Assert.True(shop.ui_locked.activeSelf);
			Assert.False(shop.btn_comprar.activeSelf);
			Assert.Equal("-", shop.power_value.text);
		}
	}

	[Fact]
	public void BuyingARifleWithCoinsUnlocksAndEquipsIt()
	{
		using (var run = Open("tienda", () => SaveLoadData.saveInt("money", 1000)))
		{
			var shop = UnityEngine.Object.FindObjectOfType<WeaponShopControl>();
			run.Play("send WeaponShopControl select_primary", "send WeaponShopControl show_next_weapon", "send WeaponShopControl purchase_weapon");
			// purchase_weapon only opens the confirmation naming the weapon; purchase_weapon_2 is
			// what buys.
			Assert.True(shop.ui_confirmar_compra.activeSelf);
			Assert.Contains("Bolt Rifle", shop.ui_confirmar_compra_text.text);
			run.Play("send WeaponShopControl purchase_weapon_2", "wait 1");
			Assert.Equal(1, SaveLoadData.loadInt("weapon_3_unlocked"));
			Assert.Equal(3, SaveLoadData.loadInt("id_arma_primaria"));
			Assert.Equal(3, WeaponsManager.id_arma_selected);
			// 1000 coins minus the 800 price leaves 200, both saved and shown in moneycontrol; the
			// bought rifle becomes the primary and the selected weapon.
			Assert.Equal(200, SaveLoadData.loadInt("money"));
			Assert.Equal("200", GameObject.Find("moneycontrol").GetComponent<tk2dTextMesh>().text);
			Assert.True(shop.estuseleccion.activeSelf);
			Assert.False(shop.btn_comprar.activeSelf);
		}
	}

	[Fact]
	public void TooFewCoinsChangeNothingAndOpenThePopup()
	{
		using (var run = Open("tienda", () => SaveLoadData.saveInt("money", 500)))
		{
			var shop = UnityEngine.Object.FindObjectOfType<WeaponShopControl>();
			// Sending purchase_weapon_2 directly with 500 coins, below 800, buys nothing and opens
			// the confirmation popup instead; money, ownership and the primary are unchanged.
			run.Play("send WeaponShopControl select_primary", "send WeaponShopControl show_next_weapon", "send WeaponShopControl purchase_weapon_2");
			Assert.True(shop.ui_confirmar_compra.activeSelf);
			Assert.Equal(0, SaveLoadData.loadInt("weapon_3_unlocked"));
			Assert.Equal(0, WeaponsManager.id_arma_primaria);
			Assert.Equal(500, SaveLoadData.loadInt("money"));
			run.Play("send WeaponShopControl close_purchase_question");
			Assert.False(shop.ui_confirmar_compra.activeSelf);
		}
	}

	[Fact]
	public void BuyingAGoldRifleTakesGoldAndAConsumablePackAddsItsItems()
	{
		using (var run = Open("tienda", () => { SaveLoadData.saveInt("money", 5000); SaveLoadData.saveInt("gold", 100); }))
		{
			var shop = UnityEngine.Object.FindObjectOfType<WeaponShopControl>();
			run.Play("send WeaponShopControl select_primary");
			for (int i = 0; i < 3; i++) run.Play("send WeaponShopControl show_next_weapon");
			// Three next steps from 0 reach weapon 6, which is priced in gold.
			Assert.Equal(6, shop.ID_WEAPON);
			Assert.True(shop.btn_gold_icon.activeSelf);
			run.Play("send WeaponShopControl purchase_weapon_2");
			Assert.Equal(1, SaveLoadData.loadInt("weapon_6_unlocked"));
			// Gold drops from 100 to 60, a price of 40, while coins stay at 5000.
			Assert.Equal(60, SaveLoadData.loadInt("gold"));
			Assert.Equal(5000, SaveLoadData.loadInt("money"));
			run.Play("send WeaponShopControl atras", "send WeaponShopControl select_consumibles",
				"send WeaponShopControl show_next_weapon", "send WeaponShopControl show_next_weapon");
			// In consumables, two next steps from 12 reach 14.
			Assert.Equal(14, shop.ID_WEAPON);
			run.Play("send WeaponShopControl purchase_weapon_2", "send WeaponShopControl purchase_weapon_2");
			Assert.Equal(40, SaveLoadData.loadInt("dogs_received"));
			Assert.Equal("40", shop.consumibles_actual_value.text);
			// After two purchase_weapon_2 sends, dogs_received is 40, also shown on screen, and
			// gold has fallen a further 20, from 60 to 40.
			Assert.Equal(40, SaveLoadData.loadInt("gold"));
		}
	}

	[Fact]
	public void TheOneTimeOfferSellsTheWeaponAtItsPriceWithTheFreeUpgradeLevel()
	{
		// the offer the results screen chose, and its weapon asked for
		Action offered = () => { OffersManager.Load_Offers(); OffersManager.checkifShowOffers(); DeadHunter.shop_show_id_weapon = 7; SaveLoadData.saveInt("money", 2000); };
		using (var run = Open("tienda", offered))
		{
			var shop = UnityEngine.Object.FindObjectOfType<WeaponShopControl>();
			Assert.Equal(7, shop.ID_WEAPON);
			Assert.True(shop.oneTimesaleOBJ.activeSelf);
			// With the 30% offer, 2500 is shown as the price before the sale and 2500 × 0.7 = 1750
			// as the price to pay.
			Assert.Equal("2500", shop.weapon_money_before_sale.text);
			Assert.Equal("1750", shop.weapon_money.text);
			Assert.Equal("30%", shop.porcentaje_descuento_text.text);
			Assert.EndsWith(" 2", shop.upgrade_level_text.text);
			run.Play("send WeaponShopControl purchase_weapon_2");
			// 2000 coins minus 1750 leaves 250; the weapon is unlocked with power and zoom both
			// saved at 1, then the sale box hides and the full 2500 price returns.
			Assert.Equal(250, SaveLoadData.loadInt("money"));
			Assert.Equal(1, SaveLoadData.loadInt("weapon_7_unlocked"));
			Assert.Equal(1, SaveLoadData.loadInt("status_weapon_7_power"));
			Assert.Equal(1, SaveLoadData.loadInt("status_weapon_7_zoom"));
			Assert.False(shop.oneTimesaleOBJ.activeSelf);
			Assert.Equal("2500", shop.weapon_money.text);
		}
	}

	[Fact]
	public void EquippingAnOwnedWeaponMakesItThePrimaryOrSecondary()
	{
		using (var run = Open("tienda", () => { SaveLoadData.saveInt("weapon_3_unlocked", 1); SaveLoadData.saveInt("weapon_2_unlocked", 1); }))
		{
			var shop = UnityEngine.Object.FindObjectOfType<WeaponShopControl>();
			run.Play("send WeaponShopControl select_primary", "send WeaponShopControl show_next_weapon");
			// Weapon 3 is owned, so the select button shows in place of buy.
			Assert.True(shop.btn_seleccionar.activeSelf);
			run.Play("send WeaponShopControl select_weapon");
			Assert.Equal(3, SaveLoadData.loadInt("id_arma_primaria"));
			Assert.True(shop.estuseleccion.activeSelf);
			run.Play("send WeaponShopControl atras", "send WeaponShopControl select_secundary", "send WeaponShopControl show_next_weapon", "send WeaponShopControl select_weapon");
			// In the secondary list one next step from 1 reaches 2, which is saved as the
			// secondary and becomes the selected weapon.
			Assert.Equal(2, SaveLoadData.loadInt("id_arma_secundaria"));
			Assert.Equal(2, WeaponsManager.id_arma_selected);
		}
	}

	[Fact]
	public void TheShopOpensTheStoreOnThePacksWhereAnUnpaidPackGivesNothing()
	{
		// through the boot, which starts the pay SDK; the packs list as the main menu loaded it
		using (var run = new GameRun().Start(() => { PlayerPrefs.SetInt("IS_UNLOCKED", 1); IAPManager.Load_IAPs(); SaveLoadData.saveInt("money", 100); }))
		{
			run.RunUntilLoaded("intro");
			Application.LoadLevel("tienda");
			run.RunUntilLoaded("tienda", 1);
			run.Play("send WeaponShopControl open_purchasepacks", "wait 1");
			var store = GameObject.Find("uiIAPurchases").GetComponent<DHStorekit>();
			// Opened from the shop, the store lists special packs only and sets the global window
			// flag.
			Assert.True(store.show_special_packs);
			Assert.False(store.show_gold_packs || store.show_money_packs);
			Assert.True(DeadHunter.is_ui_window_opened);
			DHStoreKit_Item pack = store.itemskit.Find(i => i != null);
			Assert.Equal("com.zombiesurvival.fpssnipergame.doublepack01", pack.productidentifier);
			// Pressing the double pack with no paid answer leaves multiplier_coins at 1 and
			// unsaved and money at 100, and the store stays open.
			pack.gameObject.SendMessage("press_button");
			run.Play("wait 1");
			Assert.Equal(1, DeadHunter.multiplier_coins);
			Assert.False(SaveLoadData.exist("multiplier_coins"));
			Assert.Equal(100, SaveLoadData.loadInt("money"));
			Assert.NotNull(GameObject.Find("uiIAPurchases"));
		}
	}

	[Fact]
	public void SevenWatchedVideosGiveTheRifleThenTheButtonOffersCashVideos()
	{
		using (var run = Open("tienda", () => SaveLoadData.saveInt("money", 100)))
		{
			var shop = UnityEngine.Object.FindObjectOfType<WeaponShopControl>();
			var gift = shop.wgbtn_Ctrl;
			run.Play("send WeaponShopControl select_secundary");
			for (int i = 0; i < 6; i++) run.Play("send wgbtn_Ctrl showGiftWeaponVideo", "wait 0.1");
			// Six videos leave the counter at 1 and the weapon still locked.
			Assert.Equal("1", gift.text_Weapon_time.text);
			Assert.Equal(0, SaveLoadData.loadInt("weapon_6_unlocked"));
			run.Play("send wgbtn_Ctrl showGiftWeaponVideo", "wait 0.1");
			// The seventh video unlocks weapon 6, equips it as primary with power 1, moves the
			// shop onto it and saves the video count 7.
			Assert.Equal(1, SaveLoadData.loadInt("weapon_6_unlocked"));
			Assert.Equal(6, SaveLoadData.loadInt("id_arma_primaria"));
			Assert.Equal(1, SaveLoadData.loadInt("status_weapon_6_power"));
			Assert.Equal(6, shop.ID_WEAPON);
			Assert.Equal(7, PlayerPrefs.GetInt("ADS_COUNT_M24"));
			// Once the weapon is given the button shows money_Back; pressing it opens the
			// lack-money box, whose cash video adds 1000 to the 100 coins.
			Assert.True(gift.money_Back.activeSelf);
			run.Play("send wgbtn_Ctrl showGiftWeaponVideo");
			Assert.True(gift.lackMoneyObj.activeSelf);
			run.Play("send lackMoneyObj showAdd1000CashVideo", "wait 0.5");
			Assert.Equal(1100, SaveLoadData.loadInt("money"));
		}
	}

	// the weapons the main menu leaves chosen: the first rifle, and the pistol as the secondary
	static GameRun OpenImprove(Action prepare = null)
	{
		return Open("improveweapon", () =>
		{
			WeaponsManager.id_arma_primaria = 0;
			WeaponsManager.id_arma_secundaria = 1;
			SaveLoadData.saveInt("id_arma_selected", 0);
			if (prepare != null) prepare();
		});
	}

	[Fact]
	public void ImproveWeaponShowsTheStatsAndBarsOfThePrimaryAndTheSecondary()
	{
		using (var run = OpenImprove(() => SaveLoadData.saveInt("status_weapon_0_power", 2)))
		{
			var c = UnityEngine.Object.FindObjectOfType<MejoraArmaMenuControl>();
			Assert.Equal("Hunting Rifle", c.ui_weapon_name.text);
			Assert.Equal("60", c.ui_power_value.text);
			Assert.Equal("300", c.bt_upgrade_power.text);
			// Power level 2 reads 60, costs 300 to raise and lights three of five boxes, one more
			// than the level; the pistol at level 0 reads 15 with one box.
			Assert.Equal(new[] { true, true, true, false, false }, Array.ConvertAll(c.ui_bar_power.boxes, b => b.enabled));
			Assert.True(c.RightArrow.activeSelf);
			// A left drag moves from the primary to the secondary, swapping which arrow is shown.
			run.Play("drag -600 0");
			Assert.Equal("Pistol", c.ui_weapon_name.text);
			Assert.Equal("15", c.ui_power_value.text);
			Assert.Equal(new[] { true, false, false, false, false }, Array.ConvertAll(c.ui_bar_power.boxes, b => b.enabled));
			Assert.True(c.LeftArrow.activeSelf);
			run.Play("wait 1");
			// After a second the pistol's model has slid to x 0.
			Assert.Equal(0f, c.arma_selected.transform.position.x, 2);
			run.Play("send MejoraArmaMenuControl show_firstweapon");
			Assert.Equal("Hunting Rifle", c.ui_weapon_name.text);
		}
	}

	[Fact]
	public void AnUpgradeBoughtWithCoinsArrivesWhenItsTimeHasPassed()
	{
		using (var run = OpenImprove(() => SaveLoadData.saveInt("money", 1000)))
		{
			var c = UnityEngine.Object.FindObjectOfType<MejoraArmaMenuControl>();
			// Raising power from 0 costs 100 of the 1000 coins; the new level is saved as a
			// pending 1 with a finish timestamp, the status stays 0, and the wait panel with its
			// timer replaces the power panel.
			run.Play("send MejoraArmaMenuControl upgrade_power", "wait 1.5");
			Assert.Equal(900, SaveLoadData.loadInt("money"));
			Assert.Equal(1, SaveLoadData.loadInt("future_weapon_0_power_futurestatus"));
			Assert.Equal(0, SaveLoadData.loadInt("status_weapon_0_power"));
			Assert.True(c.ui_wait_power.activeSelf);
			Assert.False(c.ui_power.activeSelf);
			// The timer reads from 01:00 to 02:59 as minutes and seconds.
			Assert.Matches("^0[12]:[0-5][0-9]$", c.txttime_power.text);
			// two minutes later: the saved finish time is moved back instead of waiting
			long due = SaveLoadData.loadInt("future_weapon_0_power_timestamp");
			SaveLoadData.saveInt("future_weapon_0_power_timestamp", (int)(due - 121));
			Application.LoadLevel("improveweapon");
			run.Play("wait 0.1");
			var check = UnityEngine.Object.FindObjectOfType<CheckUpgradeWeapons>();
			// After the reload, status is 1, the pending key is deleted and a box names the weapon
			// with the power icon.
			Assert.Equal(1, SaveLoadData.loadInt("status_weapon_0_power"));
			Assert.False(SaveLoadData.exist("future_weapon_0_power_futurestatus"));
			Assert.True(check.uibtn.activeSelf);
			Assert.Equal("Hunting Rifle", check.ui_line1_text.text);
			Assert.True(check.icon_power.activeSelf);
			Assert.True(check.btn_ok.activeSelf);
			run.Play("send btn_ok SimulateClick");
			c = UnityEngine.Object.FindObjectOfType<MejoraArmaMenuControl>();
			Assert.False(check.uibtn.activeSelf);
			Assert.True(c.ui_power.activeSelf);
			// OK closes the box, and the bar now lights two boxes for level 1.
			Assert.Equal(new[] { true, true, false, false, false }, Array.ConvertAll(c.ui_bar_power.boxes, b => b.enabled));
		}
	}

	[Fact]
	public void GoldFinishesAPendingUpgradeAtOnce()
	{
		using (var run = OpenImprove(() => { SaveLoadData.saveInt("money", 1000); SaveLoadData.saveInt("gold", 10); SaveLoadData.saveInt("status_weapon_0_zoom", 2); }))
		{
			var c = UnityEngine.Object.FindObjectOfType<MejoraArmaMenuControl>();
			var check = UnityEngine.Object.FindObjectOfType<CheckUpgradeWeapons>();
			run.Play("send MejoraArmaMenuControl upgrade_zoom");
			// Zoom from level 2 costs 300 coins, 1000 down to 700, and finishing it at once is
			// priced at 5 gold.
			Assert.Equal(700, SaveLoadData.loadInt("money"));
			Assert.Equal("5", c.txtcountergold_zoom.text);
			run.Play("send MejoraArmaMenuControl upgrade_zoom_now", "wait 1");
			// Gold 10 minus 5 leaves 5; zoom reaches 3 at once and the arrival box shows the zoom
			// icon.
			Assert.Equal(3, SaveLoadData.loadInt("status_weapon_0_zoom"));
			Assert.Equal(5, SaveLoadData.loadInt("gold"));
			Assert.True(check.uibtn.activeSelf);
			Assert.True(check.icon_zoom.activeSelf);
		}
	}

	[Fact]
	public void WithoutEnoughMoneyThePopupOffersVideosForCashOrGold()
	{
		using (var run = OpenImprove(() => SaveLoadData.saveInt("gold", 1)))
		{
			var c = UnityEngine.Object.FindObjectOfType<MejoraArmaMenuControl>();
			run.Play("send MejoraArmaMenuControl upgrade_capacity");
			// With no coins saved the upgrade does not start: the popup opens, the window flag is
			// set and no pending capacity level is saved.
			Assert.True(c.lackMoneyPopup.activeSelf);
			Assert.True(DeadHunter.is_ui_window_opened);
			Assert.Equal(0, SaveLoadData.loadInt("future_weapon_0_capacity_futurestatus"));
			run.Play("send lackMoneyPopup showAdd1000CashVideo", "wait 0.5", "send lackMoneyPopup showAdd5GoldVideo", "wait 0.5");
			// The cash video adds 1000 to 0 and the gold video adds 5 to 1; hiding the popup then
			// clears the window flag.
			Assert.Equal(1000, SaveLoadData.loadInt("money"));
			Assert.Equal(6, SaveLoadData.loadInt("gold"));
			run.Play("send lackMoneyPopup hideLackMoneyPopup");
			Assert.False(c.lackMoneyPopup.activeSelf);
			Assert.False(DeadHunter.is_ui_window_opened);
		}
	}

	[Fact]
	public void SwipesDoNothingOnTheCategoriesOrWhileTheBuyQuestionIsOpen()
	{
		using (var run = Open("tienda"))
		{
			var shop = UnityEngine.Object.FindObjectOfType<WeaponShopControl>();
			run.Play("drag -600 0");
			// On the categories screen a drag leaves the categories shown.
			Assert.True(shop.ui_select_category.activeSelf);
			run.Play("send WeaponShopControl select_primary", "send WeaponShopControl show_next_weapon", "send WeaponShopControl purchase_weapon");
			run.Play("drag 600 0");
			// With the buy question open a drag is ignored and weapon 3 stays; once it is closed,
			// a right drag goes back to 0.
			Assert.Equal(3, shop.ID_WEAPON);
			run.Play("send WeaponShopControl close_purchase_question");
			run.Play("drag 600 0");
			Assert.Equal(0, shop.ID_WEAPON);
		}
	}

	[Fact]
	public void TheGoldPriceOfAnUpgradeShrinksWithTheTimeLeft()
	{
		using (var run = OpenImprove(() => { SaveLoadData.saveInt("money", 1000); SaveLoadData.saveInt("gold", 10); SaveLoadData.saveInt("status_weapon_0_zoom", 2); }))
		{
			run.Play("send MejoraArmaMenuControl upgrade_zoom");
			// half of the 1800 s wait has passed: 1 + 900*5/1800 in whole gold
			long due = SaveLoadData.loadInt("future_weapon_0_zoom_timestamp");
			SaveLoadData.saveInt("future_weapon_0_zoom_timestamp", (int)(due - 900));
			Application.LoadLevel("improveweapon");
			run.Play("wait 0.1");
			var c = UnityEngine.Object.FindObjectOfType<MejoraArmaMenuControl>();
			// The gold price 1 + 2.5 is shown as 3 and the timer as 14 or 15 minutes; paying 3 of
			// 10 gold leaves 7 and zoom becomes 3.
			Assert.Equal("3", c.txtcountergold_zoom.text);
			Assert.Matches("^1[45]:[0-5][0-9]$", c.txttime_zoom.text);
			run.Play("send MejoraArmaMenuControl upgrade_zoom_now");
			Assert.Equal(7, SaveLoadData.loadInt("gold"));
			Assert.Equal(3, SaveLoadData.loadInt("status_weapon_0_zoom"));
		}
	}

	[Fact]
	public void AStatAtTheTopLevelHidesItsButtonAndCannotBeBought()
	{
		using (var run = OpenImprove(() => { SaveLoadData.saveInt("money", 5000); SaveLoadData.saveInt("status_weapon_0_power", 4); }))
		{
			var c = UnityEngine.Object.FindObjectOfType<MejoraArmaMenuControl>();
			Assert.False(c.bt_upgrade_power.transform.parent.gameObject.activeSelf);
			Assert.True(c.bt_upgrade_zoom.transform.parent.gameObject.activeSelf);
			// Level 4 is the top for power: its button's parent is hidden, power reads 80, and
			// upgrade_power spends nothing and saves no pending level, while zoom at 0 keeps its
			// button.
			Assert.Equal("80", c.ui_power_value.text);
			run.Play("send MejoraArmaMenuControl upgrade_power");
			Assert.Equal(5000, SaveLoadData.loadInt("money"));
			Assert.False(SaveLoadData.exist("future_weapon_0_power_futurestatus"));
		}
	}

	[Fact]
	public void UpgradesThatArriveTogetherShowOneBoxAtATime()
	{
		using (var run = OpenImprove(() => SaveLoadData.saveInt("money", 1000)))
		{
			run.Play("send MejoraArmaMenuControl upgrade_power", "send MejoraArmaMenuControl upgrade_stability");
			// Both pending finish times are moved 200 s back before the reload.
			foreach (string stat in new[] { "power", "stability" })
				SaveLoadData.saveInt("future_weapon_0_" + stat + "_timestamp", SaveLoadData.loadInt("future_weapon_0_" + stat + "_timestamp") - 200);
			Application.LoadLevel("improveweapon");
			run.Play("wait 2");
			var check = UnityEngine.Object.FindObjectOfType<CheckUpgradeWeapons>();
			// Both arrive together, but only the power box shows and stability stays 0 until OK is
			// pressed and 1.1 s pass; then its box shows and it is saved as 1.
			Assert.True(check.icon_power.activeSelf);
			Assert.Equal(0, SaveLoadData.loadInt("status_weapon_0_stability"));
			run.Play("send btn_ok SimulateClick", "wait 1.1");
			Assert.True(check.uibtn.activeSelf);
			Assert.True(check.icon_estabilidad.activeSelf);
			Assert.Equal(1, SaveLoadData.loadInt("status_weapon_0_stability"));
		}
	}
}
