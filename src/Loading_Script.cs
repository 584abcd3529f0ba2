/*
 * Shows a full-screen loading overlay with a six-square progress bar and gameplay tips, then
 * switches scene once the bar fills. The static LoadLevel overloads and LoadObject store a target
 * in static fields, raise the loading flag and show an interstitial ad. OnGUI then loads the
 * overlay textures, counts 0.03 s ticks and lights squares as the count rises. At tick 110 it
 * removes the banner, starts ReleaseLoadResources and loads the scene. ReleaseLoadResources calls
 * resetFlags to return every field to idle. Because the target fields are static, any script can
 * start a load without a reference to this component.
 */
using UnityEngine;
using System.Collections;

public class Loading_Script : MonoBehaviour
{
	/// <summary>
	/// Static so the static entry points can turn the overlay on; OnGUI draws nothing while it is
	/// false, and PlayerScore.updateScore ignores coin changes while it is true.
	/// </summary>
	public static bool loading = false;
	/// <summary>
	/// -1 means no numbered scene is queued; when it is not -1 it takes priority over loadlevelName
	/// at the end of the bar.
	/// </summary>
	private static int loadlevel = -1;
	private static string loadlevelName = string.Empty;
	/// <summary>
	/// Index into LoadingMessages, saved in PlayerPrefs so the next run continues from the last tip
	/// shown.
	/// </summary>
	private static int msgIndex = 0;
	/// <summary>
	/// One percent of screen width and height, set in Start; every bar rect is built from these,
	/// e.g. a 1920-wide screen gives sw1p 19.2 and a bar starting at x 322.56.
	/// </summary>
	public float sw1p;
	public float sh1p;
	private int levelGuide_info = 1;
	public static float startTime;
	public Texture2D lodingtransparence;
	public Texture2D lodingDotBg;
	public Texture2D lodingText;
	public Texture2D loadingBlue;
	public Texture2D loadingGreen;
	public Texture2D transBg;
	/// <summary>
	/// Counts 0.03 s ticks since the load began; reaching 110, about 3.3 s, triggers the scene
	/// change.
	/// </summary>
	public int timer;
	/// <summary>
	/// no1 guards the one-time banner and garbage collection step; no2 to no6 turn squares two to
	/// six green and stay set until resetFlags.
	/// </summary>
	public bool no1;
	public bool no2;
	public bool no3;
	public bool no4;
	public bool no5;
	public bool no6;
	public GUISkin messageSkin;
	public int TempW = 434;
	public int TempH = 200;
	public int TempX;
	public int TempY;
	public int Index;

	static string[] LoadingMessages = {
		"Hitting monsters will get your ballz back, make sure you aim correctly.",
		"Hitting collectibles will get your ballz back, make sure you aim wisely.",
		"Choose your ballz wisely to knock down all your enemies.",
		"Use heat seeker ballz when you only have a single or a pair of enemies to knock down.",
		"Use star power ballz to knock down stacks placed apart.",
		"Aim explosion power ballz at the center bottom of the stack to blast entire stack.",
		"Use rapid fire ballz to break through glass and parallel moving targets.",
		"Use nuke ballz to knock down all your enemies in just one shot.",
		"Upgrade your prince to gain power and coins.",
		"Buy the golden chest to get a steady flow of coins everyday.", 
		"Every monster you slay will add to your snap.",
		"Every level you complete will add a gem to your snap.",
		"Every world you complete will add a crown to your snap.",
		"Go to Kings&Cannon facebook page or website to find out how to clear a particular level.",
		"Please post your feedback to us. We are committed to improve your experience.",
		"Advertisements help developers to sustain, thank you for your support !"
	};

	/// <summary>
	/// Resource path of a prefab queued by LoadObject, instantiated once when the overlay textures
	/// are loaded.
	/// </summary>
	static string objectToLaod = string.Empty;

