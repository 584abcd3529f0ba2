/*
 * Draws the level results screen with Unity's immediate-mode GUI. It appears once GameController
 * reports game_lose, this object's animation has stopped, and no loading or chest popup is active.
 * OnEnable resets the counters and the shared star index, picks textures by level band, and
 * decides whether a one-time ball-unlock popup comes first. OnGUI then shows either that popup or
 * the results, with reset, levels and next-or-home buttons. ScoreView runs the sequence: the title
 * grows, the won stars pop in one after another through the static StarAnimation.starIndex, coin
 * counters tick up while a looping coin sound plays, and then the totals appear with sparkles. On
 * levels 12, 24, 36, 48 and 60 the last sparkle hands control to the stage-end popup screen.
 */
using UnityEngine;

public class TryGUI : MonoBehaviour
{
    public Texture2D titName;

    /// <summary>
    /// Created lazily by showBallUnlockPopup and set back to null when its OK button is pressed.
    /// </summary>
    private StarButtonAnimation starButton;
    public Texture2D ball_bonus;
    /// <summary>
    /// Seven animators rebuilt in OnEnable; ScoreView drives entries 0 to 2 as the earned stars and
    /// entries 4 to 6 as the sparkles beside the three total lines.
    /// </summary>
    public StarAnimation[] stars;
    /// <summary>
    /// Set in OnEnable from the ballUsedCount_ preference; while true, OnGUI draws only the unlock
    /// popup instead of the results.
    /// </summary>
    public bool isShowBallUnlock = false;

    public GUIStyle reload;
    public GUIStyle coins_earnStyle;
    public GUIStyle menu;
    public GUIStyle playnext;
    /// <summary>
    /// One percent of screen width and height, computed in Start; the button rectangles in OnGUI
    /// are multiples of these, so a button at sw1p * 32 starts 32 percent of the way across the
    /// screen.
    /// </summary>
    public float sw1p;
    public float sh1p;
    public float sw;
    public float sh;
    public GUIStyle labelStyle;
    private GUIStyle style_HomeBtn;
    public Texture2D texture;
    public Texture2D ballunlock;
    private GUIStyle OkStyle;
    public Texture2D ballTex;
    public Texture2D ScoreBg;
    public Texture2D tex_Cubes;
    public Texture2D tex_MultiPly;
    public Texture2D EqualTo;
    public float TempX, Tempy, TempW, TempH, xx;
    /// <summary>
    /// Animated coin counters, one per cube kind; they start at 1 and climb by getCoinCounter steps
    /// toward the coin values computed in ScoreView.
    /// </summary>
    public int kingcount;
    public int Queencount;
    public int Blackcount;
    public int  Whitecount;
	
	/// <summary>
	/// Scale of the title texture, grown from 0 to 1 in ScoreView; the score background and stars
	/// are drawn only once it reaches 1.
	/// </summary>
	private float TitleScale = 0f;

    /// <summary>
    /// Its AudioSource plays the counting and total sounds, and its loop flag also decides whether
    /// the coin counters may advance.
    /// </summary>
    public Transform coinAudioSource;
    public Texture2D blackTexture;
    /// <summary>
    /// Time of the last counter step, compared against Time.time in ScoreView.
    /// </summary>
    public float startTime;

    /// <summary>
    /// Set on a stage-final level once the last sparkle finishes; until then the Play Next and Home
    /// buttons on those levels ignore clicks.
    /// </summary>
    private bool showStageEndpopup;

    private void Start()
    {
        kingcount = 1;
        Queencount = 1;
        Blackcount = 1;
        Whitecount = 1; 
        // Screen size is read only here, so the button layout keeps the size the screen had when
        // Start ran.
        sw1p = Screen.width / 100f;
        sh1p = Screen.height / 100f;

        sw = Screen.width / 100f;
        sh = Screen.height / 100f;
        // A 320-pixel-wide screen swaps in a different font for coins_earnStyle; other widths keep
        // the font already set on the style.
        if (Screen.width == 320)
        {
            coins_earnStyle.font = Resources.Load("Fonts/AFGEAAB_ 16") as Font;
        }

        // FindGameObjectWithTag returns null when no object has the tag, so the scene must contain
        // a CoinCamera-tagged object or this line throws.
        GameObject.FindGameObjectWithTag("CoinCamera").camera.enabled = false;
        // Clearing the background first makes the null check below pass every time, so the reload
        // textures are loaded on each Start.
        reload.normal.background = null;
        if (reload.normal.background == null)
        {
            reload.normal.background = Resources.Load("Settings_Screen/Reply_normal") as Texture2D;
            reload.active.background = Resources.Load("Settings_Screen/Reply_active") as Texture2D;
        }

        if (playnext.normal.background == null)
        {
            playnext.normal.background = Resources.Load("Get_balls/next_BTN") as Texture2D;
            playnext.active.background = Resources.Load("Get_balls/next_BTN_small") as Texture2D;
        }

        // Level bands pick the background: levels up to 12 use ScoreBg_1, 13 to 24 use ScoreBg_2,
        // and so on up to 60. For level 30 the third test matches and ScoreBg_3 is loaded; above
        // 60 no branch matches and ScoreBg stays null.
        if (ScoreBg == null)
        {
            if (Application.loadedLevel <= 12)
            {
                ScoreBg = Resources.Load("Menu/ScoreBg_1") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 24)
            {
                ScoreBg = Resources.Load("Menu/ScoreBg_2") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 36)
            {
                ScoreBg = Resources.Load("Menu/ScoreBg_3") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 48)
            {
                ScoreBg = Resources.Load("Menu/ScoreBg_4") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 60)
            {
                ScoreBg = Resources.Load("Menu/ScoreBg_5") as Texture2D;
            }
        }
    }

