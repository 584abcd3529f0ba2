/*
 * Runs a spin machine screen with the immediate-mode GUI. A press costs 50 coins from the saved
 * "totalCoins" preference, swaps the machine's static sprites for an animated one and starts
 * TextureChange once a second. On its fifth call TextureChange rolls the prize, sets the machine
 * textures, adds shot or coin rewards to PlayerPrefs and starts WaitForTime, which after 0.75
 * seconds opens the win or lose panel in OnGUI. OnGUI also draws an insufficient-funds panel, an
 * intro popup shown once per load, and a next button that leaves by destroying the parent object;
 * activeSpinBtn gates the spin and next buttons while any panel is open.
 */
using UnityEngine;
using System.Collections;

public class Gacha_SpinMaster : MonoBehaviour
{
    public static float Rotatiovalue = 5f;
    public bool Spinning_Stop_or_not;
    public bool spinning;
    public GUIStyle SpinBtn;
    public GUIStyle TextStyle, TextStyle1, CoinStyle, NextLevel;
    private GUIStyle style_BackBtn = null, style_VaultBtn = null;
    private GUIStyle OkBtnStyle;

    /// <summary>
    /// Static, so the second count is shared by every instance; it is reset to 0 at each spin start
    /// and compared with exactly 5 in TextureChange.
    /// </summary>
    public static float time;
    public int Totalcoins;
    public int CubeNum;
    public int SphereNum;
    public int CoinNum;
    /// <summary>
    /// Found by the "Player" tag in Awake; a null result makes the next button switch to the vault
    /// screen instead of advancing the level.
    /// </summary>
    private GameObject mainCube;
    /// <summary>
    /// Set when a spin is refused; while true, OnGUI draws the insufficient-funds panel and keeps
    /// the spin button inactive.
    /// </summary>
    private bool insufficent;
    /// <summary>
    /// The insufficient-funds and result panels share these two fields for their background and
    /// panel image; both are loaded lazily and set to null when a panel closes, so
    /// Resources.UnloadUnusedAssets can free them.
    /// </summary>
    public Texture purchaseTexture1, purchaseTexture = null;
    int count = 0;
    public float TempX, TempY;
    /// <summary>
    /// Starts true in Awake; together with a non-null Popup_SpinAWin it keeps the intro popup drawn
    /// until its OK button clears both.
    /// </summary>
    bool isPopupVisible;
    public Texture2D Popup_SpinAWin;
    public Texture2D TransParentBG;
    public Texture2D cubeTexture;
    public GUIStyle Popup_SpinAWin_OkBtnStyle;

    void Awake()
    {
	 	// Widens the two background planes on screens at least 700 pixels wide.
	 	if(Screen.width >=700)
		{
		    GameObject.Find("Gacha_lane_bg").transform.localScale = new Vector3(5.982024f, 0.97f, 9.042568f);
            GameObject.Find("gacha_colorBg").transform.localScale = new Vector3(3.8218f, 1.099f, 6.320158f);
		}

        purchaseTexture = null;
        Spinning_Stop_or_not = false;
        // Shows the machine's static left, right and mouth sprites and hides the animated one; a
        // spin press reverses this and TextureChange restores it.
        GameObject.Find("spin_left").renderer.enabled = true;
        GameObject.Find("spin_right").renderer.enabled = true;
        GameObject.Find("spin_mouth").renderer.enabled = true;
        GameObject.Find("spin_right_Sprite").renderer.enabled = false;
        
        if(GameObject.Find("BG_Plane1")!=null)
        {
           if(GameObject.Find("BG_Plane1").renderer.material==null)
            { 
            }
            if(GameObject.Find("BG_Plane1").renderer.enabled==false)
            { 
            }
            if(GameObject.Find("BG_Plane1").renderer.material.mainTexture==null)
            { 
            }
            if(GameObject.Find("BG_Plane1").renderer.materials[0]==null)
            { 
            } 
        }
        else
        {
        }
        
        mainCube = GameObject.FindGameObjectWithTag("Player");
        
        isPopupVisible = true;
    }

