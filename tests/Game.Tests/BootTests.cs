/*
 * Follows the boot path scene by scene. It covers the fake loading screen with its name and head
 * choice for a new player, the intro in the system language, the defaults a first run saves, a
 * returning player's way to main, and the flags the Story scene sets. Runs that set IS_UNLOCKED
 * before starting go past the name and head screens.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void FakeLoadingFillsTheBarThenNameAndHeadThenIntro0()
	{
		using (var run = new GameRun().Start())
		{
			run.RunUntilLoaded("fakeLoading");
			var c = Object.FindObjectOfType<fakeLoadingControl>();
			run.Play("wait 2");
			Assert.Equal("Loading: Scene Resources", c.loadingString.text);
			// Two seconds in, the bar is partly filled and a tap does not yet open the name
			// screen. After 45 more seconds and a tap, the bar is full and the name screen
			// replaces the loading one.
			Assert.InRange(c.pBar.Value, 0.01f, 0.25f);
			run.Play("tap");
			Assert.False(c.SelectNameUIObj.activeSelf);
			run.Play("wait 45", "tap", "wait 0.1");
			Assert.Equal(1f, c.pBar.Value, 1);
			Assert.True(c.SelectNameUIObj.activeSelf);
			Assert.False(c.LoadingUIObj.activeSelf);
			var name = c.SelectNameUIObj.GetComponent<SelectNameCtrl>();
			// The name screen's OK button stays hidden until a name is typed; the head screen's OK
			// button stays hidden until a head is picked.
			Assert.False(name.btnOkObj.activeSelf);
			run.Play("type inputedText Hunter");
			Assert.Equal("Hunter", name.inputedText.text);
			run.Play("send btnOkObj SimulateClick");
			Assert.True(c.SelectHeadUIObj.activeSelf);
			Assert.False(c.SelectNameUIObj.activeSelf);
			var head = c.SelectHeadUIObj.GetComponent<SelectHeadIcon>();
			Assert.False(head.okBtnObj.activeSelf);
			run.Play("send head2 SimulateClick");
			// Picking head2 lights only the third of the four selection signs, at index 2.
			Assert.Equal(new[] { false, false, true, false }, System.Array.ConvertAll(head.SelectedSignsObj, s => s.activeSelf));
			run.Play("send okBtnObj SimulateClick");
			Assert.Equal(1, PlayerPrefs.GetInt("IS_UNLOCKED"));
			run.RunUntilLoaded("intro0");
		}
	}

	[Fact]
	public void Intro0ShowsLoadingInTheSystemLanguageThenIntro()
	{
		using (var run = new GameRun("Spanish").Start(() => PlayerPrefs.SetInt("IS_UNLOCKED", 1)))
		{
			run.RunUntilLoaded("intro0");
			var intro = Object.FindObjectOfType<Intro>();
			run.RunUntilLoaded("intro");
			Assert.Equal("CARGANDO...", intro.loading_text.text);
			Assert.Equal("es", LoadLanguage.language);
		}
	}

	[Fact]
	public void FirstRunSavesTheDefaultsCopiesTheMissionsAndPlaysTheTutorialMission()
	{
		using (var run = new GameRun().Start(() => PlayerPrefs.SetInt("IS_UNLOCKED", 1)))
		{
			run.RunUntilLoaded("room");
			Assert.Equal(150, SaveLoadData.loadInt("money"));
			Assert.Equal(10, SaveLoadData.loadInt("gold"));
			Assert.Equal(10, EncryptedPlayerPrefs.GetInt("actual_hearts"));
			Assert.True(PlayerPrefs.HasKey("install_date"));
			Assert.Equal(1, PlayerPrefs.GetInt("sesiones"));
			Assert.True(WeaponsManager.weapons_loaded);
			Assert.Equal("Hunting Rifle", WeaponsManager.arma_name[0]);
			Assert.NotEmpty(Directory.GetFiles(Path.Combine(run.DataPath, "scenes"), "*.txt", SearchOption.AllDirectories));
			Assert.True(DeadHunter.MODE_CUTSCENE);
			Assert.Equal("room", LoadMission.scenename);
		}
	}

	[Fact]
	public void ReturningPlayerBootsIntoMain()
	{
		using (var run = new GameRun().Returning())
		{
			Assert.Equal(new[] { "splash", "intro0", "intro", "main" }, run.Loaded.ToArray());
			// A first run leaves sesiones at 1 (the test above), so the boot done by Returning is
			// counted as the second session.
			Assert.Equal(2, PlayerPrefs.GetInt("sesiones"));
		}
	}

	[Fact]
	public void StorySetsTheFirstPassFlagsAndGoesToIntro0()
	{
		using (var run = new GameRun().Start())
		{
			Application.LoadLevel("Story");
			run.RunUntilLoaded("intro0", 1f);
			Assert.True(DeadHunter.HasPassFirstPreviewScene);
			Assert.True(DeadHunter.HasPassFirstWeaponTrialScene);
		}
	}
}
