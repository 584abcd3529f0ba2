/*
 * Checks the game's core rules inside the GameTest host. A few tests call a static helper
 * directly; the rest start the game, drive it with Run commands and Engine calls, and then read
 * static fields, PlayerPrefs and the log. Piece counts, scoring and the level's end check run on
 * Level03, which holds one king, queen, white cube and black cube.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: pieces and their count, the level's end check, scaling, the swiper, sounds, achievements.</summary>
public class RulesTests : GameTest
{
	[Fact]
	public void FormatJsonBreaksLinesAtBracesAndCommas()
	{
		// Each brace gets a line break before and after it, and each comma gets one after it:
		// {"a":1,"b":2} becomes the five lines shown.
		Assert.Equal("\n{\n\"a\":1,\n\"b\":2\n}\n", StringUtility.formatJSON("{\"a\":1,\"b\":2}"));
	}

	[Fact]
	public void VendorIdIsTrimmedWithoutHyphens()
	{
		StartGame();
		// The value has its outer spaces trimmed and its hyphen dropped, " AB-12 " becoming
		// "AB12", and is read back from the static VendorId.
		GameObject.Find("GameManager").GetComponent<ApplicationManager>().setVendorId(" AB-12 ");
		Assert.Equal("AB12", ApplicationManager.VendorId);
	}

	[Fact]
	public void APieceFallingOnTheGroundIsCountedOnceAndScoresItsCoins()
	{
		StartGame();
		Run("load Level03", "wait 4");
		Engine.Collide(GameObject.Find("King"), GameObject.Find("Ground"));
		Run("wait 0.5");
		// The second landing half a second later must not count the king again.
		Engine.Collide(GameObject.Find("King"), GameObject.Find("Ground"));
		Run("wait 0.1");
		Assert.Equal(new[] { 1, 0, 1 }, new[] { GameController.Total_King_Destroyed, GameController.Total_King_Remain, GameController.totalObjectsDestroyed });
		// The first start writes 1000 coins, so 1100 means the king scored 100 once and not twice.
		Assert.Equal(1100, PlayerPrefs.GetInt("totalCoins"));
	}

	[Fact]
	public void TheLevelCountsItsPiecesAndIsDecidedOnlyOnceTheShotIsOverAndAllIsAtRest()
	{
		StartGame();
		Run("load Level03", "wait 4");
		// The four pieces each count one to remain, and four must be destroyed to win.
		Assert.Equal(new[] { 1, 1, 1, 1, 4 }, new[] { GameController.Total_King_Remain, GameController.Total_Queen_Remain,
			GameController.Total_WhiteCube_Remain, GameController.Total_BlackCube_Remain, GameController.totalObjectsTODestroy });
		Assert.Equal(5, Initalize_Level.rigid.Length);

		// Every piece falls and comes to rest, but the shot is not over.
		foreach (string piece in new[] { "King", "Queen", "WhiteCube", "BlackCube" })
			Engine.Collide(GameObject.Find(piece), GameObject.Find("Ground"));
		// All four pieces have landed and a second has passed, yet game_win stays false while
		// sleepCheck is set.
		Run("wait 1");
		Assert.False(GameController.game_win);
		// The shot is over, as the ball scripts say, but the queen still tumbles.
		Initalize_Level.sleepCheck = false;
		// Pushing the queen keeps one body moving after sleepCheck is cleared, so the win must
		// wait for it.
		GameObject.Find("Queen").rigidbody.velocity = new Vector3(0, 0, 4);
		Run("wait 0.2");
		Assert.False(GameController.game_win);
		// Once the queen has settled, the next check decides the level as won.
		Run("wait 2");
		Assert.True(GameController.game_win);
	}

	[Fact]
	public void ScaledRect640MapsTheDesignScreenOntoTheScreen()
	{
		// The screen is 1280 by 1920, twice the design size on both axes, so each value of (64,
		// 96, 64, 96) doubles.
		Screen.SetResolution(1280, 1920, true);
		Assert.Equal("(128, 192, 128, 192)", ScaleRect.scaledRect640(new Rect(64, 96, 64, 96)).ToString());
	}

	[Fact]
	public void TheSwiperMovesOnePagePerSwipeAndStopsAtTheLast()
	{
		StartGame();
		Transform[] pages = new Transform[3];
		Engine.Build(() =>
		{
			GameObject help = Scenes.Make("Help");
			help.AddComponent<PageSwiper>();
			for (int i = 0; i < 3; i++) pages[i] = Scenes.Make(i.ToString(), help.transform).transform;
		});
		// Each swipe drags 200 pixels to the left; one swipe moves from page 0 to page 1, and
		// every page shifts 640 to the left.
		Run("touch 500 400", "move 300 400", "release", "wait 0.3");
		Assert.Equal(1, PageSwiper.currentSwipe);
		Assert.Equal(new[] { -640f, 0, 640 }, pages.Select(p => p.position.x));
		// Two more swipes only reach page 2, the last, because the swiper stops there.
		Run("touch 500 400", "move 300 400", "release", "touch 500 400", "move 300 400", "release", "wait 0.3");
		Assert.Equal(2, PageSwiper.currentSwipe);
		Assert.Equal(new[] { -1280f, -640, 0 }, pages.Select(p => p.position.x));
	}

	[Fact]
	public void ASoundPlaysOnlyWhileSoundIsOnAndIsNotRestartedWhilePlaying()
	{
		StartGame();
		AudioSource source = null;
		Engine.Build(() => source = Scenes.Make("Speaker").AddComponent<AudioSource>());
		// With sound off, the call leaves the source silent.
		MySound.soundON = false;
		MySound.playSound(MySound.SOUND_CLIP.COIN_COUNTER, source);
		Assert.False(source.isPlaying);

		MySound.soundON = true;
		MySound.playSound(MySound.SOUND_CLIP.COIN_COUNTER, source);
		Run("wait 0.6");
		// This second call comes after 0.6 seconds, while the clip still plays, and must not
		// restart it.
		MySound.playSound(MySound.SOUND_CLIP.COIN_COUNTER, source);
		Assert.True(source.isPlaying);
		Run("wait 0.6");
		// The clip has ended 1.2 seconds after the first call; a restart at 0.6 would have kept it
		// playing past this point.
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void AnAchievementGivesAGemOnlyTheFirstTime()
	{
		StartGame();
		Achievement.SharedInstance.UnLock(ACHIEVEMENTS.COLLECTION_AXE);
		Run("wait 3");
		// The second unlock comes three seconds later and adds no gem, saved flag or Flurry line.
		Achievement.SharedInstance.UnLock(ACHIEVEMENTS.COLLECTION_AXE);
		Assert.Equal(1, PlayerPrefs.GetInt("totalGems"));
		Assert.Equal(1, PlayerPrefs.GetInt("COLLECTION_AXE"));
		Assert.Single(Log.Split('\n'), line => line.Trim() == "Flurry: " + FlurryEvents.events[(int)ACHIEVEMENTS.COLLECTION_AXE]);
	}
}
