/*
 * Runs one level of the cube-firing game. Start clears the shared static state, writes first-run
 * defaults to PlayerPrefs, loads the power-shot counts and the ball limit, and lays out seven
 * shot-indicator GUI textures. Once CheckFor_Win_Lose is raised, FixedUpdate decides win or loss
 * from the destroyed-object counts and ballLimit. It then saves progress to PlayerPrefs (stars,
 * gems, crowns, level and kingdom unlocks, props) and schedules the sound and end-screen
 * coroutines. The public static helpers spend power-shot stock per shot and keep the indicator row
 * in step with ballLimit and ballUsed. OnGUI draws the ball-selection and reload buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Most fields are public static, so other scripts share them, and they keep their values across
/// scene loads until Start, resetGameVariables or ResetBoostFlags sets them again.
/// </summary>
public class GameController : MonoBehaviour {
	/// <summary>
	/// Set in Start to the number of objects tagged GoalCube when the level begins, and copied into
	/// TotalMainCubes.
	/// </summary>
	public static int totalGoalCubes;
	public static int TotalMainCubes;
	/// <summary>
	/// Balls left to fire. updateBoostCount lowers it by one per ordinary or power shot, and
	/// setBallIndicatorTextures raises it again, capped at 6. If it reaches 0 while objects remain,
	/// FixedUpdate takes the loss branch.
	/// </summary>
	public static int ballLimit;
	/// <summary>
	/// The win test is totalObjectsDestroyed &gt;= totalObjectsTODestroy. Start does not reset
	/// these two counters; resetGameVariables does.
	/// </summary>
	public static int totalObjectsTODestroy;
	public static int totalObjectsDestroyed;
	/// <summary>
	/// Holds the destruction share scaled to 0–3 and truncated. For example, 7 of 10 objects gives
	/// 70, then 70*3/100 = 2.1, which is stored as 2.
	/// </summary>
	public static float destructBonus;
	/// <summary>
	/// Stars earned this run. It is written to "_StarLevel&lt;level&gt;" only when it beats the
	/// stored value.
	/// </summary>
	public static int StarsWin;
	public  static float ballBonus;

	/// <summary>
	/// Only resetGameVariables clears this flag.
	/// </summary>
	public static bool NuclearLevelUp = false;

	/// <summary>
	/// Chosen in Start by level band. Combined with the level index it forms the PlayerPrefs key
	/// that marks a prop as collected, for example "Axe_5".
	/// </summary>
	public string PropName = string.Empty;
	public static bool setSingletrajectory = false;

	public GUIStyle scoreStyle;

	/// <summary>
	/// An integer percentage: the int division happens before the value is stored as a float.
	/// </summary>
	private float percentObjectsDestroyed;

	private Transform mainCamera;

	/// <summary>
	/// The seven shot-indicator objects, found by tags "shot1" to "shot7". Their numbers match the
	/// indices of shotballPos.
	/// </summary>
	private GameObject shot1;
	private GameObject shot2;
	private GameObject shot3;
	private GameObject shot4;
	private GameObject shot5;
	private GameObject shot6;
	private GameObject shot7;

	public static int totalCoins = 0;
	public float sw1p;
	public float sh1p;

	Transform Sphere_Texture_Show;
	Transform Sphere_Texture_Show_Count;
	Transform FireShot;

	/// <summary>
	/// Per-type counters that resetGameVariables zeroes. In the loss branch, King and Queen
	/// remaining at zero decide whether progress still advances.
	/// </summary>
	public static int  Total_King_Destroyed;
	public static int  Total_Queen_Destroyed;
	public static int  Total_WhiteCube_Destroyed;
	public static int  Total_BlackCube_Destroyed;
	public static int  Total_King_Remain;
	public static int  Total_Queen_Remain;
	public static int  Total_WhiteCube_Remain;
	public static int  Total_BlackCube_Remain;

	/// <summary>
	/// Extra balls added to the cube's ball limit at the next Start. A value of -1 adds none, and
	/// Start sets it back to 0 so the bonus applies once.
	/// </summary>
	public static int AddBonusBall_Count = 0;

	/// <summary>
	/// Indices 1 to 4 hold the normal ball textures and are picked by the CurrentCubeID setting.
	/// </summary>
	public static Texture2D[] normalBallTextures;
	Transform Legs_Left;
	Transform Legs_Right;
	Transform Legs_Inner_Left;
	Transform Legs_Inner_Right;
	/// <summary>
	/// Makes setCubeLegs swap the legs a single time.
	/// </summary>
	bool legsSwapped = false;
	/// <summary>
	/// The ball count set at Start. totalBalls - ballLimit gives the shots already fired, which
	/// picks the indicator name to hide or retexture.
	/// </summary>
	public static int totalBalls = 0;
	public static int ballUsed = 0;
	GameObject Gachapon;
	
	/// <summary>
	/// Becomes true 0.5 s after every blocking condition in FixedUpdate has cleared. Any blocking
	/// condition drops it back to false at once.
	/// </summary>
	public static bool isReadyToPlay = false;
	public static bool isGamePause = false;
	public static bool startEffect = false;
	public static  bool isStriker = false;

	/// <summary>
	/// Raised by other code to request a win/loss check. showLevelEndScreen and
	/// setBallIndicatorTextures clear it, and while it is true FixedUpdate holds isReadyToPlay at
	/// false.
	/// </summary>
	public static bool CheckFor_Win_Lose = false;
	public static bool isAllLevelCleared = false;
	public static bool isChestPopupEnable = false;
	GameObject gameManager;
	private bool isPlayingGacha;
	public GUIStyle BallSelectionStyle;
	public GUIStyle reload;
	public float Xpos;
	public float ypos;
	public float TWidth;
	public float THeight;
	public static  bool game_win = false;
	public static  bool game_lose = false;
	/// <summary>
	/// In-memory copies of the power-shot stock, stored under PlayerPrefs keys of the same name
	/// (RapidFire2Shots uses "RapidFireShots2"). Start loads them and updateBoostCount saves each
	/// decrement.
	/// </summary>
	public static int BouncyShots = 0;
	public static int ExplosiveShots = 0;
	public static int LaserShots = 0;
	public static int freeShots = 0;
	public static int RapidFireShots = 0;
	public static int RapidFire2Shots = 0;
	public static int HeatSeekingShots = 0;
	public static int DoubleHeatSeekShots = 0;
	public static int NuclearShots = 0;
	public static int StarPower2Shots = 0;

	public static bool toggleMech = false;
	public static bool isInvert_Y_Axis = false;

	/// <summary>
	/// Eight slots. Index 0 is never written; slots 1 to 7 hold the scaled insets of shot1 to
	/// shot7.
	/// </summary>
	public static Rect[] shotballPos = new Rect[8];
	public static bool showPropInWinScreen = false;

	public static bool isPowerBallUsed = false;
	public static bool isPerfecto = false;
	public static bool isHighness = false;
	public static bool isOutOftheBox = false;
	
	public static int total3StarsCount = 0;
	public static int totalwhiteCubeHitcount = 0;
	public static int totalBlackCubeHitcount = 0;


	/// <summary>
	/// Selection flags for the power ball in use. ResetBoostFlags clears all of them except
	/// NormalFire and ExplosiveFireBall.
	/// </summary>
	public static bool BouncyFire = false;
	public static bool ExplosiveFire = false;
	public static bool FreeShotsFire = false;
	public static bool rapidFire = false;
	public static bool rapidFire2Shots = false;
	public static bool heatSeekingPower = false;
	public static bool LaserFire = false;
	public static bool NuclearFire = false;
	public static bool NormalFire = false;
	public static bool isDoubleHeatSeekingPower = false;
	public static bool ExplosiveFireBall = false;
	public static bool isStarPowerBall_2 = false;

	/// <summary>
	/// Counts from 1 to track free shots fired in the current free-shot run. updateBoostCount puts
	/// it back to 1 when the run ends.
	/// </summary>
	public static int freeShotFireCount = 1;
	public static bool useFireshotTex = false;
	public static bool useRapidFireTex = false;

	public static bool SphereSelectionClick = false;
	/// <summary>
	/// A far-off position used to move the FireShot indicator out of view when the level ends.
	/// </summary>
	Vector3 ballIndicatorPosInPause = new Vector3 (500, 1000, 0);

	void Start () {

		// Kept for ReleaseAllResources at level end and for loading the sound clips below.
		gameManager = GameObject.Find ("GameManager");
		GameManager.currentScreen = GameManager.GAME_SCREEN.IN_GAME;
		
		// One percent of the screen width and height.
		sw1p = Screen.width / 100f;
		sh1p = Screen.height / 100f;

		// A FireShot object must exist in the scene, because ballLimit moves its local position
		// further down.
		FireShot = GameObject.Find ("FireShot").transform ;

		//initialize the game
		CheckFor_Win_Lose = false;
		isChestPopupEnable = false;

		// Every tag from shot1 to shot7 must exist in the scene. If one is missing,
		// FindGameObjectWithTag returns null and the lines below throw.
		shot1 = GameObject.FindGameObjectWithTag("shot1");
		shot2 = GameObject.FindGameObjectWithTag("shot2");
		shot3 = GameObject.FindGameObjectWithTag("shot3");
		shot4 = GameObject.FindGameObjectWithTag("shot4");
		shot5 = GameObject.FindGameObjectWithTag("shot5");
		shot6 = GameObject.FindGameObjectWithTag("shot6");
		shot7 = GameObject.FindGameObjectWithTag("shot7");

		shot1.guiTexture.enabled = true;
		shot2.guiTexture.enabled = true;
		shot3.guiTexture.enabled = true;
		shot4.guiTexture.enabled = true;
		shot5.guiTexture.enabled = true;
		shot6.guiTexture.enabled = true;
		shot7.guiTexture.enabled = true;

		normalBallTextures = new Texture2D[5];
		for (int i = 1; i < 5; i ++) {
			normalBallTextures [i] = (Texture2D)Resources.Load ("Choose_ball_screen/Normal_Ball_" + i);
		}

		// Each inset passes through ScaleRect.scaledRect640, is cached in shotballPos, and is then
		// written back onto its GUITexture by the next block.
		shotballPos [1] = ScaleRect.scaledRect640 (shot1.guiTexture.pixelInset);
		shotballPos [2] = ScaleRect.scaledRect640 (shot2.guiTexture.pixelInset);
		shotballPos [3] = ScaleRect.scaledRect640 (shot3.guiTexture.pixelInset);
		shotballPos [4] = ScaleRect.scaledRect640 (shot4.guiTexture.pixelInset);
		shotballPos [5] = ScaleRect.scaledRect640 (shot5.guiTexture.pixelInset);
		shotballPos [6] = ScaleRect.scaledRect640 (shot6.guiTexture.pixelInset);
		shotballPos [7] = ScaleRect.scaledRect640 (shot7.guiTexture.pixelInset);

		shot1.guiTexture.pixelInset = shotballPos [1];
		shot2.guiTexture.pixelInset = shotballPos [2];
		shot3.guiTexture.pixelInset = shotballPos [3];
		shot4.guiTexture.pixelInset = shotballPos [4];
		shot5.guiTexture.pixelInset = shotballPos [5];
		shot6.guiTexture.pixelInset = shotballPos [6];
		shot7.guiTexture.pixelInset = shotballPos [7];
		
		// normalBallTextures is filled from index 1 to 4 only, and slot 0 is never loaded, so
		// CurrentCubeID is expected to be between 1 and 4 here; before the defaults below store
		// it, the starting cube 1 is read.
		Texture2D tex = normalBallTextures [PlayerPrefs.GetInt ("CurrentCubeID", 1)];
		// All seven indicators start with the current cube's normal ball. The power-shot textures
		// are applied later by setBallIndicatorTextures.
		shot1.guiTexture.texture = tex;
		shot2.guiTexture.texture = tex;
		shot3.guiTexture.texture = tex;
		shot4.guiTexture.texture = tex;
		shot5.guiTexture.texture = tex;
		shot6.guiTexture.texture = tex;
		shot7.guiTexture.texture = tex;

		// These statics may still hold the previous level's end state, so they are cleared before
		// any check or input runs.
		isReadyToPlay = false;
		game_win = false;
		game_lose = false;
		isGamePause = false;
		
		ResetBoostFlags ();

		StarsWin = 0;
		ballBonus = 0;

		destructBonus = 0;

  		//set default player/game related details
		if(Application.loadedLevel > 1)
		{
			Tutorial.showTutorial = false;
			Tutorial.tutorialStep = (-1);
		}

		// First-run guard. CurrentCubeID is set before the texture key is built, so the key
		// becomes "prince_1/prince_normal". CubeStats = 1 stops this block from running again.
		if(PlayerPrefs.GetInt("CubeStats") == 0) {
			PlayerPrefs.SetInt("CurrentCubeID",1);
			PlayerPrefs.SetFloat("stat_fireBallForce",53000);
			PlayerPrefs.SetFloat("stat_Defence",23);
			PlayerPrefs.SetFloat("PlayerScore.coinMultiplier",1.0f);
			PlayerPrefs.SetInt("stat_Crazy",1);
			PlayerPrefs.SetInt("ballLimit",6);
			PlayerPrefs.SetString("texture","prince_" + PlayerPrefs.GetInt("CurrentCubeID") + "/prince_normal");
			PlayerPrefs.SetInt("CubeStats",1);
		}

		//this portion is called when game is started on first time
		if (PlayerPrefs.GetInt("Balls_Set") == 0) {
			PlayerPrefs.SetInt("ExplosiveShots",3);
			PlayerPrefs.SetInt("LaserShots",3);
			PlayerPrefs.SetInt("freeShots",3);
			PlayerPrefs.SetInt("RapidFireShots",3);
			PlayerPrefs.SetInt("RapidFireShots2",3);
			PlayerPrefs.SetInt("HeatSeekingShots",3);
			PlayerPrefs.SetInt("NuclearShots",2);

			PlayerPrefs.SetInt("DoubleHeatSeekShots",3);
			PlayerPrefs.SetInt("StarPower2Shots",3);
			PlayerPrefs.SetInt("Balls_Set",1);
		}

		ExplosiveShots = PlayerPrefs.GetInt ("ExplosiveShots");
		LaserShots = PlayerPrefs.GetInt ("LaserShots");
		freeShots = PlayerPrefs.GetInt ("freeShots");
		RapidFireShots = PlayerPrefs.GetInt ("RapidFireShots");
		RapidFire2Shots  = PlayerPrefs.GetInt ("RapidFireShots2");
		HeatSeekingShots = PlayerPrefs.GetInt ("HeatSeekingShots");
		NuclearShots = PlayerPrefs.GetInt ("NuclearShots");
		DoubleHeatSeekShots = PlayerPrefs.GetInt ("DoubleHeatSeekShots");
		StarPower2Shots = PlayerPrefs.GetInt("StarPower2Shots");


		//combine tutorial 'free' bonus ball, with cube's ball
		int remainingBalls;
		if (AddBonusBall_Count == -1)
			remainingBalls = PlayerPrefs.GetInt("ballLimit");
		else
			remainingBalls = PlayerPrefs.GetInt("ballLimit") + AddBonusBall_Count;
		ballLimit = remainingBalls;
		totalBalls = remainingBalls;
		AddBonusBall_Count = 0;
		ballUsed = 0;

		//for shifting the ball at center
		if (ballLimit <= 3)
		{
			FireShot.localPosition = new Vector3(0f, 0.1f , 23f);

		} else if (ballLimit <= 6)
		{
			FireShot.localPosition = new Vector3(0f,0.2f, 23f);

		}

		// Must run after ballLimit is set, because ballLimit decides which indicators it hides.
		ShotBall ();
		
		Legs_Left = GameObject.Find ("CrazyCube_Left_Leg").transform;
		Legs_Right =  GameObject.Find ("CrazyCube_right_Leg").transform;
		Legs_Inner_Left = GameObject.Find ("CrazyCube_Inner_Left_Leg").transform;
		Legs_Inner_Right = GameObject.Find ("CrazyCube_Inner_right_Leg").transform;

		// The inner legs and their first children stay hidden until setCubeLegs swaps them in.
		Legs_Inner_Left.gameObject.SetActive (false);
		Legs_Inner_Right.gameObject.SetActive (false);
		Legs_Inner_Left.GetChild(0).gameObject.SetActive (false);
		Legs_Inner_Right.GetChild(0).gameObject.SetActive (false);

		//get the goal cubes
		totalGoalCubes = GameObject.FindGameObjectsWithTag("GoalCube").Length;
		TotalMainCubes = totalGoalCubes;
		
		//get the mainCamera Transform
		mainCamera = Camera.main.transform;

		//get the mech variable
		toggleMech = PlayerPrefs.GetInt("toggleMech") != 0;

		
		//get the invert_Y_axis value
		isInvert_Y_Axis = PlayerPrefs.GetInt("invertButton") != 0;

		//switch to normal state of sphere selection button
		SphereSelectionClick = false;

		// The coin camera created here is the one showGachaPon later finds by its CoinCamera tag
		// and enables.
		Instantiate(Resources.Load("Prefabs/CoinCamera",(typeof(GameObject))));

		// Widens the background on screens wider than 750 pixels, for level indices below 13.
		if (Screen.width > 750 && Application.loadedLevel < 13) 
		{
			GameObject.Find ("BG").transform.localScale = new Vector3 (1.15f, 1.02f, 1);
		}

		//load game sound clip
		gameManager.GetComponent<MySound> ().LoadSounClip ();

		resetAchievementsVariables ();

		PlayerScore.totalGems = PlayerPrefs.GetInt ("totalGems");

		// Levels 1–12 use Axe, 13–24 Crystal, 25–36 Skull, 37–48 Pearl and 49–60 Bell. Above 60,
		// PropName keeps its current value.
		if (Application.loadedLevel <= 12) {
						PropName = "Axe";
				} else if (Application.loadedLevel <= 24) {
						PropName = "Crystal";
				} else if (Application.loadedLevel <= 36) {
						PropName = "Skull";
				} else if (Application.loadedLevel <= 48) {
						PropName = "Pearl";
				} else if (Application.loadedLevel <= 60) {
						PropName = "Bell";
				}
		showPropInWinScreen = false;

		GameManager.setTimeScale (1);

		// Brings the saved tutorial ball count back, defaulting to 0.
		Tutorial_Balls.ballUsedCount = PlayerPrefs.GetInt ("ballUsedCount", 0);
	}
	
	//reset the scoring variables
	public static void resetGameVariables(){

		totalObjectsTODestroy = 0;
		totalObjectsDestroyed = 0;
		
		Total_King_Destroyed = 0;
		Total_Queen_Destroyed = 0;
		Total_WhiteCube_Destroyed = 0;
		Total_BlackCube_Destroyed = 0;
		Total_King_Remain = 0;
		Total_Queen_Remain = 0;
		Total_WhiteCube_Remain = 0;
		Total_BlackCube_Remain = 0;

		NuclearLevelUp = false;

		showPropInWinScreen = false;

	}
	
	/// <summary>
	/// Checks for a win or loss only when CheckFor_Win_Lose is set, no result exists yet, no chest
	/// popup is open, the screen is IN_GAME, the ball tutorial is not at step 9 and the game is not
	/// paused. After that it always recomputes isReadyToPlay.
	/// </summary>
	void FixedUpdate() {

		if (CheckFor_Win_Lose) 
		{

			if(!game_lose && !game_win && !isChestPopupEnable)
			{
				if(GameManager.currentScreen == GameManager.GAME_SCREEN.IN_GAME)
				{
					if(Tutorial_Balls.tutorialStep != 9)
					{
                        if (isGamePause==false)
                        {
                            // The win test comes before the loss test. A last shot that clears
                            // every object therefore wins even when ballLimit is already 0.
                            if (totalObjectsDestroyed >= totalObjectsTODestroy)
                            {
                                if (Application.loadedLevel == 1)
                                {
                                    GameObject.Find("Tutorial_4").GetComponent<GUIText>().enabled = false;
                                }
                                // On tutorial levels 4, 6 and 8–11, a win also records ball use.
                                switch (Application.loadedLevel)
                                {
                                    case 4:
                                        Tutorial_Balls.BallUsedCount();
                                        break;
                                    case 6:
                                        Tutorial_Balls.BallUsedCount();
                                        break;
                                    case 8:
                                        Tutorial_Balls.BallUsedCount();
                                        break;
                                    case 9:
                                        Tutorial_Balls.BallUsedCount();
                                        break;
                                    case 10:
                                        Tutorial_Balls.BallUsedCount();
                                        break;
                                    case 11:
                                        Tutorial_Balls.BallUsedCount();
                                        break;
                                }

                                game_win = true;
                                game_lose = false;

                                // Clears any score deduction, restores normal time scale and frees
                                // the manager's resources before the win sequence starts.
                                PlayerScore.ScoreDeducted = 0;

                                GameManager.setTimeScale(1);
                                gameManager.GetComponent<GameManager>().ReleaseAllResources();

                                // A prop is credited only when it was picked up this run and its
                                // "<PropName>_<level>" key is not already 1. isPropCollected = -1
                                // stops it from counting twice.
                                if (Props_Script.isPropCollected == 1
                                    && PlayerPrefs.GetInt(PropName + "_" + Application.loadedLevel) != 1)
                                {
                                    Props_Script.isPropCollected = -1;
                                    showPropInWinScreen = true;
                                    PlayerPrefs.SetInt(PropName + "_" + Application.loadedLevel, 1);

                                    // Each prop kind keeps its own running count. The check is >=
                                    // 10, so the achievement unlock and collectables popup run on
                                    // the tenth new prop and on every later one.
                                    switch (PropName)
                                    {
                                        case "Axe":
                                            PlayerPrefs.SetInt("no_Axe_Collected",
                                                PlayerPrefs.GetInt("no_Axe_Collected") + 1);
                                            if (PlayerPrefs.GetInt("no_Axe_Collected") >= 10)
                                            {
                                                Achievement.SharedInstance.UnLock(ACHIEVEMENTS
                                                    .COLLECTION_AXE);
                                                GameObject collectablesPopup = Instantiate(Resources.Load("ChestPopup/popup - Collectiables")) as GameObject;
                                                collectablesPopup.GetComponent<ChestPopup_Collectables>().PropName = PropName;
                                            }
                                            break;
                                        case "Crystal":
                                            PlayerPrefs.SetInt("no_Crystal_Collected",
                                                PlayerPrefs.GetInt("no_Crystal_Collected") + 1);
                                            if (PlayerPrefs.GetInt("no_Crystal_Collected") >= 10)
                                            {
                                                Achievement.SharedInstance.UnLock(ACHIEVEMENTS
                                                    .COLLECTION_CRYSTAL);
                                                GameObject collectablesPopup = Instantiate(Resources.Load("ChestPopup/popup - Collectiables")) as GameObject;
                                                collectablesPopup.GetComponent<ChestPopup_Collectables>().PropName = PropName;
                                            }
                                            break;
                                        case "Skull":
                                            PlayerPrefs.SetInt("no_Skull_Collected",
                                                PlayerPrefs.GetInt("no_Skull_Collected") + 1);
                                            if (PlayerPrefs.GetInt("no_Skull_Collected") >= 10)
                                            {
                                                Achievement.SharedInstance.UnLock(ACHIEVEMENTS.COLLECTION_SKULL);
                                                GameObject collectablesPopup = Instantiate(Resources.Load("ChestPopup/popup - Collectiables")) as GameObject;
                                                collectablesPopup.GetComponent<ChestPopup_Collectables>().PropName = PropName;
                                            }
                                            break;
                                        case "Pearl":
                                            PlayerPrefs.SetInt("no_Pearl_Collected",
                                                PlayerPrefs.GetInt("no_Pearl_Collected") + 1);
                                            if (PlayerPrefs.GetInt("no_Pearl_Collected") >= 10)
                                            {
                                                Achievement.SharedInstance.UnLock(ACHIEVEMENTS
                                                    .COLLECTION_PEARL);
                                                GameObject collectablesPopup = Instantiate(Resources.Load("ChestPopup/popup - Collectiables")) as GameObject;
                                                collectablesPopup.GetComponent<ChestPopup_Collectables>().PropName = PropName;
                                            }
                                            break;
                                        case "Bell":
                                            PlayerPrefs.SetInt("no_Bell_Collected",
                                                PlayerPrefs.GetInt("no_Bell_Collected") + 1);
                                            if (PlayerPrefs.GetInt("no_Bell_Collected") >= 10)
                                            {
                                                Achievement.SharedInstance.UnLock(ACHIEVEMENTS.COLLECTION_GONG);
                                                GameObject collectablesPopup = Instantiate(Resources.Load("ChestPopup/popup - Collectiables")) as GameObject;
                                                collectablesPopup.GetComponent<ChestPopup_Collectables>().PropName = PropName;
                                            }
                                            break;
                                    }
                                }

                                // The win clip plays three times in a row. The win music and the
                                // end screen both wait twice its length, so they start during the
                                // third play.
                                base.transform.animation.CrossFade("win");
                                base.transform.animation.CrossFadeQueued("win");
                                base.transform.animation.CrossFadeQueued("win");
                                DestroyTrajectory();
                                MySound.playSound(MySound.SOUND_CLIP.CRAZY_CUBE_WIN,
                                    (base.transform).audio);
                                StartCoroutine(playLevelEndSound(
                                        base.transform.animation.GetClip("win").length*2f,
                                        MySound.SOUND_CLIP.WIN_MUSIC
                                    ));
                                // For example, 9 of 12 destroyed gives 900/12 = 75, then 75*3/100
                                // = 2.25, which becomes a destructBonus of 2.
                                percentObjectsDestroyed = ((totalObjectsDestroyed*100)/totalObjectsTODestroy);
                                destructBonus = (int) ((percentObjectsDestroyed*3f)/100f);
                                // Gives one gem per level name, the first time that level is won.
                                if (PlayerPrefs.GetInt("Gems_" + Application.loadedLevelName) == 0)
                                {
                                    PlayerScore.totalGems++;
                                    PlayerPrefs.SetInt("totalGems", PlayerScore.totalGems);
                                    PlayerPrefs.SetInt(
                                        "Gems_" + Application.loadedLevelName, 1);
                                }
                                // Moves the fire indicator and the ball-selection object out of
                                // view.
                                FireShot.transform.position = ballIndicatorPosInPause;
                                GameObject.Find("GameObject").transform.position =
                                    (new Vector3(0, 10000, 0)); //cue hiding

                                PlayerPrefs.SetInt("Crown_" + Application.loadedLevelName, 1);
                                //unlock next kingdom
                                switch (Application.loadedLevel)
                                {
                                    case 12:
                                        PlayerPrefs.SetInt("unLockKingdom2", 1);
                                        break;
                                    case 24:
                                        PlayerPrefs.SetInt("unLockKingdom3", 1);
                                        break;
                                    case 36:
                                        PlayerPrefs.SetInt("unLockKingdom4", 1);
                                        break;
                                    case 48:
                                        PlayerPrefs.SetInt("unLockKingdom5", 1);
                                        break;
                                    case 60:
                                        break;
                                }


                                StartCoroutine(showLevelEndScreen(
                                        base.transform.animation.GetClip("win").length*2f));

                                // If the band's prop object is gone from the scene,
                                // isPropCollected becomes 2. The star count then comes from
                                // destructBonus.
                                GameObject propObject = null;
                                if (Application.loadedLevel <= 12)
                                {
                                    propObject = GameObject.Find("Prop - Stump");
                                }
                                else if (Application.loadedLevel <= 24)
                                {
                                    propObject = GameObject.Find("Prop - Hills_01");
                                }
                                else if (Application.loadedLevel <= 36)
                                {
                                    propObject = GameObject.Find("Prop - Skull");
                                }
                                else if (Application.loadedLevel <= 48)
                                {
                                    propObject = GameObject.Find("Aqua - Pearl");
                                }
                                else if (Application.loadedLevel <= 60)
                                {
                                    propObject = GameObject.Find("FightStage - Bell");
                                }
                                if (propObject == null)
                                {

                                    Props_Script.isPropCollected = 2;
                                }
                                // If the prop is still uncollected (0) and not recorded, the win
                                // gives exactly 2 stars. Otherwise the stars equal destructBonus.
                                if (Props_Script.isPropCollected == 0
                                    && PlayerPrefs.GetInt(PropName + "_" + Application.loadedLevel) != 1)
                                {
                                    StarsWin = 2;
                                }
                                else
                                {
                                    StarsWin = (int) destructBonus;
                                }



                                if (PlayerPrefs.GetInt("_StarLevel" + Application.loadedLevel) < StarsWin)
                                {
                                    PlayerPrefs.SetInt("_StarLevel" + Application.loadedLevel, StarsWin);
                                }

                                // levelUnlock moves forward only when this level is the furthest
                                // unlocked one, and it never goes past
                                // GameManager.totalNumberOfLevels. Replaying the final level
                                // writes the total again.
                                if (PlayerPrefs.GetInt("levelUnlock") == Application.loadedLevel)
                                {
                                    if (Application.loadedLevel < GameManager.totalNumberOfLevels)
                                    {
                                        PlayerPrefs.SetInt("levelUnlock", Application.loadedLevel + 1);
                                    }
                                }
                                else if (Application.loadedLevel == GameManager.totalNumberOfLevels)
                                {
                                    PlayerPrefs.SetInt("levelUnlock",
                                        GameManager.totalNumberOfLevels);
                                }
                                isAllLevelCleared = PlayerPrefs.GetInt("levelUnlock") >= 60;
                                FlurryAndroid.logEvent("LEVEL_UNLOCK_" + PlayerPrefs.GetInt("levelUnlock"), false);
                            }
                            else if ((ballLimit <= 0) && (totalObjectsDestroyed < totalObjectsTODestroy))
                            {
                                if (Application.loadedLevel == 1)
                                {
                                    GameObject.Find("Tutorial_4").GetComponent<GUIText>().enabled = false;
                                }

                                game_win = false;
                                game_lose = true;

                                showPropInWinScreen = false;
                                GameManager.setTimeScale(1);
                                // A prop picked up during a lost run is dropped, and its key is
                                // set back to 0.
                                if (Props_Script.isPropCollected == 1)
                                {
                                    Props_Script.isPropCollected = -1;
                                    PlayerPrefs.SetInt(PropName + "_" + Application.loadedLevel, 0);
                                }
                                // With no King or Queen left, a loss still advances the unlocked
                                // level and kingdoms the same way a win does, and logs a separate
                                // event.
                                if (Total_King_Remain <= 0 && Total_Queen_Remain <= 0)
                                {
                                    switch (Application.loadedLevel)
                                    {
                                        case 4:
                                            Tutorial_Balls.BallUsedCount();
                                            break;
                                        case 6:
                                            Tutorial_Balls.BallUsedCount();
                                            break;
                                        case 8:
                                            Tutorial_Balls.BallUsedCount();
                                            break;
                                        case 9:
                                            Tutorial_Balls.BallUsedCount();
                                            break;
                                        case 10:
                                            Tutorial_Balls.BallUsedCount();
                                            break;
                                        case 11:
                                            Tutorial_Balls.BallUsedCount();
                                            break;
                                    }
                                    if (PlayerPrefs.GetInt("levelUnlock") == Application.loadedLevel)
                                    {
                                        if (Application.loadedLevel < GameManager.totalNumberOfLevels)
                                        {
                                            PlayerPrefs.SetInt("levelUnlock", Application.loadedLevel + 1);
                                        }
                                    }
                                    else if (Application.loadedLevel == GameManager.totalNumberOfLevels)
                                    {
                                        PlayerPrefs.SetInt("levelUnlock", GameManager.totalNumberOfLevels);
                                    }

                                    isAllLevelCleared = PlayerPrefs.GetInt("levelUnlock") >= 60;
                                    FlurryAndroid.logEvent("LOSE_LEVEL_UNLOCK_" +
                                                           PlayerPrefs.GetInt("levelUnlock"), false);
                                    switch (Application.loadedLevel)
                                    {
                                        case 12:
                                            PlayerPrefs.SetInt("unLockKingdom2", 1);
                                            break;
                                        case 24:
                                            PlayerPrefs.SetInt("unLockKingdom3", 1);
                                            break;
                                        case 36:
                                            PlayerPrefs.SetInt("unLockKingdom4", 1);
                                            break;
                                        case 48:
                                            PlayerPrefs.SetInt("unLockKingdom5", 1);
                                            break;
                                        case 60:
                                            break;
                                    }
                                }



                                PlayerScore.updateScoreAfterLose();

                                // On a loss the stars come only from destruction. With 5 of 10
                                // destroyed, 50*3/100 = 1.5, which gives 1 star.
                                percentObjectsDestroyed = ((totalObjectsDestroyed*100)/totalObjectsTODestroy);
                                destructBonus = (int) ((percentObjectsDestroyed*3f)/100f);

                                StarsWin = (int) destructBonus;

                                if (PlayerPrefs.GetInt("_StarLevel" + Application.loadedLevel) < StarsWin)
                                {
                                    PlayerPrefs.SetInt("_StarLevel" + Application.loadedLevel, StarsWin);
                                }
                                FireShot.transform.position = ballIndicatorPosInPause;
                                GameObject.Find("GameObject").transform.position = (new Vector3(0,
                                    10000, 0)); //cue hiding
                                ballBonus = 0;
                                gameManager.GetComponent<GameManager>().ReleaseAllResources();
                                // The trajectory is removed before the lose clip plays.
                                GetComponent<BallFireScript>().DestroyTrajectory();
                                base.transform.animation.CrossFade("lose");
                                DestroyTrajectory();
                                // The end screen waits for the lose clip plus 0.2 s, and the
                                // game-over music waits for the lost clip plus 0.4 s.
                                StartCoroutine(showLevelEndScreen(
                                        base.transform.animation.GetClip("lose").length + 0.2f));
                                MySound.playSound(MySound.SOUND_CLIP.CRAZY_CUBE_LOST,
                                    (base.transform).audio);
                                StartCoroutine(playLevelEndSound(
                                        MySound.getClip(MySound.SOUND_CLIP.CRAZY_CUBE_LOST).length + 0.4f,
                                        MySound.SOUND_CLIP.GAME_OVER));
                                FlurryAndroid.logEvent("LEVEL_FAILED_" + Application.loadedLevelName, false);
                            }
                        }
				}


				}



		}

		}
		// Any loading, selection, pause, gacha, result, missing trajectory, camera animation or
		// cube transition keeps firing blocked. Once they all clear, a 0.5 s wait starts on every
		// FixedUpdate until the first wait sets isReadyToPlay.
		if (Loading_Script.loading || ballActions.pressed || SphereSelectionClick || isGamePause || isPlayingGacha ||
		    game_win || game_lose || 
			!BallFireScript.isTrajectoryCreated ||
		    (mainCamera.animation.isPlaying) || 
		    base.animation.IsPlaying("start") 
		    || base.animation.IsPlaying("win") 
		    || base.animation.IsPlaying("lose") 
		    || base.animation.IsPlaying("change1") 
		    || base.animation.IsPlaying("change2")
		    || GameController.CheckFor_Win_Lose)
		{
			isReadyToPlay = false;
			return;
		} else
		{
			if(isReadyToPlay == false)
				StartCoroutine(waitForReadyToPlay(0.5f));
		}

	}
	/// <summary>
	/// Clears the per-level achievement flags and reloads the running totals from PlayerPrefs.
	/// isOutOftheBox is left unchanged.
	/// </summary>
	private void resetAchievementsVariables(){
		isPowerBallUsed = false;
		isPerfecto = false;
		isStriker = false;
		isHighness = false;

		total3StarsCount = PlayerPrefs.GetInt("total3StarsCount");
		totalwhiteCubeHitcount = PlayerPrefs.GetInt("totalwhiteCubeHitcount");
		totalBlackCubeHitcount = PlayerPrefs.GetInt("totalBlackCubeHitcount");

		// Level 60 is the threshold for all levels cleared, the same as in FixedUpdate.
		isAllLevelCleared = PlayerPrefs.GetInt("levelUnlock") >= 60;
	}

	//swap the outer legs for the inner ones, using the cube's material
	public void setCubeLegs() {
		// Runs only once, through legsSwapped, and only after the start and camera animations finish.
		// Otherwise the legs would swap mid-animation.
		if (!legsSwapped && !this.transform.animation.IsPlaying("start") && !mainCamera.animation.isPlaying)
		{
			// Both inner legs take the cube body's material, so they match its current look.
			Renderer rend = Legs_Inner_Left.renderer;
			Material mat = base.transform.renderer.material;
			Legs_Inner_Right.renderer.material = mat;
			rend.material = mat;
			// The outer legs are destroyed rather than hidden, so after this the swap cannot be
			// undone within the level.
			Destroy (Legs_Left.gameObject);
			Destroy (Legs_Right.gameObject);
		
			Legs_Inner_Left.gameObject.SetActive (true);
			Legs_Inner_Left.GetChild(0).gameObject.SetActive (true);


			Legs_Inner_Right.gameObject.SetActive (true);
			Legs_Inner_Right.GetChild(0).gameObject.SetActive (true);


			legsSwapped = true;
		}
	}
	
	//Check if user can fire to avoid burst firing
	IEnumerator waitForReadyToPlay(float sec){

		// Delays readiness so that a shot cannot follow a transition straight away.
		yield return new WaitForSeconds (sec);
		isReadyToPlay = true;
	}
	
	//destroy the trajectory
	void DestroyTrajectory() {
		// Hands off to BallFireScript on the same object, which must be present.
		GetComponent <BallFireScript> ().DestroyTrajectory ();
	}
	
	//delay play level end sound till the cube is destroyed
	IEnumerator playLevelEndSound(float sec, MySound.SOUND_CLIP sound){
		
		yield return new WaitForSeconds(sec);
		// Plays on the main camera's audio source, not the cube's, so it can overlap the cube's
		// own win or loss sound.
		MySound.playSound(sound, Camera.main.transform.audio);
	}
	
	IEnumerator ballBonusPopup(float sec){
		
		// Switches screens before waiting, then creates the ball-bonus popup at the prefab's own
		// position and rotation.
		GameManager.currentScreen = GameManager.GAME_SCREEN.BALL_BONUS_POP_UP_SCREEN;
		GameManager.previousScreen = GameManager.GAME_SCREEN.LEVEL_END_SCREEN;
		yield return new WaitForSeconds(sec);
		GameObject popupPrefab = (Resources.Load("Prefabs/Pop-ups/Popup_BallBonus", (typeof(GameObject))) as GameObject);
		Instantiate(popupPrefab, popupPrefab.transform.position, popupPrefab.transform.rotation);
	}
	
	IEnumerator Stage_End_Popup(float sec){
		
		// Writes the crown key straight away; nothing runs after the wait.
		GameManager.currentScreen = GameManager.GAME_SCREEN.IN_GAME;
		
		PlayerPrefs.SetInt("Crown_"+Application.loadedLevelName,1);
		yield return new WaitForSeconds(sec);
	}



	//show popup at last
	public  void showLevelWinScreen() {
		
		// Shows the end screen after an almost immediate delay.
		StartCoroutine( showLevelEndScreen(0.01f));
	}

	IEnumerator showLevelEndScreen(float sec){
		
		// The screen stays IN_GAME during the delay. Afterwards both screen fields become
		// LEVEL_END_SCREEN, so leaving the end screen has no in-game screen to fall back to.
		GameManager.currentScreen = GameManager.GAME_SCREEN.IN_GAME;

		yield return new WaitForSeconds(sec);	

		// Clearing the check flag stops FixedUpdate from judging this level again. game_win or
		// game_lose still keeps firing blocked.
		CheckFor_Win_Lose = false;
		CameraMovement.resetCamera = true;
		GameManager.currentScreen = GameManager.GAME_SCREEN.LEVEL_END_SCREEN;
		GameManager.previousScreen = GameManager.GAME_SCREEN.LEVEL_END_SCREEN;

		// Enables exactly one of the two end GUIs, chosen by the result that FixedUpdate set.
		if (game_win) {
			base.transform.GetComponent<Cube_TasticGUI>().enabled = true;
			base.transform.GetComponent<TryGUI>().enabled = false;
		} else if (game_lose) {

			base.transform.GetComponent<Cube_TasticGUI>().enabled = false;
			base.transform.GetComponent<TryGUI>().enabled = true;
		}
	}
	
	
	IEnumerator  AnimWait(float sec) {
		// Stops every animation on the cube after the delay.
		yield return new WaitForSeconds (sec);
		this.transform.animation.Stop();
	}



	//show the Gachapon game in popup
	public void showGachaPon(){

		// The Gachapon field guards against a second copy. The cube drops to idle before the
		// GACHAPON screen and its camera come up.
		if (Gachapon == null) {
			
			base.transform.animation.Stop();
			base.transform.animation.CrossFade("idle");
			GameManager.currentScreen = GameManager.GAME_SCREEN.GACHAPON;
			Gachapon  = Instantiate(Resources.Load("Prefabs/GachaPon",(typeof(GameObject)))) as GameObject; 
			
			//show appropriate camera with GachaPon
			GameObject.FindGameObjectWithTag ("CoinCamera").camera.enabled = true;
		}
	}

	/// <summary>
	/// Clears the power-ball selection and texture flags, but not the stock counts.
	/// </summary>
	public static void ResetBoostFlags(){
		
		BouncyFire = false;
		FreeShotsFire = false;
		ExplosiveFire = false;
		rapidFire = false;
		rapidFire2Shots = false;
		heatSeekingPower = false;
		LaserFire = false;
		NuclearFire = false;

		useFireshotTex = false;
		useRapidFireTex = false;
		isDoubleHeatSeekingPower = false;
		isStarPowerBall_2 = false;
	}
	
	/// <summary>
	/// Runs once per shot. Free shots and rapid-fire shots return early, so they add to ballUsed
	/// without lowering ballLimit or hiding an indicator. The other kinds, and an ordinary shot,
	/// fall through to ballLimit-- and setShotBallTextures.
	/// </summary>
	public static void updateBoostCount(){
		
		if (FreeShotsFire) {	
			
			useFireshotTex = true;
			
			if(freeShots > 0)
			{

				// Picks the indicator after the shots already counted. With totalBalls 6,
				// ballLimit 6 and freeShotFireCount 1, it is shot1, which gets the normal texture
				// back.
				GameObject.Find("shot"+ (totalBalls - ballLimit + freeShotFireCount )).guiTexture.texture = normalBallTextures [PlayerPrefs.GetInt ("CurrentCubeID")];
				freeShots --;
				freeShotFireCount ++;
				PlayerPrefs.SetInt("freeShots",freeShots);
			}
			
			// The free-shot run ends when the stock is gone or when more free shots have been
			// fired than balls remain. The counter goes back to 1 and the ball name label is
			// cleared.
			if(freeShots <= 0 || (freeShotFireCount > ballLimit))
			{
				FreeShotsFire = false;
				freeShotFireCount = 1;
				GameObject.Find("ballName").guiText.text = string.Empty;
				resetBallTexture();
			}
			ballUsed ++;
			return;
			
		} else {	
			useFireshotTex = false;
		}
		
		// Only one power kind is handled per shot, in the order of this chain. When a kind's stock
		// reaches 0, the ball name label is cleared. Laser never clears it.
		if (ExplosiveFire) {
			
			isPowerBallUsed = true;
			if(ExplosiveShots>0)
			{
				ExplosiveShots--;
				PlayerPrefs.SetInt("ExplosiveShots",ExplosiveShots);
			}
			if(ExplosiveShots <= 0 )
			{
				resetBallTexture();
			}
		} else if (isStarPowerBall_2) {
			
			isPowerBallUsed = true;
			if(StarPower2Shots>0)
			{
				StarPower2Shots--;
				PlayerPrefs.SetInt("StarPower2Shots",StarPower2Shots);
			}
			if(StarPower2Shots <= 0 )
			{
				resetBallTexture();
			}
		}  else if (LaserFire) {

			isPowerBallUsed = true;
			if(LaserShots>0)
			{
				LaserShots--;
				PlayerPrefs.SetInt("LaserShots",LaserShots);
			}
		}  else if ((rapidFire) ) {	
			
			isPowerBallUsed = true;
			useRapidFireTex = true;
			if(RapidFireShots>0)
			{
				RapidFireShots--;
				PlayerPrefs.SetInt("RapidFireShots",RapidFireShots);
			}
			if(RapidFireShots <= 0 )
			{
				resetBallTexture();
			}
			
			ballUsed ++;
			return;
			
		} else if ((rapidFire2Shots)) {	
			
			isPowerBallUsed = true;
			
			useRapidFireTex = true;
			if(RapidFire2Shots>0)
			{
				RapidFire2Shots--;
				PlayerPrefs.SetInt("RapidFireShots2",RapidFire2Shots);
			}
			if(RapidFire2Shots <= 0 )
			{
				resetBallTexture();
			}
			ballUsed ++;
			return;
			
		}  else if (heatSeekingPower) {

			isPowerBallUsed = true;
			if(HeatSeekingShots>0)
			{
				HeatSeekingShots--;
				PlayerPrefs.SetInt("HeatSeekingShots",HeatSeekingShots);
			}
			if(HeatSeekingShots <= 0 )
			{
				resetBallTexture();
			}
		}  else if (isDoubleHeatSeekingPower) {

			isPowerBallUsed = true;
			if(DoubleHeatSeekShots>0)
			{
				DoubleHeatSeekShots--;
				PlayerPrefs.SetInt("DoubleHeatSeekShots",DoubleHeatSeekShots);
			}
			if(DoubleHeatSeekShots <= 0 )
			{
				resetBallTexture();
			}
		}  else if (NuclearFire) {

			isPowerBallUsed = true;
			if(NuclearShots>0)
			{
				NuclearShots--;
				PlayerPrefs.SetInt("NuclearShots",NuclearShots);
			}
			if(NuclearShots <= 0 )
			{
				resetBallTexture();
			}
		}
		// Ordinary and power shots use up one ball and hide the matching indicator.
		ballUsed ++;
		ballLimit --;

		setShotBallTextures ();
	}
	
	
	/// <summary>
	/// Reverses one shot's bookkeeping: ballUsed goes down but not below 0, and ballLimit goes up
	/// but not above 6. It also clears the pending result check and sets
	/// Initalize_Level.sleepCheck.
	/// </summary>
	public static void setBallIndicatorTextures(){
		
		GameController.CheckFor_Win_Lose = false;
		Initalize_Level.sleepCheck = true;
		
		if(ballUsed -1 >= 0)
			ballUsed --;
		else
			ballUsed = 0;
		
		
		if(ballLimit +1 <= 6)
			ballLimit ++;
		else
			ballLimit = 6;
		
		// i runs from 1 to totalBalls - 1 and names the indicators after the used ones, capped at
		// shot7. With ballUsed 2 and totalBalls 6, shot3 to shot7 are updated.
		int i = 1;
		
		int tempBalUsed = ballUsed;
		for (; i < totalBalls; i++) {
			GameObject shot = GameObject.Find("shot"+ ((tempBalUsed+i) < 7 ? ((tempBalUsed+i) ) : 7 ) );

			// If a power kind is selected, its texture covers the first N indicators, where N is
			// that kind's stored stock. The rest show the cube's normal ball.
			if(ExplosiveFire && i <= PlayerPrefs.GetInt("ExplosiveShots"))
			{
				shot.guiTexture.texture = (Texture) Resources.Load("Choose_ball_screen/ExplosiveShots");
			}else if (isStarPowerBall_2 && i <= PlayerPrefs.GetInt("StarPower2Shots"))
			{
				shot.guiTexture.texture = (Texture) Resources.Load("Choose_ball_screen/StarPower2Shots");
			}else if (rapidFire && i <= PlayerPrefs.GetInt("RapidFireShots"))
			{
				shot.guiTexture.texture = (Texture) Resources.Load("Choose_ball_screen/RapidFireShots");
			}else if (rapidFire2Shots && i <= PlayerPrefs.GetInt("RapidFireShots2"))
			{
				shot.guiTexture.texture = (Texture) Resources.Load("Choose_ball_screen/RapidFireShots2");
			}else if (heatSeekingPower && i <= PlayerPrefs.GetInt("HeatSeekingShots"))
			{
				shot.guiTexture.texture = (Texture) Resources.Load("Choose_ball_screen/HeatSeekingShots");
			} else if (isDoubleHeatSeekingPower && i <= PlayerPrefs.GetInt("DoubleHeatSeekShots"))
			{
				shot.guiTexture.texture = (Texture) Resources.Load("Choose_ball_screen/DoubleHeatSeekShots");
			}else if (NuclearFire && i <= PlayerPrefs.GetInt("NuclearShots"))
			{
				shot.guiTexture.texture = (Texture) Resources.Load("Choose_ball_screen/NuclearShots");
			}else 
			{
				shot.guiTexture.texture =  normalBallTextures [PlayerPrefs.GetInt("CurrentCubeID")];
			}

			
			// Only numbers below 7 are re-enabled here. The capped shot7 slot gets a texture but
			// keeps its visibility.
			if((tempBalUsed+i)<7)
			{
				shot.guiTexture.enabled = true;
			}
				
		}
		
		
	}
	
	public static void resetBallTexture(){
		
		// Only clears the ball name label. The indicator textures are left as they are.
		GameObject.Find("ballName").guiText.text = string.Empty;
	}
	
	/// <summary>
	/// Hides the indicator for the shot just fired. For example, totalBalls 6 and ballLimit 4 hide
	/// shot2. A difference of 0 or less hides shot6.
	/// </summary>
	public static void setShotBallTextures(){

		if((totalBalls - ballLimit) > 0)
		{
			
			GameObject.Find("shot"+ (totalBalls - ballLimit)  ).guiTexture.enabled = false;

		}else
		{
			GameObject.Find("shot"+ 6 ).guiTexture.enabled = false;
		}
	}

	void OnGUI() {


		// An open chest popup turns all of this GUI off without hiding it.
		GUI.enabled = !isChestPopupEnable;

		// Draws nothing outside the IN_GAME screen or after a result. The rects below are in the
		// coordinate space that Menu_BG.setGUIScale sets up.
		if (GameManager.currentScreen != GameManager.GAME_SCREEN.IN_GAME || game_win || game_lose || 
		    isGamePause) return;

		Menu_BG.setGUIScale();
		
		// Loads the button backgrounds on first use, and again whenever something else has cleared
		// them.
		if(BallSelectionStyle.normal.background == null)
		{
			BallSelectionStyle.normal.background = (Texture2D)Resources.Load("CubeSelect_Ingame/ball_BTN");
			BallSelectionStyle.active.background = (Texture2D)Resources.Load("CubeSelect_Ingame/ball_BTN_small");
		}

		//==== For Cube Sphere Ball Selection ============
		if ((Tutorial_Balls.showBallTutorial && Tutorial_Balls.tutorialStep == 1 && ballLimit > 0
		     && (GameManager.isGalaxyS4 ? GUI.Button (new Rect (431.1f, 867.7f, 204.3f, 80.9f), "", BallSelectionStyle)
		                                : GUI.Button (new Rect (431.1f, 867.7f, 204.3f, 83.8f), "", BallSelectionStyle)))
		    || ((GameManager.isGalaxyS4 ? GUI.Button (new Rect (431.1f, 867.7f, 204.3f, 80.9f), "", BallSelectionStyle)
		                                : GUI.Button (new Rect (431.1f, 867.7f, 204.3f, 83.8f), "", BallSelectionStyle))
		        && !isChestPopupEnable && !Camera.main.animation.isPlaying && ballLimit > 0
		        && BallFireScript.isReadyTOFire && !CheckFor_Win_Lose && ballActions.purchaseTexture1 == null
		        && !Tutorial.showTutorial && !Tutorial_Balls.showBallTutorial))
		{
			// Selection only works while objects remain.
			if (totalObjectsDestroyed < totalObjectsTODestroy) {
				
				// The first ball-selection press moves the ball tutorial one step forward.
				if (Tutorial_Balls.showBallTutorial && Tutorial_Balls.ballUsedCount <= 1 &&
				    !SphereSelectionClick && Tutorial_Balls.tutorialStep == 1) {	
					Tutorial_Balls.setNextBallTutorilaStep (Tutorial_Balls.ballsPrevStep + 1);
					
				}
				
				if (!NuclearFire)
					mainCamera.GetComponent<CameraMovement> ().SetCamera_Maincube ();
				
				GameObject.Find ("GameObject").transform.GetComponent<BallScript> ().DisplayStyle.normal.background = null;
				Resources.UnloadUnusedAssets ();
				MySound.playSound (MySound.SOUND_CLIP.CLICK, base.transform.audio);
				
				// Detaches the transparent ball from any parent and disables its collider while
				// the selection panel is toggled.
				GameObject ballTransparent = GameObject.Find ("transpantBall");
				if (ballTransparent != null && ballTransparent.transform.parent != null) {	
					ballTransparent.transform.parent = null;
					
				}
				
				if (ballTransparent != null)
					ballTransparent.collider.enabled = false;
				
				//disable empty ball behind the texture
				ballActions.guienabled = false;
				
				// Each press toggles the panel. Opening it fills in the stock counts; closing it
				// moves the selection object out of view.
				SphereSelectionClick = !SphereSelectionClick;
				ballActions.pressed = false;
				if (ballActions.purchase) {	
					ballActions.purchase = false;
				}
				
				ballActions.tex_enabled = false;
				if (SphereSelectionClick) {	
					GameObject.Find ("FreeShot_Count").GetComponent<TextMesh> ().text = string.Empty;
					GameObject.Find ("FreeShot_child").renderer.material.mainTexture = normalBallTextures [PlayerPrefs.GetInt ("CurrentCubeID")];
					
					// For each power kind, a positive stock shows its count and hides the child
					// renderer. An empty stock clears the text and shows the child renderer.
					if (PlayerPrefs.GetInt ("ExplosiveShots") <= 0) {	
						GameObject.Find ("Explosive_Count").GetComponent<TextMesh> ().text = string.Empty;
						GameObject.Find ("Explosive_child").renderer.enabled = true;
					} else {
						
						GameObject.Find ("Explosive_Count").GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("ExplosiveShots").ToString ();
						GameObject.Find ("Explosive_child").renderer.enabled = false;
					}
					if (PlayerPrefs.GetInt ("HeatSeekingShots") <= 0) {	
						GameObject.Find ("HeatSeak_Count").GetComponent<TextMesh> ().text = string.Empty;
						GameObject.Find ("HeatSeak_child").renderer.enabled = true;
					} else {
						
						GameObject.Find ("HeatSeak_Count").GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("HeatSeekingShots").ToString ();
						GameObject.Find ("HeatSeak_child").renderer.enabled = false;
					}
					
					if (PlayerPrefs.GetInt ("RapidFireShots2") <= 0) {	
						GameObject.Find ("RapidFireShots2_Count").GetComponent<TextMesh> ().text = string.Empty;
						GameObject.Find ("RapidFireShots2_child").renderer.enabled = true;
					} else {
						
						GameObject.Find ("RapidFireShots2_Count").GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("RapidFireShots2").ToString ();
						GameObject.Find ("RapidFireShots2_child").renderer.enabled = false;
					}
					
					if (PlayerPrefs.GetInt ("StarPower2Shots") <= 0) {	
						GameObject.Find ("StarPower2Shots_Count").GetComponent<TextMesh> ().text = string.Empty;
						GameObject.Find ("StarPower2Shots_child").renderer.enabled = true;
					} else {
						
						GameObject.Find ("StarPower2Shots_Count").GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("StarPower2Shots").ToString ();
						GameObject.Find ("StarPower2Shots_child").renderer.enabled = false;
					}
					
					
					if (PlayerPrefs.GetInt ("RapidFireShots") <= 0) {	
						GameObject.Find ("RapidFire_Count").GetComponent<TextMesh> ().text = string.Empty;
						GameObject.Find ("RapidFire_child").renderer.enabled = true;
					} else {
						
						GameObject.Find ("RapidFire_Count").GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("RapidFireShots").ToString ();
						GameObject.Find ("RapidFire_child").renderer.enabled = false;
					}
					
					
					if (PlayerPrefs.GetInt ("DoubleHeatSeekShots") <= 0) {	
						GameObject.Find ("DoubleHeatSeek_Count").GetComponent<TextMesh> ().text = string.Empty;
						GameObject.Find ("DoubleHeatSeek_child").renderer.enabled = true;
					} else {
						
						GameObject.Find ("DoubleHeatSeek_Count").GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("DoubleHeatSeekShots").ToString ();
						GameObject.Find ("DoubleHeatSeek_child").renderer.enabled = false;
					}
					
					if (PlayerPrefs.GetInt ("NuclearShots") <= 0) {	
						GameObject.Find ("Nuclear_Count").GetComponent<TextMesh> ().text = string.Empty;
						GameObject.Find ("Nuclear_child").renderer.enabled = true;
					} else {
						
						GameObject.Find ("Nuclear_Count").GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("NuclearShots").ToString ();
						GameObject.Find ("Nuclear_child").renderer.enabled = false;
					}
					
					// Places the selection object at a fixed position, tilted 90 degrees on X, so
					// the panel is in view.
					GameObject.Find ("GameObject").transform.position = new Vector3 (3.065714f, -2.5f, -5.033541f);
					GameObject.Find ("GameObject").transform.eulerAngles = new Vector3 (90, 0, 0);

				} else {	
					GameObject.Find ("GameObject").transform.position = new Vector3 (0, 10000, 0);
					// Closing the panel with nuclear fire selected sets the cube's rotation back
					// to zero.
					if (NuclearFire) {	
						base.transform.eulerAngles = Vector3.zero;
					}
				}
				FlurryAndroid.logEvent(FlurryEvents.events[26], false);
			}
		}
		
		// The reload button restarts the current level. The Galaxy S4 flag only widens it.
		if (GameManager.isGalaxyS4 ? GUI.Button (new Rect (4f, 852.56f, 144f, 120f), "", reload)
		                           : GUI.Button (new Rect (4f, 852.56f, 126f, 120f), "", reload)) {	
			
			// Steps the ball tutorial back one step when its previous step sits just past the
			// used-ball count.
			if (Tutorial_Balls.showBallTutorial && Tutorial_Balls.ballUsedCount <= 1 &&
			    (Tutorial_Balls.ballsPrevStep - 1) == Tutorial_Balls.ballUsedCount) {
				Tutorial_Balls.setNextBallTutorilaStep (Tutorial_Balls.ballsPrevStep - 1);
				
			}
			
			MySound.playSound (MySound.SOUND_CLIP.CLICK, GameObject.Find ("GameManager").transform.audio);
			ballActions.ReleaseResources ();
			PlayerScore.ResetCoins ();
			// previousScreen is assigned after currentScreen changes, so both hold LOADING_LEVEL.
			GameManager.currentScreen = GameManager.GAME_SCREEN.LOADING_LEVEL;
			GameManager.previousScreen = GameManager.currentScreen;
			Loading_Script.LoadLevel (Application.loadedLevel);
			reload.normal.background = null;
			reload.active.background = null;
			// Marks this level's PERFECTO key as -1 for the restarted run.
			PlayerPrefs.SetInt (ACHIEVEMENTS.PERFECTO + "" + Application.loadedLevelName, -1);
			FlurryAndroid.logEvent(FlurryEvents.events[34], false);
		}

	}

	/// <summary>
	/// Shows every indicator, then hides each one numbered above ballLimit. A ballLimit of 4 hides
	/// shot5 to shot7. A ballLimit above 6 or below 0 matches no case, so all seven stay visible.
	/// </summary>
	public void ShotBall(){

		shot1.guiTexture.enabled = true;
		shot2.guiTexture.enabled = true;
		shot3.guiTexture.enabled = true;
		shot4.guiTexture.enabled = true;
		shot5.guiTexture.enabled = true;
		shot6.guiTexture.enabled = true;
		shot7.guiTexture.enabled = true;


		switch (ballLimit) {
				

			case 6:
				{
				shot7.guiTexture.enabled = false;
					break;	
				}
			case 5:
				{
					shot6.guiTexture.enabled = false;
					shot7.guiTexture.enabled = false;
					break;	
				}
			case 4:
				
				{
					shot5.guiTexture.enabled = false;
					shot6.guiTexture.enabled = false;
					shot7.guiTexture.enabled = false;
					break;		
				}
			case 3:
				{
					shot4.guiTexture.enabled = false;
					shot5.guiTexture.enabled = false;
					shot6.guiTexture.enabled = false;
					shot7.guiTexture.enabled = false;
					break;		
				}
			case 2:
			{
				shot3.guiTexture.enabled = false;
				shot5.guiTexture.enabled = false;
				shot4.guiTexture.enabled = false;
				shot6.guiTexture.enabled = false;
				shot7.guiTexture.enabled = false;
				break;		
			}
			case 1:
			{
				shot2.guiTexture.enabled = false;
				shot3.guiTexture.enabled = false;
				shot4.guiTexture.enabled = false;
				shot5.guiTexture.enabled = false;
				shot6.guiTexture.enabled = false;
				shot7.guiTexture.enabled = false;
				break;		
			}
			
			case 0:
			{
				shot1.guiTexture.enabled = false;
				shot2.guiTexture.enabled = false;
				shot3.guiTexture.enabled = false;
				shot4.guiTexture.enabled = false;
				shot5.guiTexture.enabled = false;
				shot6.guiTexture.enabled = false;
				shot7.guiTexture.enabled = false;
				break;
				
			}	
			}
	}
	}
