/*
 * Draws the level-win screen with Unity's immediate-mode GUI: a dimmed backdrop, replay, menu and
 * next buttons, an animated star rating, per-cube-type counts with coin tallies that count up
 * while a looping coin sound plays, then totals, an optional collected prop, and on the last level
 * of each twelve-level band a hand-off to a stage-end popup. OnEnable resets the counters and
 * picks the level-band textures and prop. OnGUI draws only once GameController reports a win and
 * this object's animation has stopped, and routes either to the one-time ball-unlock popup or to
 * ScoreView. Rating stars pop in strictly in order through the static StarAnimation.starIndex,
 * which OnEnable and OnDestroy reset to 1.
 */
using UnityEngine;
using System;

public class Cube_TasticGUI : MonoBehaviour 
{
	/// <summary>
	/// Values double as indexes into snapitTex, so their order must match the order the textures
	/// are loaded in OnEnable.
	/// </summary>
	public enum SNAP_IT
	{
		GOLDEN_AXE = 0,
		MYSTIC_CRYSTAL = 1,
		GOLDEN_SKULL = 2,
		PEARL_NECKLACE = 3,
		GONG = 4,
	}

	public Texture2D titName;

	public GUIStyle reload;
	public GUIStyle coins_earnStyle;
	public GUIStyle menu;
	public GUIStyle playnext;
	public Texture2D star;

	/// <summary>
	/// One percent of the screen width and height; the bottom buttons are placed as percentages,
	/// e.g. on a 480-pixel-wide screen sw1p is 4.8 and the menu button's x of 32 becomes 153.6
	/// pixels.
	/// </summary>
	public float sw1p=0;
	public float sh1p=0;
	public float sw=0;
	public float sh=0;

	public GUIStyle labelStyle;

	public Texture2D texture;
	public Texture2D ball_bonus;

	public StarAnimation[]  stars;
	public float propScaleValue = 1.0f;
	private String PropName;
	private int propId;
	private Texture2D[] snapitTex;

	public bool isShowBallUnlock;
	public Texture2D ScoreBg;

	public Texture2D tex_Cubes;
	public Texture2D tex_MultiPly;
	public Texture2D EqualTo;

	public int TempX = 0;
	public int Tempy = 0;
	public int TempW = 0;
	public int TempH = 0;

	/// <summary>
	/// Animated coin tallies for each cube type; they start at 1 and climb by getCoinCounter steps
	/// until they reach that type's points.
	/// </summary>
	public int xx = 0;
	public int kingcount = 1;
	public int Queencount = 1;
	public int Blackcount = 1;
	public int Whitecount = 1;

	/// <summary>
	/// Title pop-in scale, raised by 0.2 per ScoreView call up to 1; the score panel waits until it
	/// reaches 1.
	/// </summary>
	private float TitleScale;
	public Texture2D blackTexture;
	public Transform coinAudioSource;
	/// <summary>
	/// Time of the last tally step, measured as Time.time divided by GameManager.TimeScale.
	/// </summary>
	public float startTime;
	/// <summary>
	/// Latches once the stage-end popup has been requested, so the screen switch happens only once
	/// per instance.
	/// </summary>
	private bool showStageEndpopup;

	/// <summary>
	/// Start runs after the first OnEnable, so it repeats the counter reset and also loads the
	/// button and backdrop textures and hides the CoinCamera.
	/// </summary>
	void Start()
	{

		kingcount = 1;
		Queencount = 1;
		Blackcount = 1;
		Whitecount = 1;

		sw1p = Screen.width / 100f;
		sh1p = Screen.height / 100f;

		sw = Screen.width / 100f;
		sh = Screen.height / 100f;

		// 320-pixel-wide screens get a different coin font.
		if (Screen.width == 320)
		{
			coins_earnStyle.font = (Font)Resources.Load("Fonts/AFGEAAB_ 16");
		}
		GameObject.FindGameObjectWithTag("CoinCamera").camera.enabled=false;
		// Clearing the background first makes the check below always reload both replay textures;
		// the button handlers null them after use.
		reload.normal.background = null;
			
		if(reload.normal.background == null)
		{
			reload.normal.background = (Texture2D)Resources.Load("Settings_Screen/Reply_normal");
			reload.active.background = (Texture2D)Resources.Load("Settings_Screen/Reply_active");

		}
		if(playnext.normal.background == null)
		{
			playnext.normal.background = (Texture2D)Resources.Load("Get_balls/next_BTN");
			playnext.active.background = (Texture2D)Resources.Load("Get_balls/next_BTN_small");
		}
		if(blackTexture == null)
		{
			blackTexture = (Texture2D)Resources.Load("Tutorial/trans_bg");
		}
		if(ScoreBg==null)
		{
			// Level bands of twelve pick the matching background, e.g. level 30 fails the 12 and
			// 24 tests and loads ScoreBg_3; above 60 nothing loads and ScoreBg stays null.
			if(Application.loadedLevel<=12)
			{
				ScoreBg = (Texture2D)Resources.Load("Menu/ScoreBg_1");
			}
			else if(Application.loadedLevel<=24)
			{
				ScoreBg = (Texture2D)Resources.Load("Menu/ScoreBg_2");
			}
			else if(Application.loadedLevel<=36)
			{
				ScoreBg = (Texture2D)Resources.Load("Menu/ScoreBg_3");			
			}
			else if(Application.loadedLevel<=48)
			{
				ScoreBg = (Texture2D)Resources.Load("Menu/ScoreBg_4");				
			}
			else if(Application.loadedLevel<=60)
			{
				ScoreBg = (Texture2D)Resources.Load("Menu/ScoreBg_5");			
			}

		}
	}

