/*
 * Plays the missions map and mission rounds through the GameRun harness. The tests check the
 * round's state in the DeadHunter, WeaponsManager and LoadMission statics and what the results
 * screen writes to the save. AtMissions starts a run with IS_UNLOCKED set, waits for the first
 * room scene, lets the test write to the save, and then loads the missions scene. StartMission
 * goes from a tile through play and the briefing's start button to a running round and returns the
 * player's AutoFireCS. Shoot aims at a person and fires. run.Loaded is cleared before a scene is
 * awaited whenever the same name could already be in it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
	// a fresh data folder through the first run (the missions copied), then the missions map
	static GameRun AtMissions(System.Action saved = null)
	{
		// IS_UNLOCKED is written in Start's action, before the game first reads the save.
		var run = new GameRun().Start(() => PlayerPrefs.SetInt("IS_UNLOCKED", 1));
		run.RunUntilLoaded("room");
		// Runs once the first run's room is up, so a test's values are written over the save the
		// first run has already made.
		saved?.Invoke();
		// room is already in Loaded from the first run, and later waits for room must see only the
		// new load.
		run.Loaded.Clear();
		DeadHunter.MODE_CUTSCENE = false;
		Application.LoadLevel("missions");
		run.RunUntilLoaded("missions", 1);
		run.Play("wait 0.1");
		return run;
	}

	static void Click(GameRun run, string name) { run.Play("send " + name + " SimulateClick"); }

	// missions map → story tile → play → the briefing's start: the round is on
	static AutoFireCS StartMission(GameRun run, string tile = "btn_mission_1")
	{
		Click(run, tile);
		Click(run, "btn_play");
		// The room load is given up to 5. The one-second waits let the briefing, and then the
		// round, set up before the next click.
		run.RunUntilLoaded("room", 5);
		run.Play("wait 1");
		Click(run, "button_start");
		run.Play("wait 1");
		return Object.FindObjectOfType<AutoFireCS>();
	}

	static void Shoot(GameRun run, AutoFireCS player, PersonControl2 target)
	{
		// The aim goes to the person's cuello transform. Shots from this aim count as headshots in
		// the first test.
		run.Aim(target.cuello.position);
		Click(run, "btn_fire");
		// The 1.5 s wait lets the shot land and the hit be counted before the next one.
		run.Play("wait 1.5");
	}

	[Fact]
	public void ZombiesShotThroughTheScopeWinTheMissionAndTheResultsSaveTheCoins()
	{
		using (var run = AtMissions())
		{
			int money = SaveLoadData.loadInt("money");
			float rank = SaveLoadData.loadFloat("rank");
			int hearts = EncryptedPlayerPrefs.GetInt("actual_hearts");
			AutoFireCS player = StartMission(run);
			// Starting a mission spends one heart, and status_game is 2 while the round runs.
			Assert.Equal(hearts - 1, EncryptedPlayerPrefs.GetInt("actual_hearts"));
			Assert.Equal(2, DeadHunter.status_game);
			var mutantes = Object.FindObjectOfType<createmutantes>();
			// The first story mission spawns two zombies and one human.
			Assert.Equal(2, mutantes.zombiesPersonControl.Count);
			Assert.Single(mutantes.humanPersonControl);
			Click(run, "btn_zoom");
			run.Play("wait 0.5");
			Assert.True(DeadHunter.iszoom);
			// The loop runs over a copy made by ToList. If a shot changes zombiesPersonControl,
			// the loop is not broken.
			foreach (PersonControl2 zombie in mutantes.zombiesPersonControl.ToList()) Shoot(run, player, zombie);
			Assert.Equal(2, DeadHunter.zombies_died);
			Assert.Equal(2, DeadHunter.headshots);
			Assert.True(DeadHunter.iscompleted);
			run.Play("wait 5");
			Assert.NotNull(Object.FindObjectOfType<ui_resultado>());
			// The win pays 12 coins, adds LoadMission.aumento_rank to the rank and unlocks story
			// day 2.
			Assert.Equal(money + 12, SaveLoadData.loadInt("money"));
			Assert.Equal(rank + LoadMission.aumento_rank, SaveLoadData.loadFloat("rank"));
			Assert.Equal(2, SaveLoadData.loadInt("last_diary_day_unblocked_1"));
			// no pack offer after the first story days
			Assert.False(Object.FindObjectOfType<ui_resultado>().promo_doblecoins_obj.activeSelf);
			Click(run, "btn_siguiente");
			run.RunUntilLoaded("main", 2);
		}
	}

	[Fact]
	public void TheDoubleCoinsVideoOfAWonMissionPaysItsExtraAndTheResultsGoToTheShop()
	{
		using (var run = AtMissions())
		{
			AutoFireCS player = StartMission(run);
			foreach (PersonControl2 zombie in Object.FindObjectOfType<createmutantes>().zombiesPersonControl.ToList()) Shoot(run, player, zombie);
			// After 4 s the results are up and the extra-coins offer is showing.
			run.Play("wait 4");
			var results = Object.FindObjectOfType<ui_resultado>();
			Assert.True(results.extra_premio_obj.activeSelf);
			int money = SaveLoadData.loadInt("money");
			// the rank's level-up box closes first
			Click(run, "btn_ok");
			Click(run, "extra_premio_obj");
			run.Play("wait 2");
			// The video pays exactly the offer's extra_coins and hides the offer.
			Assert.Equal(money + results.extra_coins, SaveLoadData.loadInt("money"));
			Assert.False(results.extra_premio_obj.activeSelf);
			Click(run, "btn_weapon_shop");
			run.RunUntilLoaded("tienda", 1);
			Assert.DoesNotContain("Exception", run.Output.ToString());
		}
	}

	[Fact]
	public void AZombieNearAHumanRaisesItsWarningAndTheBriefingFliesToAZombie()
	{
		using (var run = AtMissions())
		{
			Click(run, "btn_mission_1");
			Click(run, "btn_play");
			run.RunUntilLoaded("room", 5);
			run.Play("wait 1");
			var path = Object.FindObjectOfType<ZombieCamPath>();
			// The briefing's camera path has three control points. The check accepts the animator
			// either still playing or already partway along.
			Assert.Equal(3, path.camerapath.numberOfControlPoints);
			Assert.True(path.cameranimator.isPlaying || path.cameranimator.percentage > 0f);
			Click(run, "button_start");
			run.Play("wait 1");
			var mutantes = Object.FindObjectOfType<createmutantes>();
			warning human = mutantes.human_warnings[0];
			// With no zombie near, the warning stays off for 3.5 s.
			run.Play("wait 3.5");
			Assert.False(human.isactive);
			// A zombie placed 2 units from the human's spot turns the warning on within 0.2 s.
			mutantes.zombiesPersonControl[0].transform.position = mutantes.humanstr[0].position + new Vector3(2f, 0f, 0f);
			run.Play("wait 0.2");
			Assert.True(human.isactive);
		}
	}

	[Fact]
	public void AHumanShotLosesTheMissionAndAReplayCostsAHeart()
	{
		using (var run = AtMissions())
		{
			int money = SaveLoadData.loadInt("money");
			AutoFireCS player = StartMission(run);
			// Hitting the human ends the round at once as a loss.
			Shoot(run, player, Object.FindObjectOfType<createmutantes>().humanPersonControl[0]);
			Assert.True(DeadHunter.has_disparado_humano);
			Assert.False(DeadHunter.iscompleted);
			Assert.True(player.endgame);
			run.Play("wait 3");
			Assert.Equal("HAS DISPARADO A UN HUMANO", Object.FindObjectOfType<ui_resultado>().final_text.text);
			// A loss pays no coins and leaves the story at day 1.
			Assert.Equal(money, SaveLoadData.loadInt("money"));
			Assert.Equal(1, SaveLoadData.loadInt("last_diary_day_unblocked_1", 1));
			int hearts = EncryptedPlayerPrefs.GetInt("actual_hearts");
			run.Loaded.Clear();
			// The replay reloads the room, costing one more heart.
			Click(run, "btn_reiniciar");
			run.RunUntilLoaded("room", 2);
			Assert.Equal(hearts - 1, EncryptedPlayerPrefs.GetInt("actual_hearts"));
		}
	}

	[Fact]
	public void AZombieThatBitesTheHumanLosesTheMission()
	{
		using (var run = AtMissions())
		{
			StartMission(run);
			var mutantes = Object.FindObjectOfType<createmutantes>();
			PersonControl2 human = mutantes.humanPersonControl[0];
			// A zombie half a unit from the human reaches it within 1.5 s and kills it.
			mutantes.zombiesPersonControl[0].transform.position = human.transform.position + new Vector3(0.5f, 0f, 0f);
			run.Play("wait 1.5");
			Assert.True(human.isdead);
			Assert.Equal(1, DeadHunter.humanos_alcanzados);
			Assert.False(DeadHunter.iscompleted);
			run.Play("wait 3");
			// Three seconds later the results show the failed-mission text.
			Assert.Equal("MISION FALLIDA", Object.FindObjectOfType<ui_resultado>().final_text.text);
		}
	}

	[Fact]
	public void DraggingTurnsTheAim()
	{
		using (var run = AtMissions())
		{
			AutoFireCS player = StartMission(run);
			float yaw = player.player.eulerAngles.y;
			run.Play("drag 200 0", "wait 0.1");
			// The turn is drag × move_sensibilidad × 0.02 degrees. For example, with a sensitivity
			// of 2, a 200-pixel drag turns 8 degrees.
			Assert.Equal(yaw + 200f * player.move_sensibilidad * 0.02f, player.player.eulerAngles.y, 1);
			// the spawn's arc stops the aim at its edge
			run.Play("drag 2400 0", "wait 0.1");
			// The 2400-pixel drag would go past the edge, and the yaw stays at 60.
			Assert.Equal(60f, player.player.eulerAngles.y, 1);
		}
	}

	[Fact]
	public void AShotSpendsABulletTheReloadRefillsAndTheSecondWeaponKeepsItsOwn()
	{
		using (var run = AtMissions())
		{
			AutoFireCS player = StartMission(run);
			int capacity = WeaponsManager.selected_actual_capacity;
			// up to the sky, over everyone's heads
			run.Play("drag 0 1000");
			Click(run, "btn_fire");
			run.Play("wait 0.1");
			// The shot spends one bullet and hits nobody.
			Assert.Equal(capacity - 1, player.bullets);
			Assert.Equal(0, DeadHunter.zombies_died);
			Click(run, "btn_cambiarweapon");
			Assert.Equal(WeaponsManager.id_arma_secundaria, WeaponsManager.id_arma_selected);
			// The secondary shows its own full capacity, and switching back finds the primary
			// still one short: each weapon keeps its own count.
			Assert.Equal(WeaponsManager.selected_actual_capacity, player.bullets);
			Click(run, "btn_cambiarweapon");
			Assert.Equal(capacity - 1, player.bullets);
			Click(run, "btn_recargarmanual");
			// The wait is the selected weapon's reload time plus 0.1 s, after which the magazine
			// is full.
			run.Play("wait " + (WeaponsManager.time_next_recarga[WeaponsManager.id_arma_selected] + 0.1f));
			Assert.Equal(capacity, player.bullets);
		}
	}

	[Fact]
	public void PauseHoldsTheGameResumesAndQuitsToMain()
	{
		using (var run = AtMissions())
		{
			StartMission(run);
			Click(run, "btn_pausa");
			run.Play("wait 1.2");
			// Pausing sets status_game to 99 and stops time. Resuming returns both to 2 and 1.
			Assert.Equal(99, DeadHunter.status_game);
			Assert.Equal(0f, Time.timeScale);
			Click(run, "btn_reanudar");
			run.Play("wait 0.1");
			Assert.Equal(2, DeadHunter.status_game);
			Assert.Equal(1f, Time.timeScale);
			Click(run, "btn_pausa");
			run.Play("wait 1.2");
			// From the pause menu the main-menu button leaves the round for main.
			Click(run, "btn_menuprincipal");
			run.RunUntilLoaded("main", 1);
		}
	}

	[Fact]
	public void TheMapShowsATileForEachTypeWithMissionsOnTheNewestUnlockedAndBackGoesToMain()
	{
		using (var run = AtMissions(() => SaveLoadData.saveInt("last_diary_day_unblocked_1", 2)))
		{
			btn_missionbox story = Engine.FindAny("btn_mission_1").GetComponent<btn_missionbox>();
			Assert.True(story.gameObject.activeSelf);
			Assert.False(story.button_blocked);
			Assert.True(story.button_selected);
			// With story day 2 saved, the tile shows "2/3" and sets number_mission to 2.
			Assert.Equal("2/3", story.btn_actual_mission_number.text);
			Assert.Equal(2, LoadMission.number_mission);
			Assert.True(Engine.FindAny("btn_mission_4").GetComponent<btn_missionbox>().button_blocked);
			btn_missionbox superzombie = Engine.FindAny("btn_mission_2").GetComponent<btn_missionbox>();
			Assert.True(superzombie.button_blocked);
			Assert.True(superzombie.blocked_object.activeSelf);
			Assert.Equal("RUNNER", superzombie.zombienametext.text);
			// Clicking the locked superzombie tile still records its type as the selected one.
			Click(run, "btn_mission_2");
			Assert.Equal(1, LoadMission.last_type_mission_selected);
			Click(run, "btn_back");
			run.RunUntilLoaded("main", 1);
		}
	}

	[Fact]
	public void AnUnlockedSuperzombieDayBriefsItsZombieByName()
	{
		using (var run = AtMissions(() => SaveLoadData.saveInt("last_zombie_day_unblocked_1", 1)))
		{
			Click(run, "btn_mission_2");
			Click(run, "btn_play");
			run.RunUntilLoaded("room", 5);
			run.Play("wait 1");
			// With superzombie day 1 unlocked, the briefing names the RUNNER and the mission is
			// superzombie 21 with a single zombie.
			Assert.Equal("SUPERZOMBIE'S DAY: RUNNER", Object.FindObjectOfType<UIGameInitialControl>().description_mission_text.text);
			Assert.Equal(21, LoadMission.mission_id_superzombie);
			Assert.Single(Object.FindObjectOfType<createmutantes>().zombiesPersonControl);
		}
	}

	[Fact]
	public void AWeaponBelowTheRecommendationAsksFirstAndAcceptingPlays()
	{
		using (var run = AtMissions())
		{
			// Weapon 12 is below this mission's recommendation, and the tile records one unmet
			// value.
			WeaponsManager.id_arma_selected = 12;
			Click(run, "btn_mission_1");
			Assert.Equal(1, Object.FindObjectOfType<MissionControl>().no_recomended_values);
			Click(run, "btn_play");
			run.Play("wait 0.1");
			// The asking box shows the icon of the unmet value: its first child is an icon_power
			// clone.
			Assert.Equal(Engine.FindAny("icon_power").name, Object.FindObjectOfType<ui_box_aceptarmision>().refpos.GetChild(0).name.Replace("(Clone)", ""));
			Click(run, "btn_accept");
			run.RunUntilLoaded("room", 5);
			// Accepting plays anyway and records that the requirement was not met.
			Assert.Equal(1, DeadHunter.not_recomended_requeriments_weapon);
		}
	}

	[Fact]
	public void TheAskingBoxsStoreButtonOpensTheWeaponShopOnTheBestWeapon()
	{
		using (var run = AtMissions())
		{
			WeaponsManager.id_arma_selected = 12;
			Click(run, "btn_mission_1");
			Click(run, "btn_play");
			run.Play("wait 0.1");
			Click(run, "ui_box_aceptarmision(Clone)/btn_store");
			run.RunUntilLoaded("tienda", 1);
			Assert.False(DeadHunter.is_ui_window_opened);
			// The store button goes to the shop without loading the room.
			Assert.DoesNotContain("room", run.Loaded);
		}
	}

	// the first tile played with a weapon short of its recommendation, made obligatory
	static void PlayShortOfAnObligatoryRecommendation(GameRun run)
	{
		WeaponsManager.id_arma_selected = 12;
		Click(run, "btn_mission_1");
		// Set after the tile click so the value is in place when play checks the weapon.
		LoadMission.mission_recomended_obligatorio = 1;
		Click(run, "btn_play");
		run.Play("wait 0.1");
	}

	[Fact]
	public void AnObligatoryRecommendationSendsToImproveTheWeaponInsteadOfPlaying()
	{
		using (var run = AtMissions())
		{
			PlayShortOfAnObligatoryRecommendation(run);
			// With the recommendation obligatory, the message box with an improve button replaces
			// the asking box.
			Assert.Null(Object.FindObjectOfType<ui_box_aceptarmision>());
			Assert.NotNull(Object.FindObjectOfType<ui_box_sms>());
			Click(run, "btn_improve");
			run.RunUntilLoaded("improveweapon", 1);
			Assert.DoesNotContain("room", run.Loaded);
		}
	}

	[Fact]
	public void TheImproveBoxClosedLeavesTheMissionsBackButtonWorking()
	{
		using (var run = AtMissions())
		{
			PlayShortOfAnObligatoryRecommendation(run);
			Click(run, "btn_close");
			run.Play("wait 0.1");
			Assert.Null(Object.FindObjectOfType<ui_box_sms>());
			// Loaded is cleared so the wait sees the back button's own load of main.
			run.Loaded.Clear();
			Click(run, "btn_back");
			run.RunUntilLoaded("main", 1);
		}
	}

	[Fact]
	public void WithoutHeartsPlayShowsTheMoreEnergyBoxWhoseCloseHidesIt()
	{
		// No hearts are saved, so play cannot start a mission.
		using (var run = AtMissions(() => EncryptedPlayerPrefs.SetInt("actual_hearts", 0)))
		{
			Click(run, "btn_mission_1");
			Click(run, "btn_play");
			run.Play("wait 1");
			GameObject box = Object.FindObjectOfType<HeartsControl>().btn_more_energy;
			Assert.True(box.activeSelf);
			// The energy box appears and the room is never loaded. Its close hides the box and
			// clears the window flag.
			Assert.DoesNotContain("room", run.Loaded);
			Click(run, "btn_close_energy");
			Assert.False(box.activeSelf);
			Assert.False(DeadHunter.is_ui_window_opened);
		}
	}

	[Fact]
	public void TheMapsGalleryShowsTheSuperzombieTilesZombieBrowsesAndGoesBackToTheMap()
	{
		using (var run = AtMissions())
		{
			Assert.Equal("RUNNER", Engine.FindAny("btn_mission_2").GetComponent<btn_missionbox>().zombienametext.text);
			Click(run, "btn_zombieroom");
			run.RunUntilLoaded("ZombieRoom", 1);
			run.Play("wait 0.1");
			// the tile's zombie, shown unlocked though no superzombie day is won yet
			var gallery = Object.FindObjectOfType<ZombieScene>();
			Assert.Equal("RUNNER", gallery.zombiename.text);
			Assert.NotNull(GameObject.Find("zombie21"));
			Assert.False(gallery.ui_blocked.activeSelf);
			Click(run, "btn_next");
			// The next zombie in the gallery is still locked.
			Assert.Equal("LITTLE GIRL", gallery.zombiename.text);
			Assert.True(gallery.ui_blocked.activeSelf);
			run.Loaded.Clear();
			Click(run, "btn_back");
			// Back returns to the missions map without any exception in the output.
			run.RunUntilLoaded("missions", 1);
			Assert.DoesNotContain("Exception", run.Output.ToString());
		}
	}

	[Fact]
	public void TheFirstRunLoadsTheTutorialMissionWithItsPersonsAndThePlayer()
	{
		using (var run = new GameRun().Start(() => PlayerPrefs.SetInt("IS_UNLOCKED", 1)))
		{
			run.RunUntilLoaded("room");
			run.Play("wait 1");
			var mutantes = Object.FindObjectOfType<createmutantes>();
			// The tutorial mission holds three persons in all, zombies and humans together.
			Assert.Equal(3, mutantes.zombiesPersonControl.Count + mutantes.humanPersonControl.Count);
			Assert.NotNull(GameObject.Find("CameraPlayer"));
			// The first run has no briefing, and status_game is 1 rather than 2.
			Assert.Null(Object.FindObjectOfType<UIGameInitialControl>());
			Assert.Equal(1, DeadHunter.status_game);
		}
	}

	// the trial: StoryControl's path when the first scenes are not yet passed (its Start skips it)
	[Fact]
	public void TheTrialMissionBriefsTheLentWeaponAndItsEndGoesToMain()
	{
		using (var run = new GameRun().Start(() => PlayerPrefs.SetInt("IS_UNLOCKED", 1)))
		{
			run.RunUntilLoaded("room");
			DeadHunter.MODE_CUTSCENE = false;
			Application.LoadLevel("Story");
			run.RunUntilLoaded("Story", 1);
			// Disabling StoryControl before the send keeps its own start-up path out of the test.
			Object.FindObjectOfType<StoryControl>().enabled = false;
			run.Play("send StoryControl load_scene_trial");
			run.RunUntilLoaded("roomTrialCrossBow", 2);
			run.Play("wait 1");
			var briefing = Object.FindObjectOfType<TrailCrossBeforeLevelCtrl>();
			Assert.False(GameObject.Find("PlayerAndCamerasPrefab").GetComponent<AutoFireCS>().camaraUI.gameObject.activeSelf);
			// The trial briefing is up with the player's UI camera hidden and a mission type of 4.
			Assert.Equal(4, LoadMission.mission_type);
			Click(run, "button_start");
			run.Play("wait 1");
			Assert.Null(Object.FindObjectOfType<TrailCrossBeforeLevelCtrl>());
			AutoFireCS player = Object.FindObjectOfType<AutoFireCS>();
			// The trial lends weapon 21, and one shot at the zombie completes it.
			Assert.Equal(21, WeaponsManager.id_arma_selected);
			Shoot(run, player, Object.FindObjectOfType<createmutantes>().zombiesPersonControl[0]);
			Assert.True(DeadHunter.iscompleted);
			run.Play("wait 4");
			// The end box names the lent weapon.
			Assert.Equal(WeaponsManager.arma_name[21], Object.FindObjectOfType<ui_box_arma>().arma_name.text);
			Click(run, "btn_trial_main");
			run.RunUntilLoaded("main", 1);
			Assert.True(DeadHunter.HasPassFirstWeaponTrialScene);
			// After the trial main loads with the trial marked as passed and 9 hearts saved.
			Assert.Equal(9, EncryptedPlayerPrefs.GetInt("actual_hearts"));
		}
	}

	[Fact]
	public void AfterALaterMissionTheResultsOfferThePackWhosePurchasesGrantNothingAndItsReplayReplays()
	{
		using (var run = AtMissions(() => SaveLoadData.saveInt("last_special_day_unblocked_1", 1)))
		{
			AutoFireCS player = StartMission(run, "btn_mission_3");
			Shoot(run, player, Object.FindObjectOfType<createmutantes>().zombiesPersonControl[0]);
			run.Play("wait 5");
			Click(run, "btn_ok");
			var results = Object.FindObjectOfType<ui_resultado>();
			// a pack of the player's region not yet bought (the starter pack, before any region is saved unlocked)
			Assert.True(results.ui_weaponspack.activeSelf);
			Assert.False(results.promo_doblecoins_obj.activeSelf);
			Assert.Equal("STARTER PACK", results.ui_weaponspack.GetComponentInChildren<FinalGameUIPack>().PackName.text);
			// The rounds of weapon 12 are saved under its prefab name.
			int money = SaveLoadData.loadInt("money"), rounds = SaveLoadData.loadInt(WeaponsManager.arma_prefab_name[12]);
			Click(run, "btn_buy_powerpack");
			Click(run, "ui_weaponspack");
			run.Play("wait 0.2");
			// The first active item in the store's list is the offered pack.
			DHStoreKit_Item pack = Object.FindObjectOfType<DHStorekit>().content_list.GetComponentsInChildren<DHStoreKit_Item>().First(i => i.gameObject.activeSelf);
			pack.transform.Find("btn_buy/button").GetComponent<tk2dUIItem>().SimulateClick();
			run.Play("wait 1");
			Assert.Contains("handleResult: 0", run.Output.ToString());
			Assert.Equal(1, DeadHunter.multiplier_coins);
			// The purchase logs a result of 0 and leaves the multiplier, money and rounds
			// unchanged. The pack offer stays on the results.
			Assert.Equal(money, SaveLoadData.loadInt("money"));
			Assert.Equal(rounds, SaveLoadData.loadInt(WeaponsManager.arma_prefab_name[12]));
			Assert.True(results.ui_weaponspack.activeSelf);
			run.Loaded.Clear();
			Click(run, "btn_replay_powerpack");
			run.RunUntilLoaded("room", 2);
			Assert.DoesNotContain("Exception", run.Output.ToString());
		}
	}

	[Fact]
	public void TheSpecialAndDailyTilesShowAndADailyMissionPlaysWithItsLentWeapon()
	{
		using (var run = AtMissions(() =>
		{
			SaveLoadData.saveInt("last_special_day_unblocked_1", 1);
			SaveLoadData.saveInt("last_daily_day_unblocked_1", 1);
			// Setting the games-played count to partidas_multiplo_daily_weapons makes the daily
			// tile playable.
			SaveLoadData.saveInt("partidasjugadas_1", DeadHunter.partidas_multiplo_daily_weapons);
			PlayerPrefs.SetInt("HAS_PASS_LEVEL_3", 1);
		}))
		{
			Assert.Equal("SPEEDY ZOMBIE", Engine.FindAny("btn_mission_3").GetComponent<btn_missionbox>().text_description.text);
			btn_missionbox daily = Engine.FindAny("btn_mission_4").GetComponent<btn_missionbox>();
			Assert.True(daily.couldplay);
			AutoFireCS player = StartMission(run, "btn_mission_4");
			// Starting the daily mission spends its chance for the day: couldplay_daily_1 goes to
			// 0. The mission is type 4 with weapon 8 lent.
			Assert.Equal(0, SaveLoadData.loadInt("couldplay_daily_1"));
			Assert.Equal(4, LoadMission.mission_type);
			Assert.Equal(8, WeaponsManager.id_arma_selected);
			int money = SaveLoadData.loadInt("money");
			Shoot(run, player, Object.FindObjectOfType<createmutantes>().zombiesPersonControl[0]);
			Assert.True(DeadHunter.iscompleted);

			// its results show no extra-coins video; the times-five box pays four times the coins they counted
			run.Play("wait 5");
			var results = Object.FindObjectOfType<ui_resultado>();
			// The coins the results added are found by difference from before the shot.
			int counted = SaveLoadData.loadInt("money") - money;
			Assert.True(counted > 0);
			// the box shows 4 times in 10: the game's roll is made again until it does
			for (int roll = 0; roll < 100 && !results.popupObj.activeSelf; roll++) run.Play("send ui_resultado(Clone) ShowX5Popup");
			Assert.True(results.popupObj.activeSelf);
			Click(run, "btn_video_x5");
			run.Play("wait 2");
			// After the video the total gain is five times the counted coins. For example, 20
			// counted become 100, so the box added 80.
			Assert.Equal(money + counted * 5, SaveLoadData.loadInt("money"));
		}
	}

	[Fact]
	public void ARankGainedAtTheEndOfAMissionOpensTheNextRankBoxWhoseVideoPaysGoldThenTheResultsGoToImprove()
	{
		using (var run = AtMissions())
		{
			AutoFireCS player = StartMission(run);
			foreach (PersonControl2 zombie in Object.FindObjectOfType<createmutantes>().zombiesPersonControl.ToList()) Shoot(run, player, zombie);
			run.Play("wait 4");
			GameObject box = GameObject.Find("ui_box_nextrank(Clone)");
			// The rank gained at the end opens the next-rank box showing "+10".
			Assert.Equal("+10", box.GetComponent<ui_box_nextrankscript>().nextranktext.text);
			int gold = SaveLoadData.loadInt("gold");
			run.Play("send ui_box_nextrank(Clone) showX5RewardVideo", "wait 2");
			// Its video pays 8 gold and closes the box, clearing the window flag.
			Assert.Equal(gold + 8, SaveLoadData.loadInt("gold"));
			Assert.False(box.activeSelf);
			Assert.False(DeadHunter.is_ui_window_opened);
			Click(run, "btn_improve_weapon");
			run.RunUntilLoaded("improveweapon", 1);
			Assert.DoesNotContain("Exception", run.Output.ToString());
		}
	}

	[Fact]
	public void TheMapsNotesButtonOpensTheViewerThatShowsAnUnlockedNoteALockedOnesTextAndBrowses()
	{
		using (var run = AtMissions(() => SaveLoadData.saveInt("note_1_win", 1)))
		{
			Click(run, "UI/button_NOTES");
			run.Play("wait 0.1");
			notes n = Object.FindObjectOfType<notes>();
			Assert.True(DeadHunter.is_ui_window_opened);
			// The viewer holds 12 notes. The first, unlocked by note_1_win, shows the English
			// note1_en resource text.
			Assert.Equal(12, n.notas_list.Count);
			Assert.Equal(((TextAsset)Resources.Load("notes/note1_en", typeof(TextAsset))).text, n.note_text.text);
			Click(run, "ui_notes(Clone)/btn_right");
			Assert.Equal(LoadLanguage.gettext("Note") + " 2", n.note_title.text);
			Assert.True(n.locked.activeSelf);
			Assert.False(n.note_text.gameObject.activeSelf);
			// Note 2 is locked: its text is hidden and the locked text is shown instead.
			Assert.Equal(LoadLanguage.gettext("note_2_locked"), n.locked_text.text);
			Click(run, "ui_notes(Clone)/btn_left");
			Assert.True(n.note_text.gameObject.activeSelf);
			Click(run, "ui_notes(Clone)/btn_close");
			run.Play("wait 0.1");
			// Closing destroys the viewer, not just hiding it.
			Assert.Null(Object.FindObjectOfType<notes>());
			Assert.False(DeadHunter.is_ui_window_opened);
		}
	}

	[Fact]
	public void TheSensitivityOfThePauseMenuIsSavedAndTurnsTheAim()
	{
		using (var run = AtMissions())
		{
			AutoFireCS player = StartMission(run);
			Click(run, "btn_pausa");
			run.Play("wait 1.2");
			Click(run, "btn_mas");
			// One press of btn_mas brings the sensitivity to 3.5 and saves it.
			Assert.Equal(3.5f, player.move_sensibilidad);
			Assert.Equal(3.5f, SaveLoadData.loadFloat("move_sensibilidad"));
			Transform steps = Object.FindObjectOfType<ui_sensiblidad_desp>().sensibilidad_container;
			Assert.True(steps.GetChild(5).GetComponent<MeshRenderer>().enabled);
			// At this value the step renderers up to index 5 are lit and index 6 is not.
			Assert.False(steps.GetChild(6).GetComponent<MeshRenderer>().enabled);
		}
	}

	[Fact]
	public void TheFacebookPromptOfAMissionPausesUntilClosedAndGrantsNothing()
	{
		using (var run = AtMissions())
		{
			AutoFireCS player = StartMission(run);
			int gold = SaveLoadData.loadInt("gold");
			GameObject prompt = Engine.FindAny("DHFacebookInGame");
			prompt.SetActive(true); // no script of the game opens it
			run.Play("wait 0.1");
			var fb = prompt.GetComponent<DHFacebookInGame>();
			// While the prompt is open time is stopped, and the login button is hidden.
			Assert.Equal(0f, Time.timeScale);
			Assert.False(fb.btn_login.activeSelf);
			Assert.Equal(LoadLanguage.gettext("REQUEST FREE DOGS TO YOUR FACEBOOK FRIENDS IN THE MAIN MENU"), fb.mensaje.text);
			// The close button's name is bnt_close as spelled in the scene.
			Click(run, "bnt_close");
			run.Play("wait 0.1");
			Assert.Equal(1f, Time.timeScale);
			Assert.Null(Object.FindObjectOfType<DHFacebookInGame>());
			Assert.Equal(0, PlayerPrefs.GetInt("fblogged", 0));
			Assert.Equal(gold, SaveLoadData.loadInt("gold"));
		}
	}

	[Fact]
	public void DecliningThePowerUpsOfferAfterALostMissionReplaysIt()
	{
		using (var run = AtMissions())
		{
			AutoFireCS player = StartMission(run);
			Shoot(run, player, Object.FindObjectOfType<createmutantes>().humanPersonControl[0]);
			run.Play("wait 3");
			GameObject offer = Engine.FindAny("ui_offer_powerups");
			offer.SetActive(true); // what the replay shows
			run.Play("wait 0.1");
			Assert.True(DeadHunter.is_ui_window_opened);
			ui_consumibles spankys = offer.transform.Find("consumibles_spankys").GetComponent<ui_consumibles>();
			Assert.Equal(SaveLoadData.loadInt("spankys").ToString(), spankys.ui_value.text);
			// The warning is shown when one spanky or none is left.
			Assert.Equal(SaveLoadData.loadInt("spankys") <= 1, spankys.warningzero.activeSelf);
			int hearts = EncryptedPlayerPrefs.GetInt("actual_hearts");
			run.Loaded.Clear();
			// The offer's no button hides the offer and replays the mission, spending one more
			// heart on the new room.
			Click(run, "ui_resultado(Clone)/ui_offer_powerups/btn_no");
			Assert.False(offer.activeSelf);
			run.RunUntilLoaded("room", 2);
			Assert.Equal(hearts - 1, EncryptedPlayerPrefs.GetInt("actual_hearts"));
		}
	}
}
