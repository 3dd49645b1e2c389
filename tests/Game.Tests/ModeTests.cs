using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ModeTests
{
	static void Click(string name) { Engine.FindAny(name).GetComponent<tk2dUIItem>().SimulateClick(); }

	// the first run, then the story's first mission from the missions map with the saved charges given
	static AutoFireCS InMission(GameRun run, Action charges)
	{
		run.Start(() => PlayerPrefs.SetInt("IS_UNLOCKED", 1));
		run.RunUntilLoaded("room");
		run.Loaded.Clear();
		DeadHunter.MODE_CUTSCENE = false;
		charges();
		Application.LoadLevel("missions");
		run.RunUntilLoaded("missions", 1);
		run.Play("wait 0.1");
		Click("btn_mission_1");
		Click("btn_play");
		run.RunUntilLoaded("room", 5);
		run.Play("wait 1");
		Object.FindObjectOfType<UIGameInitialControl>().button_start.GetComponent<tk2dUIItem>().SimulateClick();
		run.Play("wait 1");
		return Object.FindObjectOfType<AutoFireCS>();
	}

	// the main menu after the first run, with the saved state that offers a mode (its wait over)
	static GameRun AtMain(Action state)
	{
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

	static int HoursAgo(int hours) { return (int)ConvertTime.convert_seconds(DateTime.Now) - hours * 3600; }

	[Fact]
	public void TheDogUsedInAMissionBitesAZombieAndADogIsSpent()
	{
		using (var run = new GameRun())
		{
			InMission(run, () => SaveLoadData.saveInt("dogs_received", 2, false));
			Click("btn_dogs");
			Assert.Equal(1, SaveLoadData.loadInt("dogs_received"));
			dogControl dog = Object.FindObjectOfType<dogControl>();
			PersonControl2 zombie = dog.targetOfthePerson.GetComponent<PersonControl2>();
			Assert.False(zombie.ishuman);
			for (int i = 0; i < 40 * 60 && zombie.damage == 0f; i++) Engine.Step();
			Assert.True(zombie.damage > 0f);
			Assert.Equal(0.15f * zombie.damage_objetive, zombie.damage, 1);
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
			PersonControl2 zombie = Object.FindObjectOfType<createmutantes>().zombiesPersonControl[0];
			Click("btn_slowmotion");
			Assert.Equal(0, SaveLoadData.loadInt("spankys"));
			Assert.True(player.fxfreeze.gameObject.activeSelf);
			Assert.Equal(DeadHunter.SpeedSlowMotions, zombie.GetComponent<Animator>().speed);
			Click("btn_radar");
			Assert.Equal(0, SaveLoadData.loadInt("radarcells"));
			Assert.True(player.radar.gameObject.activeSelf);
			Click("btn_bullethollow");
			Assert.Equal(0, SaveLoadData.loadInt("bullets_hollow"));
			Assert.Equal(Mathf.CeilToInt(WeaponsManager.selected_actual_capacity * 1.5f), player.bullets);
			run.Play("wait " + (DeadHunter.tiempo_para_consumibles + 0.5f));
			Assert.Equal(1f, zombie.GetComponent<Animator>().speed);
			Assert.False(player.radar.gameObject.activeSelf);
			Assert.False(player.fxfreeze.gameObject.activeSelf);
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
			WeaponsManager.id_arma_selected = 5;
			WeaponsManager.update_parameters_selected();
			player.bullets = WeaponsManager.selected_actual_capacity;
			PersonControl2 zombie = mutantes.zombiesPersonControl.OrderBy(z => (z.transform.position - mutantes.humanPersonControl[0].transform.position).sqrMagnitude).Last();
			player.player.LookAt(zombie.pecho.position);
			run.Play("wait 0.1");
			Click("btn_fire");
			run.Play("wait 1");
			Assert.Equal(1, SaveLoadData.loadInt("missiles"));
			Assert.True(DeadHunter.zombies_died >= 1);
			Assert.False(DeadHunter.has_disparado_humano);
			player.player.LookAt(mutantes.humanPersonControl[0].pecho.position);
			run.Play("wait " + (WeaponsManager.time_next_fire[5] + 0.1f));
			Click("btn_fire");
			run.Play("wait 1");
			Assert.True(DeadHunter.has_disparado_humano);
			Assert.True(player.endgame);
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
			box.transform.position = new Vector3(0f, 3f, -10f);
			player.player.LookAt(box.transform.position);
			run.Play("wait 0.1");
			Click("btn_fire");
			run.Play("wait 1");
			boxhelp_ui window = Object.FindObjectOfType<boxhelp_ui>();
			Assert.Equal(99, DeadHunter.status_game);
			string[] keys = { "money", "gold", "spankys", "bullets_hollow", "radarcells", "dogs_received" };
			int[] before = keys.Select(k => SaveLoadData.loadInt(k, 0)).ToArray();
			window.btn_open.GetComponent<tk2dUIItem>().SimulateClick();
			run.Play("wait 1.5");
			int key = window.tipo_premio;
			Assert.Equal(Mathf.Max(0, before[key] + window.premio_valor), SaveLoadData.loadInt(keys[key], 0));
			window.btn_ok.GetComponent<tk2dUIItem>().SimulateClick();
			run.Play("wait 0.1");
			Assert.Equal(2, DeadHunter.status_game);
			Assert.False(player.isfiring);
		}
	}

	[Fact]
	public void TheBonusRoundPaysItsPrizesAndGoesBackToMain()
	{
		using (var run = AtMain(() =>
		{
			PlayerPrefs.SetInt("newnewRewards", 1);
			PlayerPrefs.SetInt("lastgencoins", HoursAgo(7));
		}))
		{
			string[] keys = { "money", "gold", "spankys", "bullets_hollow", "radarcells", "dogs_received" };
			int[] before = keys.Select(k => SaveLoadData.loadInt(k, 0)).ToArray();
			run.Play("send generatorCoins GetCoins");
			run.RunUntilLoaded("room", 5);
			run.Play("wait 1");
			MODEBONUS bonus = Object.FindObjectOfType<MODEBONUS>();
			AutoFireCS player = Object.FindObjectOfType<AutoFireCS>();
			Assert.False(player.btn_pausa.activeSelf);
			bonus.obj_start.GetComponent<tk2dUIItem>().SimulateClick();
			for (int shot = 0; shot < 3; shot++)
			{
				bonusbox crate = Object.FindObjectsOfType<bonusbox>().First(b => !b.resultobj.activeSelf && b.cajaobj.GetComponent<BoxCollider>().enabled);
				player.player.LookAt(crate.cajaobj.transform.position);
				run.Play("wait 0.1");
				Click("btn_fire");
				run.Play("wait 1.5");
			}
			tk2dTextMesh[] prizes = { bonus.money_text, bonus.gold_text, bonus.spankys_text, bonus.hollow_text, bonus.radar_text, bonus.dogs_text };
			Assert.True(prizes.Sum(t => int.Parse(t.text)) > 0);
			run.Play("wait 30");
			Assert.True(bonus.obj_finish.activeSelf);
			Assert.True(player.endgame);
			int[] won = prizes.Select(t => int.Parse(t.text)).ToArray();
			Click("btn_salir");
			run.RunUntilLoaded("main", 5);
			for (int i = 0; i < keys.Length; i++) Assert.Equal(before[i] + won[i], SaveLoadData.loadInt(keys[i], 0));
			Assert.False(DeadHunter.MODE_BONUS);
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
			Assert.Equal(1, DeadHunter.status_game);
			intro.boton_continua.GetComponent<tk2dUIItem>().SimulateClick();
			Assert.False(Object.FindObjectOfType<AutoFireCS>().btn_fire.activeSelf);
			run.Play("wait 8");
			Assert.False(intro.enabled);
			Assert.Equal(2, DeadHunter.status_game);
			ModeTutorial tutorial = Object.FindObjectOfType<ModeTutorial>();
			Assert.Equal(1, DeadHunter.tutorial_status);
			Assert.Equal(1, SaveLoadData.loadInt("tutorial_status"));
			Assert.True(tutorial.steps_games[0].activeSelf);
			Assert.False(tutorial.btn_fire.activeSelf);
			Assert.False(tutorial.btn_extras.activeSelf);
			Assert.False(Object.FindObjectOfType<AutoFireCS>().allow_swap_weapon);
		}
	}

	[Fact]
	public void SkippingTheCutsceneHandsOverToPlay()
	{
		using (var run = new GameRun().Start(() => PlayerPrefs.SetInt("IS_UNLOCKED", 1)))
		{
			run.RunUntilLoaded("room");
			run.Play("wait 2.5", "send MODEINTRO(Clone) Comienza", "send MODEINTRO(Clone) addbotonsaltar");
			MODEINTRO intro = Object.FindObjectOfType<MODEINTRO>();
			intro.boton_saltar.GetComponent<tk2dUIItem>().SimulateClick();
			run.Play("wait 2");
			Assert.False(intro.enabled);
			Assert.Equal(2, DeadHunter.status_game);
			Assert.NotNull(Object.FindObjectOfType<ModeTutorial>());
		}
	}

	[Fact]
	public void AZombieRoundWithTwoBitesPaysTheBitesThePerfectBonusAndTheVideoExtra()
	{
		using (var run = AtMain(() =>
		{
			// past the story's first missions, the event's wait over
			LoadMission.last_map_played = 1;
			LoadMission.last_type_mission_played = 1;
			LoadMission.last_number_mission_played = 5;
			PlayerPrefs.SetInt("eventoBeZombie", 1);
			PlayerPrefs.SetInt("lasteventoBeZombie", HoursAgo(1));
		}))
		{
			int money = SaveLoadData.loadInt("money");
			run.Play("send eventoBeZombieUI PlayEvent");
			run.RunUntilLoaded("room", 5);
			run.Play("wait 1");
			ZombieMultiplayerControl zombie = Object.FindObjectOfType<ZombieMultiplayerControl>();
			Assert.Equal(2, zombie.humanos_maximo);
			Click("btn_play");
			PersonControl2 human = Object.FindObjectOfType<createmutantes>().humanPersonControl[0];
			zombie.tr.LookAt(new Vector3(human.transform.position.x, zombie.tr.position.y, human.transform.position.z));
			zombie.myjoystick.JoystickPosition = Vector2.up;
			for (int i = 0; i < 40 * 60 && zombie.humanos_mordidos < 2; i++) Engine.Step();
			zombie.myjoystick.JoystickPosition = Vector2.zero;
			Assert.Equal(2, zombie.humanos_mordidos);
			Assert.True(zombie.TimerCounterDown > 95 - 40);
			run.Play("wait 4.5");
			ui_resultado_beZombie results = Object.FindObjectOfType<ui_resultado_beZombie>();
			Assert.Equal("2 x 50", results.humans_text.text);
			Assert.True(results.perfect_obj.activeSelf);
			Assert.Equal(money + 2 * 50 + 100, SaveLoadData.loadInt("money"));
			results.extra_premio_obj.GetComponent<tk2dUIItem>().SimulateClick();
			run.Play("wait 1");
			Assert.Equal(money + 200 + 100, SaveLoadData.loadInt("money"));
			Click("btn_salir");
			run.RunUntilLoaded("main", 2);
			Assert.False(DeadHunter.MODE_MULTIPLAYER);
		}
	}
}