	/// <summary>
	/// Runs on every enable, so each showing of the win screen restarts its counters, stars and
	/// prop choice.
	/// </summary>
	void OnEnable()
	{
		kingcount=1;
		Queencount=1;
		Blackcount = 1;
		Whitecount=1;

		// Lets the first rating star start growing again.
		StarAnimation.starIndex = 1;
		if(blackTexture == null)
		{
			blackTexture = (Texture2D)Resources.Load("Tutorial/trans_bg");
		}

		if(ScoreBg==null)
		{
			if(Application.loadedLevel<=12)
			{
				ScoreBg = (Texture2D)Resources.Load("Menu/ScoreBg_1");
			}
			else if(Application.loadedLevel<=24)
			{
				ScoreBg = (Texture2D)Resources.Load("Menu/ScoreBg_2");
			}
			else if(Application.loadedLevel<=36)
			{
				ScoreBg = (Texture2D)Resources.Load("Menu/ScoreBg_3");			
			}
			else if(Application.loadedLevel<=48)
			{
				ScoreBg = (Texture2D)Resources.Load("Menu/ScoreBg_4");				
			}
			else if(Application.loadedLevel<=60)
			{
				ScoreBg = (Texture2D)Resources.Load("Menu/ScoreBg_5");			
			}

		}
		if(tex_Cubes==null)
		{
			if(Application.loadedLevel<=12)
			{
				tex_Cubes = (Texture2D)Resources.Load("Menu/Cubes_1");
			}
			else if(Application.loadedLevel<=24)
			{
				tex_Cubes = (Texture2D)Resources.Load("Menu/Cubes_2");
			}
			else if(Application.loadedLevel<=36)
			{
				tex_Cubes = (Texture2D)Resources.Load("Menu/Cubes_3");			
			}
			else if(Application.loadedLevel<=48)
			{
				tex_Cubes = (Texture2D)Resources.Load("Menu/Cubes_4");				
			}
			else if(Application.loadedLevel<=60)
			{
				tex_Cubes = (Texture2D)Resources.Load("Menu/Cubes_5");			
			}
		}
		if(tex_MultiPly==null)
		{
			tex_MultiPly = (Texture2D)Resources.Load("Menu/multyply");	
		}
		if(EqualTo==null)
		{
			EqualTo = (Texture2D)Resources.Load("Menu/equal");	
		}



		// Fresh animation objects restart every frame index and scale; slots 0 to 2 are the rating
		// stars and slots 4 to 6 the sparkles beside the totals.
		stars=new StarAnimation[8];
		for (int i = 0; i < 8; i++) 
		{
			stars[i]=new StarAnimation();
		}


		if(snapitTex==null)
		{
			snapitTex = new Texture2D[5];
			snapitTex[0] = Resources.Load("SnapIT/golden axe") as Texture2D;
			snapitTex[1] = Resources.Load("SnapIT/mystic_crystal") as Texture2D;
			snapitTex[2] = Resources.Load("SnapIT/golden skull") as Texture2D;
			snapitTex[3] = Resources.Load("SnapIT/pearl necklace") as Texture2D;
			snapitTex[4] = Resources.Load("SnapIT/gong") as Texture2D;
		}

		// The prop name later forms the PlayerPrefs key "Name_level" that ScoreView checks, e.g.
		// "Crystal_17" for level 17.
		if(Application.loadedLevel<=12)
		{
			PropName = "Axe";
			propId = (int)Cube_TasticGUI.SNAP_IT.GOLDEN_AXE;
		}
		else if(Application.loadedLevel<=24)
		{
			PropName = "Crystal";
			propId = (int)Cube_TasticGUI.SNAP_IT.MYSTIC_CRYSTAL;
		}
		else if(Application.loadedLevel<=36)
		{
			PropName = "Skull";
			propId = (int)Cube_TasticGUI.SNAP_IT.GOLDEN_SKULL;
		}
		else if(Application.loadedLevel<=48)
		{
			PropName = "Pearl";
			propId = (int)Cube_TasticGUI.SNAP_IT.PEARL_NECKLACE;
		}
		else if(Application.loadedLevel<=60)
		{
			PropName = "Bell";
			propId = (int)Cube_TasticGUI.SNAP_IT.GONG;
		}

		// A stored value of 1 shows the ball-unlock popup once; writing 2 stops it from appearing
		// on later enables.
		if(PlayerPrefs.GetInt("ballUsedCount_"+Application.loadedLevel) == 1)
		{
			isShowBallUnlock = true;
			PlayerPrefs.SetInt("ballUsedCount_"+Application.loadedLevel,2);
		}
		else
		{
			isShowBallUnlock = false;
		}

	}

