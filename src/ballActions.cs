using UnityEngine;

/// <summary>
/// The power-up ball ring, on the ring object "GameObject" beside BallScript, whose styles its
/// buy popup uses. GameController's ball button opens and closes the ring. Touching a ring ball
/// with shots in stock picks it and closes the ring; touching one without stock offers shots for
/// coins.
/// </summary>
public class ballActions : MonoBehaviour
{
	/// <summary>A ring ball is held; firing and pausing wait while it is.</summary>
	public static bool pressed = false;
	/// <summary>The buy popup is up.</summary>
	public static bool purchase = false;
	/// <summary>The popup's dark backdrop; the ball button stays off while it is loaded.</summary>
	public static Texture2D purchaseTexture1;
	/// <summary>The popup's buttons react.</summary>
	public static bool guienabled = false;
	/// <summary>The popup's textures are loaded.</summary>
	public static bool tex_enabled = false;

	// The ring balls, each with a "_Count" text and a "_child" lock of the same prefix. The
	// PlayerPrefs key of a ball's stock also names its texture in Choose_ball_screen.
	private static string[] ballNames = { "FreeShot_", "Explosive_", "HeatSeak_", "RapidFireShots2_", "StarPower2Shots_", "RapidFire_", "DoubleHeatSeek_", "Nuclear_" };
	private static string[] ballKeys = { "freeShots", "ExplosiveShots", "HeatSeekingShots", "RapidFireShots2", "StarPower2Shots", "RapidFireShots", "DoubleHeatSeekShots", "NuclearShots" };
	private static string[] ballTitles = { "Free Shot", "Explosive", "Heat Seek", "Rapid Fire Duo", "Star Power", "Rapid Fire Trio", "Heat Seek Duo", "Nuke" };
	// Coins for one shot; three cost three times as much.
	private static int[] ballPrices = { 100, 150, 150, 200, 200, 250, 250, 500 };

	private Transform[] balls;
	private BallScript ballScript;
	private int popupBall;
	private bool insufficient;

	void Start ()
	{
		// The flags are static, so a popup left open in the last level must not carry over.
		pressed = false;
		purchase = false;
		guienabled = false;
		tex_enabled = false;
		purchaseTexture1 = null;

		ballScript = GetComponent<BallScript> ();
		balls = new Transform[ballNames.Length];
		for (int i = 0; i < ballNames.Length; i++) {
			balls [i] = GameObject.Find (ballNames [i]).transform;
		}
	}

	void Update ()
	{
		if (!GameController.SphereSelectionClick || purchase || GameManager.currentScreen != GameManager.GAME_SCREEN.IN_GAME
		    || Input.touchCount == 0) {
			return;
		}
		Touch touch = Input.GetTouch (0);
		int index = ballUnderFinger (touch.position);
		switch (touch.phase) {
		case TouchPhase.Began:
			pressed = index != -1;
			break;
		case TouchPhase.Ended:
			pressed = false;
			// The ball under the finger when it lifts is the one taken.
			if (index != -1) {
				MySound.playSound (MySound.SOUND_CLIP.CLICK, transform.audio);
				if (PlayerPrefs.GetInt (ballKeys [index]) > 0) {
					selectBall (index);
				} else {
					popupBall = index;
					insufficient = false;
					purchase = true;
					guienabled = true;
				}
			}
			break;
		case TouchPhase.Canceled:
			pressed = false;
			break;
		}
	}

	/// <summary>
	/// The nearest ring ball whose collider the touch's ray enters, or -1.
	/// </summary>
	int ballUnderFinger (Vector2 position)
	{
		Ray ray = Camera.main.ScreenPointToRay (position);
		RaycastHit hit;
		float nearest = Mathf.Infinity;
		int index = -1;
		for (int i = 0; i < balls.Length; i++) {
			if (balls [i].collider.Raycast (ray, out hit, 100f) && hit.distance < nearest) {
				nearest = hit.distance;
				index = i;
			}
		}
		return index;
	}

	/// <summary>
	/// Makes the ball the next shot: only its flag stays raised, its name shows in "ballName", the
	/// shots it covers show its texture, and the ring closes.
	/// </summary>
	void selectBall (int index)
	{
		// GameController charges its own copy of the stock, so it takes the saved count first.
		setShots (index, PlayerPrefs.GetInt (ballKeys [index]));
		GameController.ResetBoostFlags ();
		switch (index) {
		case 0:
			GameController.FreeShotsFire = true;
			GameController.freeShotFireCount = 1;
			break;
		case 1:
			GameController.ExplosiveFire = true;
			break;
		case 2:
			GameController.heatSeekingPower = true;
			break;
		case 3:
			GameController.rapidFire2Shots = true;
			break;
		case 4:
			GameController.isStarPowerBall_2 = true;
			break;
		case 5:
			GameController.rapidFire = true;
			break;
		case 6:
			GameController.isDoubleHeatSeekingPower = true;
			break;
		case 7:
			GameController.NuclearFire = true;
			break;
		}
		GameObject.Find ("ballName").guiText.text = ballTitles [index];

		// The next shots in line, as many as the stock, show the ball; the rest the cube's own.
		Texture ballTex = (Texture)Resources.Load ("Choose_ball_screen/" + ballKeys [index]);
		int stock = PlayerPrefs.GetInt (ballKeys [index]);
		int used = GameController.totalBalls - GameController.ballLimit;
		for (int i = 1; i <= GameController.ballLimit && used + i <= 7; i++) {
			GameObject shot = GameObject.Find ("shot" + (used + i));
			shot.guiTexture.texture = i <= stock ? ballTex : GameController.normalBallTextures [PlayerPrefs.GetInt ("CurrentCubeID")];
		}

		// Star power aims two balls, so the trajectory is drawn twice; leaving it draws one again.
		BallFireScript ballFireScript = GameObject.FindGameObjectWithTag ("Player").GetComponent<BallFireScript> ();
		if (GameController.isStarPowerBall_2 && !ballFireScript.isdoubleTrajectoryCreated) {
			ballFireScript.DestroyTrajectory ();
			ballFireScript.CreateTrajectory ();
		} else if (!GameController.isStarPowerBall_2) {
			ballFireScript.setTrajectory ();
		}

		GameController.SphereSelectionClick = false;
		transform.position = new Vector3 (0, 10000, 0);
	}

