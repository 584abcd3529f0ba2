using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The power-up balls. GameController's ball button at (530, 910) opens the ring; its
/// balls sit on screen at: free shot (198, 943), explosive (118, 913), heat seek (81, 840), rapid
/// fire x2 (111, 765), star power (192, 733), rapid fire x3 (275, 765), double heat seek
/// (309, 840), nuke (276, 913). Each shot ends with a `hit`; a piece a blast throws is knocked
/// down when it lands, which the test sends as the engine would: the piece strikes the ground.
/// </summary>
public class PowerUpTests : GameTest
{
	static readonly string[] Pieces = { "King", "Queen", "WhiteCube", "BlackCube" };

	/// <summary>Opens Level03 with these ball counts saved (the others none) and waits out its intro.</summary>
	void StartLevel(params (string key, object value)[] counts)
	{
		SavePrefs(counts.Append(("Balls_Set", 1)).ToArray());
		StartGame();
		Run("load Level03", "wait 4");
	}

	/// <summary>Opens the ring, touches the ball at that screen point and waits for the cannon.</summary>
	void Pick(int x, int y) { Run("tap 530 910", "touch " + x + " " + y, "release", "wait 1"); }

	void Fire() { Run("touch 309 872", "move 320 860", "release"); }

	static string Count(string ball) { return Find(ball + "Count").GetComponent<TextMesh>().text; }
	static GameObject[] Balls() { return Engine.Objects.Where(go => go.activeInHierarchy && go.GetComponent<fireBallScript>() != null).ToArray(); }
	static double Yaw(Vector3 direction) { return System.Math.Atan2(direction.x, direction.z) * 180 / System.Math.PI; }
	static void Land(GameObject piece) { Engine.Collide(piece, Find("Ground")); }

	[Fact]
	public void TheRingShowsTheCountsSellsShotsOfAnEmptyBallAndPicksOneInStock()
	{
		StartLevel(("ExplosiveShots", 3), ("NuclearShots", 2), ("totalCoins", 200));
		Run("tap 530 910");
		Assert.True(GameController.SphereSelectionClick);
		Assert.True(Find("GameObject").transform.position.y < 0);
		Assert.Equal("3", Count("Explosive_"));
		Assert.False(Find("Explosive_child").renderer.enabled);
		Assert.Equal("2", Count("Nuclear_"));
		Assert.Equal("", Count("HeatSeak_"));
		Assert.True(Find("HeatSeak_child").renderer.enabled);
		Run("tap 530 910");
		Assert.False(GameController.SphereSelectionClick);
		Assert.Equal(10000, Find("GameObject").transform.position.y);

		// The empty heat seeker offers shots: three are too dear for 200 coins, one is bought.
		Run("tap 530 910", "touch 81 840", "release");
		Assert.True(Drawn("Heat Seek") && Drawn("x1  150") && Drawn("x3  450"));
		Run("tap 436 485");
		Assert.True(Drawn("Not enough coins"));
		Assert.Equal(200, PlayerPrefs.GetInt("totalCoins"));
		Run("tap 320 515", "touch 81 840", "release", "tap 204 485");
		Assert.False(ballActions.purchase);
		Assert.Equal(50, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("HeatSeekingShots"));
		Assert.Equal("1", Count("HeatSeak_"));
		Assert.False(Find("HeatSeak_child").renderer.enabled);

		Run("touch 118 913", "release");
		Assert.True(GameController.ExplosiveFire);
		Assert.False(GameController.SphereSelectionClick);
		Assert.Equal(10000, Find("GameObject").transform.position.y);
		Assert.Contains("guitext ballName Explosive ", Run("screen"));
		Assert.Equal(new[] { "ExplosiveShots", "ExplosiveShots", "ExplosiveShots", "Normal_Ball_1" },
			Enumerable.Range(1, 4).Select(i => Find("shot" + i).guiTexture.texture.name.Substring("Choose_ball_screen/".Length)));
	}

