using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The loading overlay, the kingdom list, the level grid and starting a level.</summary>
public class LevelSelectionTests : GameTest
{
	static int Times(string content) { return Engine.DrawList.Count(d => d.content == content); }

	/// <summary>Play on the main menu, then the kingdom list once the overlay is done.</summary>
	void OpenLevelSelection()
	{
		StartGame();
		Run("tap 300 620", "wait 4");
	}

	[Fact]
	public void OverlayFillsItsBarThenLoadsTheSceneAndEnds()
	{
		StartGame();
		Run("tap 300 620", "wait 1");
		Assert.True(Loading_Script.loading);
		Assert.Equal(2, Times("Settings_Screen/green_Squre"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.DoesNotContain(Engine.DrawList, d => d.kind == "label");
		Assert.Contains("Chartboost: interstitial shown", Log);
		Assert.Contains("AdMob: banner smartBanner at bottom", Log);
		Assert.Equal("Menu", Application.loadedLevelName);

		Run("wait 1.5");
		Assert.Equal(4, Times("Settings_Screen/green_Squre"));

		Assert.Contains("AdMob: banner removed", Run("wait 1.5"));
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.False(Loading_Script.loading);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(0, Times("Settings_Screen/green_Squre"));
	}

	[Fact]
	public void OverlayLoadObjectSpawnsThePrefabAndStaysInTheScene()
	{
		StartGame();
		Run("tap 570 80");
		Assert.True(Loading_Script.loading);
		Assert.Contains(Engine.Objects, go => go.name.EndsWith("Help_Object(Clone)"));
		Run("wait 4");
		Assert.False(Loading_Script.loading);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void LockedKingdomsIgnoreTapsAndAnOpenOneShowsItsPage()
	{
		SavePrefs(("unLockKingdom2", 1));
		OpenLevelSelection();
		Assert.Equal(GameManager.GAME_SCREEN.LEVEL_SELECTION, GameManager.currentScreen);
		Assert.Equal(3, Times("KingdomLock"));

		Run("tap 300 430");
		Assert.Equal(3, Times("KingdomLock"));
		Assert.Equal(0, Times("Texture/lock_button"));

		Run("tap 300 250");
		Assert.Equal(1, PageSwiper.currentSwipe);
		Assert.Equal("ArcticBG", GameObject.Find("backgroundBg").renderer.material.mainTexture.name);
		Assert.Equal(1, Times("LevelsName/arctic_tital"));
		Assert.Equal(12, Times("Texture/lock_button"));
		Assert.Equal(0, Times("KingdomLock"));
	}

	[Fact]
	public void GridShowsUnlockedLevelsWithStarsLocksTheRestAndBackReturns()
	{
		SavePrefs(("levelUnlock", 2), ("_StarLevel1", 3), ("_StarLevel2", 1));
		OpenLevelSelection();
		Run("tap 300 80");
		Assert.Equal(2, Times("Texture/blue button_2"));
		Assert.Equal(4, Times("Texture/star"));
		Assert.Equal(10, Times("Texture/lock_button"));
		Assert.Equal(2, Times("2"));

		Run("tap 470 260");
		Assert.False(Loading_Script.loading);
		Assert.Equal(10, Times("Texture/lock_button"));

		Run("back");
		Assert.True(GameManager.isLevelViewScreen);
		Assert.Equal(0, Times("Texture/lock_button"));
		Assert.Equal(4, Times("KingdomLock"));

		Run("back");
		Assert.Equal(GameManager.GAME_SCREEN.MAIN_MENU, GameManager.currentScreen);
		Assert.Null(GameObject.Find("Levels_Object"));
		Assert.Equal(1, Times("Texture/play_normal"));
	}

	[Fact]
	public void TappingLevelOneLoadsLevel01ThroughTheOverlay()
	{
		OpenLevelSelection();
		Run("tap 300 80", "tap 170 260");
		Assert.True(Loading_Script.loading);
		Assert.Equal(GameManager.GAME_SCREEN.LOADING_LEVEL, GameManager.currentScreen);
		Assert.Contains(Engine.DrawList, d => d.kind == "label" && d.content.StartsWith("Hitting monsters"));

		Run("wait 4");
		Assert.Equal("Level01", Application.loadedLevelName);
		Assert.False(Loading_Script.loading);
	}
}