    /// <summary>
    /// Runs on each enable, before the next OnGUI, so every showing of the results restarts the
    /// counters, the star sequence and the popup check.
    /// </summary>
    void OnEnable()
    {
        kingcount = 1;
        Queencount = 1;
        Blackcount = 1;
        Whitecount = 1;
        // starIndex is static and shared by all StarAnimation instances, so it is reset to 1 here,
        // letting star 1 grow first again.
        StarAnimation.starIndex = 1;

        if (ScoreBg == null)
        {
            if (Application.loadedLevel <= 12)
            {
                ScoreBg = Resources.Load("Menu/ScoreBg_1") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 24)
            {
                ScoreBg = Resources.Load("Menu/ScoreBg_2") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 36)
            {
                ScoreBg = Resources.Load("Menu/ScoreBg_3") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 48)
            {
                ScoreBg = Resources.Load("Menu/ScoreBg_4") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 60)
            {
                ScoreBg = Resources.Load("Menu/ScoreBg_5") as Texture2D;
            }
        }

        // Uses the same level banding as ScoreBg, for the strip of four cube icons drawn in the
        // breakdown.
        if (tex_Cubes == null)
        {
            if (Application.loadedLevel <= 12)
            {
                tex_Cubes = Resources.Load("Menu/Cubes_1") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 24)
            {
                tex_Cubes = Resources.Load("Menu/Cubes_2") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 36)
            {
                tex_Cubes = Resources.Load("Menu/Cubes_3") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 48)
            {
                tex_Cubes = Resources.Load("Menu/Cubes_4") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 60)
            {
                tex_Cubes = Resources.Load("Menu/Cubes_5") as Texture2D;
            }
        }

        if (tex_MultiPly == null)
        {
            tex_MultiPly = Resources.Load("Menu/multyply") as Texture2D;
        }

        if (EqualTo == null)
        {
            EqualTo = Resources.Load("Menu/equal") as Texture2D;
        }

        // Fresh instances on each enable clear every animator's frame index, scale and cached star
        // texture.
        stars = new StarAnimation[7];
        for (int i = 0; i < 7; i++)
        {
            stars[i] = new StarAnimation();
        }

        if (blackTexture == null)
        {
            blackTexture = Resources.Load("Tutorial/trans_bg") as Texture2D;
        }

        // The preference works as a one-shot flag: a value of 1 shows the unlock popup and is
        // rewritten to 2 at once, so the next enable on this level skips it. Any other value,
        // including a missing key (which GetInt reads as 0), means no popup.
        if (PlayerPrefs.GetInt("ballUsedCount_" + Application.loadedLevel) == 1)
        {
            isShowBallUnlock = true;
            PlayerPrefs.SetInt("ballUsedCount_" + Application.loadedLevel, 2);
        }
        else
        {
            isShowBallUnlock = false;
        }
    }

