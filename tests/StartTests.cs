using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The first start through the host, and a later start that keeps the saves.</summary>
public class StartTests : GameTest
{
	[Fact]
	public void FirstStartWritesProgressStartsServicesAndShowsTheMainMenu()
	{
		StartGame();

		Assert.Equal(1, PlayerPrefs.GetInt("levelUnlock"));
		Assert.Equal(1000, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentCubeID"));
		Assert.Equal(53000f, PlayerPrefs.GetFloat("stat_fireBallForce"));
		Assert.Equal(23f, PlayerPrefs.GetFloat("stat_Defence"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("PlayerScore.coinMultiplier"));
		Assert.Equal(1, PlayerPrefs.GetInt("stat_Crazy"));
		Assert.Equal("prince_1/prince_normal", PlayerPrefs.GetString("texture"));
		Assert.Equal(6, PlayerPrefs.GetInt("ballLimit"));
		Assert.True(MySound.soundON);
		Assert.True(MySound.musicON);
		Assert.True(Camera.main.audio.isPlaying);
		foreach (string line in new[] { "GoogleIAB: init, billing supported", "Vungle: init", "AdMob: init", "Flurry: session started", "Chartboost: init" })
			Assert.Contains(line, Log);
		Assert.True(GameManager.isBillingSupported);

		string screen = Run("screen");
		Assert.Contains("screen: MAIN_MENU scene: Menu", screen);
		foreach (string button in new[] { "settings", "help", "play", "vault", "snapit", "achievement" })
			Assert.Contains("button Texture/" + button + "_normal", screen);

		// Quitting saves the progress; the next start (a new process: fresh statics) reads the file
		// as it stands, here with the coins changed by hand.
		Run("quit");
		using (StartTests next = new StartTests())
		{
			File.Copy(prefsPath, next.prefsPath);
			next.SavePrefs(("totalCoins", 2500));
			next.StartGame();
			Assert.Equal(2500, PlayerPrefs.GetInt("totalCoins"));
			Assert.Equal(1, PlayerPrefs.GetInt("levelUnlock"));
			Assert.Equal(GameManager.GAME_SCREEN.MAIN_MENU, GameManager.currentScreen);
		}
	}

	[Fact]
	public void PlayTimeIsLoggedOnceAtEachMark()
	{
		StartGame();
		Time.timeScale = 30;
		Run("wait 124");
		Assert.Single(Log.Split('\n'), line => line.Trim() == "Flurry: PLAYED_1_HOUR");
	}
}
