using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Playing a level. The cannon sits at (309, 872) on screen; a shot is a touch on it, a
/// move, a release, and the `hit` that ends the ball's flight.
/// </summary>
public class LevelTests : GameTest
{


	/// <summary>The number drawn in digit textures on the row at y.</summary>
	static string Digits(float y)
	{
		return string.Concat(Engine.DrawList.Where(d => d.rect.y == y && d.content.StartsWith("Numbers/")).Select(d => d.content.Substring(8)));
	}

	[Fact]
	public void LevelStartShowsTheShotsMakesTheTrajectoryPlaysTheIntroThenAllowsFiring()
	{
		StartGame();
		Run("load Level03");
		Assert.Equal(6, Enumerable.Range(1, 7).Count(i => Find("shot" + i).guiTexture.enabled));
		Assert.False(Find("shot7").guiTexture.enabled);
		Assert.True(Camera.main.animation.IsPlaying("intro"));

		Run("wait 1.5");
		// The preview ball flies for a second and drops a dot every tenth of a second.
		Assert.InRange(GameObject.FindGameObjectsWithTag("Trajectorydot").Length, 9, 11);
		Assert.False(GameController.isReadyToPlay);

		Run("wait 2.5");
		Assert.True(GameController.isReadyToPlay);
		Assert.Equal(2, GameManager.TimeScale);
		Assert.All(GameObject.FindGameObjectsWithTag("Trajectorydot"), dot => Assert.True(dot.renderer.enabled));
		Assert.False(Tutorial.showTutorial);
		Assert.Null(Find("Tutorial"));
	}

	[Fact]
	public void DraggingFromTheCannonAimsItWithinItsLimitsAndInvertYFlipsThePitch()
	{
		StartLevel("Level03");
		Transform cannon = Find("CrazyCube").transform;
		Run("touch 100 300", "move 200 200");
		Assert.Equal(280f, cannon.eulerAngles.x, 2);
		Assert.Equal(0f, cannon.eulerAngles.y, 2);
		// The pitch starts at 280, beyond the -20..80 limits, so the first move holds it at 80.
		Run("touch 309 872", "move 329 872");
		Assert.Equal(3f, cannon.eulerAngles.y, 2);
		Assert.Equal(80f, cannon.eulerAngles.x, 2);
		Run("move 329 772");
		Assert.Equal(65f, cannon.eulerAngles.x, 2);
		Run("move 929 772");
		Assert.Equal(80f, cannon.eulerAngles.y, 2);

		// Settings from the pause screen, with the finger still down: invert-Y on, back, resume.
		Run("tap 60 60", "tap 60 60", "tap 300 460", "tap 320 900", "tap 320 900", "wait 0.6");
		Assert.True(GameController.isInvert_Y_Axis);
		Assert.Equal(1, PlayerPrefs.GetInt("invertButton"));
		Run("move 929 672");
		Assert.Equal(80f, cannon.eulerAngles.x, 2);
		Run("move 929 772");
		Assert.Equal(65f, cannon.eulerAngles.x, 2);
	}

	[Fact]
	public void ReleasingFiresABallFromTheFirePointAndTheCameraFollowsIt()
	{
		StartLevel("Level03");
		Transform firepoint = Find("firepoint").transform;
		Run("touch 309 872", "move 320 860");
		Vector3 aim = firepoint.forward;
		Run("release");
		GameObject ball = Find("Ball -  Normal(Clone)");
		Assert.True(Vector3.Dot(aim, ball.rigidbody.velocity.normalized) > 0.9999f);
		// The cannon's force less 24000, on the ball's mass, over one physics step.
		Assert.Equal(23f, ball.rigidbody.mass);
		Assert.InRange(ball.rigidbody.velocity.magnitude, 35f, 29000f / 23 / 30);
		Assert.Equal(5, GameController.ballLimit);
		Assert.False(Find("shot1").guiTexture.enabled);
		Assert.False(Find("CrazyCube").transform.Find("Ball").gameObject.activeSelf);
		Assert.Equal(ball.transform, Camera.main.GetComponent<SmoothFollow>().target);

		// Tap-to-fire from the pause screen's settings: a quick tap anywhere fires, a drag's release doesn't.
		Run("hit cameraCollider", "wait 2", "tap 60 60", "tap 60 60", "tap 300 590", "tap 320 900", "tap 320 900");
		Assert.NotNull(Find("TaptoFire_Effect(Clone)"));
		Run("wait 2", "touch 309 872", "move 320 860", "wait 1", "release");
		Assert.Equal(5, GameController.ballLimit);
		Run("touch 100 300", "release");
		Assert.Equal(4, GameController.ballLimit);
		Assert.NotNull(Find("Ball -  Normal(Clone)"));
	}

