/*
 * Drives the main menu through a GameRun harness and checks what the menu shows and what ends up
 * in PlayerPrefs, SaveLoadData and the DeadHunter and WeaponsManager statics. Most tests go
 * through OpenMain, which starts the run, writes a returning player's save (150 money, 10 gold,
 * rank 1.9, installed now), lets the test's prepare action overwrite any of that, and then loads
 * the main scene. Reload and the scene waits depend on clearing run.Loaded before each load. Input
 * reaches the game as Play commands (send, wait, drag, key, alert, pause, resume, type) or as
 * direct SendMessage calls through Click. ScoutTimePasses and OpenScout add the same set-up for
 * the scout window.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test opens its own GameRun in a using block, so the run is disposed when the test ends,
/// even when an assertion fails partway through.
/// </summary>
public class MenuTests
{
	// a returning player's save, then the main menu
	static void OpenMain(GameRun run, Action prepare = null)
	{
		// Start comes first and every default below is written after it. The prepare action then
		// runs after the defaults, so a test only has to write the keys it changes.
		run.Start();
		SaveLoadData.saveInt("money", 150, false);
		SaveLoadData.saveInt("gold", 10, false);
		SaveLoadData.saveFloat("rank", 1.9f, false);
		// The install date is saved as whole seconds and set to now, so the day-counting code sees
		// the install day as today unless prepare moves it back with DaysAgo.
		EncryptedPlayerPrefs.SetInt("install_date", (int)ConvertTime.convert_seconds(DateTime.Now));
		SaveLoadData.saveInt("lastday_reward", 0, false);
		// Runs after the defaults and before the load, so whatever it writes is what the menu
		// reads when it starts. For example, DaysAgo(1) here replaces the install date written two
		// lines above.
		prepare?.Invoke();
		Application.LoadLevel("main");
		// The short wait after the load gives the menu's start-up a moment to run before any test
		// asserts on it.
		run.RunUntilLoaded("main", 1);
		run.Play("wait 0.2");
	}

	static void Reload(GameRun run, string scene = "main")
	{
		// main is normally already in Loaded from the earlier load. Without this clear,
		// RunUntilLoaded could find that old entry and return before the new load has happened.
		run.Loaded.Clear();
		Application.LoadLevel(scene);
		run.RunUntilLoaded(scene, 1);
		run.Play("wait 0.2");
	}

	// what a button of a popup does on a click
	static void Click<T>(string method) where T : Component
	{
		// FindObjectOfType returns one active object of type T. SendMessage then calls the named
		// method on every component of that object's GameObject. Engine.Step runs afterwards so
		// the effects of the click are in place before the caller asserts.
		UnityEngine.Object.FindObjectOfType<T>().SendMessage(method);
		Engine.Step();
	}

	/// <summary>
	/// Timestamps in these tests (install_date, lastgencoins, the scout's times, the gift end
	/// dates) are stored in this form, which is the int cast of ConvertTime.convert_seconds.
	/// </summary>
	static int Seconds(DateTime t) { return (int)ConvertTime.convert_seconds(t); }

	// installed n game days ago: the menu counts whole days from midnight of the install day
	static int DaysAgo(int n) { return Seconds(DateTime.Now.AddDays(-n)); }

	[Fact]
	public void ReturningPlayerBootsIntoTheMenuWithBothWeaponsAndSwitchesBetweenThem()
	{
		// Returning() builds the run for a player who already has a save, instead of OpenMain's
		// set-up, so the menu comes up from the run's own boot.
		using (var run = new GameRun().Returning())
		{
			run.Play("wait 0.5");
			var menu = UnityEngine.Object.FindObjectOfType<MenuControl>();
			Assert.Equal("Prefabs/hunting_rifle_menu", menu.arma_primaria.name);
			Assert.Equal("Prefabs/pistol_menu", menu.arma_secundaria.name);
			Assert.True(menu.arma_primaria.activeSelf);
			Assert.Equal("Hunting Rifle", menu.ui_weapon_name.text);
			Assert.Equal(menu.arma_pos_ref, menu.arma_secundaria.transform.parent);
			// A horizontal drag across the menu leaves id_arma_selected at 0, so only the buttons
			// below change the selection.
			run.Play("drag -600 0");
			Assert.Equal(0, WeaponsManager.id_arma_selected);
			run.Play("send btn_secondweapon SimulateClick");
			Assert.Equal(1, WeaponsManager.id_arma_selected);
			Assert.Equal("Pistol", menu.ui_weapon_name.text);
			Assert.False(menu.arma_primaria.activeSelf);
			Assert.True(menu.btn_firstweapon.activeSelf);
			// The avatar's animation stays on idle_rifle_1 while the pistol is selected.
			Assert.Equal("idle_rifle_1", menu.avatar.Anim.playing);
			run.Play("send btn_firstweapon SimulateClick");
			Assert.Equal(0, WeaponsManager.id_arma_selected);
			Assert.True(menu.arma_primaria.activeSelf);
		}
	}

	[Fact]
	public void MissionsImproveAndShopButtonsSaveTheWeaponsShowTheInterstitialAndLoadTheirScenes()
	{
		using (var run = new GameRun())
		{
			OpenMain(run);
			// The second weapon is picked before the fire button is pressed. Even so, the save
			// keeps id_arma_selected at 0 and id_arma_secundaria at 1, the slot values rather than
			// the last choice.
			run.Play("send btn_secondweapon SimulateClick", "send button_fire SimulateClick");
			run.RunUntilLoaded("missions", 1);
			Assert.Equal(0, SaveLoadData.loadInt("id_arma_selected", -1));
			Assert.Equal(1, SaveLoadData.loadInt("id_arma_secundaria", -1));
			// The interstitial ad is seen only as a line in the run's output, and the numbers in
			// these lines are matched exactly as logged.
			Assert.Contains("ShowFullScreenAd: 14", run.Output.ToString());
			// Returning to main before each button gives each one a freshly started menu.
			Reload(run);
			run.Play("send button_mejorarweapon SimulateClick");
			run.RunUntilLoaded("improveweapon", 1);
			Assert.Contains("ShowFullScreenAd: 13", run.Output.ToString());
			Reload(run);
			run.Play("send MenuControl go_shop_radarcells");
			run.RunUntilLoaded("tienda", 1);
			// Opening the shop from this menu entry sets the weapon the shop shows to 16.
			Assert.Equal(16, DeadHunter.shop_show_id_weapon);
		}
	}

	[Fact]
	public void SupportMailGoesToTheComposerWithTheVersionAndLanguage()
	{
		using (var run = new GameRun())
		{
			OpenMain(run);
			run.Play("send MenuControl emailus");
			// The harness prints the composer call, and the line must hold both the recipient and
			// the support subject.
			Assert.Contains("showEmailComposer to \"helpdesk@studio.example\": Z Hunter Support", run.Output.ToString());
		}
	}

	[Fact]
	public void FirstDailyRewardClaimedAddsItsCoinsToTheSave()
	{
		using (var run = new GameRun())
		{
			OpenMain(run, () =>
			{
				// With nuevoRewards set and the install date one day back, the menu counts one
				// logged day (the dayslogged assert) and shows "3" in the days-left text.
				PlayerPrefs.SetInt("nuevoRewards", 1);
				EncryptedPlayerPrefs.SetInt("install_date", DaysAgo(1));
			});
			GameObject daily = GameObject.Find("DAILY REWARD");
			Assert.Equal(1, PlayerPrefs.GetInt("dayslogged"));
			Assert.Equal("3", daily.GetComponent<ticketsdaily>().daysleft_text.text);
			run.Play("send btn_close_daily SimulateClick", "wait 2");
			// 150 from OpenMain plus the 750-coin reward gives 900. The same close also adds 3
			// spankys.
			Assert.Equal(150 + 750, SaveLoadData.loadInt("money", 0));
			Assert.Equal(3, SaveLoadData.loadInt("spankys", 0));
			Assert.False(daily.activeSelf);
			Reload(run);
			// After a reload the popup is no longer in the scene, so the reward is offered once
			// per day.
			Assert.Null(GameObject.Find("DAILY REWARD"));
		}
	}

	[Fact]
	public void FourthDayOfTheStreakGivesTheMachineGunAndMissilesAndReloadsTheMenu()
	{
		using (var run = new GameRun())
		{
			OpenMain(run, () =>
			{
				PlayerPrefs.SetInt("nuevoRewards", 1);
				// Three logged days plus an install date four days back make today the fourth day
				// of the streak.
				PlayerPrefs.SetInt("dayslogged", 3);
				EncryptedPlayerPrefs.SetInt("install_date", DaysAgo(4));
			});
			// The menu has already made weapon 5 the secondary before the popup is closed.
			Assert.Equal(5, WeaponsManager.id_arma_secundaria);
			// Closing this popup reloads main, so Loaded is cleared to wait for that new load.
			run.Loaded.Clear();
			run.Play("send btn_close_daily SimulateClick");
			run.RunUntilLoaded("main", 1);
			run.Play("wait 0.2");
			Assert.Equal(1, SaveLoadData.loadInt("weapon_5_unlocked", 0));
			Assert.Equal(8, SaveLoadData.loadInt("missiles", 0));
			// The secondary's menu model name is built as "Prefabs/" + arma_prefab_name[5] +
			// "_menu", the same form as the names checked in the first test.
			Assert.Equal("Prefabs/" + WeaponsManager.arma_prefab_name[5] + "_menu", UnityEngine.Object.FindObjectOfType<MenuControl>().arma_secundaria.name);
		}
	}

	[Fact]
	public void OldDailyRewardOfTheDayIsAddedToTheSaveOnce()
	{
		using (var run = new GameRun())
		{
			// Without nuevoRewards this goes through the dailyreward popup. Its first slot shows
			// 10 gold.
			OpenMain(run, () => EncryptedPlayerPrefs.SetInt("install_date", DaysAgo(2)));
			var daily = UnityEngine.Object.FindObjectOfType<dailyreward>();
			Assert.True(daily.gold_icons[0].activeSelf);
			Assert.Equal("10", daily.reward_values[0].text);
			Assert.True(daily.spanky_icons[1].activeSelf);
			Click<dailyreward>("getReward");
			run.Play("wait 2");
			// 10 gold from OpenMain plus the reward's 10 gives 20.
			Assert.Equal(20, SaveLoadData.loadInt("gold", 0));
			Assert.False(daily.gameObject.activeSelf);
			Reload(run);
			Assert.Null(UnityEngine.Object.FindObjectOfType<dailyreward>());
			// Still 20 after the reload, so the reward is added to the save only once.
			Assert.Equal(20, SaveLoadData.loadInt("gold", 0));
		}
	}

	[Fact]
	public void StreakPanelShowsTheDaysPlayedWhenTheMenuOpensAndCloses()
	{
		using (var run = new GameRun())
		{
			// dayslogged is a static set directly before the load, and the panel's title ends with
			// that count.
			OpenMain(run, () => DeadHunter.dayslogged = 3);
			var panel = UnityEngine.Object.FindObjectOfType<ui_daily_generator>();
			Assert.EndsWith(": 3", panel.maintitle.text);
			// rec_verdes has five entries. With 3 days logged only the third one (index 2) is
			// active.
			Assert.Equal(new[] { false, false, true, false, false }, Array.ConvertAll(panel.rec_verdes, go => go.activeSelf));
			Assert.True(DeadHunter.is_ui_window_opened);
			run.Play("send btn_close_streak SimulateClick");
			Assert.False(panel.gameObject.activeSelf);
			Assert.False(DeadHunter.is_ui_window_opened);
		}
	}

	[Fact]
	public void AnUpgradeThatArrivedWhileAwayIsShownInTheMenuAndItsButtonOpensTheImproveScreen()
	{
		using (var run = new GameRun())
		{
			OpenMain(run, () =>
			{
				// A future status of 1 whose timestamp is 60 seconds in the past counts as
				// arrived. The menu moves it into status_weapon_1_power, and the box names the
				// pistol.
				SaveLoadData.saveInt("future_weapon_1_power_futurestatus", 1, false);
				SaveLoadData.saveInt("future_weapon_1_power_timestamp", Seconds(DateTime.Now) - 60, false);
			});
			var box = UnityEngine.Object.FindObjectOfType<CheckUpgradeWeapons>();
			Assert.Equal(1, SaveLoadData.loadInt("status_weapon_1_power", 0));
			Assert.Equal("Pistol", box.ui_line1_text.text);
			// btn_ok is hidden, so btn_show is the way out of this box.
			Assert.False(box.btn_ok.activeSelf);
			run.Play("send btn_show SimulateClick");
			run.RunUntilLoaded("improveweapon", 1);
			// Opening the improve screen from this box selects weapon 1, the upgraded one.
			Assert.Equal(1, WeaponsManager.id_arma_selected);
		}
	}

	[Fact]
	public void ScoutStreakSecondDayUnlocksTheSecondScout()
	{
		using (var run = new GameRun())
		{
			OpenMain(run, () =>
			{
				PlayerPrefs.SetInt("newRewardExplorer", 1);
				EncryptedPlayerPrefs.SetInt("install_date", DaysAgo(2));
				// With firstdayloggedv2 at 0, nlastdayloggedv2 at 1 and the install two days back,
				// the last logged day is yesterday. The streak therefore continues to 2 days.
				PlayerPrefs.SetInt("firstdayloggedv2", 0);
				PlayerPrefs.SetInt("nlastdayloggedv2", 1);
			});
			Assert.Equal(2, DeadHunter.dayslogged);
			var popup = UnityEngine.Object.FindObjectOfType<ticketsdailyExplorer>();
			Assert.EndsWith(":3", popup.daysleft_text.text);
			Click<ticketsdailyExplorer>("cerrar");
			// Closing the popup unlocks the second scout and records 2 as lastMaxDayLogged.
			Assert.Equal(1, PlayerPrefs.GetInt("ExplorerAvailable2"));
			Assert.Equal(2, PlayerPrefs.GetInt("lastMaxDayLogged"));
		}
	}

	[Fact]
	public void DailyStreakWithAGapStartsOverAndCountsTheNextDay()
	{
		using (var run = new GameRun())
		{
			OpenMain(run, () =>
			{
				PlayerPrefs.SetInt("newnewRewards", 1);
				EncryptedPlayerPrefs.SetInt("install_date", DaysAgo(5));
				PlayerPrefs.SetInt("firstdaylogged", 0);
				// The last logged day is 2 and the install was five days ago, so days 3 and 4 were
				// missed. The streak resets to 0 and nlastdaylogged becomes 5.
				PlayerPrefs.SetInt("nlastdaylogged", 2);
			});
			Assert.Equal(0, DeadHunter.dayslogged);
			Assert.Equal(5, PlayerPrefs.GetInt("nlastdaylogged"));
			// Moving the install date one more day back makes the reload act like the next day's
			// visit, which then counts as 1.
			EncryptedPlayerPrefs.SetInt("install_date", DaysAgo(6));
			Reload(run);
			Assert.Equal(1, DeadHunter.dayslogged);
		}
	}

	[Fact]
	public void WelcomeGiftEquipsTheM16AndOpensItInTheShop()
	{
		using (var run = new GameRun())
		{
			// last_diary_day_unblocked_1 set to 3 is the save the welcome gift opens on.
			OpenMain(run, () => SaveLoadData.saveInt("last_diary_day_unblocked_1", 3, false));
			Assert.Equal(1, SaveLoadData.loadInt("weapon_2_unlocked", 0));
			// The gift unlocks weapon 2, makes it the secondary and holds the ui-window flag until
			// the gift is closed.
			Assert.Equal(2, WeaponsManager.id_arma_secundaria);
			Assert.True(DeadHunter.is_ui_window_opened);
			Click<welcomegift>("close");
			run.RunUntilLoaded("tienda", 1);
			Assert.Equal(2, DeadHunter.shop_show_id_weapon);
		}
	}

	[Fact]
	public void PushGiftOfCoinsIsPaidOnCloseAndDoubleCoinsLastTenMinutes()
	{
		using (var run = new GameRun())
		{
			// The gift is taken from these statics when the menu opens.
			OpenMain(run, () => { DeadHunter.PUSH_active = true; DeadHunter.PUSH_GIFT = "1000coins"; });
			Click<AppoxeeRewardUI>("close");
			run.Play("wait 2");
			// 150 from OpenMain plus 1000 gives 1150. PUSH_active is then cleared, so the gift is
			// paid once.
			Assert.Equal(1150, SaveLoadData.loadInt("money", 0));
			Assert.False(DeadHunter.PUSH_active);

			DeadHunter.PUSH_active = true;
			DeadHunter.PUSH_GIFT = "doublecoins";
			Reload(run);
			Assert.Equal(2, DeadHunter.multiplier_coins);
			// The end time is saved as ten minutes from now. The range 590–600 leaves room for the
			// seconds spent between the save and this check.
			Assert.InRange(PlayerPrefs.GetInt("appoxeedouble_datefin") - Seconds(DateTime.Now), 590, 600);
			// An end time one second in the past makes the next reload treat the doubling as over:
			// the multiplier goes back to 1 and the key is deleted.
			PlayerPrefs.SetInt("appoxeedouble_datefin", Seconds(DateTime.Now.AddSeconds(-1)));
			Reload(run);
			Assert.Equal(1, DeadHunter.multiplier_coins);
			Assert.False(PlayerPrefs.HasKey("appoxeedouble_datefin"));
		}
	}

	[Fact]
	public void FirestormGiftIsTheFullyUpgradedPrimaryForTenMinutesThenThePreviousWeaponComesBack()
	{
		using (var run = new GameRun())
		{
			OpenMain(run, () => { DeadHunter.PUSH_active = true; DeadHunter.PUSH_GIFT = "firestorm10min"; });
			// While the gift lasts, weapon 24 is the saved primary with power status 4.
			Assert.Equal(24, SaveLoadData.loadInt("id_arma_primaria", 0));
			Assert.Equal(4, SaveLoadData.loadInt("status_weapon_24_power", 0));
			// Closing this gift reloads main, so Loaded is cleared first.
			run.Loaded.Clear();
			Click<AppoxeeRewardUI>("close");
			run.RunUntilLoaded("main", 1);
			run.Play("wait 0.2");
			Assert.True(UnityEngine.Object.FindObjectOfType<appoxee_doblerewardcountdown>().isfirestormgif);
			PlayerPrefs.SetInt("appoxeefirestorm_datefin", Seconds(DateTime.Now.AddSeconds(-1)));
			Reload(run);
			// The -1 defaults mean each key must still be stored with 0; a deleted key would read
			// back as -1 and fail.
			Assert.Equal(0, SaveLoadData.loadInt("id_arma_primaria", -1));
			Assert.Equal(0, SaveLoadData.loadInt("status_weapon_24_power", -1));
			Assert.Equal(0, SaveLoadData.loadInt("weapon_24_unlocked", -1));
		}
	}

	[Fact]
	public void ExtremeModeAndTheTutorialStepAreSetUpWhenTheMenuOpens()
	{
		using (var run = new GameRun())
		{
			OpenMain(run, () =>
			{
				// A saved mode_extreme of 2 sets both extreme flags. The menu then spawns a
				// modeextreme clone and unlocks weapon 26.
				SaveLoadData.saveInt("mode_extreme", 2, false);
				SaveLoadData.saveInt("last_mission_number_unblocked", 2, false);
			});
			Assert.True(DeadHunter.MODE_EXTREME);
			Assert.True(DeadHunter.MODE_EXTREMEv2);
			// Every Transform's name is joined into one string so the clone can be found by name,
			// including the "(Clone)" suffix.
			Assert.Contains("modeextreme(Clone)", string.Join(",", Array.ConvertAll(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name)));
			Assert.Equal(1, SaveLoadData.loadInt("weapon_26_unlocked", 0));
			Assert.NotNull(GameObject.Find("MODE_TUTORIAL"));
		}
	}

	[Fact]
	public void BeAZombieEventSlidesInAfterSixMinutesAndStartsTheZombieMode()
	{
		using (var run = new GameRun())
		{
			OpenMain(run, () =>
			{
				SaveLoadData.saveInt("last_diary_day_unblocked_1", 5, false);
				// The last-played statics point at map 1, type 1, mission 6, and the reload below
				// opens the menu with them in place.
				LoadMission.last_map_played = 1; LoadMission.last_type_mission_played = 1; LoadMission.last_number_mission_played = 6;
			});
			Reload(run);
			var zombie = UnityEngine.Object.FindObjectOfType<eventoBeZombieUI>();
			Assert.True(zombie.masterRem.activeSelf);
			Assert.False(zombie.master.activeSelf);
			// A last event six minutes ago makes the event due. Activar runs the check again, and
			// the 1.5 s wait covers the slide-in.
			PlayerPrefs.SetInt("lasteventoBeZombie", Seconds(DateTime.Now.AddMinutes(-6)));
			zombie.Activar();
			run.Play("wait 1.5");
			Assert.True(zombie.master.activeSelf);
			run.Play("send btn_bezombie SimulateClick");
			Assert.True(DeadHunter.MODE_MULTIPLAYER);
			Assert.True(DeadHunter.MODE_MULTIPLAYER_ISZOMBIE);
			// The zombie mode goes to the room scene, with up to 5 given to RunUntilLoaded.
			run.RunUntilLoaded("room", 5);
		}
	}

	[Fact]
	public void BonusEventEverySixHoursTicksDownThenStartsTheBonusMission()
	{
		using (var run = new GameRun())
		{
			OpenMain(run, () =>
			{
				PlayerPrefs.SetInt("newnewRewards", 1);
				// (30 s short of 5 h: the start takes a few seconds of the clock)
				PlayerPrefs.SetInt("lastgencoins", Seconds(DateTime.Now.AddHours(-5).AddSeconds(30)));
			});
			var bonus = UnityEngine.Object.FindObjectOfType<generatorCoins>();
			Assert.False(bonus.master.activeSelf);
			// The last bonus was 4 h 59 min 30 s ago. With a six-hour period this leaves 1 h 0 min
			// 30 s, shown as "( 1h 0' ".
			Assert.Contains("( 1h 0' ", bonus.remembertext.text);
			// Six full hours back makes the bonus due, and Activar makes the component check
			// again.
			PlayerPrefs.SetInt("lastgencoins", Seconds(DateTime.Now.AddHours(-6)));
			bonus.Activar();
			run.Play("wait 1.5");
			Assert.True(bonus.master.activeSelf);
			run.Play("send btn_bonus SimulateClick");
			Assert.True(DeadHunter.MODE_BONUS);
			// Starting the bonus saves a new lastgencoins of now. The 0–2 s range allows for the
			// time the click takes.
			Assert.InRange(Seconds(DateTime.Now) - PlayerPrefs.GetInt("lastgencoins"), 0, 2);
			run.RunUntilLoaded("room", 5);
		}
	}

	[Fact]
	public void DailyAchievementsKeepTheirCountsInTheSave()
	{
		// No menu is loaded: only the save layer and the two serializers are exercised after
		// Start.
		using (var run = new GameRun().Start())
		{
			var kills = new KillZombiesReward { Type = DailyAchievementType.KILL_ZOMBIES, Day = 3, Reward = 200, ZombiesToKill = 20, ZombiesKilled = 7 };
			SaveLoadData.Save("daily_kill", kills, new KillZombiesRewardSerializer());
			KillZombiesReward k = SaveLoadData.Load("daily_kill", new KillZombiesRewardSerializer(), null);
			// Completed was never set on the kills reward and reads back false, the bool default.
			Assert.Equal(new object[] { DailyAchievementType.KILL_ZOMBIES, 3, 200, false, 20, 7 }, new object[] { k.Type, k.Day, k.Reward, k.Completed, k.ZombiesToKill, k.ZombiesKilled });
			var uses = new ObjectUsedReward { Type = DailyAchievementType.USE_OBJECT, Completed = true, ObjectToUse = "spankys", Uses = 3, CurrentUses = 3 };
			SaveLoadData.Save("daily_use", uses, new ObjectUsedRewardSerializer());
			ObjectUsedReward u = SaveLoadData.Load("daily_use", new ObjectUsedRewardSerializer(), null);
			Assert.Equal(new object[] { DailyAchievementType.USE_OBJECT, true, "spankys", 3, 3 }, new object[] { u.Type, u.Completed, u.ObjectToUse, u.Uses, u.CurrentUses });
			// The key is overwritten with a string of fewer fields than the five read back above.
			// Load then returns the fallback object passed in, the same instance.
			SaveLoadData.saveString("daily_use", "2;1", false);
			Assert.Same(uses, SaveLoadData.Load("daily_use", new ObjectUsedRewardSerializer(), uses));
		}
	}

	[Fact]
	public void RankUpOpensTheLevelUpBoxRefillsTheHeartsAndGivesTwoGold()
	{
		using (var run = new GameRun())
		{
			// Three hearts are saved so that the rank-up refill can be seen.
			OpenMain(run, () => EncryptedPlayerPrefs.SetInt("actual_hearts", 3));
			var rank = UnityEngine.Object.FindObjectOfType<rankcontrol>();
			// Rank 1.9 is shown as its whole part, "1".
			Assert.Equal("1", rank.rank_text.text);
			// 1.9 + 0.5 = 2.4. The text shows "2" and the progress bar holds the 0.4 fraction. The
			// wait covers the level-up animation.
			rank.suma(0.5f, 0f, true);
			run.Play("wait 4");
			Assert.Equal("2", rank.rank_text.text);
			Assert.Equal(0.4f, rank.progressbar.Value, 3);
			Assert.Equal(10, EncryptedPlayerPrefs.GetInt("actual_hearts"));
			// The rank-up refills the hearts to 10 and pays 2 gold, so 10 + 2 = 12.
			Assert.Equal(12, SaveLoadData.loadInt("gold", 0));
			Assert.True(DeadHunter.is_ui_window_opened);
			run.Play("send panel_levelup(Clone)/btn_ok SimulateClick");
			// The level-up box's OK clears the flag the box set.
			Assert.False(DeadHunter.is_ui_window_opened);
		}
	}

	[Fact]
	public void AHeartSpentComesBackOnceTheRefillTimeHasPassed()
	{
		using (var run = new GameRun())
		{
			OpenMain(run);
			var hearts = UnityEngine.Object.FindObjectOfType<HeartsControl>();
			hearts.delete_heart();
			// From the full 10 hearts one is spent, and the 9 is written at once.
			Assert.Equal(9, EncryptedPlayerPrefs.GetInt("actual_hearts"));
			run.Play("wait 1");
			Assert.Equal(9, hearts.actual_hearts);
			// Moving last_heart_date back by one full interval (heart_every_minutes × 60 seconds)
			// makes the next check find a heart due. It is restored both in the component and in
			// the save.
			SaveLoadData.SaveLong("last_heart_date", SaveLoadData.LoadLong("last_heart_date", 0) - DeadHunter.heart_every_minutes * 60);
			run.Play("wait 0.1");
			Assert.Equal(10, hearts.actual_hearts);
			Assert.Equal(10, EncryptedPlayerPrefs.GetInt("actual_hearts"));
		}
	}

	[Fact]
	public void LeavingTheGameSchedulesTheDailyReminderWhileSessionsAreFew()
	{
		using (var run = new GameRun())
		{
			// Two sessions counts as few, so pausing the app schedules the daily notification; the
			// harness logs it.
			OpenMain(run, () => PlayerPrefs.SetInt("sesiones", 2));
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<AppExit>());
			run.Play("pause");
			Assert.Contains("NOTIFICATION DAILY", run.Output.ToString());
		}
	}

	[Fact]
	public void RateNowRemembersTheChoiceAndClosesTheBox()
	{
		using (var run = new GameRun())
		{
			OpenMain(run);
			GameObject box = Engine.FindAny("ReviewUI");
			// The box is activated by hand and given a frame before the flag is checked.
			box.SetActive(true);
			run.Play("wait 0.1");
			Assert.True(DeadHunter.is_ui_window_opened);
			run.Play("send ReviewUI RateNow");
			Assert.Equal(1, PlayerPrefs.GetInt("ispressReview"));
			Assert.False(DeadHunter.is_ui_window_opened);
			// FindAny returns null after RateNow, so the box is removed from the scene, not just
			// hidden.
			Assert.Null(Engine.FindAny("ReviewUI"));
		}
	}

	[Fact]
	public void NewsletterSignUpSavesTheAddressGivesTheM16AndOpensTheShopWhenTheHostFails()
	{
		using (var run = new GameRun())
		{
			OpenMain(run);
			GameObject box = Engine.FindAny("newsletterUI");
			box.SetActive(true);
			// The address is typed into textinput before aceptar reads it.
			run.Play("type textinput player@mail.example", "send newsletterUI aceptar");
			Assert.Equal("player@mail.example", PlayerPrefs.GetString("emailnews"));
			Assert.Equal(1, SaveLoadData.loadInt("weapon_2_unlocked", 0));
			Assert.Equal(2, SaveLoadData.loadInt("id_arma_secundaria", 0));
			// The shop opens only after the request for the mail server fails, so the wait is
			// given up to 30 rather than 1.
			run.RunUntilLoaded("tienda", 30);
			Assert.Contains("Error attempting to load email server txt", run.Output.ToString());
			Assert.Equal(2, DeadHunter.shop_show_id_weapon);
		}
	}

	[Fact]
	public void OptionsToggleSoundAxisAndEffectsAndTheMenuReadsThemBackNextTime()
	{
		using (var run = new GameRun())
		{
			OpenMain(run);
			run.Play("send MenuControl open_options");
			Assert.True(DeadHunter.is_ui_window_opened);
			// Each of these seven buttons flips its setting once from the default.
			run.Play("send btn_music change_value", "send btn_soundfx change_value", "send btn_notifications change_value",
				"send btn_shadows change_value", "send btn_fov change_value", "send btn_blood change_value", "send btn_invertireje change_value");
			Assert.True(UnityEngine.Object.FindObjectOfType<MusicVolume>().GetComponent<AudioSource>().mute);
			// Music and sound go to 0, notifications and blood to 0, shadows and fov to 1, and
			// axis to -1.
			Assert.Equal(new object[] { 0f, 0f, 0, 1, 1, 0, -1 }, new object[] { PlayerPrefs.GetFloat("music"), PlayerPrefs.GetFloat("soundfx"),
				PlayerPrefs.GetInt("allow_notifications"), PlayerPrefs.GetInt("allow_shadows"), PlayerPrefs.GetInt("fov_effect"), PlayerPrefs.GetInt("show_bloodfx"), PlayerPrefs.GetInt("axis") });
			// invert_eje flips axis back to 1 and shows the label "INVERTIR EJES".
			run.Play("send ui_options invert_eje");
			Assert.Equal("INVERTIR EJES", UnityEngine.Object.FindObjectOfType<options>().invertirtext.text);
			Assert.Equal(1, PlayerPrefs.GetInt("axis"));
			run.Play("send MenuControl open_options");
			// A second open_options closes the window and clears the flag.
			Assert.False(DeadHunter.is_ui_window_opened);
			// ejes is overwritten before the reload, so reading 1 afterwards shows that the menu
			// takes it from the saved axis and not from the old static.
			DeadHunter.ejes = 5;
			Reload(run);
			Assert.Equal(1, DeadHunter.ejes);
			Assert.Equal(0f, DeadHunter.music_volumen);
			Assert.False(DeadHunter.ALLOW_NOTIFICATIONS);
		}
	}

	[Fact]
	public void OptionsSensitivityCameraSizeAndLanguage()
	{
		using (var run = new GameRun())
		{
			OpenMain(run);
			run.Play("send MenuControl open_options");
			var o = UnityEngine.Object.FindObjectOfType<options>();
			float start = DeadHunter.move_sensibilidad_default;
			// Twelve presses stop at the top of the ten-step scale, min + 9 steps. The extra
			// presses are ignored.
			for (int i = 0; i < 12; i++) run.Play("send ui_options aumenta_sensibilidad");
			Assert.Equal(DeadHunter.move_sensibilidad_min + 9 * DeadHunter.move_sensibilidad_scalon, SaveLoadData.loadFloat("move_sensibilidad", 0f), 3);
			run.Play("send ui_options reduce_sensiblidad");
			// After one step down the value is at min + 8 steps, which lights renderers 0 to 8:
			// nine of the ten.
			Assert.Equal(new[] { true, true, true, true, true, true, true, true, true, false },
				Array.ConvertAll(o.sensibilidad_container.GetComponentsInChildren<MeshRenderer>(), r => r.enabled));
			float cam = DeadHunter.multiplier_cam_size_aditional;
			// Two steps up and one down leave a net one step of 0.05 above the starting size.
			run.Play("send ui_options aditional_cam_mas", "send ui_options aditional_cam_mas", "send ui_options aditional_cam_menos");
			Assert.Equal(cam + 0.05f, PlayerPrefs.GetFloat("cam_aditional"), 3);
			// One step forward from the current language lands on ESPAÑOL and shows the apply
			// button. Applying reloads main with "es".
			run.Play("send ui_options select_language_plus");
			Assert.Equal("ESPAÑOL", o.btn_language_text.text);
			Assert.True(o.btn_apply_language.activeSelf);
			run.Loaded.Clear();
			run.Play("send ui_options change_language");
			run.RunUntilLoaded("main", 1);
			Assert.Equal("es", LoadLanguage.language);
		}
	}

	[Fact]
	public void ResetProgressWipesTheSaveAndStartsOver()
	{
		using (var run = new GameRun())
		{
			OpenMain(run);
			run.Play("send MenuControl open_options", "send ui_options reset_values");
			// Resetting deletes the saved keys, including money and install_date, and goes back to
			// the intro0 scene.
			run.RunUntilLoaded("intro0", 1);
			Assert.False(PlayerPrefs.HasKey("money"));
			Assert.False(PlayerPrefs.HasKey("install_date"));
		}
	}

	[Fact]
	public void RestoreAndBundleCacheOptions()
	{
		using (var run = new GameRun())
		{
			OpenMain(run);
			run.Play("send MenuControl open_options", "send ui_options testRestore", "send ui_options restore_purchases", "send ui_options reset_bundles");
			// Both restore calls leave money at OpenMain's 150. reset_bundles logs that the caches
			// were cleaned.
			Assert.Equal(150, SaveLoadData.loadInt("money", 0));
			Assert.Contains("Successfully cleaned all caches.", run.Output.ToString());
		}
	}

	[Fact]
	public void EffectsQualityOptionSwitchesTheEffectsAndReloadsTheMenu()
	{
		using (var run = new GameRun())
		{
			OpenMain(run);
			// The flag is read before the toggle so the test passes from either starting value.
			bool fx = DeadHunter.show_SpecialEffectsFX;
			run.Loaded.Clear();
			run.Play("send MenuControl open_options", "send ui_options effects_off");
			run.RunUntilLoaded("main", 1);
			Assert.Equal(!fx, DeadHunter.show_SpecialEffectsFX);
		}
	}

	[Fact]
	public void HudLayoutScreenSavesPresetAndDraggedPositionsAndResetsThem()
	{
		using (var run = new GameRun())
		{
			OpenMain(run);
			run.Play("send MenuControl open_options", "send ui_options show_uiconfigurator");
			var hud = UnityEngine.Object.FindObjectOfType<UICONFIGURATOR>();
			Assert.False(hud.othercam.activeSelf);
			UIDragPosition fire = hud.uis[0];
			Vector3 start = fire.transform.position;
			// The config1 preset puts the fire button at 0.997 of the viewport width and saves
			// that same x.
			run.Play("send uiconfigurator config1");
			Assert.Equal(0.997f, SaveLoadData.loadFloat("btn_fire_x", 0f), 3);
			Assert.Equal(0.997f, fire.CameraUI.WorldToViewportPoint(fire.transform.position).x, 3);
			run.Play("send uiconfigurator reset_positions");
			// reset_positions deletes the saved key and puts the button back where it started.
			Assert.False(PlayerPrefs.HasKey("btn_fire_x"));
			Assert.Equal(start, fire.transform.position);
			Vector3 at = fire.CameraUI.WorldToScreenPoint(start);
			// The drag starts at the button's screen point, and the harness reads the formatted
			// numbers in the invariant culture.
			run.Play(FormattableString.Invariant($"drag -200 100 {at.x} {at.y}"));
			// The new position is saved as a fraction of the screen. For example, a button at x
			// 500 on a 1000-pixel screen dragged by -200 saves 0.3.
			Assert.Equal((at.x - 200) / Screen.width, SaveLoadData.loadFloat("btn_fire_x", 0f), 3);
			Assert.Equal((at.y + 100) / Screen.height, SaveLoadData.loadFloat("btn_fire_y", 0f), 3);
			run.Play("send uiconfigurator close");
			// Closing brings back othercam and hides the configurator.
			Assert.True(hud.othercam.activeSelf);
			Assert.False(hud.gameObject.activeSelf);
		}
	}

	// the player leaves the game; the scout's saved times move back as if that much time had passed
	static void ScoutTimePasses(GameRun run, int seconds, params string[] keys)
	{
		// The times are shifted while the app is paused, and the scout reads them again on resume.
		// Taking 300 from a start time therefore looks like five minutes spent away.
		run.Play("pause");
		foreach (string key in keys) PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) - seconds);
		run.Play("resume");
	}

	static ExploradorScript OpenScout(GameRun run, Action prepare = null)
	{
		// ExplorerAvailable1 is written first and prepare after it, so a test's prepare can
		// override any scout key before the menu loads.
		OpenMain(run, () => { PlayerPrefs.SetInt("ExplorerAvailable1", 1); prepare?.Invoke(); });
		run.Play("wait 0.5", "send ui_explorer OpenMainWindow");
		return UnityEngine.Object.FindObjectOfType<ExploradorScript>();
	}

	[Fact]
	public void AScoutSentOutAndRecalledAfterHisTimeBringsLoot()
	{
		using (var run = new GameRun())
		{
			ExploradorScript scout = OpenScout(run);
			Assert.True(scout.mainWindow.activeSelf);
			Assert.True(scout.btn_explorar.activeSelf);
			run.Play("send ui_explorer empezar_a_explorar");
			Assert.True(scout.btn_regresar.activeSelf);
			// Both the start time and the last login move back, so the elapsed time is counted
			// without the clock looking set back.
			ScoutTimePasses(run, 300, "boy_starttime1", "boy_lastlogintime1");
			int coins = PlayerPrefs.GetInt("boy_coins1");
			Assert.True(coins > 0, "no coins found in 30 events");
			Assert.InRange(PlayerPrefs.GetInt("boy_life1"), 1, 100);
			Assert.Contains("Comienza la aventura", ExploradorLogger.loggertxt(1));
			run.Play("send ui_explorer regresar");
			// Right after the recall there is nothing to collect yet. Forty more seconds,
			// including on the return time, bring the scout back with the prize flag set.
			Assert.False(scout.btn_recoger.activeSelf);
			ScoutTimePasses(run, 40, "boy_starttime1", "boy_returntime1", "boy_lastlogintime1");
			Assert.True(scout.btn_recoger.activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("boy_recogerpremio1"));
			coins = PlayerPrefs.GetInt("boy_coins1");
			run.Play("send ui_explorer recoger_recompensas");
			// The coins found are read right before collecting: money becomes 150 plus them, and
			// the scout's coin count goes back to 0.
			Assert.Equal(150 + coins, SaveLoadData.loadInt("money", 0));
			Assert.Equal(0, PlayerPrefs.GetInt("boy_coins1"));
			Assert.False(scout.mainWindow.activeSelf);
			Assert.True(scout.btn_explorar.activeSelf);
		}
	}

	[Fact]
	public void TheOtherScoutsStayLockedUntilTheirLoginStreak()
	{
		using (var run = new GameRun())
		{
			ExploradorScript scout = OpenScout(run);
			run.Play("send ui_explorer NextExplorer");
			Assert.Equal(2, scout.ExplorerID);
			// The second scout is locked, and its explore button is hidden.
			Assert.True(scout.Blocked_Obj.activeSelf);
			Assert.False(scout.btn_explorar.activeSelf);
			Assert.True(scout.btn_left.activeSelf);
			PlayerPrefs.SetInt("ExplorerAvailable2", 1);
			// The unlock is read when the scout is shown, so the test moves away and back to show
			// it again.
			run.Play("send ui_explorer PreviousExplorer", "send ui_explorer NextExplorer");
			Assert.False(scout.Blocked_Obj.activeSelf);
			Assert.True(scout.btn_explorar.activeSelf);
			run.Play("send ui_explorer NextExplorer", "send ui_explorer NextExplorer");
			Assert.Equal(3, scout.ExplorerID);
			// The third scout is the last one: the right button is hidden there.
			Assert.False(scout.btn_right.activeSelf);
		}
	}

	[Fact]
	public void AClockSetBackFreezesTheScout()
	{
		using (var run = new GameRun())
		{
			int now = Seconds(DateTime.Now);
			ExploradorScript scout = OpenScout(run, () =>
			{
				PlayerPrefs.SetInt("boy_starttime1", now - 600);
				// A last login an hour later than now makes the device clock look set back.
				PlayerPrefs.SetInt("boy_lastlogintime1", now + 3600);
				PlayerPrefs.SetInt("boy_life1", 100);
			});
			Assert.Contains("Time Error!", ExploradorLogger.loggertxt(1));
			Assert.False(scout.btn_regresar.activeSelf);
			Assert.False(scout.btn_explorar.activeSelf);
			// While the clock error holds, the start time is left as saved and both action buttons
			// stay hidden.
			Assert.Equal(now - 600, PlayerPrefs.GetInt("boy_starttime1"));
		}
	}

	[Fact]
	public void BackKeyClosesTheOpenWindowOrAsksToExitAndYesQuits()
	{
		using (var run = new GameRun())
		{
			OpenMain(run);
			run.Play("send MenuControl open_options", "key Escape", "wait 0.5");
			// Back closes the open options window first.
			Assert.False(UnityEngine.Object.FindObjectOfType<MenuControl>().ui_options.activeSelf);
			UnityEngine.Object.FindObjectOfType<HeartsControl>().show_more_energy();
			run.Play("key Escape", "wait 0.5");
			Assert.False(UnityEngine.Object.FindObjectOfType<HeartsControl>().btn_more_energy.activeSelf);
			const string dialog = "alert: Z Hunter: Would you like to exit? [YES] [NO]";
			// With no exit dialog open, a YES does not quit.
			run.Play("alert YES");
			Assert.False(Engine.HasQuit);
			// the dialog takes the next Back press (it is cancelled); the press after asks again, and so after a NO
			run.Play("key Escape", "wait 0.5", "key Escape", "wait 0.5");
			// Split gives one more piece than there are matches, so 2 means the dialog was shown
			// once.
			Assert.Equal(2, run.Output.ToString().Split(dialog).Length);
			run.Play("key Escape", "wait 0.5", "alert NO", "key Escape", "wait 0.5");
			// The Back after NO shows the dialog again, so three dialogs in all and 4 pieces.
			Assert.Equal(4, run.Output.ToString().Split(dialog).Length);
			Assert.Equal("main", run.Scene);
			run.Play("alert YES");
			Assert.True(Engine.HasQuit);
		}
	}

	[Fact]
	public void DeveloperMenuSendsAPushGiftUnlocksTheEditorPlusAndSendsTheLogger()
	{
		using (var run = new GameRun())
		{
			// Developer mode is set before the load so the options window adds the developer
			// panel.
			OpenMain(run, () => DeadHunter.MODE_DEVELOPER = true);
			run.Play("send MenuControl open_options", "wait 0.1");
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<developerUI>());
			run.Loaded.Clear();
			// Sending the 10-gold push reloads main, so Loaded is cleared first.
			run.Play("send developerUI(Clone) push_10gold");
			run.RunUntilLoaded("main", 1);
			run.Play("wait 0.2");
			var push = UnityEngine.Object.FindObjectOfType<push_sample>();
			Assert.True(push.obj.activeSelf);
			push.RecuperaMensaje();
			Assert.Contains("(Mensaje:10 golds)", push.mytext.text);
			Click<AppoxeeRewardUI>("close");
			run.Play("wait 2");
			// OpenMain's 10 gold plus the push's 10 gives 20.
			Assert.Equal(20, SaveLoadData.loadInt("gold", 0));

			run.Play("send MenuControl open_options", "wait 0.1", "send developerUI(Clone) activa_editorplus");
			Assert.Equal("Z", PlayerPrefs.GetString("editorplus"));
			run.Play("wait 0.2", "send MenuControl open_options", "wait 0.1", "send developerUI(Clone) subir_logger", "send developerUI(Clone) ver_logger");
			Assert.Equal(1, PlayerPrefs.GetInt("activoToSend"));
			Assert.Contains("MENU PRINCIPAL", ScreenCapture.loggertxt());

			PlayerPrefs.SetInt("boy_starttime2", 1000000);
			run.Play("send MenuControl open_options", "wait 0.1", "send developerUI(Clone) add10minutes_explorer");
			// 1000000 − 600 = 999400: ten minutes are taken from the second scout's start time.
			Assert.Equal(999400, PlayerPrefs.GetInt("boy_starttime2"));
		}
	}

	[Fact]
	public void FacebookNeverSignsInSoInvitesSendNothingAndLogoutOnlyRestoresPurchases()
	{
		using (var run = new GameRun())
		{
			OpenMain(run);
			var panel = UnityEngine.Object.FindObjectOfType<FBPanelUI>();
			// The sign-in never succeeds here, so both the reward and invite parts of the panel
			// stay hidden.
			Assert.False(panel.fb_reward.activeSelf);
			Assert.False(panel.fb_invite.activeSelf);
			run.Play("send DHFacebook invitefriends", "send DHFacebook invitetoafriend 1234", "send DHFacebook facebook_logout");
			Assert.Equal(0, PlayerPrefs.GetInt("fblogged"));
			// Logging out only goes to the restore path, logged as one line. Money and
			// dogs_received are unchanged.
			Assert.Contains("facebook_logout_fake,Restore", run.Output.ToString());
			Assert.Equal(150, SaveLoadData.loadInt("money", 0));
			Assert.Equal(0, SaveLoadData.loadInt("dogs_received", 0));
		}
	}

	[Fact]
	public void PacksButtonOpensTheStoreOnThePacksTab()
	{
		using (var run = new GameRun())
		{
			OpenMain(run);
			run.Play("send MenuControl go_packs");
			// The store is seen only through the "preload store" line in the output.
			Assert.Contains("preload store", run.Output.ToString());
		}
	}
}