	[Fact]
	public void TheExplosiveBlastThrowsThePiecesAroundAndItsLastShotLeavesTheRingEmptyAndTheNextShotNormal()
	{
		StartLevel(("ExplosiveShots", 1));
		Pick(118, 913);
		Fire();
		Run("hit WhiteCube");
		Assert.NotNull(Find("Explosion(Clone)"));
		Assert.All(new[] { "King", "Queen", "BlackCube", "TNT" }, name => Assert.True(Find(name).rigidbody.velocity.magnitude > 1));
		Assert.Equal(1, GameController.totalObjectsDestroyed);
		Land(Find("King"));
		Land(Find("Queen"));
		Assert.Equal(3, GameController.totalObjectsDestroyed);
		Assert.Equal(5, GameController.ballLimit);
		Assert.Equal(0, PlayerPrefs.GetInt("ExplosiveShots"));
		Assert.False(GameController.ExplosiveFire);
		Assert.Equal("", Find("ballName").guiText.text);

		Run("wait 2", "tap 530 910");
		// Its particles have ended.
		Assert.Null(Find("Explosion(Clone)"));
		Assert.Equal("", Count("Explosive_"));
		Assert.True(Find("Explosive_child").renderer.enabled);
		Run("tap 530 910", "wait 1");
		Fire();
		Assert.Equal(BALL_TYPE.NORMAL, Find("Ball -  Normal(Clone)").GetComponent<fireBallScript>().bALL_TYPE);
		Assert.Null(Find("Ball -  Explosive(Clone)"));
		// The TNT's blast effect, only hidden when its particles end, plays again at the next TNT hit.
		Run("hit TNT", "wait 2");
		Shoot("TNT");
	}

	[Fact]
	public void HeatSeekersTurnTowardTheNearestUnclaimedPiecesAndKnockThemOnArrival()
	{
		StartLevel(("HeatSeekingShots", 3), ("DoubleHeatSeekShots", 3));
		Pick(81, 840);
		Fire();
		Run("wait 0.3");
		fireBallScript seeker = Balls().Single().GetComponent<fireBallScript>();
		Vector3 at = seeker.transform.position;
		Assert.Equal(Initalize_Level.rigid.OrderBy(body => Vector3.Distance(body.transform.position, at)).First().gameObject, seeker.HeatPointTarget);
		Run("wait 0.5");
		Assert.True(Vector3.Distance(seeker.transform.position, seeker.HeatPointTarget.transform.position) < 1.5f);
		string first = seeker.HeatPointTarget.name;
		Run("hit " + first);
		Assert.Equal(1, GameController.totalObjectsDestroyed);
		Assert.Equal(2, PlayerPrefs.GetInt("HeatSeekingShots"));

		// Two balls: each takes the nearest piece no other ball has claimed.
		Run("wait 2");
		Pick(309, 840);
		Fire();
		Run("wait 0.3");
		string[] targets = Balls().Select(ball => ball.GetComponent<fireBallScript>().HeatPointTarget.name).ToArray();
		Assert.Equal(2, targets.Distinct().Count());
		Assert.DoesNotContain(first, targets);
		Run("hit " + targets[1], "hit " + targets[0]);
		Assert.All(targets, target => Assert.True(Find(target).GetComponent<Hit_Box_Script>().hit));
		Assert.Equal(2, PlayerPrefs.GetInt("DoubleHeatSeekShots"));
		Assert.Equal(4, GameController.ballLimit);
	}

	[Fact]
	public void RapidFireShootsTwoOrThreeBallsForOneShot()
	{
		StartLevel(("RapidFireShots2", 3), ("RapidFireShots", 3));
		Pick(111, 765);
		Fire();
		Run("wait 0.5");
		Assert.Equal(2, Balls().Count(ball => ball.GetComponent<fireBallScript>().bALL_TYPE == BALL_TYPE.RAPID_FIRE_3BALL));
		Assert.Equal(5, GameController.ballLimit);
		Assert.Equal(2, PlayerPrefs.GetInt("RapidFireShots2"));
		Run("hit cameraCollider", "hit cameraCollider", "wait 2");

		Pick(275, 765);
		Fire();
		Run("wait 0.5");
		Assert.Equal(3, Balls().Count(ball => ball.GetComponent<fireBallScript>().bALL_TYPE == BALL_TYPE.RAPID_FIRE_3BALL));
		Assert.Equal(4, GameController.ballLimit);
		Assert.Equal(2, PlayerPrefs.GetInt("RapidFireShots"));
		Run("hit cameraCollider", "hit cameraCollider", "hit cameraCollider");
	}