    void OnGUI()
    {
        // Controls drawn while a chest popup is up are inactive; GUI.enabled keeps this value for
        // the rest of this call.
        GUI.enabled = !GameController.isChestPopupEnable;
       
        // Once ScoreView has switched to the stage-end popup screen, this component draws nothing.
        if (GameManager.currentScreen == GameManager.GAME_SCREEN.STAGE_END_POP_UP_SCREEN)
        {
            return;
        }
        // OnGUI runs several times per frame for layout and repaint events, so everything inside
        // this block, including the per-call animation steps in ScoreView, runs that often.
        if (GameController.game_lose == true && !transform.animation.isPlaying && !GameController.isChestPopupEnable
            && !Loading_Script.loading)
        {
            // Cleared on each pass while the results are showing.
            GameController.CheckFor_Win_Lose = false;
            if (isShowBallUnlock)
            {
                showBallUnlockPopup();
            }
            else
            {
                if (blackTexture == null)
                {
                    blackTexture = Resources.Load("Tutorial/trans_bg") as Texture2D;
                }
                GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), blackTexture);
                if (style_HomeBtn == null)
                {
                    style_HomeBtn = new GUIStyle();
                    style_HomeBtn.normal.background = Resources.Load("Texture/HOME_1") as Texture2D;
                    style_HomeBtn.active.background = Resources.Load("Texture/HOME_2") as Texture2D;
                }

                //Reset Button
                if (GameManager.isGalaxyS4)
                {
                    // The Galaxy S4 branch uses a wider rectangle that starts off the left edge;
                    // otherwise both branches do the same work.
                    if (GUI.Button(new Rect(sw1p * -2.75f, sh1p * 88.08f, sw1p * 27.093f, sh1p * 15f), "", reload)) //Reset Button
                    {
                        // Writes -1 under a key equal to the level name, then reloads the same
                        // level index.
                        PlayerPrefs.SetInt("" + Application.loadedLevelName, -1);

                        MySound.playSound(MySound.SOUND_CLIP.BUTTON_PRESS, GameObject.Find("GameManager").transform.audio);

                        GameManager.currentScreen = GameManager.GAME_SCREEN.LOADING_LEVEL;
                        // Assigned after currentScreen, so both end up as LOADING_LEVEL.
                        GameManager.previousScreen = GameManager.currentScreen;
                        coinAudioSource.audio.Stop();
                        Loading_Script.LoadLevel(Application.loadedLevel);
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(sw1p * -1f, sh1p * 88.08f, sw1p * 23.593f, sh1p * 15f), "", reload)) //Reset Button
                    {
                        PlayerPrefs.SetInt("" + Application.loadedLevelName, -1);

                        MySound.playSound(MySound.SOUND_CLIP.BUTTON_PRESS, GameObject.Find("GameManager").transform.audio);

                        GameManager.currentScreen = GameManager.GAME_SCREEN.LOADING_LEVEL;
                        GameManager.previousScreen = GameManager.currentScreen;
                        coinAudioSource.audio.Stop();
                        Loading_Script.LoadLevel(Application.loadedLevel);
                    }
                }
                // Loads the LevelSelection scene and records the main menu as the previous screen;
                // unlike Play Next and Home, this button is not held back on stage-final levels.
                if (GUI.Button(new Rect(sw1p * 32f, sh1p * 89f, sw1p * 37.13f, sh1p * 9.2f), "", menu))    //LEVELS Button
                {
                    MySound.playSound(MySound.SOUND_CLIP.BUTTON_PRESS, GameObject.Find("GameManager").transform.audio);

                    GameManager.previousScreen = GameManager.GAME_SCREEN.MAIN_MENU;
                    GameManager.currentScreen = GameManager.GAME_SCREEN.LEVEL_SELECTION;
                    coinAudioSource.audio.Stop();
                    Loading_Script.LoadLevel("LevelSelection");
                }

                // On levels 12, 24, 36, 48 and 60 this stays false until showStageEndpopup is set,
                // so Play Next and Home are drawn but ignore clicks; on every other level it is
                // true at once.
                bool isStageEndPopupCompleted = false;
                switch (Application.loadedLevel)
                {
                    case 12:
                    case 24:
                    case 36:
                    case 48:
                    case 60:
                        if (showStageEndpopup)
                        {
                            isStageEndPopupCompleted = true;
                        }
                        break;
                    default:
                        isStageEndPopupCompleted = true;
                        break;
                }

