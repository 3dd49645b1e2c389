using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BootPartsTests
{
	/// <summary>
	/// IS_UNLOCKED is set in the start hook. It is the value the name and head screens set once
	/// finished (BootTests' first test), so these runs boot past those screens.
	/// </summary>
	static GameRun Returning(GameRun run) { return run.Start(() => PlayerPrefs.SetInt("IS_UNLOCKED", 1)); }

	[Fact]
	public void TheFirstStartDownloadsTheServersNewsAndStoresThemForTheNewsPanel()
	{
		using (var run = Returning(new GameRun().WithServer()))
		{
			run.RunUntilLoaded("room");
			run.Play("wait 1");
			var loader = new GameObject().AddComponent<NewsLoader>();
			// Version 2 comes from the server's download; without a server the built-in news are
			// version 1, as the next test expects.
			Assert.Equal(2, loader.GetCurrentLocalVersion());
			News news = loader.LoadFromDisk().Single();
			Assert.Equal("goldweek", news.ID);
			Assert.Equal("gold", news.Prizes[0].Key);
			Assert.Equal(5, news.Prizes[0].Value);
			// Right after the download, no new check is due yet.
			Assert.False(loader.IsTimeToCheck());
		}
	}

	[Fact]
	public void WithoutTheServerTheBuiltInNewsAreShown()
	{
		using (var run = Returning(new GameRun()))
		{
			run.RunUntilLoaded("room");
			var loader = new GameObject().AddComponent<NewsLoader>();
			Assert.Equal(1, loader.GetCurrentLocalVersion());
			var news = loader.LoadFromDisk();
			Assert.Equal("welcome", news[0].ID);
			Assert.Equal(100, news[0].Prizes[0].Value);
		}
	}

	[Fact]
	public void ANewerWeaponsBundleOnTheServerIsDownloadedAndUsed()
	{
		using (var run = Returning(new GameRun().WithServer()))
		{
			run.RunUntilLoaded("room");
			Assert.NotNull(AssetBundleLoaderManager.getAssetBundle(ServerWeaponsLoader.BUNDLE_NAME));
			Assert.Equal(2, new GameObject().AddComponent<ServerWeaponsLoader>().GetCurrentLocalVersion());
			Assert.Contains("Load_armas, CACHE ASSET BUNDLE", run.Output.ToString());
		}
	}

	[Fact]
	public void SavedValuesAreEncryptedAndAnEditedValueIsNotTrusted()
	{
		using (var run = Returning(new GameRun()))
		{
			run.RunUntilLoaded("room");
			// The stored money string must not hold the plain 150. A plain value written by hand
			// then fails to read: loadInt gives 0 rather than the default 150 and logs the read
			// error.
			Assert.DoesNotContain("150", PlayerPrefs.GetString("money"));
			PlayerPrefs.SetString("money", "999999");
			Assert.Equal(0, SaveLoadData.loadInt("money", 150));
			Assert.Contains("ERROR AL LEER VARIABLE INT: money", run.Output.ToString());
		}
	}

	[Fact]
	public void MainMenuCountersCountUpAndSave()
	{
		using (var run = Returning(new GameRun("Spanish")))
		{
			run.RunUntilLoaded("room");
			Application.LoadLevel("main");
			run.RunUntilLoaded("main", 1);
			run.Play("wait 0.1");
			var coins = Object.FindObjectOfType<moneycontrol>();
			var text = coins.GetComponent<tk2dTextMesh>();
			Assert.Equal("150", text.text);
			coins.sumacoins(25, true);
			Assert.Equal(175, SaveLoadData.loadInt("money"));
			run.Play("wait 0.1");
			// The saved value is already 175 right after adding 25, while the label counts up
			// through values between 151 and 174. The label reaches 175 within a further second.
			Assert.InRange(int.Parse(text.text), 151, 174);
			run.Play("wait 1");
			Assert.Equal("175", text.text);
			Assert.Equal("CARGANDO", Object.FindObjectOfType<SetLanguageText>().tk2dtext.text);
		}
	}

	[Fact]
	public void MusicPlaysAtTheSetVolumeOrIsMuted()
	{
		using (var run = Returning(new GameRun()))
		{
			run.RunUntilLoaded("room");
			DeadHunter.music_volumen = 0.5f;
			Application.LoadLevel("main");
			run.RunUntilLoaded("main", 1);
			run.Play("wait 3");
			var music = Object.FindObjectOfType<MusicVolume>().GetComponent<AudioSource>();
			Assert.True(music.isPlaying);
			Assert.Equal(0.5f, music.volume, 2);
			DeadHunter.music_volumen = 0f;
			music.GetComponent<MusicVolume>().updateVolume();
			Assert.True(music.mute);
		}
	}

	[Fact]
	public void ScenePreviewEndsInStoryTheFirstTimeAndReportsSceneTimes()
	{
		using (var run = Returning(new GameRun()))
		{
			run.RunUntilLoaded("room");
			Application.LoadLevel("main");
			run.RunUntilLoaded("main", 1);
			run.Play("wait 2");
			// as the Story's preview starts it
			DeadHunter.MODE_SCENEPREVIEW = true;
			DeadHunter.SCENEPREVIEW = 2;
			Application.LoadLevel("room2");
			run.RunUntilLoaded("room2", 1);
			Assert.Contains("SwiftSDK page main -> missions 2", run.Output.ToString());
			run.RunUntilLoaded("Story", 60);
			Assert.True(DeadHunter.HasPassFirstPreviewScene);
		}
	}
}