	/// <summary>
	/// Sets GameController's in-level copy of the ball's stock.
	/// </summary>
	void setShots (int index, int shots)
	{
		switch (index) {
		case 0:
			GameController.freeShots = shots;
			break;
		case 1:
			GameController.ExplosiveShots = shots;
			break;
		case 2:
			GameController.HeatSeekingShots = shots;
			break;
		case 3:
			GameController.RapidFire2Shots = shots;
			break;
		case 4:
			GameController.StarPower2Shots = shots;
			break;
		case 5:
			GameController.RapidFireShots = shots;
			break;
		case 6:
			GameController.DoubleHeatSeekShots = shots;
			break;
		case 7:
			GameController.NuclearShots = shots;
			break;
		}
	}

	/// <summary>
	/// Takes the coins and adds the shots, then shows the new count on the ring and closes the
	/// popup; without enough coins it says so instead.
	/// </summary>
	void buyShots (int count)
	{
		int cost = ballPrices [popupBall] * count;
		if (PlayerPrefs.GetInt ("totalCoins") < cost) {
			insufficient = true;
			return;
		}
		PlayerScore.totalCoins = PlayerPrefs.GetInt ("totalCoins") - cost;
		PlayerPrefs.SetInt ("totalCoins", PlayerScore.totalCoins);
		int shots = PlayerPrefs.GetInt (ballKeys [popupBall]) + count;
		PlayerPrefs.SetInt (ballKeys [popupBall], shots);
		setShots (popupBall, shots);

		// The free shot shows no count on the ring.
		if (popupBall != 0) {
			GameObject.Find (ballNames [popupBall] + "Count").GetComponent<TextMesh> ().text = shots.ToString ();
			GameObject.Find (ballNames [popupBall] + "child").renderer.enabled = false;
		}
		closePopup ();
	}

	void closePopup ()
	{
		purchase = false;
		guienabled = false;
		tex_enabled = false;
		purchaseTexture1 = null;
		ballScript.purchaseTexture = null;
		ballScript.DisplayStyle.normal.background = null;
		Resources.UnloadUnusedAssets ();
	}

	void OnGUI ()
	{
		if (!purchase || GameManager.currentScreen != GameManager.GAME_SCREEN.IN_GAME) {
			return;
		}
		GUI.enabled = guienabled && !GameController.isChestPopupEnable;
		Menu_BG.setGUIScale ();
		// Drawn over the in-game buttons.
		GUI.depth = -1;

		if (!tex_enabled) {
			purchaseTexture1 = Resources.Load ("Settings_Screen/onsplash1024") as Texture2D;
			ballScript.purchaseTexture = Resources.Load ("CubeSelect_Ingame/kaching_bord") as Texture2D;
			ballScript.DisplayStyle.normal.background = Resources.Load ("Choose_ball_screen/" + ballKeys [popupBall]) as Texture2D;
			tex_enabled = true;
		}

		GUI.DrawTexture (new Rect (0, 0, 640, 960), purchaseTexture1);
		GUI.DrawTexture (new Rect (64, 192, 512, 377.3f), ballScript.purchaseTexture);
		GUI.DrawTexture (new Rect (256, 220, 128, 128), ballScript.DisplayStyle.normal.background);
		GUI.Label (new Rect (64, 360, 512, 50), ballTitles [popupBall], ballScript.LabelStyle1);

		if (insufficient) {
			GUI.Label (new Rect (64, 420, 512, 50), "Not enough coins", ballScript.LabelStyle1);
			if (GUI.Button (new Rect (246.5f, 480, 147, 70), "OK", ballScript.OkStyle)) {
				MySound.playSound (MySound.SOUND_CLIP.BUTTON_PRESS, transform.audio);
				closePopup ();
			}
		} else {
			GUI.Label (new Rect (64, 410, 512, 40), "Coins: " + PlayerPrefs.GetInt ("totalCoins"), ballScript.CoinStyle);
			if (GUI.Button (new Rect (104, 455, 200, 60), "x1  " + ballPrices [popupBall], ballScript.x1)) {
				MySound.playSound (MySound.SOUND_CLIP.BUTTON_PRESS, transform.audio);
				buyShots (1);
			}
			if (GUI.Button (new Rect (336, 455, 200, 60), "x3  " + ballPrices [popupBall] * 3, ballScript.x3)) {
				MySound.playSound (MySound.SOUND_CLIP.BUTTON_PRESS, transform.audio);
				buyShots (3);
			}
			if (GUI.Button (new Rect (246.5f, 525, 147, 40), "Back", ballScript.style_BackBtn)) {
				MySound.playSound (MySound.SOUND_CLIP.backButtonClicked, transform.audio);
				closePopup ();
			}
		}
	}

	/// <summary>
	/// Drops the popup and its textures; restart calls it before the level reloads.
	/// </summary>
	public static void ReleaseResources ()
	{
		pressed = false;
		purchase = false;
		guienabled = false;
		tex_enabled = false;
		purchaseTexture1 = null;
		Resources.UnloadUnusedAssets ();
	}
}