	void OnGUI()
	{

		// While a chest popup is open, every button below is drawn but cannot be pressed.
		GUI.enabled =! GameController.isChestPopupEnable;
		// Once ScoreView has switched to the stage-end popup, this screen stops drawing
		// altogether.
		if(GameManager.currentScreen == GameManager.GAME_SCREEN.STAGE_END_POP_UP_SCREEN)
		{
			return;
		}
		// The win screen appears only after the win animation on this object has finished and no
		// chest popup, loading screen or tutorial step 9 is active.
		if(GameController.game_win == true && animation.isPlaying == false && GameController.isChestPopupEnable==false
		   && Tutorial_Balls.tutorialStep!=9 && !Loading_Script.loading)
		{

			GameController.CheckFor_Win_Lose = false;


			// The unlock popup replaces the whole win screen until its OK button clears
			// isShowBallUnlock.
			if(isShowBallUnlock)
			{
				showBallUnlockPopup();
				return;
			}


			if(blackTexture == null)
			{
				blackTexture = (Texture2D)Resources.Load("Tutorial/trans_bg");
			}

			// Full-screen translucent layer behind the panel.
			GUI.DrawTexture(new Rect(0, 0,Screen.width, Screen.height), blackTexture);

			// The Galaxy S4 layout uses a wider replay button shifted further left.
			if(GameManager.isGalaxyS4)
			{
				if(GUI.Button(new Rect((sw1p*-2.75f), (sh1p*88.08f), (sw1p*27.093f), (sh1p*15f)),"",reload))
				{
					coinAudioSource.audio.Stop();
					coinAudioSource.audio.enabled = false;
					MySound.playSound(MySound.SOUND_CLIP.BUTTON_CLICK_EFFECT,GameObject.Find("GameManager").transform.audio);

					GameManager.currentScreen = GameManager.GAME_SCREEN.LOADING_LEVEL;
					GameManager.previousScreen = GameManager.currentScreen;
					Loading_Script.LoadLevel(Application.loadedLevel);
					// The replay textures are released here and reloaded by Start.
					reload.normal.background = null;
					reload.active.background = null;
					
					FlurryAndroid.logEvent(FlurryEvents.events[34], false);
					
				}
			}
			else
			{
				if(GUI.Button(new Rect((sw1p*-1f), (sh1p*88.08f), (sw1p*23.593f), (sh1p*15f)),"",reload))
				{
					coinAudioSource.audio.Stop();
					coinAudioSource.audio.enabled = false;

					MySound.playSound(MySound.SOUND_CLIP.BUTTON_CLICK_EFFECT,GameObject.Find("GameManager").transform.audio);
							GameManager.currentScreen = GameManager.GAME_SCREEN.LOADING_LEVEL;
							GameManager.previousScreen = GameManager.currentScreen;
							Loading_Script.LoadLevel(Application.loadedLevel);
					reload.normal.background = null;
					reload.active.background = null;

					FlurryAndroid.logEvent(FlurryEvents.events[34], false);

				}
			}

			// Leaves for the level-selection scene, stopping the coin sound first so it does not
			// carry over.
			if(GUI.Button(new Rect((sw1p*32f), (sh1p*89f), (sw1p*37.13f), (sh1p*9.2f)),"",menu))
			{
				MySound.playSound(MySound.SOUND_CLIP.BUTTON_CLICK_EFFECT,GameObject.Find("GameManager").transform.audio);
				GameManager.previousScreen = GameManager.GAME_SCREEN.MAIN_MENU;
				GameManager.currentScreen = GameManager.GAME_SCREEN.LEVEL_SELECTION;
				coinAudioSource.audio.Stop();
				coinAudioSource.audio.enabled = false;
				Loading_Script.LoadLevel("LevelSelection");

			}

			if(GameManager.isGalaxyS4)
			{
				// Next hands control to the GameController's gacha screen and disables this
				// component, which stops its OnGUI.
				if(GUI.Button(new Rect((sw1p*76.25f), (sh1p*88.08f), (sw1p*27.093f), (sh1p*15.416f)),"",playnext))
				{
					coinAudioSource.audio.Stop();
					coinAudioSource.audio.enabled = false;

					MySound.playSound(MySound.SOUND_CLIP.BUTTON_CLICK_EFFECT,GameObject.Find("GameManager").transform.audio);
					playnext.normal.background = null;
					playnext.active.background = null;

					animation.CrossFade("idle");
					GameObject.FindGameObjectWithTag("Player").GetComponent<GameController>().showGachaPon();
					enabled = false;

				}
			}
			else
			{
				if(GUI.Button(new Rect((sw1p*78f), (sh1p*88.08f), (sw1p*23.593f), (sh1p*15.416f)),"",playnext))
				{
					coinAudioSource.audio.Stop();
					coinAudioSource.audio.enabled = false;

					MySound.playSound(MySound.SOUND_CLIP.BUTTON_CLICK_EFFECT,GameObject.Find("GameManager").transform.audio);
					playnext.normal.background = null;
					playnext.active.background = null;

					animation.CrossFade("idle");
					GameObject.FindGameObjectWithTag("Player").GetComponent<GameController>().showGachaPon();
					enabled = false;
				}
			}

			// Drawn after the buttons so the panel is layered above them.
			ScoreView(); 

		}

	}

