// The level scenes "Level01".."Level60": one layout, and Application.loadedLevel (already set when
// the scene is built) picks the chapter's prop and, on level 1, the tutorial's objects.
// A shot ends when the flying ball strikes something: the host's `hit` names it (a piece, "TNT",
// "GlassWall", "Ground", "T_Cube", the prop, or the "cameraCollider" trigger for a miss).
using UnityEngine;

public static partial class Scenes
{
	static partial void LevelScene()
	{
		int level = Application.loadedLevel;
		GameObject cannon = Cannon();
		LevelCamera();
		ShotIndicators();

		// In tap-to-fire mode a quick tap anywhere fires.
		GameObject tap = Make("TapToFire");
		tap.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 640, 960);
		tap.AddComponent<Tapcontrol>();

		Make("ballName").AddComponent<GUIText>();
		Make("BG").AddComponent<MeshRenderer>();
		BallRing();
		Make("Initalize_Level").AddComponent<Initalize_Level>();

		// The stack: a white and a black cube, the queen on them and the king on top; the TNT beside.
		Piece("WhiteCube", "GrayCube", new Vector3(-0.5f, 0.5f, -25));
		Piece("BlackCube", "BlackCube", new Vector3(0.5f, 0.5f, -25));
		Piece("Queen", "GoalCube", new Vector3(0, 1.5f, -25));
		Piece("King", "GoldCube", new Vector3(0, 2.5f, -25));
		Piece("TNT", "TNT_Cube", new Vector3(2, 0.5f, -25));

		// fireBallScript counts the ordinary hits; the body lets GlassBreaker read its velocity.
		GameObject glass = Make("GlassWall", null, "glasswall");
		glass.layer = LayerMask.NameToLayer("wall");
		glass.transform.position = new Vector3(-6, 2, -20);
		glass.transform.localScale = new Vector3(0.2f, 4, 4);
		glass.AddComponent<BoxCollider>();
		glass.AddComponent<Rigidbody>().isKinematic = true;
		glass.AddComponent<AudioSource>();
		glass.AddComponent<BreakGlass>();
		glass.AddComponent<GlassBreaker>();

		GameObject ground = Make("Ground", null, "ground");
		ground.transform.position = new Vector3(0, -0.5f, -20);
		ground.transform.localScale = new Vector3(100, 1, 100);
		ground.AddComponent<BoxCollider>();
		ground.AddComponent<AudioSource>();

		// Behind the stack: a ball that passes it ends its shot here.
		GameObject behind = Make("cameraCollider", null, "cameraCollider");
		behind.transform.position = new Vector3(0, 10, -40);
		behind.transform.localScale = new Vector3(80, 40, 1);
		behind.AddComponent<BoxCollider>().isTrigger = true;

		// The nuke ball appears here, high over the stack, and drops onto it.
		Make("NuclearExplosionPoint").transform.position = new Vector3(0, 20, -25);

