/*
 * Plays levels through the host to check the monster, the chapter's prop and its collection count,
 * achievements, and the level-end popups. Tests seed prefs, start a level, then shoot targets or
 * send raw commands. They then inspect GameController statics, PlayerPrefs, found objects and the
 * draw list. Win knocks every piece and waits eight seconds for the end screens. KnockAllPieces
 * alone lets a test step frame by frame and catch the stage-end popup as it opens. One private
 * coroutine is reached by reflection so its popup can be shown.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The monster, the chapter's prop and its collection, achievements, and the level's
/// popups, played through the host as in LevelTests.
/// </summary>
public class MonsterTests : GameTest
{


	/// <summary>Plays the level to a win and waits for the end screens.</summary>
	void Win()
	{
		KnockAllPieces();
		Run("wait 8");
	}

	void KnockAllPieces()
	{
		// The four pieces of the stack. Knocking them all is what wins the level.
		foreach (string piece in new[] { "King", "Queen", "WhiteCube", "BlackCube" })
			Shoot(piece);
	}


	[Fact]
	public void AMonsterHitMakesItAngryCountsItGivesAShotBackAndShrinksItsHealthBar()
	{
		StartLevel("Level03");
		Transform bar = Find("HealthBar").transform;
		// Fires by hand so the hit can be sent on its own. Firing takes the shot count from 6 to
		// 5.
		Run("touch 309 872", "move 320 860", "release");
		Assert.Equal(5, GameController.ballLimit);
		Run("hit T_Cube");
		Assert.True(Squatch_Anim.isBlinking);
		Assert.Equal("Animals/monkey_angry", Find("Monster").renderer.material.mainTexture.name);
		Assert.Equal("Sounds/MONKEY_ANGRY", Find("T_Cube").audio.clip.name);
		Assert.Equal(1, PlayerPrefs.GetInt("MonsterHit_1"));
		// The monster hit hands the shot back, 5 to 6, and re-enables the first shot icon.
		Assert.Equal(6, GameController.ballLimit);
		Assert.True(Find("shot1").guiTexture.enabled);
		// One hit on this monster leaves 0.99 of its bar, compared to three decimals.
		Assert.Equal(0.99f, bar.localScale.x, 3);

		// Two seconds later the blink ends and the normal face returns.
		Run("wait 2");
		Assert.False(Squatch_Anim.isBlinking);
		Assert.Equal("Animals/monkey_normal", Find("Monster").renderer.material.mainTexture.name);
	}

	[Fact]
	public void TheLastHitSlaysTheMonsterUnlocksItsSkinAndItsChestPopupPaysOnTheEndScreen()
	{
		// 99 earlier hits on monster 5 mean this single shot brings the count to 100.
		SavePrefs(("levelUnlock", 50), ("MonsterHit_5", 99));
		StartLevel("Level50");
		Shoot("T_Cube");
		Assert.Equal(1, PlayerPrefs.GetInt("MonsterSkin_5"));
		Assert.True(Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.MONSTER_DRAGON_SKIN));
		// Only the slain monster's chest popup is enabled; the monkey's stays off.
		Assert.True(Find("popup - DragonSlayer").GetComponent<ChestPopup_Bear>().enabled);
		Assert.False(Find("popup - Monkey").GetComponent<ChestPopup_Bear>().enabled);
		Run("wait 2");
		Assert.Null(Find("Monster"));

		Win();
		Assert.True(GameController.game_win);
		Assert.True(Drawn("ChestPopup/DragonSlayer/title"));
		// The chest popup shows before the level-end title does.
		Assert.False(Drawn("CubeTastic_title"));
		int coins = PlayerPrefs.GetInt("totalCoins");
		// The first tap at (320, 730) pays 1000 coins. The second closes the popup and reveals the
		// end screen.
		Run("tap 320 730", "wait 0.5");
		Assert.Equal(coins + 1000, PlayerPrefs.GetInt("totalCoins"));
		Run("tap 320 730");
		Assert.Null(Find("popup - DragonSlayer"));
		Assert.False(GameController.isChestPopupEnable);
		Assert.True(Drawn("CubeTastic_title"));
	}

	[Fact]
	public void AStruckPropCountsOncePerLevelOnAWinAndTheTenthCompletesItsCollection()
	{
		// With nine axes saved, this win's prop makes the tenth and completes the collection.
		SavePrefs(("levelUnlock", 3), ("no_Axe_Collected", 9));
		StartLevel("Level03");
		Shoot("CrazyCube_BG_Forest_Sub_Stumb1");
		// Striking the prop marks it at once, but the saved counts only change on the win.
		Assert.Equal(1, Props_Script.isPropCollected);
		Win();
		Assert.Equal(1, PlayerPrefs.GetInt("Axe_3"));
		Assert.Equal(10, PlayerPrefs.GetInt("no_Axe_Collected"));
		Assert.Equal(1, PlayerPrefs.GetInt("COLLECTION_AXE"));
		Assert.Equal("Axe", Find("popup - Collectiables(Clone)").GetComponent<ChestPopup_Collectables>().PropName);
		Assert.True(Drawn("ChestPopup/Collectables/title") && Drawn("Menu/Achievement/golden axe"));
		Run("tap 350 730", "wait 1");
		Assert.Null(Find("popup - Collectiables(Clone)"));
		// Striking the prop earns the third star here.
		Assert.Equal(3, PlayerPrefs.GetInt("_StarLevel3"));
		Assert.True(Drawn("CubeTastic_title") && Drawn("SnapIT/golden axe"));

		// Replayed, the level's prop is struck and won again, but counts no more.
		Run("tap 60 900", "wait 8");
		// The replay taps (60, 900) and waits eight seconds. Axe_3 is already set, so the count
		// stays 10 and no collection popup appears.
		Shoot("CrazyCube_BG_Forest_Sub_Stumb1");
		Win();
		Assert.True(GameController.game_win);
		Assert.Equal(10, PlayerPrefs.GetInt("no_Axe_Collected"));
		Assert.Null(Find("popup - Collectiables(Clone)"));
		Assert.True(Drawn("CubeTastic_title") && !Drawn("SnapIT/golden axe"));
	}

	[Fact]
	public void LosingAfterStrikingThePropUnmarksItForTheLevel()
	{
		SavePrefs(("levelUnlock", 3), ("Axe_3", 1), ("no_Axe_Collected", 4));
		StartLevel("Level03");
		// The prop plus five misses spend all six shots, which loses the level.
		foreach (string target in new[] { "CrazyCube_BG_Forest_Sub_Stumb1", "cameraCollider", "cameraCollider", "cameraCollider", "cameraCollider", "cameraCollider" })
			Shoot(target);
		Run("wait 6");
		Assert.True(GameController.game_lose);
		// The loss clears the level's mark, but the saved total is left at 4.
		Assert.Equal(0, PlayerPrefs.GetInt("Axe_3"));
		Assert.Equal(4, PlayerPrefs.GetInt("no_Axe_Collected"));
	}

	[Fact]
	public void AnAchievementWonInPlayGivesAGemAndEventSlidesItsNoticeAndShowsInSnapItAndAchievements()
	{
		// 99 earlier hits on monster 1 make this hit unlock the monkey skin. The unlock adds a
		// gem, taking the total from 5 to 6.
		SavePrefs(("levelUnlock", 3), ("MonsterHit_1", 99), ("totalGems", 5));
		StartLevel("Level03");
		Run("touch 309 872", "move 320 860", "release", "hit T_Cube");
		Achievement achievement = Achievement.SharedInstance;
		Assert.True(achievement.isUnLock(ACHIEVEMENTS.MONSTER_MONKEY_SKIN));
		Assert.Equal(1, PlayerPrefs.GetInt("MONSTER_MONKEY_SKIN"));
		Assert.Equal(6, PlayerPrefs.GetInt("totalGems"));
		Assert.Contains("Flurry: ACHIEVEMENT_MONSTER_MONKEY_SKIN", Log);
		// The notice slides in from the left with the monster's icon; a second unlock shows next.
		float x = Engine.DrawList.Single(d => d.content == "Menu/Achievement/apeskinner").rect.x;
		// A tenth of a second on, the icon must have moved right by at least one pixel while
		// staying at x 0 or less.
		Run("wait 0.1");
		Assert.True(Drawn("Menu/Achievement/notice_plate"));
		Assert.InRange(Engine.DrawList.Single(d => d.content == "Menu/Achievement/apeskinner").rect.x, x + 1, 0);
		// A second unlock during the notice is shown after the first one.
		achievement.UnLock(ACHIEVEMENTS.COLLECTION_AXE);
		Run("wait 2.5");
		Assert.True(Drawn("Menu/Achievement/golden axe") && !Drawn("Menu/Achievement/apeskinner"));
		Run("wait 3");
		Assert.False(achievement.showAchievement);
		Assert.False(Drawn("Menu/Achievement/notice_plate"));

		// Home, then the menu's Snap It and achievements screens.
		Run("tap 60 60", "tap 60 900", "wait 4", "tap 316 806");
		// The home, replay and (316, 806) taps must land on the main menu's Snap It screen.
		Assert.Equal(GameManager.GAME_SCREEN.SNAP_IT, GameManager.currentScreen);
		Assert.True(Drawn("SnapIT/monkey") && !Drawn("SnapIT/bear"));
		// Back, then (317, 893) and four seconds of waiting, leads to the achievements screen.
		Run("back", "tap 317 893", "wait 4");
		Assert.Equal(GameManager.GAME_SCREEN.ACHIEVEMENTS, GameManager.currentScreen);
		Assert.True(Drawn("Menu/Achievement/apeskinner") && !Drawn("Menu/Achievement/snowhunter"));
	}

	[Fact]
	public void EachPropPastTheTenthUnlocksItsCollectionAgainButWithNoGemOrEvent()
	{
		// The collection is complete and the level's gems are already won, so the eleventh axe
		// adds neither a gem nor an analytics event.
		SavePrefs(("levelUnlock", 3), ("no_Axe_Collected", 10), ("COLLECTION_AXE", 1), ("Gems_Level03", 1), ("totalGems", 5));
		StartLevel("Level03");
		Shoot("CrazyCube_BG_Forest_Sub_Stumb1");
		Win();
		Assert.Equal(11, PlayerPrefs.GetInt("no_Axe_Collected"));
		Assert.Equal(5, PlayerPrefs.GetInt("totalGems"));
		Assert.DoesNotContain("Flurry: ACHIEVEMENT_COLLECTION_AXE", Log);
		Assert.True(Drawn("ChestPopup/Collectables/title"));
		// The repeated collection unlock still leaves the achievement count at one.
		Assert.Equal(1, Achievement.SharedInstance.count);
	}

	[Fact]
	public void TheBallBonusPopupClosesToTheWinScreenByItsButtonOrToHelpByATouch()
	{
		StartLevel("Level03");
		Win();
		// Nothing in the game starts GameController.ballBonusPopup, so the test starts it at the win.
		GameController controller = Find("CrazyCube").GetComponent<GameController>();
		// Each call makes a fresh enumerator with a 0.5 argument, because a C# iterator cannot be
		// restarted once run.
		Func<IEnumerator> popup = () => (IEnumerator)typeof(GameController).GetMethod("ballBonusPopup", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(controller, new object[] { 0.5f });
		controller.StartCoroutine(popup());
		// The screen switches as soon as the coroutine starts, before any wait.
		Assert.Equal(GameManager.GAME_SCREEN.BALL_BONUS_POP_UP_SCREEN, GameManager.currentScreen);
		Run("wait 1");
		Assert.NotNull(Find("Popup_BallBonus(Clone)"));
		Assert.Contains(Engine.DrawList, d => d.content == "Popup/ball_bonus" && d.rect.ToString() == "(123, 372, 398, 147)");
		// (142, 380) lies inside the popup's rect, which spans 123 to 521 across and 372 to 519
		// down. This tap closes the popup to the level-end screen.
		Run("tap 142 380");
		Assert.Null(Find("Popup_BallBonus(Clone)"));
		Assert.Equal(GameManager.GAME_SCREEN.LEVEL_END_SCREEN, GameManager.currentScreen);

		controller.StartCoroutine(popup());
		// A touch and release at (320, 450), instead of a tap, closes the popup to Help.
		Run("wait 1", "touch 320 450", "release");
		Assert.Null(Find("Popup_BallBonus(Clone)"));
		Assert.Equal(GameManager.GAME_SCREEN.HELP, GameManager.currentScreen);
		// Back from Help returns to the level-end screen, not the main menu.
		Run("wait 4", "back");
		Assert.Equal(GameManager.GAME_SCREEN.LEVEL_END_SCREEN, GameManager.currentScreen);
		Assert.True(Drawn("CubeTastic_title"));
	}

	[Fact]
	public void TheStageEndPopupPopsItsStarsInAndItsOkWaitsForTheAchievementNotice()
	{
		SavePrefs(("levelUnlock", 12));
		StartLevel("Level12");
		KnockAllPieces();
		// Steps 0.02 s at a time, up to 400 steps (8 s), until the stage-end popup opens, then
		// steps one more.
		for (int i = 0; i < 400 && GameManager.currentScreen != GameManager.GAME_SCREEN.STAGE_END_POP_UP_SCREEN; i++)
			Run("wait 0.02");
		Run("wait 0.02");
		Func<string, float> size = star => Engine.DrawList.Last(d => d.content == star).rect.width;
		// The first star is still growing and the third has not appeared, so the stars pop in one
		// after another.
		Assert.True(size("Texture/star_1") < 64 && size("Texture/star_3") == 0);
		Run("wait 0.5");
		// Half a second later all three have reached full width.
		Assert.Equal(new[] { 64f, 64f, 64f }, new[] { "Texture/star_1", "Texture/star_2", "Texture/star_3" }.Select(size));
		Assert.False(Drawn("CubeTastic_title"));

		// An achievement's notice showing holds the OK button back until it has slid out.
		Achievement.SharedInstance.UnLock(ACHIEVEMENTS.MONSTER_MONKEY_SKIN);
		// While the notice is showing, OK at (320, 790) is ignored.
		Run("tap 320 790");
		Assert.Equal(GameManager.GAME_SCREEN.STAGE_END_POP_UP_SCREEN, GameManager.currentScreen);
		// After three seconds the notice has slid out and the same tap leaves the popup.
		Run("wait 3", "tap 320 790");
		Assert.Equal(GameManager.GAME_SCREEN.LEVEL_END_SCREEN, GameManager.currentScreen);
		Assert.True(Drawn("CubeTastic_title"));
	}
}