                // Play Next is offered only when no kings or queens remain, the levelUnlock
                // preference already covers the next level, and this is not the last level;
                // otherwise a Home button takes its place. For example, on level 5 it needs a
                // levelUnlock of at least 6.
                if (GameController.Total_King_Remain <= 0 && GameController.Total_Queen_Remain <= 0
              && PlayerPrefs.GetInt("levelUnlock") >= (Application.loadedLevel + 1) && Application.loadedLevel < GameManager.totalNumberOfLevels)
                {
                    {
                        //Play Next
                        if (GameManager.isGalaxyS4)
                        {
                            // GUI.Button is evaluated before the && test, so the button is always
                            // drawn; only the click is held back while isStageEndPopupCompleted is
                            // false.
                            if (GUI.Button(new Rect(sw1p * 76.25f, sh1p * 88.08f, sw1p * 27.093f, sh1p * 15.416f), "", playnext) && isStageEndPopupCompleted)
                            {
                                coinAudioSource.audio.Stop();
                                coinAudioSource.audio.enabled = false;

                                MySound.playSound(MySound.SOUND_CLIP.BUTTON_PRESS, GameObject.Find("GameManager").transform.audio);
                                // Disabling this component stops its OnGUI, so the results
                                // disappear after GameController.showGachaPon is called on the
                                // Player-tagged object.
                                playnext.normal.background = null;
                                playnext.active.background = null;
                                transform.animation.CrossFade("idle");
                                GameObject.FindGameObjectWithTag("Player").GetComponent<GameController>().showGachaPon();
                                this.enabled = false;
                            }
                        }
                        else
                        {
                            if (GUI.Button(new Rect(sw1p * 78f, sh1p * 88.08f, sw1p * 23.593f, sh1p * 15.416f), "", playnext) && isStageEndPopupCompleted)
                            {
                                coinAudioSource.audio.Stop();
                                coinAudioSource.audio.enabled = false;

                                MySound.playSound(MySound.SOUND_CLIP.BUTTON_PRESS, GameObject.Find("GameManager").transform.audio);
                                playnext.normal.background = null;
                                playnext.active.background = null;
                                transform.animation.CrossFade("idle");
                                GameObject.FindGameObjectWithTag("Player").GetComponent<GameController>().showGachaPon();
                                this.enabled = false;
                            }
                        }
                    }
                }
                else
                {
                    if (GameManager.isGalaxyS4)
                    {
                        // A pending back-key press acts like a click on Home.
                        if (GUI.Button(new Rect(sw1p * 76.25f, sh1p * 88.08f, sw1p * 27.093f, sh1p * 15.416f), "", style_HomeBtn) || GameManager.isBackKeyPressed)
                        {
                            if (isStageEndPopupCompleted)
                            {
                                GameManager.isBackKeyPressed = false;
                                MySound.playSound(MySound.SOUND_CLIP.BUTTON_PRESS, transform.audio);
                                GameManager.currentScreen = GameManager.GAME_SCREEN.LOADING_LEVEL;
                                GameManager.previousScreen = GameManager.currentScreen;
                                coinAudioSource.audio.Stop();
                                Loading_Script.LoadLevel("Menu");
                            }
                        }
                        // The back flag is cleared whether or not navigation happened, so a back
                        // press during the stage-final wait is dropped rather than acted on later.
                        if (GameManager.isBackKeyPressed)
                        {
                            GameManager.isBackKeyPressed = false;
                        }
                    }
                    else
                    {
                        if (GUI.Button(new Rect(sw1p * 78f, sh1p * 88.08f, sw1p * 23.593f, sh1p * 15.416f), "", style_HomeBtn) || GameManager.isBackKeyPressed)
                        {
                            if (isStageEndPopupCompleted)
                            {
                                GameManager.isBackKeyPressed = false;
                                MySound.playSound(MySound.SOUND_CLIP.BUTTON_PRESS, transform.audio);
                                GameManager.currentScreen = GameManager.GAME_SCREEN.LOADING_LEVEL;
                                GameManager.previousScreen = GameManager.currentScreen;
                                coinAudioSource.audio.Stop();
                                Loading_Script.LoadLevel("Menu");
                            }
                        }
                        if (GameManager.isBackKeyPressed)
                        {
                            GameManager.isBackKeyPressed = false;
                        }
                    }
                }