	/// <summary>
	/// Draws the score panel in the layout space set by Menu_BG.setGUIScale, centring most textures
	/// on x 320, and drives the tally and sparkle animations that step forward on each call.
	/// </summary>
	void ScoreView()
	{
		Menu_BG.setGUIScale();
		GUI.DrawTexture (new Rect (320.0f - titName.width * TitleScale/2, 179f - titName.height * TitleScale/2, 
		                           titName.width * TitleScale, titName.height * TitleScale),titName);        
		
		if(ScoreBg==null)
		{
			if(Application.loadedLevel<=12)
			{
				ScoreBg = (Texture2D)Resources.Load("Menu/ScoreBg_1");
			}
			else if(Application.loadedLevel<=24)
			{
				ScoreBg = (Texture2D)Resources.Load("Menu/ScoreBg_2");
			}
			else if(Application.loadedLevel<=36)
			{
				ScoreBg = (Texture2D)Resources.Load("Menu/ScoreBg_3");			
			}
			else if(Application.loadedLevel<=48)
			{
				ScoreBg = (Texture2D)Resources.Load("Menu/ScoreBg_4");				
			}
			else if(Application.loadedLevel<=60)
			{
				ScoreBg = (Texture2D)Resources.Load("Menu/ScoreBg_5");			
			}
		
		}
		if(tex_Cubes==null)
		{
			if(Application.loadedLevel<=12)
			{
				tex_Cubes = (Texture2D)Resources.Load("Menu/Cubes_1");
			}
			else if(Application.loadedLevel<=24)
			{
				tex_Cubes = (Texture2D)Resources.Load("Menu/Cubes_2");
			}
			else if(Application.loadedLevel<=36)
			{
				tex_Cubes = (Texture2D)Resources.Load("Menu/Cubes_3");			
			}
			else if(Application.loadedLevel<=48)
			{
				tex_Cubes = (Texture2D)Resources.Load("Menu/Cubes_4");				
			}
			else if(Application.loadedLevel<=60)
			{
				tex_Cubes = (Texture2D)Resources.Load("Menu/Cubes_5");			
			}
		}
		if(tex_MultiPly==null)
		{
			tex_MultiPly = (Texture2D)Resources.Load("Menu/multyply");	
		}
		if(EqualTo==null)
		{
			EqualTo = (Texture2D)Resources.Load("Menu/equal");	
		}
		
		
		// The title grows from 0 to full size over five calls (0.2, 0.4, ..., 1.0); only then are
		// the background and rating stars drawn.
		if(TitleScale<1)
		{
			TitleScale = Mathf.Clamp(TitleScale + 0.2f, 0f, 1f);
		}
		else
		{         

			GUI.DrawTexture (new Rect (320 - ScoreBg.width / 2, 411 - ScoreBg.height / 2, 
			                           ScoreBg.width, ScoreBg.height),ScoreBg); 
			// Each star is drawn with its 1-based index; StarAnimation.starIndex holds star 2 back
			// until star 1 is full size, and so on. Values other than 1 to 3 draw no stars.
			switch(GameController.StarsWin)
			{
			case 1:
				stars[0].UpdateStarsScaleAnimation(239.0f,223.0f,1);
				break;
			case 2:
				stars[0].UpdateStarsScaleAnimation(239.0f,223.0f,1);
				stars[1].UpdateStarsScaleAnimation(322.0f,206.0f,2);
				break;
			case 3:
				stars[0].UpdateStarsScaleAnimation(239.0f,223.0f,1);
				stars[1].UpdateStarsScaleAnimation(322.0f,206.0f,2);
				stars[2].UpdateStarsScaleAnimation(406.0f,223.0f,3);
				break;
			}
		}
		// starIndex ends at StarsWin + 1 once every earned star has finished growing, so the
		// counts wait for the stars; with zero stars it passes at once.
		if(StarAnimation.starIndex>GameController.StarsWin)
		{
			// tex_Cubes holds four icons side by side; each group clips a quarter-width window and
			// shifts the texture left by k quarters to show icon k.
			GUI.BeginGroup(new Rect((67), (256), tex_Cubes.width/4, tex_Cubes.height));
			GUI.DrawTexture (new Rect ((0) * (tex_Cubes.width/4), 0, tex_Cubes.width, tex_Cubes.height),tex_Cubes);
			GUI.EndGroup();
			
			GUI.BeginGroup(new Rect((199), (256), tex_Cubes.width/4, tex_Cubes.height));
			GUI.DrawTexture (new Rect ((-1) * (tex_Cubes.width/4), 0, tex_Cubes.width, tex_Cubes.height),tex_Cubes);
			GUI.EndGroup();

			GUI.BeginGroup(new Rect((320), (256), tex_Cubes.width/4, tex_Cubes.height));
			GUI.DrawTexture (new Rect ((-2) * (tex_Cubes.width/4), 0, tex_Cubes.width, tex_Cubes.height),tex_Cubes);
			GUI.EndGroup();

			GUI.BeginGroup(new Rect((444), (256), tex_Cubes.width/4, tex_Cubes.height));
			GUI.DrawTexture (new Rect ((-3) * (tex_Cubes.width/4), 0, tex_Cubes.width, tex_Cubes.height),tex_Cubes);
			GUI.EndGroup();

			Fonts.drawNumber(135f, 342, 25f,35f,GameController.Total_King_Destroyed,true,false,true,true);
			Fonts.drawNumber(264f, 342, 25f,35f,GameController.Total_Queen_Destroyed,true,false,true,true);
			Fonts.drawNumber(380f, 342, 25f,35f,GameController.Total_BlackCube_Destroyed,true,false,true,true);
			Fonts.drawNumber(493f, 342, 25f,35f,GameController.Total_WhiteCube_Destroyed,true,false,true,true);

			// Points are count times the type's score value times the coin multiplier, rounded,
			// e.g. 3 kings at a value of 50 with a multiplier of 1.5 give 225.
			int King_Points = Mathf.RoundToInt(((float)GameController.Total_King_Destroyed 
			                                    * Hit_Box_Script.KingScoreValue * PlayerScore.coinMultiplier));
			int Queen_Points = Mathf.RoundToInt(((float)GameController.Total_Queen_Destroyed 
			                                     * Hit_Box_Script.QueenScoreValue * PlayerScore.coinMultiplier));
			int Black_Points = Mathf.RoundToInt(((float)GameController.Total_BlackCube_Destroyed 
			                                     * Hit_Box_Script.BlackScoreValue * PlayerScore.coinMultiplier));
			int White_Points = Mathf.RoundToInt(((float)GameController.Total_WhiteCube_Destroyed 
			                                     * Hit_Box_Script.whiteScoreValue * PlayerScore.coinMultiplier));

			int totalEarned = King_Points + Queen_Points + Black_Points + White_Points;

			// Tallies step only while the coin sound is looping and at least 0.01 scaled seconds
			// have passed; the first call takes the else branch below, which starts the loop.
			if(coinAudioSource.audio.loop == true && Time.time/GameManager.TimeScale - startTime >= 0.01f)
			{
				kingcount+=getCoinCounter(King_Points);
				Queencount+=getCoinCounter(Queen_Points);
				Blackcount+=getCoinCounter(Black_Points);
				Whitecount+=getCoinCounter(White_Points);

				startTime = Time.time/GameManager.TimeScale;
			}

			// Shows the smaller of tally and target, so an overshooting step never shows more than
			// the real points.
			Fonts.drawNumber(147f, 388, 25f,35f,kingcount<King_Points?kingcount:King_Points,true,false,true,false);
			Fonts.drawNumber(260f, 388, 25f,35f,Queencount<Queen_Points?Queencount:Queen_Points,true,false,true,false);
			Fonts.drawNumber(373f, 388, 25f,35f,Blackcount<Black_Points?Blackcount:Black_Points,true,false,true,false);
			Fonts.drawNumber(486f, 388, 25f,35f,Whitecount<White_Points?Whitecount:White_Points,true,false,true,false);


			// Once every tally has reached its target, the totals appear and the coin loop is
			// ended.
			if(kingcount>=King_Points && Queencount>=Queen_Points && Blackcount>=Black_Points && Whitecount>=White_Points)
			{
				Fonts.drawNumber(322f, 464, 35f,35f,totalEarned,true,true);
				Fonts.drawNumber(322f, 530, 35f,35f,PlayerScore.ScoreDeducted,true,true);
				Fonts.drawNumber(322f, 598, 35f,35f,PlayerScore.Score,true,true);

				// The sparkle's first frame is still 0 only on the first pass, so the star sound
				// plays once, and turning off the loop also freezes the tallies.
				if(stars[4].starsWIndex<=0)
				{
					coinAudioSource.audio.loop = false;
					MySound.playSound(MySound.SOUND_CLIP.STAR_SOUND,coinAudioSource.audio);
				}

				stars[4].UpdateStarsAnimation(303f,396f);
				stars[5].UpdateStarsAnimation(303f,462f);
				stars[6].UpdateStarsAnimation(303f,530f);

				// The prop shows only when the game allows it and its PlayerPrefs key for this
				// level holds 1.
				if(GameController.showPropInWinScreen && PlayerPrefs.GetInt(PropName+"_"+Application.loadedLevel) == 1)
				{

					// Each prop has its own scale and y offset to fit the slot; stars[5] is drawn
					// here a second time, sharing its frame index with the totals sparkle.
					switch(propId)
					{
					case (int)Cube_TasticGUI.SNAP_IT.GOLDEN_AXE:
						GUI.DrawTexture (new Rect (320 - snapitTex[propId].width / 2, 655, 
						                           snapitTex[propId].width,snapitTex[propId].height),snapitTex[propId] ); 
						stars[5].UpdateStarsAnimation(234-22,675);
						break;
						
					case (int)Cube_TasticGUI.SNAP_IT.MYSTIC_CRYSTAL:
						propScaleValue = 1.33f;
						GUI.DrawTexture (new Rect (320 - snapitTex[propId].width * propScaleValue / 2, 648, 
						                           snapitTex[propId].width * propScaleValue,snapitTex[propId].height * propScaleValue),snapitTex[propId] ); 
						stars[5].UpdateStarsAnimation(234,675);
						break;
						
					case (int)Cube_TasticGUI.SNAP_IT.GOLDEN_SKULL:
						propScaleValue = 1.6f;
						GUI.DrawTexture (new Rect (320 - snapitTex[propId].width * propScaleValue / 2, 653, 
						                           snapitTex[propId].width * propScaleValue,snapitTex[propId].height * propScaleValue),snapitTex[propId] ); 
						stars[5].UpdateStarsAnimation(234,675);
						break;
						
					case (int)Cube_TasticGUI.SNAP_IT.PEARL_NECKLACE:
						propScaleValue = 1.69f;
						GUI.DrawTexture (new Rect (320 - snapitTex[propId].width * propScaleValue / 2, 651, 
						                           snapitTex[propId].width * propScaleValue,snapitTex[propId].height * propScaleValue),snapitTex[propId] ); 
						stars[5].UpdateStarsAnimation(234,675);
						break;
						
					case (int)Cube_TasticGUI.SNAP_IT.GONG:
						propScaleValue = 1.06f;
						GUI.DrawTexture (new Rect (320 - snapitTex[propId].width * propScaleValue / 2, 657, 
						                           snapitTex[propId].width * propScaleValue,snapitTex[propId].height * propScaleValue),snapitTex[propId] ); 
						stars[5].UpdateStarsAnimation(234-16,675);
						break;
						
					}
				}

				// On the last level of each band, the stage-end popup takes over once the final
				// sparkle reaches its last frame (24).
				switch(Application.loadedLevel)
				{
				case 12:
				case 24:
				case 36:
				case 48:
				case 60:
					if(showStageEndpopup == false && stars[6].starsWIndex>=24)
					{
						showStageEndpopup = true;
						GameManager.currentScreen = GameManager.GAME_SCREEN.STAGE_END_POP_UP_SCREEN;
						GameManager.previousScreen = GameManager.GAME_SCREEN.LEVEL_END_SCREEN;
					}
					break;
				}
			}
			else
			{
				// Until every tally reaches its target, the coin audio is kept looping, which is
				// what lets the tally steps above advance.
				coinAudioSource.audio.loop = true;
				MySound.playSound(MySound.SOUND_CLIP.COIN_COUNTER,coinAudioSource.audio);
			}
		}
	}
	
