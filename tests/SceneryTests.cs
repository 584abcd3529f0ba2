using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Issue 10 items 4 to 6: scenery and effect scripts on host objects as their scenes hold them, and the app's lifecycle.</summary>
public class SceneryTests : GameTest
{
	[Fact]
	public void APlatformMovesToAndFroBetweenItsPoints()
	{
		StartGame();
		PlatformScript platform = null;
		Engine.Build(() =>
		{
			platform = Scenes.Make("Platform").AddComponent<PlatformScript>();
			platform.AbsoluteSpeed = 8;
			Scenes.Make("Point", platform.transform, "Point").transform.position = new Vector3(4, 0, 0);
			Scenes.Make("Point", platform.transform, "Point").transform.position = new Vector3(-4, 0, 0);
		});
		List<float> xs = new List<float>();
		for (int i = 0; i < 120; i++) { Engine.Frame(); xs.Add(platform.transform.position.x); }
		// It turns once within a unit of a point.
		Assert.InRange(xs.Max(), 3, 4);
		Assert.InRange(xs.Min(), -4, -3);
		Assert.Equal(0, platform.transform.childCount);
	}

	[Fact]
	public void SpriteSheetsStepThroughTheirFrames()
	{
		StartGame();
		Renderer tile1 = null, tile2 = null, monster = null;
		Engine.Build(() =>
		{
			tile1 = Scenes.Make("Water").AddComponent<MeshRenderer>();
			TileScript1 t1 = tile1.gameObject.AddComponent<TileScript1>();
			t1.numberOfFrames = 8; t1.StartFrame = 4; t1.numberOfColumns = 4; t1.numberOfRows = 4;
			tile2 = Scenes.Make("Fire").AddComponent<MeshRenderer>();
			TileScript2 t2 = tile2.gameObject.AddComponent<TileScript2>();
			t2.numberOfFrames = 8; t2.StartFrame = 4; t2.numberOfColumns = 4; t2.numberOfRows = 4;
			monster = Scenes.Make("Monster").AddComponent<MeshRenderer>();
			MonsterAnim m = monster.gameObject.AddComponent<MonsterAnim>();
			m.numberOfColumns = 4; m.numberOfRows = 3;
		});
		// The cell shown, as its column and its row from the bottom.
		var seen = new[] { tile1, tile2, monster }.ToDictionary(r => r, r => new HashSet<string>());
		for (int i = 0; i < 3600; i++)
		{
			Engine.Frame();
			foreach (var pair in seen)
			{
				Vector2 offset = pair.Key.material.mainTextureOffset, size = pair.Key.material.mainTextureScale;
				pair.Value.Add(Mathf.RoundToInt(offset.x / size.x) + "," + Mathf.RoundToInt(offset.y / size.y));
			}
		}
		// Cells 4 to 11 of a 4x4 sheet: the second and third rows from the top.
		string[] cells = { "0,2", "0,1", "1,2", "1,1", "2,2", "2,1", "3,2", "3,1" };
		Assert.Equal(cells.OrderBy(c => c), seen[tile1].OrderBy(c => c));
		Assert.Equal(cells.OrderBy(c => c), seen[tile2].OrderBy(c => c));
		Assert.Equal(new Vector2(0.25f, 0.25f), tile1.material.mainTextureScale);
		// The monster rests on its first cell and now and then plays through to its last (of 4x3).
		Assert.Contains("0,2", seen[monster]);
		Assert.Contains("3,0", seen[monster]);
	}

	[Fact]
	public void ATreeDropsOneLeafWhenFirstStruck()
	{
		StartGame();
		GameObject tree = null, ball = null;
		Engine.Build(() =>
		{
			GameObject leaf = Scenes.Make("Leaf");
			leaf.transform.position = new Vector3(0, -50, 0);
			tree = Scenes.Make("Tree");
			tree.transform.position = new Vector3(5, 1, 0);
			tree.AddComponent<BoxCollider>();
			tree.AddComponent<TreeLeaf>().Leaf = leaf.transform;
			ball = Scenes.Make("Ball", null, "fireball");
			ball.AddComponent<Rigidbody>();
		});
		Engine.Collide(ball, tree);
		Run("wait 0.1");
		Engine.Collide(ball, tree);
		Run("wait 0.1");
		GameObject[] leaves = Engine.Objects.Where(go => go.name == "Leaf(Clone)").ToArray();
		Assert.Single(leaves);
		Assert.Equal(new Vector3(5, 13, 0), leaves[0].transform.position);
	}