		Monster();
		Prop(level);
		Scenery();
		if (level == 1)
			TutorialObjects(cannon);
		if (level == 2)
			BallTutorialObjects();
	}

	/// <summary>The prince cube: aims, fires, keeps the score and shows the end screens.</summary>
	static GameObject Cannon()
	{
		GameObject cannon = Make("CrazyCube", null, "Player");
		cannon.layer = LayerMask.NameToLayer("Player");
		cannon.AddComponent<MeshRenderer>();
		cannon.AddComponent<BoxCollider>();
		cannon.AddComponent<AudioSource>();
		Animation animation = cannon.AddComponent<Animation>();
		animation.AddClip(new AnimationClip("start", 1.5f), "start");
		animation.AddClip(new AnimationClip("shoot", 0.5f), "shoot");
		animation.AddClip(new AnimationClip("win", 1f), "win");
		animation.AddClip(new AnimationClip("lose", 2f), "lose");
		animation.AddClip(new AnimationClip("idle", 1f), "idle");
		animation.AddClip(new AnimationClip("change1", 1f), "change1");
		animation.AddClip(new AnimationClip("change2", 1f), "change2");

		// The barrel runs along the cube's local down, so an aim of 80 degrees (where the first drag
		// holds the starting 280) looks level at the stack; the fire point looks along it.
		GameObject firepoint = Part("firepoint", cannon.transform);
		firepoint.transform.localPosition = new Vector3(0, -1, 0);
		firepoint.transform.localEulerAngles = new Vector3(90, 0, 0);
		GameObject ball = Part("Ball", cannon.transform);
		ball.transform.localPosition = new Vector3(0, 0.6f, 0);
		ball.AddComponent<MeshRenderer>();
		// The outer legs stand at the start; GameController swaps in the inner ones.
		foreach (string leg in new[] { "CrazyCube_Left_Leg", "CrazyCube_right_Leg", "CrazyCube_Inner_Left_Leg", "CrazyCube_Inner_right_Leg" })
		{
			GameObject legObject = Part(leg, cannon.transform);
			legObject.AddComponent<MeshRenderer>();
			Part(leg + "_Foot", legObject.transform).AddComponent<MeshRenderer>();
		}
		GameObject coinSound = Part("CoinSound", cannon.transform);
		coinSound.AddComponent<AudioSource>();

		BallFireScript fire = cannon.AddComponent<BallFireScript>();
		fire.HomingEffectmat = new Material { name = "HomingEffect" };
		fire.RapidFireMat = new Material { name = "RapidFireEffect" };
		GameController controller = cannon.AddComponent<GameController>();
		controller.BallSelectionStyle = new GUIStyle();
		controller.reload = LevelStyle("Settings_Screen/Reply_normal");
		cannon.AddComponent<TouchMovement>();
		cannon.AddComponent<PlayerScore>();

		Cube_TasticGUI win = cannon.AddComponent<Cube_TasticGUI>();
		win.titName = new Texture2D { name = "CubeTastic_title" };
		win.reload = new GUIStyle();
		win.coins_earnStyle = new GUIStyle();
		win.menu = LevelStyle("Texture/levels");
		win.playnext = new GUIStyle();
		win.coinAudioSource = coinSound.transform;
		win.enabled = false;
		TryGUI lose = cannon.AddComponent<TryGUI>();
		lose.titName = new Texture2D { name = "TryAgain_title" };
		lose.reload = new GUIStyle();
		lose.coins_earnStyle = new GUIStyle();
		lose.menu = LevelStyle("Texture/levels");
		lose.playnext = new GUIStyle();
		lose.coinAudioSource = coinSound.transform;
		lose.enabled = false;

		// The starting pose, the one BallFireScript resets to after each shot.
		cannon.transform.eulerAngles = new Vector3(280, 0, 0);
		cannon.transform.localScale = new Vector3(2, 2, 2);
		return cannon;
	}

	/// <summary>The level's camera at its home pose behind the cannon; its intro plays as the level opens.</summary>
	static void LevelCamera()
	{
		GameObject camera = MainCamera();
		camera.transform.position = new Vector3(-0.2246534f, 10.28598f, 15.12079f);
		camera.transform.eulerAngles = new Vector3(8.954956f, 180f, 0);
		Animation intro = camera.AddComponent<Animation>();
		intro.AddClip(new AnimationClip("intro", 3f), "intro");
		intro.Play("intro");
		camera.AddComponent<SmoothFollow>();
		camera.AddComponent<CameraMovement>();
		camera.AddComponent<CameraShakeEffect>().enabled = false;
	}

	/// <summary>The shots left, "shot1".."shot7" in a row at the bottom of the screen, under "FireShot".</summary>
	static void ShotIndicators()
	{
		GameObject fireShot = Make("FireShot");
		for (int i = 1; i <= 7; i++)
		{
			GameObject shot = Make("shot" + i, fireShot.transform, "shot" + i);
			shot.AddComponent<GUITexture>().pixelInset = new Rect(140 + i * 40, 20, 36, 36);
		}
	}

	/// <summary>
	/// The power-up ring "GameObject", kept far above the level until the ball button brings it
	/// in front of the camera; its balls stand in a circle facing the camera.
	/// </summary>
	static void BallRing()
	{
		GameObject ring = Make("GameObject");
		ring.transform.position = new Vector3(0, 10000, 0);
		ring.AddComponent<AudioSource>();
		BallScript styles = ring.AddComponent<BallScript>();
		styles.DisplayStyle = new GUIStyle();
		styles.LabelStyle1 = new GUIStyle();
		styles.CoinStyle = new GUIStyle();
		styles.x1 = new GUIStyle();
		styles.x3 = new GUIStyle();
		styles.OkStyle = new GUIStyle();
		styles.style_BackBtn = new GUIStyle();
		ring.AddComponent<ballActions>();
		string[] balls = { "FreeShot_", "Explosive_", "HeatSeak_", "RapidFireShots2_", "StarPower2Shots_", "RapidFire_", "DoubleHeatSeek_", "Nuclear_" };
		for (int i = 0; i < balls.Length; i++)
		{
			float angle = i * System.MathF.PI * 2 / balls.Length;
			GameObject ball = Part(balls[i], ring.transform);
			ball.transform.localPosition = new Vector3(3 * System.MathF.Sin(angle), 0, 3 * System.MathF.Cos(angle));
			ball.AddComponent<BoxCollider>();
			ball.AddComponent<MeshRenderer>();
			Part(balls[i] + "Count", ball.transform).AddComponent<TextMesh>();
			Part(balls[i] + "child", ball.transform).AddComponent<MeshRenderer>();
		}
	}

	/// <summary>A piece (or the TNT cube): its tag says what it is worth; a little drag lets it settle after a push.</summary>
	static void Piece(string name, string tag, Vector3 position)
	{
		GameObject piece = Make(name, null, tag);
		piece.transform.position = position;
		piece.AddComponent<MeshRenderer>();
		piece.AddComponent<BoxCollider>();
		Rigidbody body = piece.AddComponent<Rigidbody>();
		body.mass = 5;
		body.drag = 2;
		piece.AddComponent<AudioSource>();
		piece.AddComponent<Hit_Box_Script>();
		piece.AddComponent<setScaleScript>();
	}

	/// <summary>The chapter's monster: its "T_Cube" takes the hits, its health bar shrinks, and its chest popups wait disabled.</summary>
	static void Monster()
	{
		GameObject monster = Make("Monster");
		monster.transform.position = new Vector3(-8, 3, -30);
		monster.transform.localScale = new Vector3(4, 4, 1);
		monster.AddComponent<MeshRenderer>();
		monster.AddComponent<Squatch_Anim>();
		GameObject target = Part("T_Cube", monster.transform);
		target.AddComponent<BoxCollider>();
		target.AddComponent<Rigidbody>().isKinematic = true;
		target.AddComponent<Squatch_Blink>();
		GameObject bar = Part("HealthBar", monster.transform);
		bar.transform.localPosition = new Vector3(0, 0.6f, 0);
		bar.transform.localScale = new Vector3(1, 0.05f, 1);
		bar.AddComponent<MeshRenderer>();
		bar.AddComponent<MonsterHealth>();

		foreach (string popupName in new[] { "Monkey", "SnowHunter", "Scorpion", "Octopus", "DragonSlayer" })
		{
			GameObject popupObject = Make("popup - " + popupName);
			popupObject.AddComponent<AudioSource>();
			ChestPopup_Bear popup = popupObject.AddComponent<ChestPopup_Bear>();
			string art = "ChestPopup/" + popupName + "/";
			popup.Tex_Title = new Texture2D { name = art + "title" };
			popup.Tex_Chest = new Texture2D(1432, 846) { name = art + "chest" };
			popup.Tex_Head = new Texture2D { name = art + "head" };
			popup.Tex_Bearbody = new Texture2D { name = art + "body" };
			popup.Tex_Stars_White = new Texture2D { name = "ChestPopup/Common/star animation_Spritesheet5x5" };
			popup.Tex_Stars_BTN = new Texture2D { name = "ChestPopup/Common/star anim_Spritesheet4x3" };
			popup.Tex_Wheel = new Texture2D { name = "ChestPopup/Common/wheel" };
			popup.style_Collect = LevelStyle("ChestPopup/Common/collect_BTN");
			popup.Style_Ok = LevelStyle("CubeSelect_Ingame/ok_BTN");
			popup.enabled = false;
		}
	}

	/// <summary>
	/// The chapter's prop, under the name GameController looks for. In the forest the struck
	/// stump is a child of "Prop - Stump", under the name the nuclear blast looks for.
	/// </summary>
	static void Prop(int level)
	{
		string[] names = { "Prop - Stump", "Prop - Hills_01", "Prop - Skull", "Aqua - Pearl", "FightStage - Bell" };
		string[] tags = { "Axe", "hills", "skull", "Untagged", "Bell" };
		int chapter = Mathf.Clamp((level - 1) / 12, 0, 4);
		GameObject prop = Make(names[chapter]);
		prop.transform.position = new Vector3(7, 1, -22);
		if (chapter == 0)
			prop = Part("CrazyCube_BG_Forest_Sub_Stumb1", prop.transform);
		prop.tag = tags[chapter];
		prop.AddComponent<MeshRenderer>();
		prop.AddComponent<BoxCollider>();
		prop.AddComponent<AudioSource>();
		prop.AddComponent<Props_Script>();
	}

	/// <summary>
	/// Beside the play: a platform moving between its points, sprite-sheet water and fire, a
	/// monster sprite, a tree that drops its leaf when first struck and a sign on a breakable joint.
	/// </summary>
	static void Scenery()
	{
		GameObject platform = Make("Platform");
		platform.transform.position = new Vector3(14, 6, -35);
		platform.AddComponent<PlatformScript>().AbsoluteSpeed = 4;
		Make("Point", platform.transform, "Point").transform.position = new Vector3(18, 6, -35);
		Make("Point", platform.transform, "Point").transform.position = new Vector3(10, 6, -35);

		// 8 frames from the 5th of a 4x4 sheet.
		GameObject water = Make("Water");
		water.AddComponent<MeshRenderer>();
		TileScript1 waves = water.AddComponent<TileScript1>();
		waves.numberOfFrames = 8; waves.StartFrame = 4; waves.numberOfColumns = 4; waves.numberOfRows = 4;
		GameObject fire = Make("Fire");
		fire.AddComponent<MeshRenderer>();
		TileScript2 flames = fire.AddComponent<TileScript2>();
		flames.numberOfFrames = 8; flames.StartFrame = 4; flames.numberOfColumns = 4; flames.numberOfRows = 4;
		GameObject sprite = Make("MonsterSprite");
		sprite.AddComponent<MeshRenderer>();
		MonsterAnim anim = sprite.AddComponent<MonsterAnim>();
		anim.numberOfColumns = 4; anim.numberOfRows = 3;

		GameObject tree = Make("Tree", null, "tree");
		tree.transform.position = new Vector3(-14, 3, -30);
		tree.AddComponent<BoxCollider>();
		tree.AddComponent<AudioSource>();
		// Its leaf prefab is only art: a blank placeholder.
		tree.AddComponent<TreeLeaf>().Leaf = (Transform)Resources.Load("Leaf", typeof(Transform));

		GameObject sign = Make("Sign");
		sign.transform.position = new Vector3(12, 8, -28);
		sign.AddComponent<BoxCollider>();
		sign.AddComponent<Rigidbody>().useGravity = false;
		sign.AddComponent<FixedJoint>().breakForce = 500;
		sign.AddComponent<BreakForce>();
	}

	/// <summary>Level 1's tutorial: its hints "Tutorial_1".."Tutorial_5", the dark backdrop and the hand.</summary>
	static void TutorialObjects(GameObject cannon)
	{
		for (int i = 1; i <= 5; i++)
			Make("Tutorial_" + i).AddComponent<GUIText>().enabled = false;
		GameObject backdrop = Make("TutorialBlackBG");
		backdrop.AddComponent<MeshRenderer>().enabled = false;
		Tutorial tutorial = Make("Tutorial").AddComponent<Tutorial>();
		tutorial.Tex_Hand = new Texture2D { name = "Tutorial/hand" };
		tutorial.Tex_Hand_tap = new Texture2D { name = "Tutorial/hand_tap" };
		tutorial.tex_good = new Texture2D { name = "Tutorial/good" };
		tutorial.Tex_KingsandCube = new Texture2D { name = "Tutorial/kings_and_cubes" };
		tutorial.PopupScreen = new Texture2D { name = "Tutorial/king_queen_popup" };
		tutorial.Arrows = new Texture2D[5];
		for (int i = 1; i < 5; i++)
			tutorial.Arrows[i] = new Texture2D { name = "Tutorial/arrow_" + i };
		tutorial.Maincube = cannon.transform;
		tutorial.BlackBG = backdrop.transform;
	}

	/// <summary>
	/// Level 2's power-up ball tutorial: its dark backdrop "TutorialBg", the hand, the captions'
	/// skin, the arrows and a lock over each ring ball past the free shot (the lock of step i lies
	/// over the i-th ring ball).
	/// </summary>
	static void BallTutorialObjects()
	{
		Make("TutorialBg").AddComponent<MeshRenderer>().enabled = false;
		Tutorial_Balls tutorial = Make("Tutorial_Balls").AddComponent<Tutorial_Balls>();
		tutorial.Tex_Hand = new Texture2D { name = "Tutorial/hand" };
		tutorial.Tex_Hand_tap = new Texture2D { name = "Tutorial/hand_tap" };
		tutorial.MsgStyle = new GUISkin();
		tutorial.Arrows = new Texture2D[8];
		for (int i = 1; i < 8; i++)
			tutorial.Arrows[i] = new Texture2D { name = "Tutorial/arrow_" + i };
		string[] balls = { "Explosive_", "HeatSeak_", "RapidFireShots2_", "StarPower2Shots_", "RapidFire_", "DoubleHeatSeek_", "Nuclear_" };
		tutorial.BallsLock = new Transform[9];
		for (int i = 2; i < 9; i++)
		{
			GameObject ballLock = Part(balls[i - 2] + "Lock", GameObject.Find(balls[i - 2]).transform);
			ballLock.AddComponent<MeshRenderer>();
			tutorial.BallsLock[i] = ballLock.transform;
		}
	}

	/// <summary>A child at its parent's place, as a part of the parent's prefab.</summary>
	static GameObject Part(string name, Transform parent)
	{
		GameObject part = Make(name, parent);
		part.transform.localPosition = Vector3.zero;
		part.transform.localRotation = Quaternion.identity;
		return part;
	}

	/// <summary>A button style as the inspector sets it: its normal art.</summary>
	static GUIStyle LevelStyle(string art)
	{
		GUIStyle style = new GUIStyle();
		style.normal.background = new Texture2D { name = art };
		return style;
	}
}