	[Fact]
	public void APieceHitIsCountedAndScoredOnceWithItsSound()
	{
		StartLevel("Level03");
		Shoot("King");
		Assert.Equal(1, GameController.Total_King_Destroyed);
		Assert.Equal(0, GameController.Total_King_Remain);
		Assert.Equal(1, GameController.totalObjectsDestroyed);
		Assert.Equal(1100, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal("1100", Digits(24));
		Assert.StartsWith("Sounds/GOAL_CUBE_IMPACT_", Find("King").audio.clip.name);

		Shoot("King");
		Assert.Equal(1, GameController.totalObjectsDestroyed);
		Assert.Equal(1100, PlayerPrefs.GetInt("totalCoins"));
	}

	[Fact]
	public void TntPushesTheBodiesNearItAndGlassBreaksOnTheSecondHit()
	{
		StartLevel("Level03");
		Run("touch 309 872", "move 320 860", "release", "hit TNT");
		Assert.Equal("Sounds/TNT", Find("TNT").audio.clip.name);
		Assert.True(Find("Queen").rigidbody.velocity.magnitude > 1);
		Assert.True(Find("King").rigidbody.velocity.y > 1);
		Assert.Equal(0, GameController.totalObjectsDestroyed);

		Run("wait 2");
		Shoot("GlassWall");
		Assert.NotNull(Find("GlassWall"));
		Shoot("GlassWall");
		Assert.Null(Find("GlassWall"));
	}

	[Fact]
	public void WinningAwardsStarsGemCrownAndTheNextLevelThenGoesOnThroughTheGachapon()
	{
		SavePrefs(("levelUnlock", 3), ("totalGems", 5));
		StartLevel("Level03");
		foreach (string piece in new[] { "King", "Queen", "WhiteCube", "BlackCube" })
			Shoot(piece);
		Run("wait 8");
		Assert.True(GameController.game_win);
		Assert.Equal(GameManager.GAME_SCREEN.LEVEL_END_SCREEN, GameManager.currentScreen);
		Assert.True(Find("CrazyCube").GetComponent<Cube_TasticGUI>().enabled);
		// The prop still stands, so two stars.
		Assert.Equal(2, PlayerPrefs.GetInt("_StarLevel3"));
		Assert.Equal(1, PlayerPrefs.GetInt("Gems_Level03"));
		Assert.Equal(6, PlayerPrefs.GetInt("totalGems"));
		Assert.Equal(1, PlayerPrefs.GetInt("Crown_Level03"));
		Assert.Equal(4, PlayerPrefs.GetInt("levelUnlock"));
		Assert.Equal(1180, PlayerPrefs.GetInt("totalCoins"));
		Assert.True(Drawn("CubeTastic_title") && Drawn("Texture/star_2") && !Drawn("Texture/star_3"));
		// The tally: king 100, queen 50, black 20, white 10, in all 180 earned, 0 taken.
		Assert.Equal(new[] { "100", "50", "20", "10" }, new[] { 147f, 260f, 373f, 486f }.Select(x => string.Concat(
			Engine.DrawList.Where(d => d.rect.y == 388 && d.rect.x < x + 25 && d.rect.x > x - 80 && d.content.StartsWith("Numbers/")).Select(d => d.content.Substring(8)))));
		Assert.Equal("180", Digits(464));
		Assert.Equal("0", Digits(530));

		Run("tap 560 900");
		Assert.Equal(GameManager.GAME_SCREEN.GACHAPON, GameManager.currentScreen);
		Assert.NotNull(Find("GachaPon(Clone)"));
		// The counter follows the spin's cost at once and its prize when it stops.
		Run("tap 560 850", "tap 320 700");
		Assert.Equal("1130", Digits(24));
		Run("wait 5");
		Assert.Equal(PlayerPrefs.GetInt("totalCoins").ToString(), Digits(24));
		Run("tap 320 580", "tap 320 810", "wait 4");
		Assert.Equal("Level04", Application.loadedLevelName);
	}

	[Fact]
	public void WinningLevel12WithItsPropCollectedGivesThreeStarsOpensKingdom2AndLevelsGoesToTheLevels()
	{
		SavePrefs(("levelUnlock", 12));
		StartLevel("Level12");
		foreach (string target in new[] { "CrazyCube_BG_Forest_Sub_Stumb1", "King", "Queen", "WhiteCube", "BlackCube" })
			Shoot(target);
		Run("wait 8");
		Assert.Equal(3, GameController.StarsWin);
		Assert.Equal(3, PlayerPrefs.GetInt("_StarLevel12"));
		Assert.Equal(1, PlayerPrefs.GetInt("unLockKingdom2"));
		Assert.Equal(13, PlayerPrefs.GetInt("levelUnlock"));

		// The kingdom's last level shows its stage-end popup over the win screen first.
		Assert.Equal(GameManager.GAME_SCREEN.STAGE_END_POP_UP_SCREEN, GameManager.currentScreen);
		Run("tap 320 790");
		Assert.Equal(GameManager.GAME_SCREEN.LEVEL_END_SCREEN, GameManager.currentScreen);
		Run("tap 320 900", "wait 4");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LosingShowsTheTryScreenTakesBackTheCoinsLessTheStandingPiecesAndRetryReloads()
	{
		SavePrefs(("levelUnlock", 1));
		StartGame();
		Run("load Level01", "wait 8");
		foreach (string target in new[] { "King", "WhiteCube", "cameraCollider", "cameraCollider", "cameraCollider", "cameraCollider" })
			Shoot(target);
		Run("wait 6");
		Assert.True(GameController.game_lose);
		Assert.Equal(GameManager.GAME_SCREEN.LEVEL_END_SCREEN, GameManager.currentScreen);
		Assert.True(Find("CrazyCube").GetComponent<TryGUI>().enabled);
		// 110 earned, less the queen's 50 and the black cube's 20 still standing.
		Assert.Equal(1040, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("levelUnlock"));
		Assert.True(Drawn("TryAgain_title") && Drawn("Texture/HOME_1") && !Drawn("Get_balls/next_BTN"));

		Run("tap 60 900", "wait 4");
		Assert.Equal("Level01", Application.loadedLevelName);
		Assert.False(GameController.game_lose);
		Assert.Equal(GameManager.GAME_SCREEN.IN_GAME, GameManager.currentScreen);
		Assert.Equal(6, GameController.ballLimit);
	}

	[Fact]
	public void LosingWithNoKingAndNoQueenLeftStillUnlocksTheNextLevel()
	{
		SavePrefs(("levelUnlock", 3));
		StartLevel("Level03");
		foreach (string target in new[] { "King", "Queen", "cameraCollider", "cameraCollider", "cameraCollider", "cameraCollider" })
			Shoot(target);
		Run("wait 6");
		Assert.True(GameController.game_lose);
		Assert.Equal(4, PlayerPrefs.GetInt("levelUnlock"));
		Assert.True(Drawn("Get_balls/next_BTN"));
	}

	[Fact]
	public void RestartReloadsTheLevelAndTakesBackItsCoins()
	{
		StartLevel("Level03");
		Shoot("Queen");
		Assert.Equal(1050, PlayerPrefs.GetInt("totalCoins"));
		Run("tap 60 900");
		Assert.Equal(GameManager.GAME_SCREEN.LOADING_LEVEL, GameManager.currentScreen);
		Assert.Equal(1000, PlayerPrefs.GetInt("totalCoins"));
		Run("wait 4");
		Assert.Equal("Level03", Application.loadedLevelName);
		Assert.Equal(0, GameController.totalObjectsDestroyed);
		Assert.NotNull(Find("Queen"));
	}

	[Fact]
	public void PauseShowsThePauseScreenHelpReturnsToItResumePlaysOnAndHomeGoesToTheMenu()
	{
		StartLevel("Level03");
		Run("tap 60 60");
		Assert.Equal(GameManager.GAME_SCREEN.IN_GAME_PAUSE, GameManager.currentScreen);
		Assert.True(GameController.isGamePause);
		Assert.True(Drawn("Texture/Resume_normal") && Drawn("Texture/HOME_1") && Drawn("Texture/levels"));

		Run("tap 560 80", "wait 4");
		Assert.Equal(GameManager.GAME_SCREEN.HELP, GameManager.currentScreen);
		Run("tap 320 900");
		Assert.Equal(GameManager.GAME_SCREEN.IN_GAME_PAUSE, GameManager.currentScreen);

		Run("tap 320 900", "wait 1");
		Assert.Equal(GameManager.GAME_SCREEN.IN_GAME, GameManager.currentScreen);
		Assert.False(GameController.isGamePause);
		Assert.True(GameController.isReadyToPlay);

		Run("tap 60 60", "tap 60 900", "wait 4");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(GameManager.GAME_SCREEN.MAIN_MENU, GameManager.currentScreen);
	}

	[Fact]
	public void LevelsOnThePauseScreenGoesToTheLevelSelection()
	{
		StartLevel("Level03");
		Run("tap 60 60", "tap 320 790", "wait 4");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Equal(GameManager.GAME_SCREEN.LEVEL_SELECTION, GameManager.currentScreen);
		Assert.False(GameController.isGamePause);
	}

	[Fact]
	public void PlayKingdomOneLevelOneStartsTheTutorialAndPlaysToAWinThenReplays()
	{
		StartGame();
		Run("tap 300 620", "wait 4", "tap 300 80", "tap 170 260", "wait 4");
		Assert.Equal("Level01", Application.loadedLevelName);
		Run("wait 8");
		Assert.True(Tutorial.showTutorial);
		foreach (string piece in new[] { "King", "Queen", "WhiteCube", "BlackCube" })
			Shoot(piece);
		Run("wait 8");
		Assert.True(GameController.game_win);
		Assert.Equal(2, PlayerPrefs.GetInt("levelUnlock"));
		Assert.Equal(1, PlayerPrefs.GetInt("Gems_Level01"));

		Run("tap 60 900", "wait 4");
		Assert.Equal("Level01", Application.loadedLevelName);
		Assert.False(GameController.game_win);
		Assert.Equal(1, PlayerPrefs.GetInt("Gems_Level01"));
	}
}