	public Texture2D ballunlock;
	GUIStyle OkStyle;
	public Texture2D ballTex;
	StarButtonAnimation starButton;

	/// <summary>
	/// Loads its textures and styles on first use and releases them when OK is pressed, so after
	/// that the win screen draws on the next frame.
	/// </summary>
	void showBallUnlockPopup()
	{
		if(ballunlock == null)
		{
			ballunlock = (Texture2D)Resources.Load("Menu/ballunlocked");
		}

		if(starButton == null)
		{
			starButton = new StarButtonAnimation();
		}

		if(OkStyle == null)
		{
			OkStyle = new GUIStyle();
			
			OkStyle.normal.background = ((Texture2D)Resources.Load("CubeSelect_Ingame/ok_BTN"));
			OkStyle.active.background = ((Texture2D)Resources.Load("CubeSelect_Ingame/small_ok_BTN"));
		}

		if(ballTex == null)
		{
			// Usage counts 2 to 7 choose the ball image; any other count leaves ballTex null and
			// the image is skipped below.
			switch(Tutorial_Balls.ballUsedCount)
			{
			case 2:
				ballTex = ((Texture2D)Resources.Load("Choose_ball_screen/HeatSeekingShots"));
				break;
				
			case 3:
				ballTex = ((Texture2D)Resources.Load("Choose_ball_screen/RapidFireShots2"));
				break;
				
			case 4:
				ballTex = ((Texture2D)Resources.Load("Choose_ball_screen/StarPower2Shots"));
				break;

			case 5:
				ballTex = ((Texture2D)Resources.Load("Choose_ball_screen/RapidFireShots"));
				break;
			case 6:
				ballTex = ((Texture2D)Resources.Load("Choose_ball_screen/DoubleHeatSeekShots"));
				break;
			case 7:
				ballTex = ((Texture2D)Resources.Load("Choose_ball_screen/NuclearShots"));
				break;
			}

		}
		
		Menu_BG.setGUIScale();
		GUI.DrawTexture (new Rect (320 - ballunlock.width / 2, 480 - ballunlock.height / 2, 
		                           ballunlock.width, ballunlock.height),ballunlock); 

		if(ballTex != null)
		{
			GUI.DrawTexture (new Rect (320 - ballTex.width / 2 -16, 480 - ballTex.height / 2 + 13, 
			                           ballTex.width + 34, ballTex.height+18),ballTex); 
		}
		starButton.UpdateStarButtonAnimation(141.73f,516.3f);

		// OK clears the flag and drops every popup asset before UnloadUnusedAssets, so they can be
		// freed.
		if(GUI.Button(new Rect(275.4f,551.3f,91.3f,67.6f),"",OkStyle))
		{
			isShowBallUnlock = false;
			OkStyle = null;
			ballunlock = null;
			starButton = null;
			ballTex = null;

			Resources.UnloadUnusedAssets();
			MySound.playSound(MySound.SOUND_CLIP.BUTTON_CLICK_EFFECT,transform.audio);
		}
	}