                // Runs after the buttons on every pass, drawing the title, stars and scores.
                ScoreView();
            }
        }
    }

    /// <summary>
    /// Draws the ball-unlocked panel at fixed coordinates centred on (320, 480) after
    /// Menu_BG.setGUIScale, with the unlocked ball picture and an animated star strip, and releases
    /// it all when OK is pressed.
    /// </summary>
    private void showBallUnlockPopup()
    {
        if (ballunlock == null)
        {
            ballunlock = Resources.Load("Menu/ballunlocked") as Texture2D;
        }
        if (starButton == null)
        {
            starButton = new StarButtonAnimation();
        }

        if (OkStyle == null)
        {
            OkStyle = new GUIStyle();
            OkStyle.normal.background = Resources.Load("CubeSelect_Ingame/ok_BTN") as Texture2D;
            OkStyle.active.background = Resources.Load("CubeSelect_Ingame/small_ok_BTN") as Texture2D;
        }
        // The picture depends on Tutorial_Balls.ballUsedCount values 2 to 7; any other value
        // leaves ballTex null, and the panel is then drawn without a ball.
        if (ballTex == null)
        {
            switch (Tutorial_Balls.ballUsedCount)
            {
                case 2:
                    ballTex = Resources.Load("Choose_ball_screen/HeatSeekingShots") as Texture2D;
                    break;

                case 3:
                    ballTex = Resources.Load("Choose_ball_screen/RapidFireShots2") as Texture2D;
                    break;

                case 4:
                    ballTex = Resources.Load("Choose_ball_screen/StarPower2Shots") as Texture2D;
                    break;

                case 5:
                    ballTex = Resources.Load("Choose_ball_screen/RapidFireShots") as Texture2D; // RapidFire
                    break;

                case 6:
                    ballTex = Resources.Load("Choose_ball_screen/DoubleHeatSeekShots") as Texture2D;
                    break;

                case 7:
                    ballTex = Resources.Load("Choose_ball_screen/NuclearShots") as Texture2D;
                    break;
            }
        }
        Menu_BG.setGUIScale();
        GUI.DrawTexture(new Rect(320 - ballunlock.width / 2, 480 - ballunlock.height / 2, ballunlock.width, ballunlock.height), ballunlock);
        if (ballTex != null)
        {
            // The ball picture is stretched 34 by 18 pixels larger than its source and shifted 16
            // left and 13 down from the panel centre.
            GUI.DrawTexture(new Rect(320 - ballTex.width / 2 - 16, 480 - ballTex.height / 2 + 13, ballTex.width + 34, ballTex.height + 18), ballTex);
        }
        starButton.UpdateStarButtonAnimation(141.73f, 516.3f);
        // Nulling the cached textures lets Resources.UnloadUnusedAssets free them, and clearing
        // isShowBallUnlock makes the next pass draw the results instead.
        if (GUI.Button(new Rect(275.4f, 551.3f, 91.3f, 67.6f), "", OkStyle))
        {
            isShowBallUnlock = false;
            OkStyle = null;
            ballunlock = null;
            starButton = null;
            ballTex = null;
            Resources.UnloadUnusedAssets();
            MySound.playSound(MySound.SOUND_CLIP.BUTTON_PRESS, transform.audio);
        }
    }

    /// <summary>
    /// Draws the score panel after Menu_BG.setGUIScale at fixed coordinates centred on x 320. Each
    /// stage waits for the one before it: the title scale, then the star pop-ins, then coin
    /// counting, then totals and sparkles.
    /// </summary>
    void ScoreView()
    {
        Menu_BG.setGUIScale();
        // At TitleScale 0 the rectangle has no size, so the title grows out from its centre at
        // (320, 247).
        GUI.DrawTexture(new Rect(320 - titName.width * TitleScale / 2, 247 - titName.height * TitleScale / 2, titName.width * TitleScale, titName.height * TitleScale), titName);

        // These repeat the lazy loads from OnEnable, covering the case where these fields were set
        // back to null after it ran.
        if (ScoreBg == null)
        {
            if (Application.loadedLevel <= 12)
            {
                ScoreBg = Resources.Load("Menu/ScoreBg_1") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 24)
            {
                ScoreBg = Resources.Load("Menu/ScoreBg_2") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 36)
            {
                ScoreBg = Resources.Load("Menu/ScoreBg_3") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 48)
            {
                ScoreBg = Resources.Load("Menu/ScoreBg_4") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 60)
            {
                ScoreBg = Resources.Load("Menu/ScoreBg_5") as Texture2D;
            }
        }

        if (tex_Cubes == null)
        {
            if (Application.loadedLevel <= 12)
            {
                tex_Cubes = Resources.Load("Menu/Cubes_1") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 24)
            {
                tex_Cubes = Resources.Load("Menu/Cubes_2") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 36)
            {
                tex_Cubes = Resources.Load("Menu/Cubes_3") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 48)
            {
                tex_Cubes = Resources.Load("Menu/Cubes_4") as Texture2D;
            }
            else
            if (Application.loadedLevel <= 60)
            {
                tex_Cubes = Resources.Load("Menu/Cubes_5") as Texture2D;
            }
        }

        if (tex_MultiPly == null)
        {
            tex_MultiPly = Resources.Load("Menu/multyply") as Texture2D;
        }

        if (EqualTo == null)
        {
            EqualTo = Resources.Load("Menu/equal") as Texture2D;
        }
		
		// TitleScale rises by 0.1 per OnGUI call, so the title needs about ten calls to reach full
		// size; only then are the background and stars drawn.
		if (TitleScale < 1)
		{
			TitleScale = Mathf.Clamp (TitleScale + 0.1f, 0f, 1f);
		}
		else 
		{
	        GUI.DrawTexture(new Rect(320 - ScoreBg.width / 2, 480 - ScoreBg.height / 2, ScoreBg.width, ScoreBg.height), ScoreBg);
	
	        // Stars are drawn for StarsWin 1 to 3, and each call passes its 1-based order.
	        // StarAnimation.starIndex makes star 2 wait until star 1 is full. Any other value
	        // draws no stars.
	        switch (GameController.StarsWin)
	        {
	            case 1:
	                stars[0].UpdateStarsScaleAnimation(239f, 293f, 1);
	                break;
	            case 2:
	                stars[0].UpdateStarsScaleAnimation(239f, 293f, 1);
	                stars[1].UpdateStarsScaleAnimation(322, 276, 2);
	                break;
	            case 3:
	                stars[0].UpdateStarsScaleAnimation(239f, 293f, 1);
	                stars[1].UpdateStarsScaleAnimation(322, 276, 2);
	                stars[2].UpdateStarsScaleAnimation(406, 293, 3);
	                break;
	        }
		}

        // The cube breakdown starts once starIndex has moved past the number of earned stars. With
        // StarsWin 2 this happens after star 2 is full and starIndex becomes 3. With StarsWin 0,
        // starIndex starts at 1, so the breakdown appears at once, even while the title is still
        // growing.
        if (StarAnimation.starIndex > GameController.StarsWin)
        {
            // tex_Cubes holds four icons side by side. Each group is one quarter wide and clips
            // the full texture, which is shifted left by k quarters to show icon k. With a
            // 400-pixel strip, the third group draws it at x -200 and shows pixels 200 to 300.
            GUI.BeginGroup(new Rect(67f, 326f, tex_Cubes.width / 4, tex_Cubes.height));
            GUI.DrawTexture(new Rect(0 * (tex_Cubes.width / 4), 0, tex_Cubes.width, tex_Cubes.height), tex_Cubes);
            GUI.EndGroup();

            GUI.BeginGroup(new Rect(199f, 326f, tex_Cubes.width / 4, tex_Cubes.height));
            GUI.DrawTexture(new Rect(-1 * (tex_Cubes.width / 4), 0, tex_Cubes.width, tex_Cubes.height), tex_Cubes);
            GUI.EndGroup();

            GUI.BeginGroup(new Rect(320, 326f, tex_Cubes.width / 4, tex_Cubes.height));
            GUI.DrawTexture(new Rect(-2 * (tex_Cubes.width / 4), 0, tex_Cubes.width, tex_Cubes.height), tex_Cubes);
            GUI.EndGroup();

            GUI.BeginGroup(new Rect(444, 326f, tex_Cubes.width / 4, tex_Cubes.height));
            GUI.DrawTexture(new Rect(-3 * (tex_Cubes.width / 4), 0, tex_Cubes.width, tex_Cubes.height), tex_Cubes);
            GUI.EndGroup();

            //Destroyed Texts
            Fonts.drawNumber(135, 412, 25, 35, GameController.Total_King_Destroyed, true, false, true, true);
            Fonts.drawNumber(264, 412, 25, 35, GameController.Total_Queen_Destroyed, true, false, true, true);
            Fonts.drawNumber(380, 412, 25, 35, GameController.Total_BlackCube_Destroyed, true, false, true, true);
            Fonts.drawNumber(493, 412, 25, 35, GameController.Total_WhiteCube_Destroyed, true, false, true, true);

            // Coins for each kind are the destroyed count times its score value times the
            // multiplier, rounded to an int. For example, 3 kings at a value of 50 with multiplier
            // 1.5 give RoundToInt(225) = 225.
            int coinKing = Mathf.RoundToInt(GameController.Total_King_Destroyed * Hit_Box_Script.KingScoreValue * PlayerScore.coinMultiplier);
            int coinQueen = Mathf.RoundToInt(GameController.Total_Queen_Destroyed * Hit_Box_Script.QueenScoreValue * PlayerScore.coinMultiplier);
            int coinBlack = Mathf.RoundToInt(GameController.Total_BlackCube_Destroyed * Hit_Box_Script.BlackScoreValue * PlayerScore.coinMultiplier);
            int coinWhite = Mathf.RoundToInt(GameController.Total_WhiteCube_Destroyed * Hit_Box_Script.whiteScoreValue * PlayerScore.coinMultiplier);
            int totalEarned = coinKing + coinQueen + coinBlack + coinWhite;
            // Counters step only while the coin sound is looping and at least 0.01 seconds have
            // passed since the last step; the else branch below turns looping on while any counter
            // is short of its target.
            if (coinAudioSource.audio.loop && Time.time - startTime >= 0.01f)
            {
                kingcount += getCoinCounter(coinKing);
                Queencount += getCoinCounter(coinQueen);
                Blackcount += getCoinCounter(coinBlack);
                Whitecount += getCoinCounter(coinWhite);
                startTime = Time.time;
            }

            // Each shown value is capped at its target, so an overshooting step never displays.
            // For example, a target of 345 with step 50 goes 1, 51, ..., 301, 351, and the screen
            // shows 345 from the seventh step on.
            Fonts.drawNumber(147, 458, 25, 35, kingcount < coinKing ? kingcount : coinKing, true, false, true, false);
            Fonts.drawNumber(260, 458, 25, 35, Queencount < coinQueen ? Queencount : coinQueen, true, false, true, false);
            Fonts.drawNumber(373, 458, 25, 35, Blackcount < coinBlack ? Blackcount : coinBlack, true, false, true, false);
            Fonts.drawNumber(486, 458, 25, 35, Whitecount < coinWhite ? Whitecount : coinWhite, true, false, true, false);

            // Once every counter has reached its target, the totals and their sparkles appear;
            // until then the else branch keeps the ADD_SCORE clip looping.
            if (kingcount >= coinKing && Queencount >= coinQueen && Blackcount >= coinBlack && Whitecount >= coinWhite)
            {
                Fonts.drawNumber(322, 532, 35, 35, totalEarned, true, true, false, false);
                Fonts.drawNumber(322, 599, 35, 35, PlayerScore.ScoreDeducted, true, true, false, false);
                Fonts.drawNumber(322, 665, 35, 35, PlayerScore.Score, true, true, false, false);

                // stars[4] is at frame 0 only before its first UpdateStarsAnimation call just
                // below, so this normally runs on the first pass after counting ends: it turns
                // looping off and plays TOTAL_SCORE.
                if (stars[4].starsWIndex <= 0)
                {
                    coinAudioSource.audio.loop = false;
                    MySound.playSound(MySound.SOUND_CLIP.TOTAL_SCORE, coinAudioSource.audio);
                }

                stars[4].UpdateStarsAnimation(303f, 436f);
                stars[5].UpdateStarsAnimation(303f, 502f);
                stars[6].UpdateStarsAnimation(303f, 570f);

                // On a stage-final level, the third sparkle reaching its last frame, 24, switches
                // once to the stage-end popup screen; OnGUI then returns early, and the flag
                // releases the Play Next and Home clicks.
                switch (Application.loadedLevel)
                {
                    case 12:
                    case 24:
                    case 36:
                    case 48:
                    case 60:
                        if (!showStageEndpopup)
                        {
                            if (stars[6].starsWIndex >= 24)
                            {
                                showStageEndpopup = true;
                                GameManager.currentScreen = GameManager.GAME_SCREEN.STAGE_END_POP_UP_SCREEN;
                                GameManager.previousScreen = GameManager.GAME_SCREEN.LEVEL_END_SCREEN;
                            }
                        }
                        break;
                }
            }
            else
            {
                // Turning looping on here is also what lets the counter steps above run on later
                // passes.
                coinAudioSource.audio.loop = true;
                MySound.playSound(MySound.SOUND_CLIP.ADD_SCORE, coinAudioSource.audio);
            }
        }
    }
    /// <summary>
    /// Returns how far a coin counter advances per step, chosen by the character count of its
    /// target: 1 digit steps by 1, 2 by 10, 3 by 50, 4 by 200 and 5 by 1000. Six or more characters
    /// fall through to the default of 1, and a minus sign counts as a character, so -5 gives 10.
    /// For example, 4321 has four characters, so the step is 200.
    /// </summary>
    int getCoinCounter( int coinValue){
        int step = 1;
        switch (coinValue.ToString().Length)
        {
            case 1:
                step = 1;
                break;
            case 2:
                step = 10;
                break;
            case 3:
                step = 50;
                break;
            case 4:
                step = 200;
                break;
            case 5 :
                step = 1000;
                break;
            
        }
        return step;
    }

    /// <summary>
    /// Resets the static star index so a later results screen starts again from star 1.
    /// </summary>
    void OnDestroy()
    {
        StarAnimation.starIndex = 1;
    }

    /// <summary>
    /// Drops references to the textures and styles, clears the backgrounds of the GUIStyle fields,
    /// resets the shared star index and asks Unity to unload assets no longer referenced.
    /// </summary>
    void destroyObjects()
    {
        titName = null;
        ball_bonus = null;
        reload.normal.background = null;
        reload.active.background = null;
        reload = null;
        coins_earnStyle.normal.background = null;
        coins_earnStyle.active.background = null;
        coins_earnStyle = null;
        menu.normal.background = null;
        menu.active.background = null;
        menu = null;
        labelStyle.normal.background = null;
        labelStyle.active.background = null;
        labelStyle = null;
        texture = null;
        ScoreBg = null;
        tex_Cubes = null;
        tex_MultiPly = null;
        EqualTo = null;
        stars = null;
        StarAnimation.starIndex = 1;
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Plays a 12-frame star sprite sheet (4 columns by 3 rows in a 2048 by 647 layout) beside the
    /// unlock popup's OK button. It advances one frame per 0.01 of Time.time divided by
    /// GameManager.TimeScale and holds on the last frame.
    /// </summary>
    public class StarButtonAnimation
    {
        public Texture2D Tex_Stars_BTN;

        private float starBtnWaittime;
        public int starBtnIndex = 0;
		public float scaleValue = 1f;
		
       	public void UpdateStarButtonAnimation(float xpos, float ypos)
        {
			// Set to 0.7 on every call, overriding the field's initial 1 before drawing.
			scaleValue = 0.7f;
            // Frames stop at index 11, the last cell of the 4 by 3 sheet.
            if (starBtnIndex < 11 && Time.time / GameManager.TimeScale - starBtnWaittime >= 0.01f)
            {
                starBtnIndex++;
                starBtnWaittime = Time.time / GameManager.TimeScale;
            }
			
			if (Tex_Stars_BTN == null)
            {
                Tex_Stars_BTN = Resources.Load("ChestPopup/Common/star anim_Spritesheet4x3") as Texture2D;
            }
            // The group is one cell in size and clips the whole sheet, which is shifted so the
            // current cell lands at the group origin. Index 6 gives column 2 and row 1, an offset
            // of (-716.8, about -151) at scale 0.7.
            GUI.BeginGroup(new Rect(xpos, ypos, 512 * scaleValue, 215.7f * scaleValue));
			GUI.DrawTexture(new Rect((starBtnIndex % 4) * (-512f * scaleValue), (starBtnIndex / 4) * (- 215.7f * scaleValue), 2048 * scaleValue, 647f * scaleValue),
				Tex_Stars_BTN);
			GUI.EndGroup();
        }
    }

    /// <summary>
    /// Drives two effects: a star that scales in on the score panel in turn with the others, and a
    /// 25-frame sparkle played once. Instances share starIndex and the sparkle texture, so the
    /// order of the pop-ins spans all instances.
    /// </summary>
    public class StarAnimation
    {
        /// <summary>
        /// Loaded on first use and shared by every instance.
        /// </summary>
        public static Texture2D Tex_Stars_White;

        /// <summary>
        /// 1-based number of the star currently allowed to grow; it rises when that star reaches
        /// full size.
        /// </summary>
        public static int starIndex = 1;
        private float starsWhiteTime;
        /// <summary>
        /// Sparkle frame, from 0 to 24; ScoreView reads it to start the total sound and to detect
        /// the end of the sparkle.
        /// </summary>
        public int starsWIndex = 0;
		
		public static int TempX, TempY;
		public float scaleValue = 1f;
		
        /// <summary>
        /// Current size factor of the star, from 0 to 1 in steps of 0.2.
        /// </summary>
        public float StarsScaleValue = 0f;

        public Texture2D star;

        /// <summary>
        /// Advances the sparkle one frame per 0.01 of Time.time divided by GameManager.TimeScale,
        /// stopping at frame 24, and draws the current cell of the 5 by 5 sheet at half scale.
        /// Frame 7 is column 2, row 1, so the sheet is shifted by (-409.6, -164) inside a 204.8 by
        /// 164 clipping group.
        /// </summary>
        public void UpdateStarsAnimation(float xpos, float ypos)
        {
			scaleValue = 0.5f;
            if (starsWIndex < 24 && Time.time / GameManager.TimeScale - starsWhiteTime >= 0.01f)
            {
                starsWIndex++;
                starsWhiteTime = Time.time / GameManager.TimeScale;
            }

            if (Tex_Stars_White == null)
            {
                Tex_Stars_White = Resources.Load("ChestPopup/Common/star animation_Spritesheet5x5") as Texture2D;
            }
            GUI.BeginGroup(new Rect(xpos, ypos, 409.6f * scaleValue, 328f * scaleValue));
			GUI.DrawTexture(new Rect((starsWIndex % 5) * (-409.6f * scaleValue), (starsWIndex / 5) * (-328f * scaleValue), 2048 * scaleValue, 1640f * scaleValue),
				Tex_Stars_White);
			GUI.EndGroup();
        }

        /// <summary>
        /// Grows this star by 0.2 per call while its index is at or below starIndex, so star 1
        /// reaches full size in five calls. Once full, it raises starIndex if starIndex is still at
        /// or below this index, so the next star can start in the same pass; the sparkle then plays
        /// 97 left and 68 up from the star centre.
        /// </summary>
        public void UpdateStarsScaleAnimation(float xpos, float ypos, int index)
        {
            if (index <= starIndex && StarsScaleValue < 1)
            {
                StarsScaleValue = Mathf.Clamp(StarsScaleValue + 0.2f, 0f, 1f);
            }
            if (StarsScaleValue >= 1 && starIndex <= index)
            {
                starIndex++;
            }
            // The texture is loaded from Texture/star_ plus the index of the first call and is
            // kept after that.
            if (star == null)
            {
                star = Resources.Load("Texture/star_" + index) as Texture2D;
            }
            // The star is drawn centred on (xpos, ypos); at scale 0 its rectangle is empty.
            GUI.DrawTexture(new Rect(xpos - star.width * StarsScaleValue/2, ypos - star.height * StarsScaleValue/2, star.width * StarsScaleValue, star.height * StarsScaleValue), star);
            if (StarsScaleValue >= 1 )
            {
                UpdateStarsAnimation(xpos - 97f, ypos - 68f);
            }
        }
    }
}
