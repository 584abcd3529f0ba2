using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The level 1 tutorial, the power-up ball tutorial of level 2, and the
/// level's camera with the prince's face.
/// </summary>
public class TutorialTests : GameTest
{

	static string Face() { return Find("CrazyCube").renderer.material.mainTexture.name; }

	[Fact]
	public void Level1TutorialShowsItsHintsAsThePlayerTouchesAimsAndFiresAndEndsWithTheLevel()
	{
		StartGame();
		Run("load Level01", "wait 4");
		Assert.True(Drawn("Tutorial/king_queen_popup"));

		// The hand slides to the cannon, then taps it; the hints and their arrows show over the dark backdrop.
		Run("wait 4");
		Assert.True(Drawn("Tutorial/hand") && Drawn("Tutorial/arrow_1") && Drawn("Tutorial/arrow_2") && Drawn("Tutorial/arrow_3"));
		Assert.True(Find("Tutorial_1").guiText.enabled && Find("Tutorial_3").guiText.enabled);
		Assert.True(Find("TutorialBlackBG").renderer.enabled);
		Run("wait 2");
		Assert.True(Drawn("Tutorial/hand_tap"));

		// Touching the cannon clears the hints while the player aims and fires.
		Run("touch 309 872");
		Assert.False(Drawn("Tutorial/hand_tap") || Drawn("Tutorial/arrow_1"));
		Assert.False(Find("Tutorial_1").guiText.enabled);
		Run("move 320 860", "release", "hit King", "wait 3");
		// Back home: the touch and hit hints are done, the next ones show.
		Assert.Equal(4, Tutorial.tutorialStep);
		Assert.True(Drawn("Tutorial/arrow_3") && Drawn("Tutorial/arrow_4"));
		Assert.False(Drawn("Tutorial/arrow_1") || Drawn("Tutorial/arrow_2"));
		Assert.True(Find("Tutorial_5").guiText.enabled);

		foreach (string piece in new[] { "Queen", "WhiteCube", "BlackCube" })
			Shoot(piece);
		Run("wait 8");
		Assert.True(GameController.game_win);
		Assert.DoesNotContain(Engine.DrawList, d => d.content.StartsWith("Tutorial/arrow") || d.content.StartsWith("Tutorial/hand"));
		Assert.All(new[] { 1, 2, 3, 5 }, i => Assert.False(Find("Tutorial_" + i).guiText.enabled));
		Assert.False(Find("TutorialBlackBG").renderer.enabled);
	}

	[Fact]
	public void BallTutorialLeadsToTheRingAndAPowerUpShotThenTurnsOff()
	{
		StartGame();
		Run("load Level02", "wait 5");
		Assert.False(Tutorial.showTutorial);
		Assert.True(Tutorial_Balls.showBallTutorial);
		Assert.Equal(1, PlayerPrefs.GetInt("ballUsedCount"));
		Assert.True(Drawn("Tutorial/hand") || Drawn("Tutorial/hand_tap"));
		Assert.True(Find("TutorialBg").renderer.enabled);
		// Until the ring is opened the cannon does not fire.
		Run("touch 309 872", "move 320 860", "release");
		Assert.Equal(6, GameController.ballLimit);

		// The ball button opens the ring: the explosive ball is unlocked and pointed out.
		Run("tap 530 905");
		Assert.True(GameController.SphereSelectionClick);
		Assert.True(Drawn("Select explosion ball for some serious damage"));
		Assert.False(Find("Explosive_Lock").renderer.enabled);
		Assert.True(Find("HeatSeak_Lock").renderer.enabled);
		Assert.Equal(2, PlayerPrefs.GetInt("BalltutorialStep"));

		Run("touch 118 913", "release");
		Assert.True(GameController.ExplosiveFire);
		Run("touch 309 872", "move 320 860", "release");
		Assert.NotNull(Find("Ball -  Explosive(Clone)"));
		Assert.False(Tutorial_Balls.showBallTutorial);
		Assert.False(Find("TutorialBg").renderer.enabled);
		Assert.Equal(-1, PlayerPrefs.GetInt("ballUsedCount_2"));
		Run("hit King", "wait 2");
		Assert.DoesNotContain(Engine.DrawList, d => d.content.StartsWith("Tutorial/") || d.content.StartsWith("Select"));

		// Replayed, the level has no tutorial.
		Run("tap 60 900", "wait 8");
		Assert.Equal(GameManager.GAME_SCREEN.IN_GAME, GameManager.currentScreen);
		Assert.False(Tutorial_Balls.showBallTutorial);
		Assert.Equal(-1, PlayerPrefs.GetInt("BalltutorialStep"));
		Assert.False(Drawn("Tutorial/hand") || Drawn("Tutorial/hand_tap"));
	}

	[Fact]
	public void CameraFollowsTheBallReturnsHomeShakesWhenToldAndThePrinceFaceFollowsThePlay()
	{
		StartGame();
		Run("load Level03", "wait 4");
		Transform camera = Camera.main.transform;
		Vector3 home = new Vector3(-0.2246534f, 10.28598f, 15.12079f);
		Assert.True(home == camera.position, (camera.position - home).magnitude + " " + BallFireScript.isReadyTOFire + " " + Time.time);

		Run("touch 309 872", "move 320 860");
		Assert.Equal("prince_1/prince_angry", Face());
		Run("release", "wait 0.3");
		Assert.Equal("prince_1/prince_normal", Face());
		// The camera goes after the ball, the way it flies.
		Vector3 flown = Find("Ball -  Normal(Clone)").transform.position - Find("firepoint").transform.position;
		Assert.True(Vector3.Dot(camera.position - home, flown.normalized) > 1);
		Run("hit King", "wait 3");
		Assert.Equal(home, camera.position);
		Assert.True(BallFireScript.isReadyTOFire);

		CameraMovement.shakeCamera = true;
		Run("wait 0.05");
		Assert.True(camera.GetComponent<CameraShakeEffect>().enabled);
		Assert.NotEqual(0f, camera.eulerAngles.z);
		Run("wait 0.2");
		Assert.False(camera.GetComponent<CameraShakeEffect>().enabled);
		Assert.Equal(new Vector3(8.954956f, 180f, 0), camera.eulerAngles);

		foreach (string piece in new[] { "Queen", "WhiteCube", "BlackCube" })
			Shoot(piece);
		Run("wait 8");
		Assert.True(GameController.game_win);
		Assert.Equal("prince_1/prince_happy", Face());

		Run("tap 60 900", "wait 8");
		foreach (string miss in Enumerable.Repeat("cameraCollider", 6))
			Shoot(miss);
		Run("wait 6");
		Assert.True(GameController.game_lose);
		Assert.Equal("prince_1/prince_sad", Face());
	}
}
