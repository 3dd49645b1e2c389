/*
 * Drives the game through GameRun. Each test starts from a fresh data folder with the game's
 * static state reset, then reaches one of three starting points: a mission, the main menu, or a
 * single object built by SceneBuilder. It then plays touch commands or steps frames and asserts on
 * components, statics and saved values. The helpers InMission, AtMain, Returning and AtZombieEvent
 * with AsZombie each first play the first run into its "room" with IS_UNLOCKED set. Before loading
 * the next scene they clear Loaded and set the saved state, so that RunUntilLoaded waits for that
 * new load and the scene reads the state as it starts.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ModeTests
{
	/// <summary>
	/// Taps a named object through its tk2dUIItem, the way a finger would on the button.
	/// </summary>
	static void Click(string name) { Engine.FindAny(name).GetComponent<tk2dUIItem>().SimulateClick(); }

	// the first run, then the story's first mission from the missions map with the saved charges given
	static AutoFireCS InMission(GameRun run, Action charges)
	{
		// The prepare action runs before Player.Start, so the unlock is already saved when the
		// first scene starts.
		run.Start(() => PlayerPrefs.SetInt("IS_UNLOCKED", 1));
		run.RunUntilLoaded("room");
		// Without this clear, the later RunUntilLoaded("room", 5) would return at once on the
		// first run's own "room" entry.
		run.Loaded.Clear();
		DeadHunter.MODE_CUTSCENE = false;
		// The charges are saved after the first run and before the missions scene loads, so the
		// mission reads them at its start.
		charges();
		Application.LoadLevel("missions");
		// One second of game time allows at most 60 frames.
		run.RunUntilLoaded("missions", 1);
		// A short wait lets the missions screen run a few frames before its buttons are tapped.
		run.Play("wait 0.1");
		Click("btn_mission_1");
		Click("btn_play");
		// The mission's room gets at most 5 seconds, which is 300 frames.
		run.RunUntilLoaded("room", 5);
		run.Play("wait 1");
		// The start button on the mission's intro screen begins play, and the following second
		// lets the sniper's controls come up.
		Object.FindObjectOfType<UIGameInitialControl>().button_start.GetComponent<tk2dUIItem>().SimulateClick();
		run.Play("wait 1");
		return Object.FindObjectOfType<AutoFireCS>();
	}

	// the main menu after the first run, with the saved state that offers a mode (its wait over)
	static GameRun AtMain(Action state)
	{
		// Uses the same first run as InMission, with an extra half second in the room before
		// leaving it.
		var run = new GameRun().Start(() => PlayerPrefs.SetInt("IS_UNLOCKED", 1));
		run.RunUntilLoaded("room");
		run.Play("wait 0.5");
		run.Loaded.Clear();
		DeadHunter.MODE_CUTSCENE = false;
		state();
		Application.LoadLevel("main");
		run.RunUntilLoaded("main", 1);
		run.Play("wait 1.5");
		return run;
	}

	// a returning player's new start (its saved state set on the first run), at the main menu
	static GameRun Returning(Action saved)
	{
		// GameRun.Returning plays the first run, applies saved, restarts on the same data folder
		// and waits for "main".
		GameRun run = new GameRun().Returning(saved);
		run.Play("wait 1.5");
		return run;
	}

	/// <summary>
	/// Returns a timestamp in seconds, hours before now; for example, HoursAgo(7) is 25200 seconds
	/// earlier than convert_seconds(DateTime.Now).
	/// </summary>
	static int HoursAgo(int hours) { return (int)ConvertTime.convert_seconds(DateTime.Now) - hours * 3600; }

	[Fact]
	public void TheDogUsedInAMissionBitesAZombieAndADogIsSpent()
	{
		using (var run = new GameRun())
		{
			// Two dogs are saved, so tapping btn_dogs should leave 2 − 1 = 1.
			InMission(run, () => SaveLoadData.saveInt("dogs_received", 2, false));
			Click("btn_dogs");
			Assert.Equal(1, SaveLoadData.loadInt("dogs_received"));
			dogControl dog = Object.FindObjectOfType<dogControl>();
			PersonControl2 zombie = dog.targetOfthePerson.GetComponent<PersonControl2>();
			Assert.False(zombie.ishuman);
			// Steps at most 40 × 60 = 2400 frames, which is 40 s at the 60 frames per second that
			// RunUntilLoaded also assumes, and stops at the first damage.
			for (int i = 0; i < 40 * 60 && zombie.damage == 0f; i++) Engine.Step();
			Assert.True(zombie.damage > 0f);
			// With precision 1, a bite must equal 15% of damage_objetive to one decimal place.
			Assert.Equal(0.15f * zombie.damage_objetive, zombie.damage, 1);
			// Once action_dog_time has passed, plus a tenth of a second of margin, the dog must be
			// leaving.
			run.Play("wait " + (DeadHunter.action_dog_time + 0.1f));
			Assert.True(dog.irse);
		}
	}

	[Fact]
	public void SpankyRadarAndHollowBulletsEachSpendTheirChargeAndWearOff()
	{
		using (var run = new GameRun())
		{
			AutoFireCS player = InMission(run, () =>
			{
				SaveLoadData.saveInt("spankys", 1, false);
				SaveLoadData.saveInt("radarcells", 1, false);
				SaveLoadData.saveInt("bullets_hollow", 1, false);
			});
			// The zombie is taken from the spawner's list, so it is one the slow motion must
			// reach.
			PersonControl2 zombie = Object.FindObjectOfType<createmutantes>().zombiesPersonControl[0];
			Click("btn_slowmotion");
			Assert.Equal(0, SaveLoadData.loadInt("spankys"));
			Assert.True(player.fxfreeze.gameObject.activeSelf);
			// The spanky slows zombie animators to SpeedSlowMotions.
			Assert.Equal(DeadHunter.SpeedSlowMotions, zombie.GetComponent<Animator>().speed);
			Click("btn_radar");
			Assert.Equal(0, SaveLoadData.loadInt("radarcells"));
			Assert.True(player.radar.gameObject.activeSelf);
			Click("btn_bullethollow");
			Assert.Equal(0, SaveLoadData.loadInt("bullets_hollow"));
			// Hollow bullets fill the magazine to 1.5 times the weapon's capacity, rounded up; a
			// capacity of 5 gives 7.5 and so 8.
			Assert.Equal(Mathf.CeilToInt(WeaponsManager.selected_actual_capacity * 1.5f), player.bullets);
			// Half a second past tiempo_para_consumibles, all three effects must have worn off
			// together.
			run.Play("wait " + (DeadHunter.tiempo_para_consumibles + 0.5f));
			Assert.Equal(1f, zombie.GetComponent<Animator>().speed);
			Assert.False(player.radar.gameObject.activeSelf);
			Assert.False(player.fxfreeze.gameObject.activeSelf);
			// With no spanky charge left, the button opens the buy-more window instead of acting.
			Click("btn_slowmotion");
			Assert.True(player.ui_comprar_mas.activeSelf);
		}
	}

	[Fact]
	public void AMissileKillsTheZombiesItReachesAndAHumanInTheBlastLosesTheMission()
	{
		using (var run = new GameRun())
		{
			AutoFireCS player = InMission(run, () => SaveLoadData.saveInt("missiles", 2, false));
			var mutantes = Object.FindObjectOfType<createmutantes>();
			// Selects weapon 5 and recomputes its parameters before the magazine is filled, so
			// bullets match that weapon's capacity.
			WeaponsManager.id_arma_selected = 5;
			WeaponsManager.update_parameters_selected();
			player.bullets = WeaponsManager.selected_actual_capacity;
			// Orders the zombies by squared distance to the first human and takes the farthest
			// one, so the first blast should not reach a human.
			PersonControl2 zombie = mutantes.zombiesPersonControl.OrderBy(z => (z.transform.position - mutantes.humanPersonControl[0].transform.position).sqrMagnitude).Last();
			run.Aim(zombie.pecho.position);
			Click("btn_fire");
			run.Play("wait 1");
			Assert.Equal(1, SaveLoadData.loadInt("missiles"));
			Assert.True(DeadHunter.zombies_died >= 1);
			Assert.False(DeadHunter.has_disparado_humano);
			// The second shot waits weapon 5's time_next_fire and a tenth of a second more, so the
			// fire tap is not ignored.
			run.Play("wait " + (WeaponsManager.time_next_fire[5] + 0.1f));
			run.Aim(mutantes.humanPersonControl[0].pecho.position);
			Click("btn_fire");
			run.Play("wait 1");
			Assert.True(DeadHunter.has_disparado_humano);
			Assert.True(player.endgame);
			// A human caught in the blast ends the game without completing the mission.
			Assert.False(DeadHunter.iscompleted);
		}
	}

	[Fact]
	public void TheSecretBoxHitOpensItsRewardIntoTheSave()
	{
		using (var run = new GameRun())
		{
			AutoFireCS player = InMission(run, () => { });
			boxhelp box = Object.FindObjectOfType<boxhelp>();
			// The box is moved to a fixed point in front of the sight so Aim can reach it.
			box.transform.position = new Vector3(0f, 3f, -10f);
			run.Aim(box.transform.position);
			Click("btn_fire");
			run.Play("wait 1");
			boxhelp_ui window = Object.FindObjectOfType<boxhelp_ui>();
			// Status 99 holds while the reward window is open; after OK it returns to 2.
			Assert.Equal(99, DeadHunter.status_game);
			// The key order must match tipo_premio, which indexes into this array.
			string[] keys = { "money", "gold", "spankys", "bullets_hollow", "radarcells", "dogs_received" };
			int[] before = keys.Select(k => SaveLoadData.loadInt(k, 0)).ToArray();
			window.btn_open.GetComponent<tk2dUIItem>().SimulateClick();
			run.Play("wait 1.5");
			int key = window.tipo_premio;
			// The expected total is floored at 0; for example, a saved 3 and a prize of 5 should
			// give 8.
			Assert.Equal(Mathf.Max(0, before[key] + window.premio_valor), SaveLoadData.loadInt(keys[key], 0));
			window.btn_ok.GetComponent<tk2dUIItem>().SimulateClick();
			run.Play("wait 0.1");
			Assert.Equal(2, DeadHunter.status_game);
			// Closing the window must also leave the sniper not firing.
			Assert.False(player.isfiring);
		}
	}

	[Fact]
	public void TheBonusRoundPaysItsPrizesAndGoesBackToMain()
	{
		using (var run = Returning(() =>
		{
			// These two saved values, with the coin timestamp 7 hours back, make the main menu
			// offer the bonus round.
			PlayerPrefs.SetInt("newnewRewards", 1);
			PlayerPrefs.SetInt("lastgencoins", HoursAgo(7));
		}))
		{
			string[] keys = { "money", "gold", "spankys", "bullets_hollow", "radarcells", "dogs_received" };
			int[] before = keys.Select(k => SaveLoadData.loadInt(k, 0)).ToArray();
			// The click goes through the player's "send" command, as a message to btn_bonus.
			run.Play("send btn_bonus SimulateClick");
			run.RunUntilLoaded("room", 5);
			run.Loaded.Clear();
			run.Play("wait 1");
			MODEBONUS bonus = Object.FindObjectOfType<MODEBONUS>();
			AutoFireCS player = Object.FindObjectOfType<AutoFireCS>();
			// The bonus round hides the pause button.
			Assert.False(player.btn_pausa.activeSelf);
			bonus.obj_start.GetComponent<tk2dUIItem>().SimulateClick();
			// There are three shots, and each aims at a crate that is still closed and still has
			// its collider enabled.
			for (int shot = 0; shot < 3; shot++)
			{
				// the crate most ahead (the sight turns only so far from ahead)
				bonusbox crate = Object.FindObjectsOfType<bonusbox>().Where(b => !b.resultobj.activeSelf && b.cajaobj.GetComponent<BoxCollider>().enabled)
					.OrderByDescending(b => (b.cajaobj.transform.position - player.camaraplayer.transform.position).normalized.z).First();
				run.Aim(crate.cajaobj.transform.position);
				Click("btn_fire");
				run.Play("wait 1.5");
			}
			tk2dTextMesh[] prizes = { bonus.money_text, bonus.gold_text, bonus.spankys_text, bonus.hollow_text, bonus.radar_text, bonus.dogs_text };
			// Every prize text must parse as an integer, and at least one prize must have been
			// won.
			Assert.True(prizes.Sum(t => int.Parse(t.text)) > 0);
			// Thirty seconds is enough for the round to reach its finish screen.
			run.Play("wait 30");
			Assert.True(bonus.obj_finish.activeSelf);
			Assert.True(player.endgame);
			int[] won = prizes.Select(t => int.Parse(t.text)).ToArray();
			Click("btn_salir");
			run.RunUntilLoaded("main", 5);
			// Each saved count must grow by exactly the prize shown, with no more and no less.
			for (int i = 0; i < keys.Length; i++) Assert.Equal(before[i] + won[i], SaveLoadData.loadInt(keys[i], 0));
			Assert.False(DeadHunter.MODE_BONUS);
			// Output captures the console, so any logged exception fails the test.
			Assert.DoesNotContain("Exception", run.Output.ToString());
		}
	}

	[Fact]
	public void TheRoomsLightShadowsAndGlowFollowTheWeatherTheStartMarksFadeAndTheSirensSound()
	{
		using (var run = new GameRun())
		{
			InMission(run, () => { });
			Assert.Equal("sunny", LoadMission.weather);
			LightVolumeWeather light = Object.FindObjectOfType<LightVolumeWeather>();
			Assert.Equal(light.weathers_pos[0].position, light.trlight.position);
			// The shadow colour's alpha must be 0.3 to three decimal places.
			Assert.Equal(0.3f, light.shadow_volume.ShadowColor.a, 3);
			Assert.True(Object.FindObjectOfType<BloomControl>().myscript.enabled);
			initialdetector marks = Object.FindObjectOfType<initialdetector>();
			Assert.False(marks.objecttohide.activeSelf);
			// After 4.5 s the start marks are both hidden and fully transparent.
			run.Play("wait 4.5");
			Assert.False(marks.gameObject.activeSelf);
			Assert.Equal(0f, marks.RadarMaterial.color.a);
			sounds_emergency sirens = Object.FindObjectOfType<sounds_emergency>();
			// Within a further 32 s, one of the siren sounds must be playing.
			run.Play("wait 32");
			Assert.True(sirens.GetComponent<AudioSource>().isPlaying);
			Assert.Contains(sirens.GetComponent<AudioSource>().clip, sirens.sounds);
		}
	}

	[Fact]
	public void TheCarDrivesTowardsItsRouteAndAShotSetsOffItsAlarmForTenSeconds()
	{
		using (var run = new GameRun())
		{
			AutoFireCS player = InMission(run, () => { });
			AICar_Script driver = Object.FindObjectOfType<AICar_Script>();
			car_control car = driver.GetComponent<car_control>();
			// A positive torque and steer angle show that the AI is driving and turning towards
			// its route.
			Assert.True(driver.FrontLeftWheel.motorTorque > 0f);
			Assert.True(driver.FrontLeftWheel.steerAngle > 0f);
			Assert.False(car.intermitentes.enabled);
			run.Aim(car.transform.position);
			Click("btn_fire");
			// The alarm starts within the same frame as the tap, before any step.
			Assert.True(car.GetComponent<AudioSource>().isPlaying);
			Assert.True(car.intermitentes.enabled);
			// By 0.55 s the blinkers are off again while the alarm goes on, so they blink rather
			// than stay lit; the shot kills no zombie.
			run.Play("wait 0.55");
			Assert.False(car.intermitentes.enabled);
			Assert.Equal(0, DeadHunter.zombies_died);
			// Ten seconds later both sound and blinkers have stopped.
			run.Play("wait 10");
			Assert.False(car.GetComponent<AudioSource>().isPlaying);
			Assert.False(car.intermitentes.enabled);
			// Once desactivar is called, a zeroed torque stays at zero through a frame; after
			// activar, one frame restores it.
			driver.desactivar();
			driver.FrontLeftWheel.motorTorque = 0f;
			Engine.Step();
			Assert.Equal(0f, driver.FrontLeftWheel.motorTorque);
			driver.activar();
			Engine.Step();
			Assert.True(driver.FrontLeftWheel.motorTorque > 0f);
		}
	}

	[Fact]
	public void TheHudLayoutSavedInOptionsMovesTheFireButtonInAMission()
	{
		using (var run = new GameRun())
		{
			AutoFireCS player = InMission(run, () =>
			{
				// Saves a viewport position for the fire button, a quarter across and halfway up.
				SaveLoadData.saveFloat("btn_fire_x", 0.25f);
				SaveLoadData.saveFloat("btn_fire_y", 0.5f);
			});
			// Projecting the button's world position through the UI camera gives back the saved
			// viewport point.
			Vector3 fire = player.camaraUI.WorldToViewportPoint(player.btn_fire.transform.position);
			Assert.Equal(new Vector2(0.25f, 0.5f), new Vector2(fire.x, fire.y));
			// a control with no saved place stays on its edge
			Vector3 zoom = player.camaraUI.WorldToViewportPoint(player.btn_zoom.transform.position);
			Assert.Equal(Vector2.zero, new Vector2(zoom.x, zoom.y));
		}
	}

	[Fact]
	public void TheCreditsPlayTheTrailerInTheRoomThenMain()
	{
		using (var run = Returning(() => { }))
		{
			// Opens options first, because the credits button lives in that window.
			run.Play("send MenuControl open_options", "send btn_credits SimulateClick");
			run.RunUntilLoaded("room", 1);
			run.Loaded.Clear();
			run.Play("wait 1");
			MODETRAILER trailer = Object.FindObjectOfType<MODETRAILER>();
			Assert.True(trailer.mymusic.isPlaying);
			// The trailer's room holds three characters in all.
			Assert.Equal(3, Object.FindObjectOfType<createmutantes>().zombiesPersonControl.Count + Object.FindObjectOfType<createmutantes>().humanPersonControl.Count);
			// The trailer runs for about 88 s before its final screen.
			run.Play("wait 88");
			Assert.True(trailer.finalscreen.activeSelf);
			// the trailer is no mission: its bitten human opens no results and counts no game
			Assert.Null(Object.FindObjectOfType<ui_resultado>());
			Assert.Equal(0, SaveLoadData.loadInt("partidasjugadas", 0));
			// After the final screen the game goes back to main on its own, within 10 s.
			run.RunUntilLoaded("main", 10);
			Assert.False(DeadHunter.MODE_TRAILER);
			Assert.DoesNotContain("Exception", run.Output.ToString());
		}
	}

	[Fact]
	public void TheFirstRunPlaysTheCutsceneThenTheInGameTutorial()
	{
		using (var run = new GameRun().Start(() => PlayerPrefs.SetInt("IS_UNLOCKED", 1)))
		{
			run.RunUntilLoaded("room");
			run.Play("wait 2.5");
			MODEINTRO intro = Object.FindObjectOfType<MODEINTRO>();
			Assert.True(intro.boton_continua.activeSelf);
			// Status 1 holds during the cutscene; once it is over, status becomes 2.
			Assert.Equal(1, DeadHunter.status_game);
			intro.boton_continua.GetComponent<tk2dUIItem>().SimulateClick();
			// Tapping continue does not yet give the fire button back.
			Assert.False(Object.FindObjectOfType<AutoFireCS>().btn_fire.activeSelf);
			run.Play("wait 8");
			Assert.False(intro.enabled);
			Assert.Equal(2, DeadHunter.status_game);
			ModeTutorial tutorial = Object.FindObjectOfType<ModeTutorial>();
			// The tutorial's step is held both in the static and in the save.
			Assert.Equal(1, DeadHunter.tutorial_status);
			Assert.Equal(1, SaveLoadData.loadInt("tutorial_status"));
			Assert.True(tutorial.steps_games[0].activeSelf);
			Assert.False(tutorial.btn_fire.activeSelf);
			Assert.False(tutorial.btn_extras.activeSelf);
			// The first step hides fire and extras and blocks weapon swapping.
			Assert.False(Object.FindObjectOfType<AutoFireCS>().allow_swap_weapon);
			// aiming at a zombie moves the tutorial on to the zoom
			createmutantes mutantes = Object.FindObjectOfType<createmutantes>();
			run.Aim(mutantes.zombiesPersonControl[0].centro.position);
			run.Play("wait 0.3");
			// The tutorial logs this line to the console, which Output captures.
			Assert.Contains("has detectado al zombie", run.Output.ToString());
			Assert.False(tutorial.steps_games[0].activeSelf);
		}
	}

	/// <summary>
	/// Instantiates a new tutorial prefab from Resources and jumps it straight to the given step,
	/// so a mission can test one step without playing the steps before it.
	/// </summary>
	static ModeTutorial TutorialStep(int step)
	{
		GameObject tutorial = (GameObject)Object.Instantiate(Resources.Load("Prefabs/MODE_TUTORIAL"));
		tutorial.GetComponent<ModeTutorial>().ActivarTutorialGame(step);
		return tutorial.GetComponent<ModeTutorial>();
	}

	[Fact]
	public void TheSpankyStepGivesFreeChargesAndPausesUntilTheSpankyThenTheHollowBullets()
	{
		using (var run = new GameRun())
		{
			AutoFireCS player = InMission(run, () => { });
			// Step 5 saves one spanky and one hollow-bullet charge and hands the spanky to the
			// player.
			ModeTutorial tutorial = TutorialStep(5);
			Assert.Equal(1, SaveLoadData.loadInt("spankys"));
			Assert.Equal(1, SaveLoadData.loadInt("bullets_hollow"));
			Assert.Equal(1, player.spankys);
			// After 5.1 s the step pauses time and shows hint 7 until the spanky is used.
			run.Play("wait 5.1");
			Assert.Equal(0f, Time.timeScale);
			Assert.True(tutorial.steps_games[7].activeSelf);
			// Using the spanky resumes time, hides the hint and spends the free charge.
			Click("btn_slowmotion");
			Assert.Equal(1f, Time.timeScale);
			Assert.False(tutorial.steps_games[7].activeSelf);
			Assert.Equal(0, SaveLoadData.loadInt("spankys"));
			// Another 30.5 s brings hint 8 while the player fires; hollow bullets stop the firing
			// and spend their charge.
			run.Play("wait 30.5");
			Assert.True(tutorial.steps_games[8].activeSelf);
			Assert.True(player.isfiring);
			Click("btn_bullethollow");
			Assert.False(player.isfiring);
			Assert.False(tutorial.steps_games[8].activeSelf);
			Assert.Equal(0, SaveLoadData.loadInt("bullets_hollow"));
		}
	}

	[Fact]
	public void TheRadarStepGivesAFreeCellAndPausesUntilTheRadarIsOn()
	{
		using (var run = new GameRun())
		{
			AutoFireCS player = InMission(run, () => { });
			// Step 8 gives the player one radar cell.
			ModeTutorial tutorial = TutorialStep(8);
			Assert.Equal(1, player.radarcells);
			// After 1.1 s, time is paused with hint 9 shown until the radar is switched on.
			run.Play("wait 1.1");
			Assert.Equal(0f, Time.timeScale);
			Assert.True(tutorial.steps_games[9].activeSelf);
			Click("btn_radar");
			Assert.Equal(1f, Time.timeScale);
			Assert.True(player.radar.gameObject.activeSelf);
			Assert.Equal(0, SaveLoadData.loadInt("radarcells"));
			// the marks show, then blink
			run.Play("wait 1");
			tk2dSprite[] marks = player.radar.GetComponentsInChildren<tk2dSprite>();
			Assert.NotEmpty(marks);
			Assert.All(marks, m => Assert.True(m.color.a > 0f));
			// Records each mark's colour so that the next check compares the same mark by its
			// index.
			Color[] shown = marks.Select(m => m.color).ToArray();
			run.Play("wait 2.6");
			Assert.All(marks, m => Assert.NotEqual(shown[Array.IndexOf(marks, m)], m.color));
		}
	}

	[Fact]
	public void TheImproveScreenTutorialRunsOnceThroughItsHints()
	{
		using (var run = new GameRun().Start(() => PlayerPrefs.SetInt("IS_UNLOCKED", 1)))
		{
			run.RunUntilLoaded("room");
			run.Play("wait 0.5");
			DeadHunter.MODE_CUTSCENE = false;
			Application.LoadLevel("improveweapon");
			run.RunUntilLoaded("improveweapon", 1);
			run.Play("wait 0.5");
			ModeTutorial tutorial = Object.FindObjectOfType<ModeTutorial>();
			// While the hints are showing, the flag that marks this tutorial as seen is not yet
			// saved.
			Assert.False(SaveLoadData.exist("show_improve_tutorial"));
			Assert.True(DeadHunter.is_ui_window_opened);
			// Each of the four hints must be visible in turn and must hide when it is tapped; the
			// window flag is released only after the last one.
			for (int i = 0; i < 4; i++)
			{
				Assert.True(tutorial.steps_menu_improve[i].activeSelf);
				tutorial.steps_menu_improve[i].GetComponent<tk2dUIItem>().SimulateClick();
				Assert.False(tutorial.steps_menu_improve[i].activeSelf);
			}
			Assert.False(DeadHunter.is_ui_window_opened);
		}
	}

	[Fact]
	public void SkippingTheCutsceneHandsOverToPlay()
	{
		using (var run = new GameRun().Start(() => PlayerPrefs.SetInt("IS_UNLOCKED", 1)))
		{
			run.RunUntilLoaded("room");
			// Calls Comienza and addbotonsaltar on the intro by message, so the skip button is
			// present before it is tapped.
			run.Play("wait 2.5", "send MODEINTRO(Clone) Comienza", "send MODEINTRO(Clone) addbotonsaltar");
			MODEINTRO intro = Object.FindObjectOfType<MODEINTRO>();
			intro.boton_saltar.GetComponent<tk2dUIItem>().SimulateClick();
			run.Play("wait 2");
			Assert.False(intro.enabled);
			Assert.Equal(2, DeadHunter.status_game);
			Assert.NotNull(Object.FindObjectOfType<ModeTutorial>());
		}
	}

	// main → the be-a-zombie event (past the story's first missions, its wait over) → the round begun
	static ZombieMultiplayerControl AsZombie(GameRun run)
	{
		// Reaches the event from main through its button, then waits up to 5 s for the round's
		// room.
		run.Play("send btn_bezombie SimulateClick");
		run.RunUntilLoaded("room", 5);
		run.Loaded.Clear();
		run.Play("wait 1");
		// The play button begins the round; the caller then controls the zombie through the stick.
		Click("btn_play");
		return Object.FindObjectOfType<ZombieMultiplayerControl>();
	}

	static GameRun AtZombieEvent()
	{
		return AtMain(() =>
		{
			// Sets the last mission played as map 1, type 1, number 5, with the event flag on and
			// its timestamp an hour old, so main offers the be-a-zombie event.
			LoadMission.last_map_played = 1;
			LoadMission.last_type_mission_played = 1;
			LoadMission.last_number_mission_played = 5;
			PlayerPrefs.SetInt("eventoBeZombie", 1);
			PlayerPrefs.SetInt("lasteventoBeZombie", HoursAgo(1));
		});
	}

	// the stick pushed sideways turns the zombie toward the point (a frame at x beyond the dead zone
	// of 0.2 turns it by atan((|x| - 0.2) * 0.5 / 10)), then forward for a moment, again until it is
	// there (at most 40 s)
	static void WalkTo(GameRun run, ZombieMultiplayerControl zombie, Vector3 point, Func<bool> there)
	{
		// Runs at most 160 rounds of turn-then-push; each push lasts 0.25 s, so the pushes alone
		// add up to 40 s.
		for (int step = 0; step < 40 * 4 && !there(); step++)
		{
			for (int i = 0; i < 200; i++)
			{
				Vector3 to = point - zombie.tr.position, now = zombie.tr.forward;
				// Folds the signed heading difference into the range from −180 to 180 degrees; for
				// example, 350 becomes −10.
				double turn = Math.IEEERemainder((Math.Atan2(to.x, to.z) - Math.Atan2(now.x, now.z)) * 180 / Math.PI, 360);
				if (Math.Abs(turn) < 0.2) break;
				// Inverts the turn formula: with x = 0.2 + 20·tan(a), the expression (x −
				// 0.2)·0.5/10 gives tan(a), so one frame turns by exactly a. The cap of 2.2° keeps
				// x near 0.97, inside the stick's range, and 1° gives x ≈ 0.55.
				double x = 0.2 + 20 * Math.Tan(Math.Min(Math.Abs(turn), 2.2) * Math.PI / 180);
				run.Play(FormattableString.Invariant($"stick {Math.Sign(turn) * x:0.####} 0"));
			}
			// Walks forward for a quarter second, then turns again, because the point's bearing
			// drifts as the zombie moves.
			run.Play("stick 0 1", "wait 0.25");
		}
		// Releases the stick so that no push carries on into the test's next step.
		run.Play("stick 0 0");
	}

	/// <summary>
	/// Gives the distance on the ground plane, ignoring height; an offset of 3 on x and 4 on z
	/// gives 5.
	/// </summary>
	static float Away(ZombieMultiplayerControl zombie, Vector3 point) { return new Vector2(zombie.tr.position.x - point.x, zombie.tr.position.z - point.z).magnitude; }

	[Fact]
	public void ASpeedBoxTakenMakesTheZombieRun()
	{
		using (var run = AtZombieEvent())
		{
			ZombieMultiplayerControl zombie = AsZombie(run);
			Vector3 humans = Object.FindObjectOfType<createmutantes>().humanPersonControl[0].transform.position;
			// Picks the nearest speed box that lies more than 10 units from the first human, so
			// that humans do not interfere on the way.
			beZombieBooster box = Object.FindObjectsOfType<beZombieBooster>()
				.Where(b => b.booster_speed && (b.transform.position - humans).magnitude > 10f)
				.OrderBy(b => (b.transform.position - zombie.tr.position).magnitude).First();
			// Taking the box hides it, which is the stop condition for the walk.
			WalkTo(run, zombie, box.transform.position, () => !box.gameObject.activeSelf);
			Assert.False(box.gameObject.activeSelf);
			// The zombie must be moving for actualspeed to show the boosted 4.5.
			run.Play("stick 0 1", "wait 0.5");
			Assert.Equal(4.5f, zombie.actualspeed);
		}
	}

	[Fact]
	public void ASpringThrowsTheZombieAndGivesItTimeThenItStandsAgain()
	{
		using (var run = AtZombieEvent())
		{
			ZombieMultiplayerControl zombie = AsZombie(run);
			beZombieMuelle spring = Object.FindObjectsOfType<beZombieMuelle>().OrderBy(m => (m.transform.position - zombie.tr.position).magnitude).First();
			float ground = zombie.tr.position.y;
			// The throw switches the animator off, which ends the walk.
			WalkTo(run, zombie, spring.transform.position, () => !zombie.anim.enabled);
			Assert.True(Away(zombie, spring.transform.position) < 2.5f);
			// The spring adds ten seconds and shows its message.
			Assert.Equal("+10s", zombie.extraTimeText.text);
			Assert.True(zombie.timeextraSMS.activeSelf);
			// Within 6.1 s the zombie stands again, alive and back at its starting height to three
			// decimals.
			run.Play("wait 6.1");
			Assert.True(zombie.anim.enabled);
			Assert.False(zombie.isDead);
			Assert.Equal(ground, zombie.tr.position.y, 3);
			// it turns and walks away, not thrown again; back on the spring, it is
			WalkTo(run, zombie, zombie.tr.position + (zombie.tr.position - spring.transform.position) * 5f, () => !zombie.anim.enabled || Away(zombie, spring.transform.position) > 3f);
			Assert.True(zombie.anim.enabled && Away(zombie, spring.transform.position) > 3f);
			WalkTo(run, zombie, spring.transform.position, () => !zombie.anim.enabled);
			Assert.False(zombie.anim.enabled);
		}
	}

	[Fact]
	public void SeenByAHumanTheZombieIsShotAtAndWithoutBitesTheRoundPaysNothing()
	{
		using (var run = AtZombieEvent())
		{
			int money = SaveLoadData.loadInt("money");
			ZombieMultiplayerControl zombie = AsZombie(run);
			// (a time box at the start may have added 10 s)
			int time = zombie.TimerCounterDown;
			run.Play("wait 2.5");
			// The timer counts whole seconds, so 2.5 s takes off exactly 2.
			Assert.Equal(time - 2, zombie.TimerCounterDown);
			PersonControl2 human = Object.FindObjectOfType<createmutantes>().humanPersonControl[0];
			// Stands 6 units in front of the first human, where it is seen.
			Vector3 spot = human.transform.position + human.transform.forward * 6f;
			WalkTo(run, zombie, spot, () => Away(zombie, spot) < 0.5f);
			run.Play("wait 2");
			Assert.True(zombie.francotiradorActivado);
			Assert.True(zombie.alert_sniper_obj.activeSelf);
			Assert.Equal(0, zombie.humanos_mordidos);
			// Polls for up to 2000 waits of 0.05 s, which is 100 s, until the results window
			// appears.
			for (int i = 0; i < 100 * 20 && Object.FindObjectOfType<ui_resultado_beZombie>() == null; i++) run.Play("wait 0.05");
			// The round ends either by the zombie's life or by its timer.
			Assert.True(zombie.life <= 0 || zombie.TimerCounterDown <= 0);
			run.Play("wait 1.5");
			// Without bites the money is unchanged and no extra prize is offered.
			Assert.Equal(money, SaveLoadData.loadInt("money"));
			Assert.False(Object.FindObjectOfType<ui_resultado_beZombie>().extra_premio_obj.activeSelf);
		}
	}

	[Fact]
	public void AZombieRoundWithTwoBitesPaysTheBitesThePerfectBonusAndTheVideoExtra()
	{
		using (var run = AtZombieEvent())
		{
			int money = SaveLoadData.loadInt("money");
			ZombieMultiplayerControl zombie = AsZombie(run);
			Assert.Equal(2, zombie.humanos_maximo);
			PersonControl2 human = Object.FindObjectOfType<createmutantes>().humanPersonControl[0];
			// Walks at the first human's starting position until both allowed humans are bitten.
			WalkTo(run, zombie, human.transform.position, () => zombie.humanos_mordidos == 2);
			Assert.Equal(2, zombie.humanos_mordidos);
			// At most 40 s may have been used, measured from 95.
			Assert.True(zombie.TimerCounterDown > 95 - 40);
			run.Play("wait 4.5");
			ui_resultado_beZombie results = Object.FindObjectOfType<ui_resultado_beZombie>();
			Assert.Equal("2 x 50", results.humans_text.text);
			Assert.True(results.perfect_obj.activeSelf);
			// Two bites at 50 each plus the perfect bonus of 100 add 200 in all.
			Assert.Equal(money + 2 * 50 + 100, SaveLoadData.loadInt("money"));
			// the round has no sniper: a bitten human opens no mission results and counts no game
			Assert.Null(Object.FindObjectOfType<ui_resultado>());
			Assert.Equal(0, SaveLoadData.loadInt("partidasjugadas", 0));
			results.extra_premio_obj.GetComponent<tk2dUIItem>().SimulateClick();
			run.Play("wait 1");
			// The video extra pays the 2 × 50 bite money a second time, bringing the total gain to
			// 300.
			Assert.Equal(money + 200 + 100, SaveLoadData.loadInt("money"));
			Click("btn_salir");
			run.RunUntilLoaded("main", 2);
			Assert.False(DeadHunter.MODE_MULTIPLAYER);
		}
	}

	[Fact]
	public void AfterTheFirstMissionTheMainMenuPointsAtItsNextButtonAndStartsAsUsual()
	{
		// With mission 2 unlocked, main's hint 1 points at the next button and holds the window
		// flag.
		using (GameRun run = AtMain(() => SaveLoadData.saveInt("last_mission_number_unblocked", 2)))
		{
			ModeTutorial tutorial = Object.FindObjectOfType<ModeTutorial>();
			Assert.True(tutorial.steps_menu_main[1].activeSelf);
			Assert.False(Engine.FindAny("UI/ui_downcenter/ui_dogs").activeSelf);
			Assert.True(DeadHunter.is_ui_window_opened);
			Assert.DoesNotContain("Exception", run.Output.ToString());
		}
	}
	/// <summary>
	/// With mission 3 unlocked, the starter pack shows, the power-ups stay hidden and no main hint
	/// is active.
	/// </summary>
	[Fact]
	public void BeforeTheSecondMissionTheMainMenuShowsTheStarterPackAndHidesThePowerUps()
	{
		using (GameRun run = AtMain(() => SaveLoadData.saveInt("last_mission_number_unblocked", 3)))
		{
			Assert.False(Engine.FindAny("UI/ui_downcenter/ui_dogs").activeSelf);
			Assert.False(Engine.FindAny("UI/ui_downcenter/ui_radar").activeSelf);
			Assert.True(Engine.FindAny("UI/ui_starterpack").activeSelf);
			Assert.DoesNotContain(Object.FindObjectOfType<ModeTutorial>().steps_menu_main, s => s.activeSelf);
		}
	}

	[Fact]
	public void BeforeAnUpgradeTheMainMenuPointsAtTheImproveButtonAloneAndAfterOneItDoesNot()
	{
		// With mission 8 unlocked and no upgrade, hint 2 is shown, and the improve button still
		// works while the window flag is set.
		using (GameRun run = AtMain(() => SaveLoadData.saveInt("last_mission_number_unblocked", 8)))
		{
			Assert.True(Object.FindObjectOfType<ModeTutorial>().steps_menu_main[2].activeSelf);
			Assert.True(DeadHunter.is_ui_window_opened);
			Assert.False(Engine.FindAny("UI/ui_weaponna/button_mejorarweapon").GetComponent<tk2dUIItem>().dont_work_if_ui_window_opened);
		}
		using (GameRun run = AtMain(() =>
		{
			SaveLoadData.saveInt("last_mission_number_unblocked", 8);
			// Math.Max maps an unset id of −1 to weapon 0, so the upgrade is saved for the weapon
			// that main reads.
			SaveLoadData.saveInt("status_weapon_" + Math.Max(0, WeaponsManager.id_arma_selected) + "_power", 1, false);
		}))
		{
			Assert.False(Object.FindObjectOfType<ModeTutorial>().steps_menu_main[2].activeSelf);
			Assert.False(Engine.FindAny("UI/ui_downcenter/ui_dogs").activeSelf);
			Assert.True(Engine.FindAny("UI/ui_downcenter/ui_radar").activeSelf);
		}
	}

	[Fact]
	public void AtTheSecondMissionTheMissionsScreensNextButtonPlaysIt()
	{
		using (var run = new GameRun().Start(() => PlayerPrefs.SetInt("IS_UNLOCKED", 1)))
		{
			run.RunUntilLoaded("room");
			run.Loaded.Clear();
			DeadHunter.MODE_CUTSCENE = false;
			SaveLoadData.saveInt("last_mission_number_unblocked", 2, false);
			Application.LoadLevel("missions");
			run.RunUntilLoaded("missions", 1);
			run.Play("wait 0.1");
			Click("btn_mission_1");
			// Sets the window flag first, so the test can check that the next button clears it.
			DeadHunter.is_ui_window_opened = true;
			GameObject.Find("UI/ui_downcenter/button_fire").GetComponent<tk2dUIItem>().SimulateClick();
			Assert.False(DeadHunter.is_ui_window_opened);
			run.RunUntilLoaded("room", 5);
			// The next button plays map 1's mission.
			Assert.Equal(1, LoadMission.last_map_played);
		}
	}
	[Fact]
	public void TheStoryCarStartsOnItsRouteSteersToItAndAZombieStillRidingAtTheEndLosesTheMission()
	{
		using (var run = new GameRun())
		{
			AutoFireCS player = InMission(run, () => { });
			createmutantes mutantes = Object.FindObjectOfType<createmutantes>();
			// The story car is inactive in the first mission until this test switches it on.
			Assert.False(mutantes.CarControllerMaster.activeSelf);
			// The route is chosen before activation; path 2 spawns at posicionesNacimiento[1].
			LoadMission.CarPathId = 2;
			mutantes.CarControllerMaster.SetActive(true);
			AICar car = mutantes.CarControllerMaster.GetComponent<AICar>();
			Engine.Step();
			Assert.Equal(car.posicionesNacimiento[1].position, car.transform.position);
			// The car waits with no torque until start_car_game is called.
			Assert.Equal(0f, car.FrontLeftWheel.motorTorque);
			car.start_car_game();
			run.Play("wait 0.2");
			// Torque is 300 divided by the fifth gear ratio, and the wheels point straight at the
			// route's first point.
			Assert.Equal(300f / car.GearRatio[4], car.FrontLeftWheel.motorTorque, 1);
			Assert.Equal(0f, car.FrontLeftWheel.steerAngle, 1);
			// Slow motion cuts the torque to a third (100 instead of 300) and halves the engine
			// sound's pitch.
			car.slowmotion_ON();
			run.Play("wait 0.2");
			Assert.Equal(100f / car.GearRatio[4], car.FrontLeftWheel.motorTorque, 1);
			Assert.Equal(0.5f, car.myaudio.pitch);
			car.zombies_subidos.Add(mutantes.zombiesPersonControl[0]);
			// Skip(1) drops the container itself, because GetComponentsInChildren includes the
			// root. The car is moved to each waypoint in turn, one frame per point, and the
			// mission must not end before the last one.
			foreach (Transform point in car.waypointContainers[1].GetComponentsInChildren<Transform>().Skip(1))
			{
				Assert.False(player.endgame);
				car.transform.position = point.position;
				Engine.Step();
			}
			// A zombie still riding at the route's end ends the game as a loss.
			Assert.True(player.endgame);
			Assert.False(DeadHunter.iscompleted);
		}
	}
	// the older character scripts: a zombie that walks to its target and a person hit twice, the
	// second hit turning the body into a ragdoll that freezes and is removed
	[Fact]
	public void TheOldZombieWalksToItsTargetAndAKillingHitMakesARagdollThatGoes()
	{
		using (new GameRun())
		{
			var target = new GameObject("target");
			target.transform.position = new Vector3(0f, 5f, 10f);
			// The target stands at height 5 and 10 units ahead; the zombie should cover 4 units in
			// 2 s and stay on the ground.
			ZombieControl zombie = SceneBuilder.Build<ZombieControl>(z => z.targetOftheZombie = target.transform);
			Engine.Run(2f);
			Assert.Equal(4f, zombie.transform.position.z, 0);
			Assert.Equal(0f, zombie.transform.position.y);
			// A hit of 40 leaves 0.6 on the shown health bar; the second hit of 30 kills the
			// zombie.
			zombie.activaBody(40f, 1f, Vector3.forward, zombie.pecho, zombie.pecho.position);
			Assert.True(zombie.progressBar.gameObject.activeSelf);
			Assert.Equal(0.6f, zombie.progressBar.Value, 3);
			zombie.activaBody(30f, 2f, Vector3.forward, zombie.pecho, zombie.pecho.position);
			Assert.True(zombie.isdead);
			// The ragdoll has 9 rigidbodies, with the hip jointed to the centre.
			Assert.Equal(9, zombie.GetComponentsInChildren<Rigidbody>().Length);
			Assert.Same(zombie.centro.rigidbody, zombie.cadera1.GetComponent<CharacterJoint>().connectedBody);
			Vector3 at = zombie.transform.position;
			// After 4.1 s the body is frozen in place and kinematic; 3 s later it has been
			// destroyed, which is why Unity's equality with null holds.
			Engine.Run(4.1f);
			Assert.Equal(at, zombie.transform.position);
			Assert.True(zombie.pecho.rigidbody.isKinematic);
			Engine.Run(3f);
			Assert.True(zombie == null);
		}
	}

	[Fact]
	public void TheOldPersonScriptSetsEachTypesWalkAndClipAndIdlesAHuman()
	{
		using (new GameRun())
		{
			// Builds a person of the given type with an Animation that is asked for each clip
			// name, and with no target.
			PersonControl Person(int type) => SceneBuilder.Build<PersonControl>(p =>
			{
				Animation anim = p.gameObject.AddComponent<Animation>();
				foreach (string clip in new[] { "idle", "idle1", "humano_cabezazombie", "idle2", "zombie_anda", "idle3" }) anim.GetClip(clip);
				p.person_actual_type = type;
				p.targetOfthePerson = null;
			});
			// Type 0 is a human that idles on one of three clips, type 1 plays the zombie-headed
			// clip, and type 2 walks.
			PersonControl human = Person(0), headed = Person(1), walker = Person(2);
			Engine.Step();
			Assert.True(human.ishuman);
			Assert.Contains(new[] { "idle1", "idle2", "idle3" }, n => human.GetComponent<Animation>().IsPlaying(n));
			Assert.True(headed.GetComponent<Animation>().IsPlaying("humano_cabezazombie"));
			Assert.True(walker.GetComponent<Animation>().IsPlaying("zombie_anda"));
			walker.targetOfthePerson = human.transform;
			human.transform.position = new Vector3(0f, 0f, 10f);
			// The walker moves to z 1 within 2 s of being given the human as its target.
			Engine.Run(2f);
			Assert.Equal(1f, walker.transform.position.z, 1);
			// A speed of 0 stops the walker's movement, and the walk animation is set to half
			// speed.
			walker.changeSpeedAndAnimation(0f, 0.5f);
			Engine.Run(1f);
			Assert.Equal(1f, walker.transform.position.z, 1);
			Assert.Equal(0.5f, walker.GetComponent<Animation>()["zombie_anda"].speed);
		}
	}

	[Fact]
	public void TheRewardEffectShowsWhereItIsPutAndHidesAfterTwoSeconds()
	{
		using (new GameRun())
		{
			// With the coin multiplier at 2, the value text reads 60.
			DeadHunter.multiplier_coins = 2;
			fxAnimation fx = SceneBuilder.Build<fxAnimation>(f =>
			{
				foreach (Component part in new Component[] { f.title, f.value, f.icon }) part.gameObject.AddComponent<MeshRenderer>();
			});
			Engine.Step();
			Assert.Equal("60", fx.value.text);
			Assert.False(fx.title.renderer.enabled);
			// animar places the effect at the given point, scales it by 2 and shows the icon and
			// value.
			fx.animar(new Vector3(1f, 2f, 3f), Vector3.zero, 2f);
			Assert.True(fx.icon.renderer.enabled && fx.value.renderer.enabled);
			Engine.Run(0.5f);
			Assert.Equal(new Vector3(1f, 2f, 3f), fx.transform.position);
			Assert.Equal(2f, fx.transform.localScale.x);
			// By 2.1 s of run time all three parts are hidden.
			Engine.Run(1.6f);
			Assert.False(fx.title.renderer.enabled || fx.value.renderer.enabled || fx.icon.renderer.enabled);
		}
	}

	[Fact]
	public void TheCutterRunsThreeUnitsBackAndIsGoneAfterTwoSecondsAndAHiddenWindowFreesTheScreen()
	{
		using (new GameRun())
		{
			// Starts at z 5; after 0.5 s the cutter is at z 2, three units back.
			cuttermove mover = SceneBuilder.Build<cuttermove>(c => c.transform.position = new Vector3(0f, 0f, 5f));
			Engine.Run(0.5f);
			Assert.Equal(new Vector3(0f, 0f, 2f), mover.cutter.position);
			Assert.True(mover.cutter.gameObject.activeSelf);
			// By 2.1 s the cutter is switched off.
			Engine.Run(1.6f);
			Assert.False(mover.cutter.gameObject.activeSelf);
			hideAction window = SceneBuilder.Build<hideAction>();
			DeadHunter.is_ui_window_opened = true;
			// The hide message closes the window and releases the screen's window flag.
			window.SendMessage("hide");
			Assert.False(DeadHunter.is_ui_window_opened);
			Assert.False(window.gameObject.activeSelf);
		}
	}
	// nothing in the game fires it: without a camera of its own the bullet flies in slow motion to
	// its target, hides its parts and trails, then gives back normal time
	[Fact]
	public void TheBulletCamsBulletFliesInSlowMotionToItsTargetThenNormalTimeReturns()
	{
		using (new GameRun())
		{
			BulletSecundariawithCam bullet = SceneBuilder.Build<BulletSecundariawithCam>(b =>
			{
				// Building the bullet with no camera and no next target takes the path without a
				// camera.
				b.MainCam = null;
				b.nexttarget = null;
				b.trails_sharedMaterial = new Material();
				b.bulletobjs = new[] { new GameObject("bullet").AddComponent<MeshRenderer>().transform };
				b.trails = new[] { new GameObject("trail") };
				b.trails[0].transform.SetParent(b.transform, false);
				b.targetpoint = new Vector3(0f, 0f, 20f);
				b.distance = 20f;
			});
			Engine.Step();
			// After one frame, time runs at 0.4.
			Assert.Equal(0.4f, Time.timeScale);
			Engine.Run(2f);
			// Within 2 s the bullet reaches its target, hides its mesh and air effect, and
			// unparents its trails.
			Assert.Equal(new Vector3(0f, 0f, 20f), bullet.transform.position);
			Assert.False(bullet.bulletobjs[0].renderer.enabled);
			Assert.False(bullet.efectoaire.activeSelf);
			Assert.Null(bullet.trails[0].transform.parent);
			// Within 5 s more the trails are off, time is back to 1 and the trail material's alpha
			// is restored to 1.
			Engine.Run(5f);
			Assert.False(bullet.trails[0].activeSelf);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(1f, bullet.trails_sharedMaterial.color.a);
		}
	}
}