	[Fact]
	public void ABrokenJointLetsItsPieceFall()
	{
		StartGame();
		Rigidbody body = null;
		Engine.Build(() =>
		{
			body = Scenes.Make("Hanging sign").AddComponent<Rigidbody>();
			body.useGravity = false;
			body.gameObject.AddComponent<BreakForce>();
		});
		Engine.Broadcast("OnJointBreak", 500f);
		Assert.True(body.useGravity);
	}

	[Fact]
	public void APieceKeepsItsScaleAndColliderSize()
	{
		StartGame();
		GameObject held = null, loose = null;
		Engine.Build(() =>
		{
			GameObject stack = Scenes.Make("Stack");
			held = Scenes.Make("Held", stack.transform);
			loose = Scenes.Make("Loose");
			foreach (GameObject piece in new[] { held, loose })
			{
				piece.transform.localScale = new Vector3(2, 2, 2);
				piece.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
				piece.AddComponent<setScaleScript>();
			}
		});
		Run("wait 0.1");
		held.GetComponent<BoxCollider>().size = new Vector3(5, 5, 5);
		Run("wait 0.5");
		Assert.Equal(new Vector3(2, 2, 2), held.transform.localScale);
		Assert.Equal(new Vector3(1, 2, 1), held.GetComponent<BoxCollider>().size);
		Assert.Equal(Vector3.one, loose.transform.localScale);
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
		Assert.Equal(40, spinner.eulerAngles.y, 1);
		Assert.True(randomDir.up == Vector3.up);
		Assert.NotEqual(0, randomDir.eulerAngles.y, 1);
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
		Run("wait 0.7");
		Assert.True(smoke.activeInHierarchy && sparks.activeInHierarchy && burst.activeInHierarchy);
		Object.Destroy(spark);
		Run("wait 0.9");
		Assert.True(smoke == null && burst == null);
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
		Assert.False(child.enableEmission);
		Engine.Frame();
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
		Assert.Equal(0.7, hint.color.a, 2);
		Run("wait 2.5");
		Assert.True(hint == null);
	}

	[Fact]
	public void APointLabelRisesFadesAndGoes()
	{
		StartGame();
		Run("load Level03", "wait 4");
		Engine.Collide(GameObject.Find("King"), GameObject.Find("Ground"));
		Run("wait 0.1");
		float y = Engine.DrawList.Last(d => d.content == "+100").rect.y;
		Run("wait 0.5");
		Assert.True(Engine.DrawList.Last(d => d.content == "+100").rect.y < y);
		Run("wait 1.5");
		Assert.DoesNotContain(Engine.DrawList, d => d.content == "+100");
		Assert.Null(GameObject.Find("PointScore"));
	}

	[Fact]
	public void TotalCoinShowsTheSavedCoinsAsDigits()
	{
		SavePrefs(("totalCoins", 305));
		StartGame();
		GUITexture[] slots = new GUITexture[7];
		Engine.Build(() =>
		{
			TotalCoin coins = Scenes.Make("TotalCoin").AddComponent<TotalCoin>();
			coins.numbers = Enumerable.Range(0, 10).Select(i => (Texture2D)Resources.Load("numbers/" + i)).ToArray();
			for (int i = 0; i < 7; i++)
			{
				slots[i] = Scenes.Make("digit" + i, coins.transform).AddComponent<GUITexture>();
				coins.coinArr1[i] = slots[i].gameObject;
			}
		});
		Run("wait 0.1");
		Assert.Equal(new[] { "numbers/5", "numbers/0", "numbers/3" }, slots.Where(s => s.enabled).Select(s => s.texture.name));
		Assert.Equal(new[] { 0, 1, 2 }, Enumerable.Range(0, 7).Where(i => slots[i].enabled));
	}

	[Fact]
	public void GoingToTheBackgroundOrQuittingKeepsProgressForTheNextStart()
	{
		StartGame();
		Run("tap 70 80", "tap 570 80", "background", "foreground");   // settings, sound off
		Assert.Contains("screen: SETTINGS", Run("screen"));
		using (SceneryTests next = new SceneryTests())
		{
			File.Copy(prefsPath, next.prefsPath);
			next.StartGame();
			Assert.False(MySound.soundON);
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
		Assert.Contains("window Basic Window", Run("screen"));
		Run("tap 50 20", "wait 0.1");
		string screen = Run("screen");
		Assert.Contains("toggle Window 0 [off]", screen);
		Assert.DoesNotContain("Basic Window", screen);
		Run("tap 50 20", "wait 0.1");
		Assert.Contains("window Basic Window", Run("screen"));
	}
}
