/*
 * Runs the boot from the splash scene: after 2.9 s the splash is still up, and 0.2 s later a
 * player with no IS_UNLOCKED flag reaches fakeLoading with the flag still 0, while a player saved
 * with the flag at 1 loads intro0 next.
 */
using UnityEngine;
using Xunit;

public class SplashTests
{
	[Fact]
	public void NewPlayerIsRefusedByTheUnlockSdkAndGoesToFakeLoading()
	{
		using (var run = new GameRun().Start())
		{
			// The notice object is taken before any time runs, while the splash scene is still the
			// one loaded.
			GameObject notice = Object.FindObjectOfType<fakeSplashCtrl>().ImageHealthGameObj;
			run.Play("wait 2.9");
			Assert.Equal("splash", run.Scene);
			Assert.False(notice.activeSelf);
			run.Play("wait 0.2");
			Assert.Equal("fakeLoading", run.Scene);
			Assert.Equal(0, PlayerPrefs.GetInt("IS_UNLOCKED", 0));
			// The run's captured log must show the IsOnline check counted 29 times by then.
			Assert.Contains("+++ checking IsOnline,29 time(s)", run.Output.ToString());
		}
	}

	[Fact]
	public void ReturningPlayerGoesToIntro0()
	{
		using (var run = new GameRun().Start(() => PlayerPrefs.SetInt("IS_UNLOCKED", 1)))
		{
			run.Play("wait 2.9");
			Assert.Equal("splash", run.Scene);
			run.Play("wait 0.2");
			Assert.Equal(new[] { "splash", "intro0" }, run.Loaded.GetRange(0, 2));
		}
	}
}
