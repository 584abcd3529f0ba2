/*
 * Drives the menu screens through the scripted host. Every test calls StartGame, sometimes after
 * seeding saved prefs. It then sends input with Run and checks GameManager.currentScreen,
 * PlayerPrefs, static game flags and what the last frame drew. Tap finds a button by its art in
 * Engine.DrawList and taps its centre, so a button only becomes tappable once a frame has drawn
 * it. The static import lets GAME_SCREEN and currentScreen be used unqualified.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameManager;

/// <summary>The menu screens, played by taps, swipes and the back key.</summary>
public class MenuTests : GameTest
{
	/// <summary>Taps the middle of the button the last frame drew with this art.</summary>
	string Tap(string art)
	{
		// First throws if no button with that art was drawn in the last frame. When several match,
		// the earliest drawn one is tapped.
		Rect r = Engine.DrawList.First(d => d.kind == "button" && d.content == art).rect;
		// Invariant formatting writes the centre with a '.' decimal point in any culture. For
		// example, a rect at x 100 with width 50 gives a tap at x 125. The host's reply is
		// returned.
		return Run(FormattableString.Invariant($"tap {r.x + r.width / 2} {r.y + r.height / 2}"));
	}


	/// <summary>
	/// A 300-pixel swipe to the left, from (500, 500) to (200, 500), followed by half a second of
	/// waiting.
	/// </summary>
	static string[] Swipe = { "touch 500 500", "move 200 500", "release", "wait 0.5" };

	[Fact]
	public void SettingsFlipAndSaveEachFlagAndCreditsScrollAndReturn()
	{
		StartGame();
		Tap("Texture/settings_normal");
		Assert.Equal(GAME_SCREEN.SETTINGS, currentScreen);
		Tap("Settings_Screen/music_on");
		Tap("Settings_Screen/sound_on");
		Tap("Settings_Screen/invert_BTN_off");
		Tap("Settings_Screen/tap_BTN_off");
		// After the four taps every key reads 1, yet the next lines show music and sound off while
		// invert and tap mode are on.
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "musicON", "soundON", "invertButton", "toggleMech" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.False(MySound.musicON);
		Assert.False(MySound.soundON);
		Assert.True(GameController.isInvert_Y_Axis);
		Assert.True(GameController.toggleMech);
		// Switching music off stops the main camera's audio source, and only the "off" art of each
		// toggle is drawn.
		Assert.False(Camera.main.audio.isPlaying);
		Assert.All(new[] { "music_off", "sound_off", "invert_BTN_on", "tap_BTN_on" }, art => Assert.True(Drawn("Settings_Screen/" + art)));

		// Tapping music back on stores 0 and restarts the camera's audio.
		Tap("Settings_Screen/music_off");
		Assert.Equal(0, PlayerPrefs.GetInt("musicON"));
		Assert.True(Camera.main.audio.isPlaying);
		Assert.True(Drawn("Settings_Screen/music_on"));

		Tap("Settings_Screen/credtts_normal");
		Assert.Equal(GAME_SCREEN.CREDITS, currentScreen);
		// The credits scroll upward: the scroll image's y after one second must be below the y
		// recorded here.
		float top = Engine.DrawList.First(d => d.content == "credits/Credit_Scroll").rect.y;
		Run("wait 1");
		Assert.True(Engine.DrawList.First(d => d.content == "credits/Credit_Scroll").rect.y < top);
		// Back retraces the path: credits to settings, then settings to the main menu.
		Run("back");
		Assert.Equal(GAME_SCREEN.SETTINGS, currentScreen);
		Run("back");
		Assert.Equal(GAME_SCREEN.MAIN_MENU, currentScreen);
	}

	[Fact]
	public void HelpSwipesToTheNextPageAndBackRemovesIt()
	{
		StartGame();
		Tap("Texture/help_normal");
		// Help is only checked after four seconds of waiting.
		Run("wait 4");
		Assert.Equal(GAME_SCREEN.HELP, currentScreen);
		// Help is a spawned clone, and going back must destroy it again.
		Assert.NotNull(GameObject.Find("Help_Object(Clone)"));
		Assert.True(Drawn("Help_menu/cubeCompendium_page_0"));
		Run(Swipe);
		Assert.True(Drawn("Help_menu/cubeCompendium_page_1"));
		Assert.False(Drawn("Help_menu/cubeCompendium_page_0"));
		Run("back");
		Assert.Equal(GAME_SCREEN.MAIN_MENU, currentScreen);
		Assert.Null(GameObject.Find("Help_Object(Clone)"));
	}

	[Fact]
	public void SnapItShowsTheTrophiesGemsAndCrownsWon()
	{
		// Seeds one trophy, one level's gems and one level's crown. Only those are drawn, and the
		// gems art appears exactly once.
		SavePrefs(("COLLECTION_AXE", 1), ("Gems_Level01", 1), ("Crown_Level12", 1));
		StartGame();
		Tap("Texture/snapit_normal");
		Assert.Equal(GAME_SCREEN.SNAP_IT, currentScreen);
		Assert.True(Drawn("SnapIT/golden axe"));
		Assert.False(Drawn("SnapIT/mystic_crystal"));
		Assert.Equal(1, Engine.DrawList.Count(d => d.content == "SnapIT/gems"));
		Assert.True(Drawn("SnapIT/crown1"));
		Assert.False(Drawn("SnapIT/crown2"));
		Run("back");
		Assert.Equal(GAME_SCREEN.MAIN_MENU, currentScreen);
	}

	[Fact]
	public void AchievementsFillACellPerTenMonsterHitsAndPerCollectable()
	{
		// 37 hits on monster 1 give 37 / 10 = 3 lit cells on the first page. Five axes give five
		// lit cells on the second page.
		SavePrefs(("MonsterHit_1", 37), ("no_Axe_Collected", 5));
		StartGame();
		Tap("Texture/achievement_normal");
		Run("wait 4");
		Assert.Equal(GAME_SCREEN.ACHIEVEMENTS, currentScreen);
		// Counts only lit cells whose x lies from 0 up to 640. Cells drawn outside that band are
		// not counted.
		Func<int> litOnScreen = () => Engine.DrawList.Count(d => d.content == "Menu/box_1" && d.rect.x >= 0 && d.rect.x < 640);
		Assert.True(Drawn("Menu/Achievement/achivement_List_1"));
		Assert.Equal(3, litOnScreen());
		Run(Swipe);
		Assert.True(Drawn("Menu/Achievement/achivement_List_2"));
		Assert.Equal(5, litOnScreen());
		Run("back");
		Assert.Equal(GAME_SCREEN.MAIN_MENU, currentScreen);
		Assert.Null(GameObject.Find("Achievement_Object(Clone)"));
	}

	[Fact]
	public void BackOnTheMainMenuAsksToQuitAndYesQuitsSaving()
	{
		StartGame();
		// Back on the main menu opens a confirmation rather than quitting. "No" closes it without
		// requesting a quit.
		Run("back");
		Assert.True(Drawn("Do you want to exit from the game?"));
		Tap("StageEndResources/no_1");
		Assert.False(Drawn("Do you want to exit from the game?"));
		Assert.False(Engine.QuitRequested);
		Run("back");
		Tap("StageEndResources/yes_1");
		Assert.True(Engine.QuitRequested);
		// The prefs file holds one key, type letter and value per line, separated by tabs. The
		// coin total, 1000 with nothing seeded, is written when the game quits.
		Assert.Contains("totalCoins\ti\t1000", File.ReadAllLines(prefsPath));
	}

	[Fact]
	public void VaultShowsItsTilesCoinsAndGemsAndComesBackFromSettingsAndHelp()
	{
		SavePrefs(("totalGems", 15));
		StartGame();
		Tap("Texture/vault_normal");
		Assert.Equal(GAME_SCREEN.VAULT, currentScreen);
		Assert.All(new[] { "upgrade_normal", "get_gold_coins_normal", "FreeCoins_normal", "Spin_Master_normal" }, art => Assert.True(Drawn("Texture/valutUPDATE/" + art)));
		// Digit art, a row each: the coins above the gems.
		var rows = Engine.DrawList.Where(d => d.content.StartsWith("Numbers/")).GroupBy(d => d.rect.y).OrderBy(g => g.Key)
			.Select(g => string.Concat(g.OrderBy(d => d.rect.x).Select(d => d.content.Substring(8))));
		// Rows are grouped by y and sorted top to bottom. Each row is read left to right, with
		// Substring(8) dropping "Numbers/". For example, four digit images 1, 0, 0, 0 on one row
		// give "1000".
		Assert.Equal(new[] { "1000", "15" }, rows);

		Tap("Texture/settings_normal");
		Assert.Equal(GAME_SCREEN.SETTINGS, currentScreen);
		// Back from settings returns to the vault, not the main menu. The same holds for help
		// below.
		Run("back");
		Assert.Equal(GAME_SCREEN.VAULT, currentScreen);
		Tap("Texture/help_normal");
		Run("wait 4");
		Assert.Equal(GAME_SCREEN.HELP, currentScreen);
		Run("back");
		Assert.Equal(GAME_SCREEN.VAULT, currentScreen);
		Run("back");
		Assert.Equal(GAME_SCREEN.MAIN_MENU, currentScreen);
	}
}