    /// <summary>
    /// Name of the last prize: TextureChange sets it, its switch maps it to a PlayerPrefs reward,
    /// coin names also form the texture path, and "Lose" selects the lose panel image.
    /// </summary>
    public string gacha_output = string.Empty;
    /// <summary>
    /// Gates the spin and next buttons; it is cleared when a spin starts and while the
    /// insufficient-funds panel or intro popup is drawn, and set again by the result OK, the panel
    /// back button and the intro OK.
    /// </summary>
    private bool activeSpinBtn = true;
    // Use this for initialization
    void Start()
    {
	        // One percent of the screen size, so GUI rects are written in percent: on a
	        // 1080-pixel-wide screen sw1p is 10.8 and the spin button's left edge is 10.8 × 33.3 ≈
	        // 359.6.
	        sw1p = Screen.width / 100f;
                sh1p = Screen.height / 100f;
        spinAgain = false;
    }
	 
	    public float sw1p ;
        public float sh1p ;

    void OnGUI()
    {
        GUI.enabled = !GameController.isChestPopupEnable;

        // The button is drawn every frame; a click counts only while activeSpinBtn is set and no
        // level is loading.
        if (GUI.Button(new Rect(sw1p * 33.3f, sh1p * 68.22f, sw1p * 32.78f, sh1p * 11), string.Empty, SpinBtn) && activeSpinBtn && !Loading_Script.loading)
        {
            // The check and the charge both read "totalCoins" from PlayerPrefs, not PlayerScore;
            // e.g. 120 saved coins pass the check and leave 70 in both PlayerScore.totalCoins and
            // the preference.
            if (!spinning && PlayerPrefs.GetInt("totalCoins") >= 50)
            {
                // spinAgain separates the first spin on this screen from later ones, so each logs
                // a different analytics event.
                if (!spinAgain)
                {
                    spinAgain = true;
                    FlurryAndroid.logEvent(FlurryEvents.events[14], false);
                }
                else
                {
                    FlurryAndroid.logEvent(FlurryEvents.events[16], false);
                }
                GameObject.Find("spin_left").renderer.enabled = false;
                GameObject.Find("spin_right").renderer.enabled = false;
                GameObject.Find("spin_mouth").renderer.enabled = false;
                GameObject.Find("spin_right_Sprite").renderer.enabled = true;
                spinning = true;
                // Keeps the spin and next buttons locked until the result panel's OK button is
                // pressed.
                activeSpinBtn = false;
                PlayerScore.totalCoins = PlayerPrefs.GetInt("totalCoins") - 50;
                PlayerPrefs.SetInt("totalCoins", PlayerScore.totalCoins);

                time = 0;
                MySound.playSound(MySound.SOUND_CLIP.SPIN_MACHINE, transform.audio);
                // time was reset to 0 above, and the first call runs at once, so the roll happens
                // on the fifth call, about four seconds after this press.
                InvokeRepeating("TextureChange", 0f, 1f);
            }
            else
            {
                if (spinAgain == true)
                {
                    FlurryAndroid.logEvent(FlurryEvents.events[18], false);
                }
                else
                {
                    FlurryAndroid.logEvent(FlurryEvents.events[17], false);
                }
                // Reached with a running spin or fewer than 50 coins; the panel drawn below then
                // takes over input.
                insufficent = true;
            }
        }

        // Also taken by the back key. The key is cleared here when the spin button is active and no
        // load runs, and dropped while a spin runs; otherwise the low-funds, result or intro panel
        // below consumes it in the same frame.
        if (GUI.Button(new Rect(sw1p * 37.21f, sh1p * 80.22f, sw1p * 25.78f, sh1p * 8.6f), string.Empty, NextLevel) || GameManager.isBackKeyPressed)
        {
            if (activeSpinBtn && !Loading_Script.loading)
            {
                GameManager.isBackKeyPressed = false;
                MySound.playSound(MySound.SOUND_CLIP.BUTTON, GameObject.Find("GameManager").transform.audio);
                if (!spinning)
                {
                    if (mainCube == null)
                    {
                        GameManager.currentScreen = GameManager.GAME_SCREEN.VAULT;
                    }
                    else if (mainCube != null)
                    {
                        // From the GACHAPON screen the next button moves to the next scene index,
                        // or releases the game manager's resources and loads "Menu" when the
                        // current index is not below totalNumberOfLevels.
                        if (GameManager.currentScreen == GameManager.GAME_SCREEN.GACHAPON)
                        {
                            if (Application.loadedLevel < GameManager.totalNumberOfLevels)
                                Loading_Script.LoadLevel(Application.loadedLevel + 1);
                            else
                            {
                                GameObject.Find("GameManager").GetComponent<GameManager>().ReleaseAllResources();
                                Loading_Script.LoadLevel("Menu");
                            }
                        }
                        // Checked after the branch above, so coming from the pause screen always
                        // sets the current screen back to IN_GAME_PAUSE.
                        if (GameManager.previousScreen == GameManager.GAME_SCREEN.IN_GAME_PAUSE)
                        {
                            GameManager.currentScreen = GameManager.GAME_SCREEN.IN_GAME_PAUSE;
                        }
                    }
                    // Destroying the parent removes this machine with its sprites; the navigation
                    // above only changes screen state or calls Loading_Script.
                    Destroy(transform.parent.gameObject);
                }
            }
            else if (spinning)
                GameManager.isBackKeyPressed = false;
        }

        if (insufficent)
        {
            // Reapplied on every GUI pass while the panel shows, which keeps the spin and next
            // buttons inactive.
            activeSpinBtn = false;
            // The styles and textures are loaded once and cached in fields; closing the panel sets
            // them back to null, so the next opening loads them again.
            if (style_BackBtn == null)
            {
                style_BackBtn = new GUIStyle();
                style_BackBtn.active.background = Resources.Load("NewGraphics/backnormal") as Texture2D;
                style_BackBtn.normal.background = Resources.Load("NewGraphics/backSmall") as Texture2D;
            }
            if (style_VaultBtn == null)
            {
                style_VaultBtn = new GUIStyle();
                style_VaultBtn.active.background = Resources.Load("NewGraphics/valutNormal") as Texture2D;
                style_VaultBtn.normal.background = Resources.Load("NewGraphics/valutSmall") as Texture2D;
            }
            if (purchaseTexture == null)
            {
                purchaseTexture1 = Resources.Load("Settings_Screen/onsplash1024") as Texture2D;
                purchaseTexture = Resources.Load("NewGraphics/InSufficientFunds_0914_AE_v03_01") as Texture2D;
            }
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), purchaseTexture1);
            GUI.DrawTexture(ScaleRect.scaledRect(sw1p * 5f, sh1p * 30f, sw1p * 88.20f, sh1p * 27.35f), purchaseTexture);
            if (GUI.Button(ScaleRect.scaledRect(sw1p * 52f, sh1p * 51.5f, sw1p * 27.8f, sh1p * 8.5f), string.Empty, style_VaultBtn) && !Loading_Script.loading)
            {
                MySound.playSound(MySound.SOUND_CLIP.BUTTON, transform.audio);
                purchaseTexture1 = null;
                purchaseTexture = null;
                insufficent = false;
                style_VaultBtn.normal.background = null;
                style_VaultBtn.active.background = null;
                style_VaultBtn = null;
                // From the GACHAPON screen the vault button records that screen as previous,
                // switches to IN_GAME_PAUSE and sets the pause flag; from any other screen it
                // restores the previous screen.
                if (GameManager.currentScreen == GameManager.GAME_SCREEN.GACHAPON)
                {
                    GameManager.previousScreen = GameManager.currentScreen;
                    GameManager.currentScreen = GameManager.GAME_SCREEN.IN_GAME_PAUSE;
                    GameController.isGamePause = true;
                }
                else
                {
                    GameManager.currentScreen = GameManager.previousScreen;
                }
                // Runs after the texture and style references are cleared, so this component no
                // longer holds those assets.
                Resources.UnloadUnusedAssets();
                Destroy(transform.parent.gameObject);

            }
            // The back button closes only this panel and lets the player spin again; the machine
            // stays on screen. It also takes the back key, which the next button above leaves set
            // while activeSpinBtn is false.
            if (GUI.Button(ScaleRect.scaledRect(sw1p * 21f, sh1p * 51.5f, sw1p * 27.8f, sh1p * 8.5f), string.Empty, style_BackBtn) || GameManager.isBackKeyPressed)
            {
                if (!Loading_Script.loading)
                {
                    GameManager.isBackKeyPressed = false;
                    MySound.playSound(MySound.SOUND_CLIP.BUTTON, GameObject.Find("GameManager").transform.audio);
                    purchaseTexture1 = null;
                    purchaseTexture = null;
                    insufficent = false;
                    activeSpinBtn = true;
                    style_BackBtn.normal.background = null;
                    style_BackBtn.active.background = null;
                    style_BackBtn = null;
                    Resources.UnloadUnusedAssets();
                }
            }
        }

        if (Spinning_Stop_or_not)
        {

            // OkBtnStyle is null only for this instance's first result; building it also clears
            // both panel textures so they are reloaded below by the same rule.
            if (OkBtnStyle == null)
            {
                OkBtnStyle = new GUIStyle();
                OkBtnStyle.active.background = Resources.Load("CubeSelect_Ingame/small_ok_BTN") as Texture2D;
                OkBtnStyle.normal.background = Resources.Load("CubeSelect_Ingame/ok_BTN") as Texture2D;
                purchaseTexture1 = null;
                purchaseTexture = null;
            }
            if (purchaseTexture1 == null)
            {
                purchaseTexture1 = Resources.Load("Settings_Screen/onsplash1024") as Texture2D;
            }
            if (purchaseTexture == null)
            {
                // Chooses the image from gacha_output the same way WaitForTime does.
                if(gacha_output == "Lose")
                    purchaseTexture = Resources.Load("Gacha_Lose") as Texture2D;
                else
                    purchaseTexture = Resources.Load("Gacha_Win") as Texture2D;
            }
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), purchaseTexture1);
            if (purchaseTexture != null)
            {
                GUI.DrawTexture(new Rect(sw1p * 8.80f, sh1p * 24f, sw1p * 82.34375f, sh1p * 38.41f), purchaseTexture);
            }

            // Also consumes the back key; OK hides the panel and frees the spin and next buttons,
            // while gacha_output keeps its value until the next roll.
            if (GUI.Button(new Rect(sw1p * 38f, sh1p * 55.2f, sw1p * 24.5f, sh1p * 11.3f), string.Empty, OkBtnStyle) || GameManager.isBackKeyPressed)
            {
                if(!Loading_Script.loading)
                {
                    GameManager.isBackKeyPressed = false;
                    MySound.playSound(MySound.SOUND_CLIP.BUTTON, GameObject.Find("GameManager").transform.audio);
                    purchaseTexture1 = null;
                    purchaseTexture = null;
                    activeSpinBtn = true;
                    FlurryAndroid.logEvent(FlurryEvents.events[15], false);
                    MySound.playSound(MySound.SOUND_CLIP.BUTTON, transform.audio);
                    Spinning_Stop_or_not = false;
                }
            }
        }

        // Shown once per load: the first OK nulls Popup_SpinAWin, which keeps this condition false
        // afterwards.
        if (isPopupVisible && Popup_SpinAWin != null)
        {
            // Coordinates below use a 640 by 960 layout centred on (320, 480); e.g. a 500-wide
            // popup has its left edge at 320 − 250 = 70 and the cube icon at 108.98.
            Menu_BG.setGUIScale();
            GUI.DrawTexture(new Rect(0, 0, 640, 960), TransParentBG);
            activeSpinBtn = false;
            if (cubeTexture == null)
            {
                // The icon is chosen by the saved "CurrentCubeID", e.g. ID 3 loads
                // "StageEndResources/cannon_icon_3".
                cubeTexture = Resources.Load("StageEndResources/cannon_icon_" + PlayerPrefs.GetInt("CurrentCubeID")) as Texture2D;
            }
            GUI.DrawTexture(new Rect(320 - Popup_SpinAWin.width / 2, 480 - Popup_SpinAWin.height / 2, Popup_SpinAWin.width, Popup_SpinAWin.height), Popup_SpinAWin);
            GUI.DrawTexture(new Rect(320 - Popup_SpinAWin.width / 2 + 38.98f, 480 - Popup_SpinAWin.height / 2 + 158.92f, cubeTexture.width, cubeTexture.height), cubeTexture);
            // The OK button sits at fixed offsets from the popup's top-left corner and also takes
            // the back key.
            if (GUI.Button(new Rect(320 - Popup_SpinAWin.width / 2 + 244, 480 - Popup_SpinAWin.height / 2 + 352, 140, 134), string.Empty, Popup_SpinAWin_OkBtnStyle) || GameManager.isBackKeyPressed)
            {
                GameManager.isBackKeyPressed = false;
                MySound.playSound(MySound.SOUND_CLIP.BUTTON, transform.audio);
                // Clearing these references, including the assigned popup textures, lets
                // UnloadUnusedAssets release them.
                TransParentBG = null;
                cubeTexture = null;
                Popup_SpinAWin = null;
                Popup_SpinAWin_OkBtnStyle.normal.background = null;
                Popup_SpinAWin_OkBtnStyle.active.background = null;
                Resources.UnloadUnusedAssets();
                isPopupVisible = false;
                activeSpinBtn = true;
            }
            

        }
    }
    private bool spinAgain;
    public Texture textureGachaTitle, textureGachaWalls;
    public Texture2D[] cubeTextures = new Texture2D[5];


    /// <summary>
    /// Called once a second by InvokeRepeating from the spin button; only the call where time
    /// reaches exactly 5 does any work, and that call cancels the repeat, so time stops at 5.
    /// </summary>
    void TextureChange()
    {
        time++;

        if (time == 5f)
        {
            // Integer Random.Range excludes its upper bound, so each roll is 1 to 99: 1–35 gives a
            // shot prize (35/99), 36–70 coins (35/99) and 71–99 a loss (29/99).
            int outcomeRoll = Random.Range(1, 100);
            if (outcomeRoll <= 35)
            {
                GameObject.Find("spin_mouth").transform.localScale = new Vector3(0.27321f, 0.2185f, 0.3986148f);
                // Within the shot branch, 1–46 loses (46/99), 47–56 is double heat-seek, 57–67
                // explosive, 68–82 rapid fire, 83–94 heat-seeker and 95–99 nuclear (5/99); the
                // side sprites keep the exclamation texture unless the roll loses.
                int shotRoll = Random.Range(1, 100);
                GameObject.Find("spin_left").renderer.material.mainTexture = Resources.Load("spin_Excla") as Texture2D; 
                GameObject.Find("spin_right").renderer.material.mainTexture = Resources.Load("spin_Excla") as Texture2D;
                if (shotRoll <= 46)
                {

                    gacha_output = "Lose";
                    GameObject.Find("spin_mouth").transform.localScale = new Vector3(0.27321f, 0.2185f, 0.3986148f);
                    GameObject.Find("spin_mouth").renderer.material.mainTexture = Resources.Load("spin_Cross") as Texture2D;
                    GameObject.Find("spin_left").renderer.material.mainTexture = Resources.Load("spin_Cross") as Texture2D;
                    GameObject.Find("spin_right").renderer.material.mainTexture = Resources.Load("spin_Cross") as Texture2D;


                }
                else if (shotRoll >= 47 && shotRoll <= 56)
                {
                    gacha_output = "DoubleHeatSeekShots";
                    GameObject.Find("spin_mouth").renderer.material.mainTexture = Resources.Load("Choose_ball_screen/DoubleHeatSeekShots") as Texture2D;
                }
                else if (shotRoll >= 57 && shotRoll <= 67)
                {
                    gacha_output = "Explosion";
                    GameObject.Find("spin_mouth").renderer.material.mainTexture = Resources.Load("Choose_ball_screen/ExplosiveShots") as Texture2D;
                }
                else if (shotRoll >= 68 && shotRoll <= 82)
                {
                    gacha_output = "Rapid";
                    GameObject.Find("spin_mouth").renderer.material.mainTexture = Resources.Load("Choose_ball_screen/RapidFireShots") as Texture2D;
                }
                else if (shotRoll >= 83 && shotRoll <= 94)
                {
                    gacha_output = "HeatSeeker";
                    GameObject.Find("spin_mouth").renderer.material.mainTexture = Resources.Load("Choose_ball_screen/HeatSeekingShots") as Texture2D;

                }
                else
                {
                        gacha_output = "Nuclear";
                        GameObject.Find("spin_mouth").renderer.material.mainTexture = Resources.Load("Choose_ball_screen/NuclearShots") as Texture2D;
				}

            }
            else if (outcomeRoll >= 36 && outcomeRoll <= 70)
            {

                // 1–85 gives 50 coins (85/99), 86–95 gives 100 (10/99) and 96–99 gives 200 (4/99).
                int coinRoll = Random.Range(1, 100);
                if (coinRoll <= 85)
                {
                    gacha_output = "50coins";
                    GameObject.Find("spin_mouth").renderer.material.mainTexture = Resources.Load("Texture/Gacha_Coins/" + gacha_output) as Texture2D;
                    GameObject.Find("spin_mouth").transform.localScale = new Vector3(0.517321f, 0.35185f, 0.36021f);
                }
                else if (coinRoll >= 86 && coinRoll <= 95)
                {
                    gacha_output = "100coins";
                    GameObject.Find("spin_mouth").renderer.material.mainTexture = Resources.Load("Texture/Gacha_Coins/" + gacha_output) as Texture2D;
                    GameObject.Find("spin_mouth").transform.localScale = new Vector3(0.517321f, 0.35185f, 0.36021f);
                }
                else if (coinRoll >= 96 && coinRoll <= 100)
                {
                    gacha_output = "200coins";
                    GameObject.Find("spin_mouth").renderer.material.mainTexture = Resources.Load("Texture/Gacha_Coins/" + gacha_output) as Texture2D;
                    GameObject.Find("spin_mouth").transform.localScale = new Vector3(0.517321f, 0.35185f, 0.36021f);
                }
                else
                {
                    gacha_output = "Lose";
                    GameObject.Find("spin_left").renderer.material.mainTexture = Resources.Load("spin_Cross") as Texture2D;
                    GameObject.Find("spin_right").renderer.material.mainTexture = Resources.Load("spin_Cross") as Texture2D;
                    GameObject.Find("spin_mouth").renderer.material.mainTexture = Resources.Load("spin_Cross") as Texture2D;
                    GameObject.Find("spin_mouth").transform.localScale = new Vector3(0.27321f, 0.2185f, 0.3986148f);
                }
                // Set after the inner branches, so the side sprites show the coin texture
                // whichever coin branch ran.
                GameObject.Find("spin_left").renderer.material.mainTexture = Resources.Load("Texture/gold_cube_coin") as Texture2D;
                GameObject.Find("spin_right").renderer.material.mainTexture = Resources.Load("Texture/gold_cube_coin") as Texture2D;

            }
            else
            {
                gacha_output = "Lose";
                GameObject.Find("spin_left").renderer.material.mainTexture = Resources.Load("spin_Cross") as Texture2D;
                GameObject.Find("spin_right").renderer.material.mainTexture = Resources.Load("spin_Cross") as Texture2D;
                GameObject.Find("spin_mouth").renderer.material.mainTexture = Resources.Load("spin_Cross") as Texture2D;
                GameObject.Find("spin_mouth").transform.localScale = new Vector3(0.27321f, 0.2185f, 0.3986148f);
            }

            // Rewards are written straight to PlayerPrefs: each shot prize adds 3 to its own key
            // and coin prizes add to "totalCoins", e.g. 70 saved coins plus "100coins" gives 170.
            // PlayerScore.totalCoins is not changed here, and "Lose" adds nothing.
            switch (gacha_output)
            {
                case "DoubleHeatSeekShots":
                    PlayerPrefs.SetInt("DoubleHeatSeekShots", PlayerPrefs.GetInt("DoubleHeatSeekShots") + 3);
                    break;

                case "Explosion":
                    PlayerPrefs.SetInt("ExplosiveShots", PlayerPrefs.GetInt("ExplosiveShots") + 3);
                    break;

                case "Rapid":
                    PlayerPrefs.SetInt("RapidFireShots", PlayerPrefs.GetInt("RapidFireShots")+3);
                    break;

                case "Rapid2shots":
                    PlayerPrefs.SetInt("RapidFireShots2", PlayerPrefs.GetInt("RapidFireShots2") + 3);
                    break;

                case "HeatSeeker":
                    PlayerPrefs.SetInt("HeatSeekingShots", PlayerPrefs.GetInt("HeatSeekingShots") + 3);
                    break;

                case "HeatSeeker2shots":
                    PlayerPrefs.SetInt("DoubleHeatSeekShots", PlayerPrefs.GetInt("DoubleHeatSeekShots") + 3);
                    break;

                case "Nuclear":
                    PlayerPrefs.SetInt("NuclearShots", PlayerPrefs.GetInt("NuclearShots") + 3);
                    break;
                    
                case "50coins":
                    PlayerPrefs.SetInt("totalCoins", PlayerPrefs.GetInt("totalCoins") + 50); 
                    break;

                case "100coins":
                    PlayerPrefs.SetInt("totalCoins", PlayerPrefs.GetInt("totalCoins") + 100); 
                    break;

                case "200coins":
                    PlayerPrefs.SetInt("totalCoins", PlayerPrefs.GetInt("totalCoins") + 200); 
                    break;

                case "Lose":
                    break;
            }

            // Brings back the static sprites in place of the animated one so the textures chosen
            // above are visible.
            GameObject.Find("spin_left").renderer.enabled = true;
            GameObject.Find("spin_right").renderer.enabled = true;
            GameObject.Find("spin_mouth").renderer.enabled = true;
            GameObject.Find("spin_right_Sprite").renderer.enabled = false;
            // Stopping the repeat here keeps time at 5, so no second roll happens.
            CancelInvoke("TextureChange");
            StartCoroutine(WaitForTime(0.75f));
        }
    }
   

    /// <summary>
    /// Plays the finish sound, waits delay seconds (0.75 here), then opens the result panel and ends
    /// the spin.
    /// </summary>
    IEnumerator WaitForTime(float delay)
    {
        MySound.playSound(MySound.SOUND_CLIP.SPIN_MACHINE_DONE, transform.audio);
        yield return new WaitForSeconds(delay);

        // Only after the delay does spinning clear and the result panel appear in OnGUI;
        // activeSpinBtn stays false until that panel's OK.
        Spinning_Stop_or_not = true;
        spinning = false;

        // The panel image is picked here; OnGUI reloads it by the same rule whenever it has been
        // cleared.
        if (gacha_output == "Lose")
            purchaseTexture = Resources.Load("Gacha_Lose") as Texture2D;
        else
        {
            purchaseTexture = Resources.Load("Gacha_Win") as Texture2D;
            MySound.playSound(MySound.SOUND_CLIP.SPIN_MACHINE_WON, transform.audio);
        }
    }
}