	[Fact]
	public void StarPowerShootsTwoBallsFiveDegreesApart()
	{
		StartLevel(("StarPower2Shots", 3));
		Pick(192, 733);
		Fire();
		GameObject[] visible = Balls().Where(ball => ball.CompareTag("fireball")).ToArray();
		Assert.Equal(2, visible.Length);
		Assert.All(visible, ball => Assert.Equal(BALL_TYPE.STAR_POWER_2BALL, ball.GetComponent<fireBallScript>().bALL_TYPE));
		Assert.Equal(5, (Yaw(visible[1].rigidbody.velocity) - Yaw(visible[0].rigidbody.velocity) + 540) % 360 - 180, 3);
		Assert.Equal(5, GameController.ballLimit);
		Assert.Equal(2, PlayerPrefs.GetInt("StarPower2Shots"));
		// The newest ball first: the right one, the camera's unseen straight one, the left one.
		Run("hit Queen", "hit cameraCollider", "hit King");
		Assert.Equal(2, GameController.totalObjectsDestroyed);
	}

	[Fact]
	public void TheNukeBlastReachesEveryBodyAndTheProp()
	{
		StartLevel(("NuclearShots", 2));
		Pick(276, 913);
		// The nuke appears over the stack a second of game time after the release, and strikes it
		// as it drops: here in the very frame it appears.
		Fire();
		for (int i = 0; i < 33 && Find("Ball - Nuclear(Clone)") == null; i++) Engine.Frame();
		Assert.Equal(new Vector3(0, 20, -25), Find("Ball - Nuclear(Clone)").transform.position);
		Assert.Equal(1, PlayerPrefs.GetInt("NuclearShots"));
		Run("hit King");
		Assert.All(Pieces.Append("TNT"), name => Assert.True(Find(name).rigidbody.velocity.y > 1));
		Assert.Null(Find("CrazyCube_BG_Forest_Sub_Stumb1"));
		Assert.Equal(1, Props_Script.isPropCollected);
		foreach (string piece in Pieces.Skip(1))
			Land(Find(piece));

		// The win is decided after 3.4 s of game time instead of 6.4 s (3.2 s of play at double speed),
		// and the prop gives the third star.
		Run("wait 2.5");
		Assert.True(GameController.game_win);
		Assert.Equal(3, GameController.StarsWin);
	}

	[Fact]
	public void AFreeShotLeavesTheCannonsShotsAsTheyWere()
	{
		StartLevel(("freeShots", 3));
		Pick(198, 943);
		Fire();
		Assert.NotNull(Find("Ball -  Normal(Clone)"));
		Assert.Equal(6, GameController.ballLimit);
		Assert.Contains("guitexture shot1 Choose_ball_screen/Normal_Ball_1 ", Run("screen"));
		Assert.Equal(2, PlayerPrefs.GetInt("freeShots"));
		Run("hit cameraCollider");
	}

	[Fact]
	public void RestartReleasesTheRingsBuyPopup()
	{
		StartLevel();
		Run("tap 530 910", "touch 81 840", "release");
		Assert.True(ballActions.purchase);
		Assert.NotNull(ballActions.purchaseTexture1);
		Run("tap 60 900");
		Assert.Equal(GameManager.GAME_SCREEN.LOADING_LEVEL, GameManager.currentScreen);
		Assert.False(ballActions.purchase || ballActions.guienabled || ballActions.tex_enabled);
		Assert.Null(ballActions.purchaseTexture1);
		Run("wait 8", "tap 530 910");
		Assert.True(GameController.SphereSelectionClick);
	}
}