	/// <summary>
	/// Chooses the tally step from the digit count of the target: 7 gives 1, 45 gives 10, 225 gives
	/// 50, 1500 gives 200, 12000 gives 1000, and six or more digits fall back to 1. For 225 the
	/// tally runs 1, 51, 101, 151, 201, 251 and shows 225 on the fifth step.
	/// </summary>
	int getCoinCounter(int coinValue)
	{
		int step = 1;

		switch(coinValue.ToString().Length)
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
		case 5:
			step = 1000;
			break;
		}
		return step;
	}

	/// <summary>
	/// Plays a 4-by-3 sprite sheet once, advancing one frame per 0.01 scaled seconds from 0 to 11
	/// and holding on the last frame.
	/// </summary>
	public class StarButtonAnimation
	{
		public Texture2D Tex_Stars_BTN;
		private float starBtnWaittime;
		public int starBtnIndex = 0;
		public float scaleValue = 1.0f;

		public void UpdateStarButtonAnimation(float xpos,float ypos)
		{
			scaleValue = 0.7f;

			if(starBtnIndex<11 && Time.time/GameManager.TimeScale - starBtnWaittime >= 0.01f)
			{
				starBtnIndex++;
				starBtnWaittime = Time.time/GameManager.TimeScale;
			}
			
			if(Tex_Stars_BTN==null)
			{
				Tex_Stars_BTN = Resources.Load("ChestPopup/Common/star anim_Spritesheet4x3") as Texture2D;
			}
			
			GUI.BeginGroup(new Rect(xpos,ypos,(512)*scaleValue,(215.7f)*scaleValue ));
			// Frame k sits at column k%4, row k/4; e.g. frame 6 is column 2, row 1, so the sheet
			// shifts by -716.8 and about -151 at scale 0.7.
			GUI.DrawTexture( new Rect(  (starBtnIndex%4) * -((512)*scaleValue) , (starBtnIndex/4) * -(215.7f*scaleValue), (2048)*scaleValue, (647f)*scaleValue)
			                , Tex_Stars_BTN);
			GUI.EndGroup();
		}
	}

	/// <summary>
	/// Serves two roles: the pop-in of a rating star and a 25-frame sparkle from a 5-by-5 sheet;
	/// the sparkle texture is static and loaded once for all instances.
	/// </summary>
	public class StarAnimation
	{
		public static Texture2D Tex_Stars_White;
		private float starsWhiteTime;
		public int starsWIndex = 0;

		public static int TempX;
		public static int TempY;
		public float StarsScaleValue;
		public Texture2D star;
		public float scaleValue = 1.0f;
	
		/// <summary>
		/// Index of the rating star currently allowed to grow, shared by every instance.
		/// </summary>
		public static int starIndex =1;
		public void UpdateStarsAnimation(float xpos,float ypos)
		{
			scaleValue = 0.5f;

			// Advances frames 0 to 24 on unscaled Time.time and then holds on the last one, which
			// ScoreView checks as starsWIndex >= 24.
			if(starsWIndex<24 && Time.time - starsWhiteTime >= 0.01f)
			{
				starsWIndex++;
				starsWhiteTime = Time.time;
			}

			if(Tex_Stars_White==null)
			{
				Tex_Stars_White = Resources.Load("ChestPopup/Common/star animation_Spritesheet5x5") as Texture2D;
			}

			GUI.BeginGroup(new Rect(xpos,ypos,(409.6f)*scaleValue,(328f)*scaleValue ));
			// Frame k sits at column k%5, row k/5; e.g. frame 12 is column 2, row 2, shifting the
			// sheet by -409.6 and -328 at scale 0.5.
			GUI.DrawTexture( new Rect(  (starsWIndex%5) * -((409.6f)*scaleValue) , (starsWIndex/5) * -((328f)*scaleValue), (2048)*scaleValue, (1640f)*scaleValue)
			                , Tex_Stars_White);
			GUI.EndGroup();
		}

		public void UpdateStarsScaleAnimation(float xpos,float ypos, int index)
		{
			// A star grows by 0.2 per call only once its turn has come, reaching full size after
			// five calls.
			if(index <= starIndex && StarsScaleValue < 1.0f)
			{
				StarsScaleValue = Mathf.Clamp(StarsScaleValue + 0.2f, 0f, 1f);
			}
			
			// A full-size star bumps the shared index exactly once: star 1 moves it from 1 to 2,
			// and afterwards 2 <= 1 fails, so star 2 can begin.
			if(StarsScaleValue >= 1.0f && starIndex <= index)
			{
				starIndex = starIndex + 1;
			}

			if(star==null)
			{
				// Each instance loads the texture named after its index, e.g. Texture/star_2.
				star = Resources.Load("Texture/star_"+index) as Texture2D;
			}

			GUI.DrawTexture (new Rect (xpos - star.width * StarsScaleValue /2 , ypos - star.height * StarsScaleValue /2, 
			                           star.width * StarsScaleValue, star.height * StarsScaleValue),star); 

			if(StarsScaleValue >= 1.0f)
			{
				// The sparkle is offset up and left of the star's centre so it lands over the
				// star.
				UpdateStarsAnimation(xpos-97,ypos-68);
			}
		}
	}


	/// <summary>
	/// The static index outlives this component, so it is put back to 1 for the next win screen.
	/// </summary>
	void OnDestroy()
	{
		StarAnimation.starIndex = 1;
	}

	/// <summary>
	/// Reads the normal and active states of each style before nulling it, so it needs those styles
	/// to still be assigned; afterwards the released textures can be freed by UnloadUnusedAssets.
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
		star = null;
		labelStyle.normal.background = null;
		labelStyle.active.background = null;
		labelStyle = null;
		texture = null;
		ScoreBg = null;
		tex_Cubes = null;
		tex_MultiPly = null;
		EqualTo = null;
		stars = null;
		
		Resources.UnloadUnusedAssets();
	}

}