	void Start()
	{
		sw1p = Screen.width * 0.01f;
		sh1p = Screen.height * 0.01f;

		objectToLaod = string.Empty;
		timer = 0;
		try {
			AdMobAndroid.init(Constants.ADMOB_PUBLISHERID);
		}
		catch(System.Exception e){
			Debug.Log("Exception at Loading Script admob" + e);
		}
		// A stored value replaces the static field; the second argument is used only when the key
		// does not exist yet.
		msgIndex = PlayerPrefs.GetInt("msgIndex", msgIndex);
	}


	void OnGUI()
	{
		if (!loading)
			return;

		// resetFlags nulls the textures, so this block runs once per load: it loads them, sets
		// levelGuide_info to 0 and spawns any queued prefab.
		if (lodingtransparence == null) {
			levelGuide_info = 0;

			lodingtransparence = (Texture2D)Resources.Load("Texture/bg_Menu");
			lodingDotBg = (Texture2D)Resources.Load("Settings_Screen/loading dots");
			lodingText = (Texture2D)Resources.Load("Settings_Screen/Loading_text");
			loadingBlue = (Texture2D)Resources.Load("Settings_Screen/Pink_Squre");
			loadingGreen = (Texture2D)Resources.Load("Settings_Screen/green_Squre");
			transBg = (Texture2D)Resources.Load("Settings_Screen/onsplash1024");

			if (objectToLaod != string.Empty) {
				Instantiate (Resources.Load (objectToLaod, typeof(GameObject)));
				objectToLaod = string.Empty;
			}
		}
		
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), lodingtransparence);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), transBg);
		GUI.DrawTexture(new Rect(sw1p * 10.0f, sh1p * (24.34f + levelGuide_info), sw1p * 82.2f, sh1p * 49f), lodingDotBg);
		GUI.DrawTexture(new Rect(sw1p * 10.0f, sh1p * (39.04f + levelGuide_info), sw1p * 79.8f, sh1p * 20), lodingText);
		
		// Six background squares, each 11.029375% of screen width, placed side by side from 16.8%,
		// so the row ends near 83%; their height is 7.8% when the Galaxy S4 flag is set and
		// 7.91666% otherwise.
		GUI.DrawTexture(new Rect(sw1p * 16.8f, sh1p * (51.8f + levelGuide_info), sw1p * 11.029375f, GameManager.isGalaxyS4?sh1p * 7.8f:sh1p * 7.91666f), loadingBlue);
		GUI.DrawTexture(new Rect(sw1p * 16.8f + sw1p * 11.029375f, sh1p * (51.8f + levelGuide_info), sw1p * 11.029375f, GameManager.isGalaxyS4?sh1p * 7.8f:sh1p * 7.91666f), loadingBlue);
		GUI.DrawTexture(new Rect(sw1p * 16.8f + 2 * sw1p * 11.029375f, sh1p * (51.8f + levelGuide_info), sw1p * 11.029375f, GameManager.isGalaxyS4?sh1p * 7.8f:sh1p * 7.91666f), loadingBlue);
		GUI.DrawTexture(new Rect(sw1p * 16.8f + 3 * sw1p * 11.029375f, sh1p * (51.8f + levelGuide_info), sw1p * 11.029375f, GameManager.isGalaxyS4?sh1p * 7.8f:sh1p * 7.91666f), loadingBlue);
		GUI.DrawTexture(new Rect(sw1p * 16.8f + 4 * sw1p * 11.029375f, sh1p * (51.8f + levelGuide_info), sw1p * 11.029375f, GameManager.isGalaxyS4?sh1p * 7.8f:sh1p * 7.91666f), loadingBlue);
		GUI.DrawTexture(new Rect(sw1p * 16.8f + 5 * sw1p * 11.029375f, sh1p * (51.8f + levelGuide_info), sw1p * 11.029375f, GameManager.isGalaxyS4?sh1p * 7.8f:sh1p * 7.91666f), loadingBlue);
		
		// The first green square is always drawn; each later one waits for its flag.
		GUI.DrawTexture(new Rect(sw1p * 16.8f, sh1p * (51.8f + levelGuide_info), sw1p * 11.029375f, GameManager.isGalaxyS4?sh1p * 7.8f:sh1p * 7.91666f), loadingGreen);
		if (no2)
			GUI.DrawTexture(new Rect(sw1p * 16.8f + sw1p * 11.029375f, sh1p * (51.8f + levelGuide_info), sw1p * 11.029375f, GameManager.isGalaxyS4?sh1p * 7.8f:sh1p * 7.91666f), loadingGreen);
		if (no3)
			GUI.DrawTexture(new Rect(sw1p * 16.8f + 2 * sw1p * 11.029375f, sh1p * (51.8f + levelGuide_info), sw1p * 11.029375f, GameManager.isGalaxyS4?sh1p * 7.8f:sh1p * 7.91666f), loadingGreen);
		if (no4)
			GUI.DrawTexture(new Rect(sw1p * 16.8f + 3 * sw1p * 11.029375f, sh1p * (51.8f + levelGuide_info), sw1p * 11.029375f, GameManager.isGalaxyS4?sh1p * 7.8f:sh1p * 7.91666f), loadingGreen);
		if (no5)
			GUI.DrawTexture(new Rect(sw1p * 16.8f + 4 * sw1p * 11.029375f, sh1p * (51.8f + levelGuide_info), sw1p * 11.029375f, GameManager.isGalaxyS4?sh1p * 7.8f:sh1p * 7.91666f), loadingGreen);
		if (no6)
			GUI.DrawTexture(new Rect(sw1p * 16.8f + 5 * sw1p * 11.029375f, sh1p * (51.8f + levelGuide_info), sw1p * 11.029375f, GameManager.isGalaxyS4?sh1p * 7.8f:sh1p * 7.91666f), loadingGreen);

		Menu_BG.setGUIScale();

		// Tips appear only for gameplay levels: numbers 1 to 60, or a name containing Level that
		// is not LevelSelection. This label uses fixed coordinates, not screen percentages.
		if((loadlevel >=1 && loadlevel <= 60) || (loadlevelName.Contains("Level") && !loadlevelName.Contains( "LevelSelection")))
			GUI.Label(new Rect(16, 700, 600, 224), LoadingMessages[msgIndex],messageSkin.label);

		// OnGUI runs for several GUI events per frame, so ticks are tied to elapsed time: at most
		// one per 0.03 s, however often OnGUI is called.
		if (Time.time - startTime >= 0.03f) {
			timer++;
			startTime = Time.time;
		}

		if (timer < 2 && !no1)
		{
			System.GC.Collect();
			no1 = true;
			try {
				AdMobAndroid.createBanner( AdMobAndroidAd.smartBanner, AdMobAdPlacement.bottom );
			}
			catch(System.Exception e){
				Debug.Log("Exception at Loading Script admob" + e);
			}
		}
		// The second square lights after tick 4, and audio stays muted until resetFlags restores
		// it; the later squares light at ticks 41, 61, 81 and 100.
		if (timer > 4) {
			no2 = true;
			AudioListener.volume = 0;
		}
		if (timer > 40 && timer < 60)
			no3 = true;
		if (timer > 60 && timer < 80)
			no4 = true;
		if (timer > 80 && timer < 100)
			no5 = true;
		if (timer >= 100)
			no6 = true;
		// Setting timer to 120 makes this branch run once, because later ticks never equal 110
		// again.
		if (timer == 110) {
			timer = 120;
			try {
				AdMobAndroid.destroyBanner();
			}
			catch(System.Exception e){
				Debug.Log("Exception at Loading Script admob" + e);
			}
			// The coroutine waits before it clears loadlevel and loadlevelName, so both still hold
			// the target for the LoadLevel calls below.
			StartCoroutine(ReleaseLoadResources(0.01f));
			if(loadlevel != -1)
				Application.LoadLevel(loadlevel);
			else if(loadlevelName != string.Empty)
			{
				// Returning to the menu also clears the win/lose check and sets both the current
				// and previous screen to the main menu before the scene loads.
				if(loadlevelName == "Menu")
				{
					GameController.CheckFor_Win_Lose = false;
					GameManager.currentScreen = GameManager.GAME_SCREEN.MAIN_MENU;
					GameManager.previousScreen = GameManager.currentScreen;
				}
				Application.LoadLevel(loadlevelName);
			}
		} 
	}

	/// <summary>
	/// Queues a scene by build index. Only this overload advances the tip index, wrapping after the
	/// last of the 16 messages: 15 becomes 16 and is reset to 0.
	/// </summary>
	public static void LoadLevel(int levelnumber)
	{
		GameManager.setTimeScale(1);
		loading = true;
		loadlevel = levelnumber;
		loadlevelName = string.Empty;
		// Restarting startTime delays the first tick until 0.03 s after this call.
		startTime = Time.time;
		Hit_Box_Script.ResetHitEffect();
		msgIndex++;
		if(msgIndex >= LoadingMessages.Length)
			msgIndex = 0;
		PlayerPrefs.SetInt("msgIndex", msgIndex);
		try {
			if(!Chartboost.hasCachedInterstitial(""))
				Chartboost.cacheInterstitial("");
			Chartboost.showInterstitial("");
		}
		catch(System.Exception e){
			Debug.Log("Exception at Loading Script chartBoost" + e);
		}
		// Replaces the clip array with an empty one of the same length, dropping references to the
		// previous scene's clips.
		MySound.SoundClip = null;
		MySound.SoundClip = new AudioClip[MySound.totalSounds];
	}

	/// <summary>
	/// Queues a scene by name; setting loadlevel to -1 sends OnGUI to the name branch.
	/// </summary>
	public static void LoadLevel(string levelname)
	{
		GameManager.setTimeScale(1);
		loading = true;
		loadlevelName = levelname;
		loadlevel = -1;
		startTime = Time.time;
		Hit_Box_Script.ResetHitEffect();
		try {
			if(!Chartboost.hasCachedInterstitial(""))
				Chartboost.cacheInterstitial("");
			Chartboost.showInterstitial("");
		}
		catch(System.Exception e){
			Debug.Log("Exception at Loading Script chartBoost" + e);
		}
		MySound.SoundClip = null;
		MySound.SoundClip = new AudioClip[MySound.totalSounds];
	}

	/// <summary>
	/// Queues a prefab path instead of a scene; loadlevel and loadlevelName keep their current
	/// values, so the end of the bar loads whatever target they still hold.
	/// </summary>
	public static void LoadObject(string objectName)
	{
		GameManager.setTimeScale(1);
		objectToLaod = objectName;
		loading = true;
		startTime = Time.time;
		try {
			if(!Chartboost.hasCachedInterstitial(""))
				Chartboost.cacheInterstitial("");
			Chartboost.showInterstitial("");
		}
		catch(System.Exception e){
			Debug.Log("Exception at Loading Script chartBoost" + e);
		}
		MySound.SoundClip = null;
		MySound.SoundClip = new AudioClip[MySound.totalSounds];
	}

	/// <summary>
	/// Returns every field to the idle state, restores audio volume and time scale, and removes the
	/// banner.
	/// </summary>
	void resetFlags()
	{
		loading = false;
		no1 = false;
		no2 = false;
		no3 = false;
		no4 = false;
		no5 = false;
		no6 = false;
		timer = 0;
		objectToLaod = string.Empty;
		lodingtransparence = null;
		lodingDotBg = null;
		lodingText = null;
		loadingBlue = null;
		loadingGreen = null;
		transBg = null;
		loadlevelName = string.Empty;
		loadlevel = -1;
		AudioListener.volume = 1;
		GameManager.setTimeScale(1);
		try {
			AdMobAndroid.destroyBanner();
		}
		catch(System.Exception e){
			Debug.Log("Exception at Loading Script admob" + e);
		}
		System.GC.Collect();
	}

	/// <summary>
	/// Waits sec seconds and clears state through resetFlags, then unloads assets that are no
	/// longer referenced, including the textures just nulled.
	/// </summary>
	IEnumerator ReleaseLoadResources(float sec)
	{
		yield return new WaitForSeconds(sec);
		lodingtransparence = null;
		lodingDotBg = null;
		lodingText = null;
		loadingBlue = null;
		loadingGreen = null;
		transBg = null;
		loadlevelName = string.Empty;
		loadlevel = -1;
		loading = false;
		resetFlags();
		Resources.UnloadUnusedAssets();
	}
}
