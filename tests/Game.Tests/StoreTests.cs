/*
 * Drives the main menu's paid store, offers and news through GameRun scripts of sends, waits and
 * taps, checking saved values and visible UI after each step. Each test starts from OpenMain,
 * which saves a returning player's money, gold and install date and runs intro0 through to main.
 * Paid answers are given by calling AdPayCallback.Instance.handleResult directly after a buy
 * click; without that call the run only logs an unpaid result. Store rows are found by product id
 * under the shared prefix P, and only active rows count.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests
{
	/// <summary>
	/// Prefix of every product id; Row appends the short pack name, so Row("powerpack") looks for P
	/// followed by powerpack.
	/// </summary>
	const string P = "com.zombiesurvival.fpssnipergame.";

	// a returning player's save, through intro0 and intro (which start the pay SDK and the loaders)
	// to the main menu
	static GameRun OpenMain(GameRun run, Action prepare = null, bool offers = false)
	{
		run.Start();
		// the one-time offers declined, unless the test is about them
		for (int id = 1; id <= 3 && !offers; id++) SaveLoadData.saveInt("offer_" + id + "_done", 1, false);
		SaveLoadData.saveInt("money", 150, false);
		SaveLoadData.saveInt("gold", 10, false);
		// The install date is saved as now in seconds, through the encrypted prefs rather than
		// SaveLoadData.
		EncryptedPlayerPrefs.SetInt("install_date", (int)ConvertTime.convert_seconds(DateTime.Now));
		PlayerPrefs.SetInt("sesiones", 1);
		// prepare runs after these defaults, so a test's own values override them.
		prepare?.Invoke();
		Application.LoadLevel("intro0");
		// Control returns once main has loaded; the half second after lets its start-up UI appear.
		run.RunUntilLoaded("main");
		run.Play("wait 0.5");
		return run;
	}

	static DHStorekit Store() { return GameObject.Find("uiIAPurchases").GetComponent<DHStorekit>(); }

	static DHStoreKit_Item[] Rows()
	{
		// Inactive rows are left out, so after a category switch only the packs on show are
		// counted, in hierarchy order.
		return Store().content_list.GetComponentsInChildren<DHStoreKit_Item>().Where(i => i.gameObject.activeSelf).ToArray();
	}

	/// <summary>
	/// First throws when no active row has the id, failing the test instead of returning null.
	/// </summary>
	static DHStoreKit_Item Row(string id) { return Rows().First(r => r.productidentifier == P + id); }

	/// <summary>
	/// The child path may be nested, as in btn_buy/button; the click goes through tk2dUIItem as a
	/// tap would.
	/// </summary>
	static void Click(Component c, string child) { c.transform.Find(child).GetComponent<tk2dUIItem>().SimulateClick(); }

	[Fact]
	public void ExtremeBannerOpensTheStoreOnThePacksWithTitlesAndPrices()
	{
		using (var run = OpenMain(new GameRun(), () => SaveLoadData.saveInt("region_unlocked_4", 1, false)))
		{
			run.Play("send openExtremPack show_extreme_pack", "wait 0.2");
			// Opened from the banner, the store hides its category buttons.
			Assert.False(Store().categoriasOBJ.activeSelf);
			// Each entry pairs a row's pack title with its button's price text, so the order of
			// rows is checked too.
			Assert.Equal(new[] { "DOUBLE PACK 1.99", "POWER PACK 19.99", "EXTREME PACK 29.99" }, Rows().Select(r => r.pack_text.text + " " + r.button_text.text));
			Assert.Equal(4, Store().items_shop.Count); // and the no-ads row
			Click(Store(), "btn_close");
			run.Play("wait 0.1");
			// Closing removes the store object and clears the global window-open flag.
			Assert.Null(GameObject.Find("uiIAPurchases"));
			Assert.False(DeadHunter.is_ui_window_opened);
		}
	}

	[Fact]
	public void CategoryButtonsListTheGoldAndTheMoneyPacks()
	{
		using (var run = OpenMain(new GameRun()))
		{
			run.Play("send MenuControl go_packs", "wait 0.1");
			Click(Store(), "btn_gold");
			run.Play("wait 0.1");
			Assert.Equal(new[] { "100", "220", "520", "1120", "2400" }, Rows().Select(r => r.item_text.text));
			Assert.True(Rows()[0].icon_gold.activeSelf);
			Click(Store(), "btn_money");
			run.Play("wait 0.1");
			Assert.Equal(new[] { "5000", "12000", "30000", "100000" }, Rows().Select(r => r.item_text.text));
		}
	}

	[Fact]
	public void APurchaseAnsweredUnpaidLeavesTheSaveUnchanged()
	{
		using (var run = OpenMain(new GameRun()))
		{
			run.Play("send openExtremPack show_extreme_pack", "wait 0.2");
			// A snapshot of the whole save: the entry count plus every key-value pair sorted by
			// key, so dictionary order cannot change the string while any added, removed or
			// changed entry would.
			string before = SaveLoadData.Datos.Count + string.Join(";", SaveLoadData.Datos.OrderBy(d => d.Key));
			Click(Row("powerpack"), "btn_buy/button");
			run.Play("wait 1");
			// With no answer given, the handler logs a result of 0 within the second.
			Assert.Contains("handleResult: 0", run.Output.ToString());
			Assert.Equal(before, SaveLoadData.Datos.Count + string.Join(";", SaveLoadData.Datos.OrderBy(d => d.Key)));
			Assert.False(Store().ui_purchasing_process.activeSelf);
			Assert.Equal(0, PlayerPrefs.GetInt("extraHearts", 0));
		}
	}

	[Fact]
	public void APaidResultDeliveredToTheHandlerGrantsExactlyThePacksContents()
	{
		using (var run = OpenMain(new GameRun()))
		{
			run.Play("send openExtremPack show_extreme_pack", "wait 0.2");
			Click(Row("powerpack"), "btn_buy/button");
			run.Play("wait 1");
			AdPayCallback.Instance.handleResult("1,4");
			// Exactly the contents: the three item counts reach 20 each while money and gold stay
			// at OpenMain's 150 and 10, so the pack adds no currency, and usuarioPago becomes 1.
			Assert.Equal(new[] { 20, 20, 20, 150, 10, 1 }, new[] { "spankys", "bullets_hollow", "radarcells", "money", "gold", "usuarioPago" }.Select(k => SaveLoadData.loadInt(k, 0)));
			Assert.Equal("POWER PACK PURCHASED!", Store().ui_purchasing_mensaje.text);
			Store().ui_purchasing_btn_close.GetComponent<tk2dUIItem>().SimulateClick();
			run.Play("wait 0.1");
			Assert.Null(GameObject.Find("uiIAPurchases"));
		}
	}

	[Fact]
	public void APaidRegionPackGrantsTheWeaponsItsDataNames()
	{
		using (var run = OpenMain(new GameRun(), () => SaveLoadData.saveInt("region_unlocked_2", 1, false)))
		{
			run.Play("send openExtremPack show_extreme_pack", "wait 0.2");
			DHStoreKit_Item row = Row("regionpack0201");
			Assert.Equal("REGION 2 PACK 4.99", row.pack_text.text + " " + row.button_text.text);
			Click(row, "btn_buy/button");
			run.Play("wait 1");
			AdPayCallback.Instance.handleResult("1,2");
			// The region 2 pack unlocks weapons 8 and 17 and makes 8 the primary.
			Assert.Equal(new[] { 1, 1, 8 }, new[] { "weapon_8_unlocked", "weapon_17_unlocked", "id_arma_primaria" }.Select(k => SaveLoadData.loadInt(k, 0)));
			Assert.Equal("REGION 2 PACK", Store().ui_purchasing_mensaje.text);
		}
	}

	[Fact]
	public void RestoreDeliveredGrantsTheStarterPackAgain()
	{
		using (var run = OpenMain(new GameRun()))
		{
			// With the restore callback set first, the same kind of result grants the starter
			// pack's two weapons, 10 spankys and usuarioPago.
			AdPayCallback.Instance.SetRestoreCallback();
			AdPayCallback.Instance.handleResult("1,0");
			Assert.Equal(new[] { 1, 1, 10, 1 }, new[] { "weapon_6_unlocked", "weapon_27_unlocked", "spankys", "usuarioPago" }.Select(k => SaveLoadData.loadInt(k, 0)));
		}
	}

	// past the sixth mission of the first map: the starter pack can be offered
	static void StarterProgress(int secondsLeft)
	{
		SaveLoadData.saveInt("last_mission_number_unblocked", 7, false);
		// Played time is put secondsLeft short of the allowance, so StarterProgress(10) leaves ten
		// seconds.
		PlayerPrefs.SetInt("timeplayed", DeadHunter.starterpackSecondsAvailable - secondsLeft);
	}

	[Fact]
	public void StarterPackWarnsInItsLastFiveMinutesAndWhenThePlayedSecondsRunOutGivesALastChance()
	{
		using (var run = OpenMain(new GameRun(), () => StarterProgress(10)))
		{
			var starter = UnityEngine.Object.FindObjectOfType<starterpack_counterdown>();
			Assert.StartsWith("0:00:0", starter.countertext.text);
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<starterpack_buttons>());
			Assert.Same(starter.starter_obj, UnityEngine.Object.FindObjectOfType<PacksManager>().CurrentOffer);
			Click(starter.starter_obj.transform, "btn_starterpack");
			run.Play("wait 0.2");
			Assert.Equal("STARTER PACK", Rows()[0].pack_text.text);
			// Ten more seconds use up the allowance: the banner hides, the last-chance flag is set
			// and the store row reads 00:00:00.
			run.Play("wait 10");
			Assert.False(starter.starter_obj.activeSelf);
			Assert.True(DeadHunter.starterlastopportunidad);
			Assert.Equal("00:00:00", Rows()[0].starterpack_countertext.text);
			// The last-chance script is the one with cancelarofertadeverdad set; declining through
			// it saves starterlastoffer and the pack is no longer available.
			var last = UnityEngine.Object.FindObjectsOfType<starterpack_buttons>().First(b => b.cancelarofertadeverdad);
			last.SendMessage("rechazar_ultima_oferta");
			Assert.Equal(1, PlayerPrefs.GetInt("starterlastoffer"));
			Assert.False(IAPManager.IsStarterPackAvailable());
		}
	}

	[Fact]
	public void TheHighestUnlockedRegionsPackIsOfferedInTheNewsWhoseCardOpensTheStore()
	{
		using (var run = OpenMain(new GameRun(), () => SaveLoadData.saveInt("region_unlocked_2", 1, false)))
		{
			var offers = UnityEngine.Object.FindObjectOfType<InGameOffersUI>();
			// With region 2 the highest unlocked, the news holds the region 2 card, instantiated
			// as a child of the offers UI.
			Assert.Equal("ui_news_regionpack02(Clone)", offers.Manager.CurrentOffer.name);
			Assert.Same(offers.transform, offers.Manager.CurrentOffer.transform.parent);
			run.Play("send btn_offer SimulateClick", "wait 0.2");
			Assert.Contains("REGION 2 PACK", Rows().Select(r => r.pack_text.text));
			Click(Store(), "btn_close");
			SaveLoadData.saveInt("weapon_8_unlocked", 1, false);
			// The purchase is reported with weapon 8 already owned; afterwards no offer is current
			// and the offers object is inactive.
			IAPManager.NotifyPurchase(P + "regionpack0201");
			Assert.Null(offers.Manager.CurrentOffer);
			Assert.False(offers.gameObject.activeSelf);
		}
	}

	[Fact]
	public void EditorPackPaidUnlocksTheEditorPlusThatHidesBothEditorOffers()
	{
		using (var run = OpenMain(new GameRun()))
		{
			run.Play("send btn_editor SimulateClick");
			run.RunUntilLoaded("ServerMaps", 1);
			// The editor pack is opened from its banner and bought; after a second with no answer,
			// editorplus still returns the default A.
			run.Play("wait 0.1", "send DHStoreKit_pack4/banner SimulateClick", "send DHStoreKit_pack4/master/btn_buy SimulateClick", "wait 1");
			Assert.Equal("A", PlayerPrefs.GetString("editorplus", "A"));
			// the pay SDK's paid answer, as only a test may give it
			run.Loaded.Clear();
			AdPayCallback.Instance.handleResult("1,15");
			Assert.Equal("Z", PlayerPrefs.GetString("editorplus", "A"));
			// Loaded was cleared before the answer, so this waits for a fresh ServerMaps load,
			// after which both editor offers are inactive.
			run.RunUntilLoaded("ServerMaps", 1);
			run.Play("wait 0.1");
			Assert.False(Engine.FindAny("DHStoreKit_pack4").activeSelf || Engine.FindAny("DHStoreKit_PowerUps").activeSelf);
		}
	}

	// the one-time offer popup that the menu's start shows
	static ui_exclusivesale OfferPopup() { return UnityEngine.Object.FindObjectOfType<ui_exclusivesale>(); }

	[Fact]
	public void TheBuiltInOneTimeOfferShowsItsWeaponAndOnceDeclinedIsNotShownAgain()
	{
		// offers set to true leaves the offer_N_done flags unsaved, so the first one-time offer
		// appears on main.
		using (var run = OpenMain(new GameRun(), null, true))
		{
			ui_exclusivesale sale = OfferPopup();
			Assert.Equal("Long Rifle 30% UPGRADE TO LEVEL 2", sale.textoarma.text + " " + sale.textoporcentaje.text + " " + sale.textolevel.text);
			Assert.Equal(1, sale.arma_ref_pos.childCount); // the weapon turning
			// No thanks swaps the offer for its last question; expiring from there closes the
			// popup, sets OfferToShow to -1 and saves offer_1_done.
			run.Play("send ui_exclusivesale(Clone) press_nothanks");
			Assert.True(sale.offer_lastquestion.activeSelf && !sale.offer_obj.activeSelf);
			run.Play("send ui_exclusivesale(Clone) press_expire_offer", "wait 0.1");
			Assert.Null(UnityEngine.Object.FindObjectOfType<ui_exclusivesale>());
			Assert.Equal(-1, OffersManager.OfferToShow);
			Assert.Equal(1, SaveLoadData.loadInt("offer_1_done", 0));
			run.Loaded.Clear();
			// Reloading main checks that the declined offer does not come back.
			Application.LoadLevel("main");
			run.RunUntilLoaded("main", 1);
			run.Play("wait 0.2");
			Assert.Null(OfferPopup());
		}
	}

	[Fact]
	public void TheServersOffersBundleReplacesTheBuiltInOffersAndTheSaleOpensTheShopOnItsWeapon()
	{
		using (var run = OpenMain(new GameRun().WithServer(), null, true))
		{
			ui_exclusivesale sale = OfferPopup();
			// The server's bundle holds three offers, the first a Silenced Rifle at 40%, in place
			// of the built-in Long Rifle.
			Assert.Equal("Silenced Rifle 40%", sale.textoarma.text + " " + sale.textoporcentaje.text);
			Assert.Equal(3, OffersManager.NumOffers);
			run.Play("send ui_exclusivesale(Clone) press_viewsale");
			run.RunUntilLoaded("tienda", 1);
			// Viewing the sale loads the shop set to show weapon 9.
			Assert.Equal(9, DeadHunter.shop_show_id_weapon);
		}
	}

	[Fact]
	public void LeavingTheOfferedWeaponInTheShopAsksALastTimeAndExpiringEndsTheOffer()
	{
		using (var run = OpenMain(new GameRun(), null, true))
		{
			run.Play("send ui_exclusivesale(Clone) press_viewsale");
			run.RunUntilLoaded("tienda", 1);
			run.Play("wait 0.2");
			var shop = UnityEngine.Object.FindObjectOfType<WeaponShopControl>();
			// Opened from the sale, the shop marks the offer as shown and launched; backing out
			// then asks the last question instead of leaving.
			Assert.True(shop.isoferta && shop.ofertalanzada);
			run.Play("send WeaponShopControl atras", "wait 0.1");
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<ui_exclusivesale_lastquestion>());
			run.Play("send ui_exclusivesale_lastquestion(Clone) press_expireoffer", "wait 0.1");
			Assert.Null(UnityEngine.Object.FindObjectOfType<ui_exclusivesale_lastquestion>());
			Assert.Equal(1, SaveLoadData.loadInt("offer_1_done", 0));
			// Expiring clears both flags and returns the shop to its categories.
			Assert.False(shop.isoferta || shop.ofertalanzada);
			Assert.True(shop.ui_select_category.activeSelf);
		}
	}

	static NewsPanelUI Shown()
	{
		// The shown panel is the one whose indicator is white; Single fails the test if none or
		// more than one is.
		return UnityEngine.Object.FindObjectsOfType<NewsPanelUI>().Single(p => p.Indicator != null && p.Indicator.color == Color.white);
	}

	/// <summary>
	/// title is a private field, so it is read by reflection.
	/// </summary>
	static string Title(NewsPanelUI panel) { return ((tk2dTextMesh)typeof(NewsPanelUI).GetField("title", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(panel)).text; }

	[Fact]
	public void TheBuiltInNewsAreShownOneByOneWithNextAndPrevious()
	{
		using (var run = OpenMain(new GameRun()))
		{
			// The no-ads card comes first and news2 stays inactive among the built-in news.
			Assert.IsType<NoAdsPanelUI>(Shown());
			Assert.False(UnityEngine.Object.FindObjectOfType<NewsUI>().transform.Find("content/news2").gameObject.activeSelf);
			run.Play("send NewsUI MoveNext", "wait 0.3");
			Assert.Equal("WELCOME, HUNTER", Title(Shown()));
			run.Play("send NewsUI MoveNext", "wait 0.3");
			Assert.Equal("NO ADS", Title(Shown()));
			run.Play("send NewsUI MovePrevious", "wait 0.3");
			Assert.Equal("WELCOME, HUNTER", Title(Shown()));
			// Left alone for 3.3 s, the panel moves on by itself from WELCOME, HUNTER to NO ADS.
			run.Play("wait 3.3");
			Assert.Equal("NO ADS", Title(Shown()));
		}
	}

	[Fact]
	public void ANewsPrizeClaimedFromTheBuiltInNewsAddsItsValueOnce()
	{
		using (var run = OpenMain(new GameRun()))
		{
			// NavigateToNews is sent twice on the welcome card, yet money goes from 150 to 250 and
			// not 350, so the 100 prize is paid once; welcome is saved as 1 and OpenURL appears in
			// the log.
			run.Play("send NewsUI MoveNext", "wait 0.3", "send NewsUI NavigateToNews", "send NewsUI NavigateToNews");
			Assert.Equal(250, SaveLoadData.loadInt("money", 0));
			Assert.Equal(1, SaveLoadData.loadInt("welcome", 0));
			Assert.Contains("OpenURL", run.Output.ToString());
		}
	}

	[Fact]
	public void TheServersGoldNewsPrizeIsPaidLater()
	{
		using (var run = OpenMain(new GameRun().WithServer()))
		{
			run.Play("send NewsUI MoveNext", "wait 0.3");
			Assert.Equal("GOLD WEEK", Title(Shown()));
			// Claiming the server's gold news leaves gold at 10 and saves the pending reward's
			// kind under DELAYED_REWARD_KEY; three seconds later gold is 15 and the key is empty.
			run.Play("send NewsUI NavigateToNews", "wait 0.5");
			Assert.Equal(10, SaveLoadData.loadInt("gold", 0));
			Assert.Equal("gold", SaveLoadData.loadString(NewsPanelUI.DELAYED_REWARD_KEY, ""));
			run.Play("wait 3");
			Assert.Equal(15, SaveLoadData.loadInt("gold", 0));
			Assert.Equal("", SaveLoadData.loadString(NewsPanelUI.DELAYED_REWARD_KEY, ""));
		}
	}

	[Fact]
	public void TheNoAdsCardOpensTheStoreAndAPurchaseHidesIt()
	{
		using (var run = OpenMain(new GameRun()))
		{
			var noAds = UnityEngine.Object.FindObjectOfType<NoAdsPanelUI>();
			Click(noAds, "btn_noads");
			run.Play("wait 0.2");
			// The no-ads card opens the store on the double pack, whose paid answer hides the card
			// and saves multiplier_coins as 2.
			Assert.Equal("DOUBLE PACK", Rows()[0].pack_text.text);
			Click(Rows()[0], "btn_buy/button");
			run.Play("wait 1");
			AdPayCallback.Instance.handleResult("1,1");
			Assert.False(noAds.gameObject.activeSelf);
			Assert.Equal(2, SaveLoadData.loadInt("multiplier_coins", 0));
		}
	}

	[Fact]
	public void AVideoRewardShowsItsToastThatATapCloses()
	{
		using (var run = OpenMain(new GameRun()))
		{
			// Granting 5 gold for a video spawns a toast naming that amount; a tap removes it
			// within 0.3 s.
			AdTool.Instance.addGoldInAdtoolVideo(5);
			run.Play("wait 0.1");
			var toast = UnityEngine.Object.FindObjectOfType<RewardToastTk2d>();
			Assert.Equal("YOU GOT 5 GOLD FROM VIDEO", toast.textRewardContent.text);
			run.Play("tap", "wait 0.3");
			Assert.Null(UnityEngine.Object.FindObjectOfType<RewardToastTk2d>());
		}
	}
}
