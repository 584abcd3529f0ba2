/*
 * Runs scenery, effect and lifecycle scripts in the GameTest host and checks what they do over
 * time. Level tests start Level03 and find the objects its scene holds. Effect tests build bare
 * objects in Engine.Build, add the script under test and step time with Engine.Frame or Run waits.
 * Results come from transforms, renderer materials, the draw list, the screen dump and the saved
 * prefs. The lifecycle test copies the prefs file into new test instances and starts the game
 * again from it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Scenery and effect scripts on host objects as their scenes hold them, and the app's lifecycle.</summary>
public class SceneryTests : GameTest
{
	[Fact]
	public void APlatformMovesToAndFroBetweenItsPoints()
	{
		StartLevel("Level03");
		Transform platform = Find("Platform").transform;
		List<float> xs = new List<float>();
		// 240 frames give the platform time to cover both legs; its x is sampled after each one.
		for (int i = 0; i < 240; i++) { Engine.Frame(); xs.Add(platform.position.x); }
		// It turns once within a unit of a point (x 18 and 10).
		Assert.InRange(xs.Max(), 17, 18);
		Assert.InRange(xs.Min(), 10, 11);
		// Moving back and forth leaves nothing parented to the platform.
		Assert.Equal(0, platform.childCount);
	}

	[Fact]
	public void SpriteSheetsStepThroughTheirFrames()
	{
		StartLevel("Level03");
		Renderer tile1 = Find("Water").renderer, tile2 = Find("Fire").renderer, monster = Find("MonsterSprite").renderer;
		// The cell shown, as its column and its row from the bottom.
		var seen = new[] { tile1, tile2, monster }.ToDictionary(r => r, r => new HashSet<string>());
		// 3600 frames are long enough for every sheet to show all of its cells, including the
		// monster's occasional play-through.
		for (int i = 0; i < 3600; i++)
		{
			Engine.Frame();
			foreach (var pair in seen)
			{
				Vector2 offset = pair.Key.material.mainTextureOffset, size = pair.Key.material.mainTextureScale;
				// Offset divided by scale gives the cell: an offset of (0.5, 0.25) on a scale of
				// 0.25 is column 2, row 1.
				pair.Value.Add(Mathf.RoundToInt(offset.x / size.x) + "," + Mathf.RoundToInt(offset.y / size.y));
			}
		}
		// Cells 4 to 11 of a 4x4 sheet: the second and third rows from the top.
		string[] cells = { "0,2", "0,1", "1,2", "1,1", "2,2", "2,1", "3,2", "3,1" };
		// Both sides are sorted, so only which cells appeared counts, not the order they were seen
		// in.
		Assert.Equal(cells.OrderBy(c => c), seen[tile1].OrderBy(c => c));
		Assert.Equal(cells.OrderBy(c => c), seen[tile2].OrderBy(c => c));
		// A scale of 0.25 on each axis means four cells across and four down.
		Assert.Equal(new Vector2(0.25f, 0.25f), tile1.material.mainTextureScale);
		// The monster rests on its first cell and now and then plays through to its last (of 4x3).
		Assert.Contains("0,2", seen[monster]);
		Assert.Contains("3,0", seen[monster]);
	}

	[Fact]
	public void ATreeDropsOneLeafWhenFirstStruck()
	{
		StartLevel("Level03");
		Shoot("Tree");
		// A second shot at the tree drops no further leaf.
		Shoot("Tree");
		GameObject[] leaves = Engine.Objects.Where(go => go.name == "Leaf(Clone)").ToArray();
		Assert.Single(leaves);
		// The leaf appears 12 units straight above the tree.
		Assert.Equal(Find("Tree").transform.position + new Vector3(0, 12, 0), leaves[0].transform.position);
	}

	[Fact]
	public void ABrokenJointLetsItsPieceFall()
	{
		StartLevel("Level03");
		// The sign hangs without gravity until the shot breaks its joint.
		Assert.False(Find("Sign").rigidbody.useGravity);
		Shoot("Sign");
		Assert.True(Find("Sign").rigidbody.useGravity);
	}

	[Fact]
	public void APieceKeepsItsScaleAndColliderSize()
	{
		StartLevel("Level03");
		Transform king = Find("King").transform;
		king.localScale = new Vector3(2, 2, 2);
		king.GetComponent<BoxCollider>().size = new Vector3(5, 5, 5);
		// Within 0.1 seconds, both the scale and the collider size are set back to one.
		Run("wait 0.1");
		Assert.Equal(Vector3.one, king.localScale);
		Assert.Equal(Vector3.one, king.GetComponent<BoxCollider>().size);
	}

	[Fact]
	public void EffectsTurnAndCircle()
	{
		StartGame();
		Transform spinner = null, randomDir = null, camera = null;
		Engine.Build(() =>
		{
			spinner = Scenes.Make("Spinner").transform;
			spinner.gameObject.AddComponent<CFX2_AutoRotate>();
			randomDir = Scenes.Make("Debris").transform;
			randomDir.gameObject.AddComponent<CFX_Demo_RandomDir>();
			Transform centre = Scenes.Make("Centre").transform;
			camera = Scenes.Make("Demo Camera").transform;
			camera.position = new Vector3(10, 0, 0);
			camera.gameObject.AddComponent<CFX_Demo_RotateCamera>().rotationCenter = centre;
		});
		Run("wait 1");
		// After one second the spinner has turned to 40 degrees about y.
		Assert.Equal(40, spinner.eulerAngles.y, 1);
		Assert.True(randomDir.up == Vector3.up);
		// The debris keeps its up axis but has been given a yaw.
		Assert.NotEqual(0, randomDir.eulerAngles.y, 1);
		// The camera starts 10 units from the centre and stays on that circle; z of -5 on it means
		// it has swung 30 or 150 degrees from (10, 0, 0).
		Assert.Equal(10, camera.position.magnitude, 3);
		Assert.Equal(-5, camera.position.z, 1);
	}

	[Fact]
	public void EffectsRemoveThemselvesWhenDone()
	{
		StartGame();
		GameObject smoke = null, sparks = null, burst = null, spark = null;
		Engine.Build(() =>
		{
			smoke = Scenes.Make("Smoke");
			smoke.AddComponent<ParticleSystem>();
			smoke.AddComponent<CFX_AutoDestructShuriken>();
			sparks = Scenes.Make("Sparks");
			sparks.AddComponent<ParticleSystem>();
			sparks.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
			burst = Scenes.Make("Burst");
			burst.AddComponent<CFX_AutodestructWhenNoChildren>();
			spark = Scenes.Make("Spark", burst.transform);
		});
		// At 0.7 seconds all three effects are still active.
		Run("wait 0.7");
		Assert.True(smoke.activeInHierarchy && sparks.activeInHierarchy && burst.activeInHierarchy);
		// Destroying the burst's only child leaves it with no children.
		Object.Destroy(spark);
		Run("wait 0.9");
		Assert.True(smoke == null && burst == null);
		// The shuriken script set to OnlyDeactivate keeps its object and just turns it off; the
		// other two compare as null once destroyed.
		Assert.True(sparks != null && !sparks.activeSelf);
	}

	[Fact]
	public void ThreadFixHoldsEmissionForOneFrame()
	{
		StartGame();
		ParticleSystem child = null;
		Engine.Build(() =>
		{
			GameObject fx = Scenes.Make("Explosion");
			fx.AddComponent<CFX_ShurikenThreadFix>();
			child = Scenes.Make("Flash", fx.transform).AddComponent<ParticleSystem>();
		});
		// Before any frame has run, the child's emission is held off.
		Assert.False(child.enableEmission);
		Engine.Frame();
		// One frame later it is emitting and playing.
		Assert.True(child.enableEmission && child.isPlaying);
	}

	[Fact]
	public void TheTapHintFadesAway()
	{
		StartGame();
		GUITexture hint = null;
		Engine.Build(() =>
		{
			hint = Scenes.Make("TapHint").AddComponent<GUITexture>();
			hint.gameObject.AddComponent<TapFadeeffect>();
		});
		Run("wait 1");
		// After one second the hint's alpha has faded to 0.7.
		Assert.Equal(0.7, hint.color.a, 2);
		Run("wait 2.5");
		// By 3.5 seconds the hint has destroyed itself.
		Assert.True(hint == null);
	}

	[Fact]
	public void APointLabelRisesFadesAndGoes()
	{
		StartGame();
		Run("load Level03", "wait 4");
		Engine.Collide(GameObject.Find("King"), GameObject.Find("Ground"));
		Run("wait 0.1");
		// The king's 100 points show as a "+100" label; its drawn y is kept for comparison.
		float y = Engine.DrawList.Last(d => d.content == "+100").rect.y;
		Run("wait 0.5");
		// In GUI coordinates a smaller y is higher, so the label has risen.
		Assert.True(Engine.DrawList.Last(d => d.content == "+100").rect.y < y);
		Run("wait 1.5");
		Assert.DoesNotContain(Engine.DrawList, d => d.content == "+100");
		// After about two seconds the label is no longer drawn and its host object is gone.
		Assert.Null(GameObject.Find("PointScore"));
	}

	[Fact]
	public void TotalCoinShowsTheSavedCoinsAsDigits()
	{
		// Coins are saved before the start, so the counter reads them on its first frame.
		SavePrefs(("totalCoins", 305));
		StartGame();
		// The ones digit on the right; the unused slots show nothing.
		Assert.Equal(new[] { "  guitexture digit0 Numbers/5 (395, 15, 30, 40)", "  guitexture digit1 Numbers/0 (365, 15, 30, 40)", "  guitexture digit2 Numbers/3 (335, 15, 30, 40)" },
			Run("screen").Split('\n').Where(line => line.Contains("guitexture digit")));
		// A single digit shows too.
		PlayerPrefs.SetInt("totalCoins", 7);
		// After the pref changes, one frame's wait redraws the counter with a single digit in the
		// ones slot.
		Assert.Equal(new[] { "  guitexture digit0 Numbers/7 (395, 15, 30, 40)" },
			Run("wait 0.1", "screen").Split('\n').Where(line => line.Contains("guitexture digit")));
	}

	[Fact]
	public void GoingToTheBackgroundOrQuittingKeepsProgressForTheNextStart()
	{
		StartGame();
		// Going to the background and back keeps the game on the settings screen.
		Run("tap 70 80", "tap 570 80", "background", "foreground");   // settings, sound off
		Assert.Contains("screen: SETTINGS", Run("screen"));
		using (SceneryTests next = new SceneryTests())
		{
			// The copied prefs file lets the next instance start from what going to the background
			// saved.
			File.Copy(prefsPath, next.prefsPath);
			next.StartGame();
			// The sound-off choice survived, so going to the background saved it.
			Assert.False(MySound.soundON);
			// This time the progress is saved by quitting rather than by going to the background.
			next.Run("tap 70 80", "tap 570 80", "quit");   // sound on again
			using (SceneryTests third = new SceneryTests())
			{
				File.Copy(next.prefsPath, third.prefsPath);
				third.StartGame();
				Assert.True(MySound.soundON);
			}
		}
	}

	[Fact]
	public void AWindowShowsWhileItsToggleIsOn()
	{
		StartGame();
		Engine.Build(() => Scenes.Make("Window").AddComponent<Window>());
		Run("wait 0.1");
		// A new Window shows on the screen with its toggle on.
		Assert.Contains("window Basic Window", Run("screen"));
		Run("tap 50 20", "wait 0.1");
		string screen = Run("screen");
		Assert.Contains("toggle Window 0 [off]", screen);
		// One tap on the toggle turns it off and hides the window; a second tap shows it again.
		Assert.DoesNotContain("Basic Window", screen);
		Run("tap 50 20", "wait 0.1");
		Assert.Contains("window Basic Window", Run("screen"));
	}
}
