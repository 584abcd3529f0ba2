/*
 * Runs every menu and overlay screen of the game as one persistent immediate-mode GUI state
 * machine, keyed on the static currentScreen, with previousScreen as a one-step back target. Each
 * OnGUI pass runs the case for the current screen. That case lazily loads the textures and
 * GUIStyles it needs into fields, draws and reads its buttons, and when a button has changed
 * currentScreen it calls the matching Release method, which nulls those fields and calls
 * Resources.UnloadUnusedAssets. Several fields (tex_Logo, tex_Menu_Black_Bg, style_backBtn,
 * OkStyle, purchaseTexture1) are shared slots that different screens fill with different textures,
 * and each loader only fills a null slot, so a screen shows the right image only if the previous
 * screen released it. Start seeds PlayerPrefs defaults and wires the billing events,
 * InAppSuccessEvent credits purchases, and Update turns Escape into the isBackKeyPressed flag that
 * screen cases consume.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Each value selects one case of the switch in OnGUI. The cases for VULT_SPIN_MASTER and
	/// GACHAPON are empty, so GameManager draws nothing of its own while they are current, and
	/// values with no case at all fall through the switch the same way.
	/// </summary>
	public enum GAME_SCREEN
	{
		LOGO_PRIBEREX,
		MAIN_MENU,
		LEVEL_SELECTION,
		VAULT,
		SETTINGS,
		HELP,
		FREE_COINS,
		VAULT_MY_CUBES,
		VAULT_GET_COINS,
		VAULT_FREE_COINS,
		VULT_SPIN_MASTER,
		IN_GAME,
		IN_GAME_PAUSE,
		GACHAPON,
		CREDITS,
		LOADING_LEVEL,
		LEVEL_END_SCREEN,
		BALL_BONUS_POP_UP_SCREEN,
		STAGE_END_POP_UP_SCREEN,
		ACHIEVEMENTS,
		SNAP_IT
	}

	/// <summary>
	/// The members double as indices into snapitTex, which LoadSnapItResources allocates with 22
	/// slots, one per member (GOLDEN_AXE is 0, CANNON is 21). Adding or reordering members changes
	/// which texture each index picks up.
	/// </summary>
	public enum SNAP_IT
	{
		GOLDEN_AXE,
		MYSTIC_CRYSTAL,
		GOLDEN_SKULL,
		PEARL_NECKLACE,
		GONG,
		MONKEY,
		SNOWHUNTER,
		SCORPION,
		OCTOPUS,
		DRAGON,
		CROWN_1,
		CROWN_2,
		CROWN_3,
		CROWN_4,
		CROWN_5,
		GEMS,
		GEMS_R1,
		GEMS_R2,
		GEMS_L1,
		GEMS_L2,
		CHAIR,
		CANNON
	}

	/// <summary>
	/// Plays a 12-frame sprite sheet laid out 4 columns by 3 rows, once, then holds on the last
	/// frame. A GUI group the size of one cell clips the sheet, and the sheet is drawn shifted left
	/// and up so the wanted cell lands in the group.
	/// </summary>
	public class StarButtonAnimation
	{
		public Texture2D Tex_Stars_BTN;

		/// <summary>
		/// Time of the last frame step, measured as Time.time divided by GameManager.TimeScale.
		/// </summary>
		private float starBtnWaittime;

		/// <summary>
		/// Current frame, 0 to 11. It stops at 11 and only a new instance starts the animation
		/// over.
		/// </summary>
		public int starBtnIndex;

		/// <summary>
		/// Reset to 1 at the start of every update, so a value set from outside does not survive to
		/// the drawing.
		/// </summary>
		public float scaleValue = 1f;

		public void UpdateStarButtonAnimation(float xpos, float ypos)
		{
			scaleValue = 1f;
			// Time.time only changes between rendered frames, and OnGUI runs several times per
			// frame, so the 0.01 s gap lets the frame advance at most once per rendered frame. At
			// the 60 fps target one frame lasts about 0.0167 s, which always clears the gap, so
			// all 12 frames take about 0.2 s.
			if (starBtnIndex < 11 && Time.time / GameManager.TimeScale - starBtnWaittime >= 0.01f)
			{
				starBtnIndex++;
				starBtnWaittime = Time.time / GameManager.TimeScale;
			}
			if (Tex_Stars_BTN == null)
			{
				// The sheet is loaded on the first draw and kept for the life of this instance.
				Tex_Stars_BTN = Resources.Load("ChestPopup/Common/star anim_Spritesheet4x3") as Texture2D;
			}
			GUI.BeginGroup(new Rect(xpos, ypos, 512f * scaleValue, 215.7f * scaleValue));
			// Column is index % 4 and row is index / 4. For example, frame 6 is column 2, row 1,
			// so the 2048-wide sheet is drawn at x = -1024 and y = -215.7, which puts that cell
			// inside the 512 x 215.7 group.
			GUI.DrawTexture(new Rect((starBtnIndex % 4) * -(512f * scaleValue), (starBtnIndex / 4) * -215.7f, 2048f * scaleValue, 647f * scaleValue), Tex_Stars_BTN);
			GUI.EndGroup();
		}
	}

	/// <summary>
	/// Same stepping as StarButtonAnimation, but over a 5 x 5 sheet of 25 frames (index 0 to 24).
	/// </summary>
	public class StarAnimation
	{
		/// <summary>
		/// Static, so every StarAnimation shares one loaded sheet. ReleaseStageEnd_Popup_Resources
		/// drops the instances but leaves this reference set.
		/// </summary>
		public static Texture2D Tex_Stars_White;

		private float starsWhiteTime;

		public int starsWIndex;

		public float scaleValue = 1f;

		public void UpdateStarsAnimation(float xpos, float ypos)
		{
			scaleValue = 1f;
			// Same frame-gap rule as the button animation: at most one step per rendered frame, so
			// all 25 frames take about 24 frames of rendering.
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
			// For example, frame 7 is column 2, row 1, giving offsets of -819.2 and -328, so the
			// 409.6 x 328 group shows that cell of the 2048 x 1640 sheet.
			GUI.DrawTexture(new Rect((starsWIndex % 5) * -(409.6f * scaleValue), (starsWIndex / 5) * -(328f * scaleValue), 2048f * scaleValue, 1640f * scaleValue), Tex_Stars_White);
			GUI.EndGroup();
		}
	}

	/// <summary>
	/// Grows each of the three stage-end stars from size 0 to full size in turn, then plays a
	/// half-size sparkle over each finished star. The static starIndex chains the three instances
	/// so that star n+1 only starts growing once star n has reached full size.
	/// </summary>
	public class StarsWinAnimation
	{
		public static Texture2D Tex_Stars_White;

		private float starsWhiteTime;

		public int starsWIndex;

		public static int TempX;

		public static int TempY;

		/// <summary>
		/// Size factor from 0 to 1. It starts at 0, so a star that has not begun is drawn with zero
		/// size and cannot be seen.
		/// </summary>
		public float StarsScaleValue;

		/// <summary>
		/// Shared by all instances. A star with index n grows only while n &lt;= starIndex, so the
		/// value must be at least 1 for the first star to start. LoadStageEndResources sets it to 1
		/// whenever it builds a fresh star array.
		/// </summary>
		public static int starIndex = 1;

		/// <summary>
		/// Loaded from "Texture/star_" plus the index passed on the first call, then cached. Each
		/// instance always draws with the same index.
		/// </summary>
		public Texture2D star;

		public float scaleValue = 1f;

		/// <summary>
		/// Unlike StarAnimation it draws at half scale, so one cell is 204.8 x 164 of a 1024 x 820
		/// sheet. It also times frames on plain Time.time, without dividing by TimeScale.
		/// </summary>
		public void UpdateStarsAnimation(float xpos, float ypos)
		{
			scaleValue = 0.5f;
			if (starsWIndex < 24 && Time.time - starsWhiteTime >= 0.01f)
			{
				starsWIndex++;
				starsWhiteTime = Time.time;
			}
			if (Tex_Stars_White == null)
			{
				Tex_Stars_White = Resources.Load("ChestPopup/Common/star animation_Spritesheet5x5") as Texture2D;
			}
			GUI.BeginGroup(new Rect(xpos, ypos, 409.6f * scaleValue, 328f * scaleValue));
			GUI.DrawTexture(new Rect((starsWIndex % 5) * -(409.6f * scaleValue), (starsWIndex / 5) * -(328f * scaleValue), 2048f * scaleValue, 1640f * scaleValue), Tex_Stars_White);
			GUI.EndGroup();
		}

		public void UpdateStarsScaleAnimation(float xpos, float ypos, int index)
		{
			// Each call adds 0.2, so a star reaches full size after about five OnGUI calls. The
			// clamp stops it from going past 1.
			if (index <= StarsWinAnimation.starIndex && StarsScaleValue < 1f)
			{
				StarsScaleValue = Mathf.Clamp(StarsScaleValue + 0.2f, 0f, 1f);
			}
			// Only the star whose index equals starIndex can raise it, and only once. For example,
			// with starIndex 1 the first star reaches 1 and sets starIndex to 2. On later calls 2
			// <= 1 is false, so the first star does not raise it again, and the second star starts
			// growing in the same pass.
			if (StarsScaleValue >= 1f && StarsWinAnimation.starIndex <= index)
			{
				StarsWinAnimation.starIndex++;
			}
			if (star == null)
			{
				star = (Resources.Load("Texture/star_" + index) as Texture2D);
			}
			// Drawn centred on (xpos, ypos). For example, a 100-pixel-wide star at scale 0.4 is 40
			// wide and starts at xpos - 20.
			GUI.DrawTexture(new Rect(xpos - star.width * StarsScaleValue / 2f, ypos - star.height * StarsScaleValue / 2f, star.width * StarsScaleValue, star.height * StarsScaleValue), star);
			if (StarsScaleValue >= 1f)
			{
				// The sparkle only starts once the star is full size. The fixed offsets shift the
				// 204.8 x 164 cell up and to the left of the star centre.
				UpdateStarsAnimation(xpos - 97f, ypos - 68f);
			}
		}
	}

	/// <summary>
	/// Modal spinner drawn over a full-screen translucent layer. startSpin and offSpin also set
	/// GameController.isChestPopupEnable, which OnGUI turns into GUI.enabled = false, so
	/// GameManager's buttons stop responding while the spinner shows.
	/// </summary>
	public class SpinLoadingAnimation
	{
		public Texture2D Tex_spin;

		private float spinTime;

		public int spinIndex;

		private Texture2D blackTexture;

		/// <summary>
		/// Only true between startSpin and offSpin. UpdateSpinAnimation draws nothing while it is
		/// false, so it can be called every pass.
		/// </summary>
		private bool isStartSpin;

		public float scaleValue = 1f;

		public void startSpin()
		{
			this.isStartSpin = true;
			GameController.isChestPopupEnable = true;
		}

		public void offSpin()
		{
			this.isStartSpin = false;
			GameController.isChestPopupEnable = false;
		}

		public void UpdateSpinAnimation(float xpos, float ypos)
		{
			if (!this.isStartSpin)
			{
				return;
			}
			this.scaleValue = 1f;
			if (Time.time / GameManager.TimeScale - this.spinTime >= 0.01f)
			{
				this.spinIndex++;
				// The index wraps from 10 back to 0, so the loop cycles through 11 frames of the
				// 12-cell strip.
				if (this.spinIndex >= 11)
				{
					this.spinIndex = 0;
				}
				this.spinTime = Time.time / GameManager.TimeScale;
			}
			if (this.Tex_spin == null)
			{
				this.Tex_spin = (Resources.Load("Spin_Loading") as Texture2D);
			}
			if (this.blackTexture == null)
			{
				this.blackTexture = (Resources.Load("Tutorial/trans_bg") as Texture2D);
			}
			Menu_BG.setGUIScale();
			// The full-screen 640 x 960 rect and the fixed centre passed in by callers (320, 480)
			// both use the fixed coordinates that apply after Menu_BG.setGUIScale.
			GUI.DrawTexture(new Rect(0f, 0f, 640f, 960f), this.blackTexture);
			// Each cell is one twelfth of the strip width, computed with integer division. For
			// example, a 1200-wide strip gives 100-wide cells, so with xpos 320 the group starts
			// at 320 - 50 = 270.
			GUI.BeginGroup(new Rect(xpos - this.Tex_spin.width / 12 / 2, ypos - this.Tex_spin.height / 2, (this.Tex_spin.width / 12) * this.scaleValue, this.Tex_spin.height * this.scaleValue));
			// spinIndex stays below 11, so spinIndex / 12 is always 0 and only the horizontal
			// offset moves. Frame 3 is drawn at x = -300 for 100-wide cells.
			GUI.DrawTexture(new Rect((this.spinIndex % 12) * -((this.Tex_spin.width / 12) * this.scaleValue), (this.spinIndex / 12) * -(this.Tex_spin.height * this.scaleValue), this.Tex_spin.width * this.scaleValue, this.Tex_spin.height * this.scaleValue), this.Tex_spin);
			GUI.EndGroup();
		}
	}

	/// <summary>
	/// One percent of screen width and height, set in Start. Most screen rects are written in these
	/// units. On a 1080 x 1920 screen, sw1p is 10.8, so sw1p * 31.6 is about 341.
	/// </summary>
	private float sw1p;

	private float sh1p;

	/// <summary>
	/// Set from Screen at construction and read again in Start. The full-screen backgrounds use
	/// these values rather than the live Screen size.
	/// </summary>
	private int ScreenWidth = Screen.width;

	private int ScreenHeight = Screen.height;

	/// <summary>
	/// Product ids sent to queryInventory when the Get Coins screen opens. The same strings are the
	/// ones purchased and consumed further down.
	/// </summary>
	private string[] skus = new string[]
	{
		"kc_product1",
		"kc_product2",
		"kc_product3",
		"kc_product4",
		"kc_product5"
	};

	/// <summary>
	/// When true at resume, the stats saved in PlayerPrefs are pushed onto the player's
	/// BallFireScript. Awake and the Levels button clear it.
	/// </summary>
	public static bool cubeSelectedAnim = false;

	/// <summary>
	/// The one GameManager that survives scene loads. Awake destroys any later copy.
	/// </summary>
	public static GameManager current;

	/// <summary>
	/// Static, so the screen state survives scene loads along with the singleton.
	/// </summary>
	public static GameManager.GAME_SCREEN currentScreen;

	/// <summary>
	/// Only one step deep. Each screen that records it overwrites the last value, so back from
	/// Settings or Help returns to whichever screen opened it most recently.
	/// </summary>
	public static GameManager.GAME_SCREEN previousScreen;

	/// <summary>
	/// Bounds the loops that reset the _StarLevel1 to _StarLevel60 keys.
	/// </summary>
	public static int totalNumberOfLevels = 60;

	/// <summary>
	/// Static and cleared in Start, so the ad and analytics start-up in InitAds runs once per run
	/// of the app.
	/// </summary>
	public static bool ShowSplashScreen = true;

	/// <summary>
	/// Inspector switch. Start honours it only in the editor.
	/// </summary>
	public bool ResetDataBase;

	/// <summary>
	/// OnGUI-call counter for the settings-screen eye blink. It is compared against blinkWait.
	/// </summary>
	private int startBlinkTime;

	private int blinkWait;

	/// <summary>
	/// True only for an exact 1080 x 1920 screen. It selects the wider button rects and the size
	/// and offset tweaks used in several screens.
	/// </summary>
	public static bool isGalaxyS4;

	/// <summary>
	/// Both flags are set together from the one billing-supported answer.
	/// </summary>
	public static bool isBillingSupported = false;

	public static bool isSubscriptionsSupported = false;

	/// <summary>
	/// True only when the incentivised ad was started from the Vault free-coins button. Every other
	/// ad start sets it false.
	/// </summary>
	public static bool isVunglePlayedForFreeCoins;

	/// <summary>
	/// Set on entering My Cubes. It gates the "ENTER_UPGRADE_AND_NOT_UPGRADE" and Vungle
	/// availability analytics events.
	/// </summary>
	public static bool isEnterUpgradeAndNotUpgrade = false;

	/// <summary>
	/// Set on entering Get Coins and cleared when the success popup shows. If it is still set when
	/// leaving, "ENTER_GET_COINS_NOT_PURCHASE" is logged.
	/// </summary>
	public bool isEnterBuycoinsAndNotPurchased;

	public static int ChartBoostLevelcount = 0;

	/// <summary>
	/// Marks which buy button started the current purchase. The fourth button sets product4 whether
	/// it buys kc_product4 or kc_product5, and InAppSuccessEvent clears all four.
	/// </summary>
	public static bool product1 = false;

	public static bool product2 = false;

	public static bool product3 = false;

	public static bool product4 = false;

	public static bool helpBool = false;

	/// <summary>
	/// True while the purchase success or failure popup is up. It blocks the buy buttons and the
	/// Get Coins back button.
	/// </summary>
	public static bool messagePopUP = false;

	public static bool inAppRequest = false;

	/// <summary>
	/// The logo case shows its image for 4 seconds measured from this time.
	/// </summary>
	public float splashStartTime;

	/// <summary>
	/// Set when tap-to-fire is switched on in Settings. The next Resume spawns the TaptoFire_Effect
	/// prefab once and clears it.
	/// </summary>
	public bool showTapToFireEffect;

	/// <summary>
	/// Chooses what back does on level selection: true leaves to the main menu, false reactivates
	/// the Level_Menu children and sets it back to true.
	/// </summary>
	public static bool isLevelViewScreen = true;

	/// <summary>
	/// Integer mirror of Time.timeScale, kept equal by setTimeScale. The animation classes divide
	/// Time.time by it.
	/// </summary>
	public static int TimeScale = 1;

	/// <summary>
	/// Set true on the first Start of the run.
	/// </summary>
	public static bool getFreecoins;

	/// <summary>
	/// Shared slot: the menu logo, the settings logo, the help title and the achievements title all
	/// load into it, and each loader only loads when it is null. The stage-end OK button also moves
	/// depending on whether it is null.
	/// </summary>
	public Texture2D tex_Logo;

	public Texture2D tex_Logo_Eye;

	/// <summary>
	/// Shared background slot. SnapIt loads its own image here, the other screens load bg_Menu, and
	/// CaptureAndPostScreenShot writes a screen grab into it.
	/// </summary>
	public Texture2D tex_Menu_Black_Bg;

	public Texture2D creditsTexture;

	public Texture2D creditTitle;

	public Texture2D develop;

	public Texture2D developLogo;

	public Texture2D stageEndCubes;

	public Texture2D stageEndBg;

	public Texture2D StageEndText;

	public Texture2D stageEndGlow;

	public GameManager.StarButtonAnimation starButtonAnim;

	public GameManager.StarAnimation starWhiteAnim;

	public Texture2D getcoinbgColor;

	public Texture2D purchaseTexture1;

	public Texture2D purchaseTexture;

	public Texture2D purchaseFailedTexture;

	/// <summary>
	/// Switches the fourth coin pack between its two images, its buy button between y 745 and 706,
	/// and its product between kc_product4 and kc_product5.
	/// </summary>
	public static bool isOfferValid = false;

	/// <summary>
	/// Amount just credited. For packs that give coins and gems it is overwritten with the gem
	/// amount after the coins are added.
	/// </summary>
	public static int purchaseCoins;

	/// <summary>
	/// All GUIStyles are built lazily by the Load methods. A null style means that screen has not
	/// loaded yet or was released.
	/// </summary>
	private GUIStyle style_playBtn;

	private GUIStyle style_valutBtn;

	private GUIStyle style_freecoinsBtn;

	private GUIStyle style_settingsBtn;

	private GUIStyle style_helpBtn;

	private GUIStyle style_HomeBtn;

	private GUIStyle style_musicBtn;

	private GUIStyle style_soundBtn;

	private GUIStyle style_invertBtn;

	private GUIStyle style_tapBtn;

	private GUIStyle style_creditBtn;

	private GUIStyle style_SnapItBtn;

	private GUIStyle style_AchievementBtn;

	private GUIStyle style_backBtn;

	private GUIStyle style_MycubesBtn;

	private GUIStyle style_getCoinsBtn;

	private GUIStyle style_getFreeCoinsBtn;

	private GUIStyle style_spinmasterBtn;

	private GUIStyle style_pauseBtn;

	private GUIStyle creditLabel;

	private GUIStyle style_levelsBtn;

	private GUIStyle style_resumeBtn;

	private GUIStyle buybuttonStyle;

	private GUIStyle OkStyle;

	/// <summary>
	/// Whole minutes counted by FlurryGameTimeEvent. hrs goes up each time min reaches a multiple
	/// of 60.
	/// </summary>
	private int min;

	private int hrs;

	/// <summary>
	/// Latch that makes the minute tick count once, even though OnGUI runs many times during the
	/// one second in which (int)Time.time is a multiple of 60.
	/// </summary>
	private int eventTriggered;

	public float TempX;

	public float TempY;

	public float TempW;

	public float TempH;

	/// <summary>
	/// The Credits back button goes to the main menu only while this is true, otherwise to
	/// Settings.
	/// </summary>
	private bool isCreditFromMainMenu;

	/// <summary>
	/// Indexed by SNAP_IT, built by LoadSnapItResources and dropped by ReleaseSnapItResources.
	/// </summary>
	private Texture2D[] snapitTex;

	public Texture2D AchievementList;

	public Texture2D Loading_Normal;

	public Texture2D Loading_Active;

	private Texture2D[] Achievement_MonsterSkin;

	public Texture2D tex_menu_cubes_left_bg;

	public Texture2D tex_mainmenu_cube_right_bg;

	private Texture2D tex_vaultTitlebg;

	private Texture2D MycubesTitle;

	private Texture2D getcoinstitle;

	private Texture2D getFreeCoinstitle;

	private Texture2D spinMastertitle;

	/// <summary>
	/// Set when the free-coins button finds no ad ready. It disables the Vault buttons and shows
	/// the notice until OK or back is pressed.
	/// </summary>
	public bool AddnotAvailablePopup;

	/// <summary>
	/// The five coin-pack images. Index 3 or 4 is picked for the fourth pack according to
	/// isOfferValid.
	/// </summary>
	private Texture2D[] coinsPackTex;

	/// <summary>
	/// Null until the stage-end popup loads it, and nulled again when that popup is released.
	/// </summary>
	private GameManager.StarsWinAnimation[] starsWin;

	private Texture2D tex_Jems;

	/// <summary>
	/// Digit images 0 to 9 in slots 0 to 9, static so they are loaded once for all screens.
	/// </summary>
	private static Texture2D[] coins;

	private static Texture2D tex_total;

	private static Texture2D tex_coin;

	/// <summary>
	/// One spinner shared by every screen. The Vault, Get Coins and the end of OnGUI all draw it,
	/// and it stays invisible until startSpin.
	/// </summary>
	public static GameManager.SpinLoadingAnimation spinLoading = new GameManager.SpinLoadingAnimation();

	/// <summary>
	/// At most this many coin digits are drawn, taken from the right. 12,345,678 would show as
	/// 2345678.
	/// </summary>
	private int totalDigits = 7;

	/// <summary>
	/// Vertical offset of the scrolling credits image inside its clipping group. It drops by 1 per
	/// OnGUI call.
	/// </summary>
	private float creditsScrollY;

	public bool isDisplaQuitPopup;

	public GUISkin MsgStyle;

	/// <summary>
	/// Set by Update on Escape. Each screen case that can go back clears it. Most cases also clear
	/// it when they ignore it, so a stale press does not fire on the next screen.
	/// </summary>
	public static bool isBackKeyPressed = false;

	private GUIStyle style_Yes;

	private GUIStyle styleNo;

	public static bool PurchaseSuccessFull = false;

	public static bool PurchaseFailed = false;

	public static bool InAppPurchaseSuccess = false;

	/// <summary>
	/// Four floats per level, in the order x, y, width, height, for the gem drawn on the Snap It
	/// screen. Level n uses entries (n - 1) * 4 to (n - 1) * 4 + 3, and the 240 values cover the 60
	/// levels.
	/// </summary>
	private float[] GemsPos = new float[]
	{
		6.8f,
		433.9f,
		27.05f,
		27.8f,
		6.8f,
		391.3f,
		27.05f,
		27.8f,
		6.8f,
		345.15f,
		27.05f,
		27.8f,
		6.8f,
		297.37f,
		27.05f,
		27.8f,
		610.8f,
		433.9f,
		27.05f,
		27.8f,
		610.8f,
		391.3f,
		27.05f,
		27.8f,
		610.8f,
		345.15f,
		27.05f,
		27.8f,
		610.8f,
		297.37f,
		27.05f,
		27.8f,
		66.3f,
		204.2f,
		18.7f,
		17.5f,
		46.7f,
		178.4f,
		24.7f,
		22.4f,
		43.6f,
		123f,
		22.5f,
		18.6f,
		23.2f,
		69.7f,
		36.1f,
		32.7f,
		30.4f,
		29.5f,
		18.8f,
		32.7f,
		46.4f,
		38.9f,
		23.7f,
		24.2f,
		62.4f,
		54.2f,
		22.9f,
		23.9f,
		52.2f,
		7.7f,
		18.3f,
		18.8f,
		83.7f,
		21.3f,
		19.03f,
		18.8f,
		559.5f,
		204.2f,
		18.7f,
		17.5f,
		573.8f,
		178.4f,
		24.7f,
		22.4f,
		580.1f,
		123f,
		22.5f,
		18.6f,
		585.8f,
		69.7f,
		36.1f,
		32.7f,
		595.1f,
		29.5f,
		18.8f,
		32.7f,
		573.9f,
		38.3f,
		22.8f,
		26.5f,
		557.5f,
		53.1f,
		24.8f,
		24.4f,
		573.4f,
		7.7f,
		18.3f,
		18.8f,
		541.4f,
		21.3f,
		19.03f,
		18.8f,
		91.3f,
		163.2f,
		20.4f,
		18.8f,
		91.3f,
		114.3f,
		24.8f,
		23.3f,
		113.4f,
		64.7f,
		18.3f,
		17.5f,
		144.6f,
		9f,
		18.3f,
		17.5f,
		533.31f,
		163.2f,
		20.4f,
		18.8f,
		529.2f,
		114.3f,
		24.8f,
		23.3f,
		513.4f,
		64.7f,
		18.3f,
		17.5f,
		482.3f,
		9f,
		18.3f,
		17.5f,
		150.65f,
		198.6f,
		21.2f,
		19.7f,
		148.8f,
		115.2f,
		21.2f,
		19.7f,
		165.2f,
		65.4f,
		23.6f,
		21.9f,
		205.5f,
		26.8f,
		18.7f,
		15.9f,
		472.7f,
		198.6f,
		21.2f,
		19.7f,
		472.7f,
		115.2f,
		21.2f,
		19.7f,
		456.4f,
		65.4f,
		23.6f,
		21.9f,
		420.4f,
		26.8f,
		18.7f,
		15.9f,
		211.4f,
		162.3f,
		19.5f,
		17.5f,
		232.2f,
		78.5f,
		19.5f,
		17.5f,
		261f,
		38.4f,
		22.7f,
		20.2f,
		414.4f,
		162.3f,
		19.5f,
		17.5f,
		391.9f,
		78.5f,
		19.5f,
		17.5f,
		361.3f,
		38.4f,
		22.7f,
		20.2f,
		239.4f,
		202.5f,
		19.9f,
		21.1f,
		247.4f,
		158.2f,
		19.5f,
		20.1f,
		386.9f,
		202.5f,
		19.9f,
		21.1f,
		378.6f,
		158.2f,
		19.5f,
		20.1f,
		262.7f,
		185.9f,
		31.7f,
		28.2f,
		274.2f,
		148.3f,
		24.6f,
		25.3f,
		290.3f,
		133.5f,
		23.5f,
		25f,
		313.9f,
		127.2f,
		17.2f,
		29.1f,
		328.8f,
		134.6f,
		24.6f,
		23.1f,
		343.2f,
		149.4f,
		26.2f,
		23.5f,
		352.4f,
		185.9f,
		31.7f,
		28.2f,
		298.3f,
		162.8f,
		47.7f,
		47.1f
	};

	public string[] AchievementIconsDetail = new string[]
	{
		"Clear any level in first attempt.",
		"Clear any level without using any power up balls.",
		"Clear any level by directly knocking down the king and the queen.",
		"Hit the monster 5 times.",
		"Hit the shell 5 times.",
		"Clear any level using any power up ball.",
		"Obtain 3 stars in 10 levels.",
		"Obtain 3 stars in 5 levels.",
		"Knock down 50 white cubes.",
		"Knock down 50 black cubes.",
		"Clear all levels.",
		"Clear a level using the bouncy ball.",
		"Clear a level using nuke.",
		"Clear a level using heat seeker.",
		"Clear a level using rapid fire ball."
	};

	public string[] AchievementIds = new string[]
	{
		"serialhitter",
		"boundaryblaster",
		"powerhitter",
		"thunderblade",
		"ballblaster",
		"goldenover",
		"quickhitter",
		"raisethebat",
		"runmachine",
		"masterblaster",
		"littlemaster",
		"blademaster",
		"godofcricket",
		"thedesolator",
		"batsmensdilemma",
		"batsmensnightmare",
		"thewreckingball",
		"masteroftheball",
		"wicketslayer",
		"wicketmaster",
		"thegoldenhand",
		"raisetheball",
		"thebowlonator",
		"dotking",
		"bowlgoldenover",
		"nuker"
	};

	/// <summary>
	/// Sets the ScaleRect reference size to the real screen and keeps the first GameManager as a
	/// singleton that persists across scenes. A later copy destroys its own GameObject, but Destroy
	/// takes effect at the end of the frame, so the rest of Awake still runs on that copy,
	/// resetting cubeSelectedAnim and setting time scale 1.
	/// </summary>
	public void Awake()
	{
		ScaleRect.customWidth = Screen.width;
		ScaleRect.customHeight = Screen.height;
		if (GameManager.current != null && GameManager.current != this)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else
		{
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
			GameManager.current = this;
		}
		GameManager.cubeSelectedAnim = false;
		Debug.Log(string.Concat(new object[]
		{
			Screen.width,
			"x",
			Screen.height
		}));
		GameManager.setTimeScale(1);
	}

	/// <summary>
	/// Seeds persistent state and starts services for a run. It fixes up PlayerPrefs defaults
	/// (editor overrides, first-run level, coins and cube stats), caches the screen size units,
	/// picks the first screen, applies the sound and control settings, and registers the billing
	/// handlers.
	/// </summary>
	private void Start()
	{
		// Only this exact resolution switches on the alternate layout. 1920 x 1080 or any other
		// size keeps the default rects.
		if (Screen.width == 1080 && Screen.height == 1920)
		{
			GameManager.isGalaxyS4 = true;
		}
		// Every editor run unlocks all 60 levels and sets generous coins and gems. If
		// ResetDataBase is set, the block after this one wipes these values again.
		if (Application.isEditor)
		{
			PlayerPrefs.SetInt("levelUnlock", 60);
			PlayerPrefs.SetInt("totalCoins", 20000);
			PlayerPrefs.SetInt("totalGems", 200);
			PlayerPrefs.SetInt("unLockKingdom2", 1);
			PlayerPrefs.SetInt("unLockKingdom3", 1);
			PlayerPrefs.SetInt("unLockKingdom4", 1);
			PlayerPrefs.SetInt("unLockKingdom5", 1);
			PlayerPrefs.SetInt("ballUsedCount", 7);
		}
		// PlayerPrefs stores sound and music inversely: 0 means on and 1 means off, so writing 0
		// here turns both on. levelUnlock is written as 0 only so the check inside sets it to 1
		// and zeroes every level's stars.
		if (this.ResetDataBase && Application.isEditor)
		{
			PlayerPrefs.DeleteAll();
			Tutorial.showTutorial = false;
			PlayerPrefs.SetInt("soundON", 0);
			PlayerPrefs.SetInt("musicON", 0);
			PlayerPrefs.SetInt("totalCoins", 0);
			PlayerPrefs.SetInt("XML", 0);
			PlayerPrefs.SetInt("levelUnlock", 0);
			if (PlayerPrefs.GetInt("levelUnlock") <= 0)
			{
				PlayerPrefs.SetInt("levelUnlock", 1);
				for (int i = 1; i <= GameManager.totalNumberOfLevels; i++)
				{
					PlayerPrefs.SetInt("_StarLevel" + i, 0);
				}
			}
			PlayerPrefs.SetInt("Balls_Set", 0);
		}
		// GetInt returns 0 for a missing key, so a fresh install lands here, unlocks level 1 and
		// clears the stars for levels 1 to 60.
		if (PlayerPrefs.GetInt("levelUnlock") <= 0)
		{
			PlayerPrefs.SetInt("levelUnlock", 1);
			for (int j = 1; j <= GameManager.totalNumberOfLevels; j++)
			{
				PlayerPrefs.SetInt("_StarLevel" + j, 0);
			}
			PlayerPrefs.GetInt("CubeStats", 0);
		}
		// totalCoinsDefault is a one-time latch. A new player gets 1000 coins once, and a player
		// who later spends down to 0 does not get them again, because the latch is 1.
		if (PlayerPrefs.GetInt("totalCoins") <= 0 && PlayerPrefs.GetInt("totalCoinsDefault") <= 0)
		{
			PlayerPrefs.SetInt("totalCoins", 1000);
			PlayerPrefs.SetInt("totalCoinsDefault", 1);
		}
		this.ScreenWidth = Screen.width;
		this.ScreenHeight = Screen.height;
		this.sw1p = this.ScreenWidth * 0.01f;
		this.sh1p = this.ScreenHeight * 0.01f;
		// The 60 fps target also paces the animations, which advance at most once per rendered
		// frame.
		Application.targetFrameRate = 60;
		// Both branches start on MAIN_MENU, so the logo case is not entered from here. The first
		// Start of a run also schedules InitAds and sets getFreecoins.
		if (GameManager.ShowSplashScreen)
		{
			GameManager.currentScreen = GameManager.GAME_SCREEN.MAIN_MENU;
			base.StartCoroutine(this.InitAds());
			GameManager.ShowSplashScreen = false;
			GameManager.getFreecoins = true;
		}
		else
		{
			GameManager.currentScreen = GameManager.GAME_SCREEN.MAIN_MENU;
		}
		GameManager.previousScreen = GameManager.currentScreen;
		this.splashStartTime = Time.time;
		// Inverse encoding: a stored 0, or a missing key, means on.
		MySound.soundON = PlayerPrefs.GetInt("soundON") == 0;
		MySound.musicON = PlayerPrefs.GetInt("musicON") == 0;
		if (MySound.musicON)
		{
			// Music plays through the AudioSource on the main camera. The menu, vault, pause and
			// settings code all switch that one source.
			Camera.main.audio.clip = MySound.getClip(MySound.SOUND_CLIP.backgroundMusic);
			Camera.main.audio.Play();
		}
		else
		{
			Camera.main.audio.Stop();
		}
		// Unlike sound and music, these two keys store 1 for on: inverted Y axis and tap-to-fire.
		GameController.isInvert_Y_Axis = PlayerPrefs.GetInt("invertButton") != 0;
		GameController.toggleMech = PlayerPrefs.GetInt("toggleMech") != 0;
		if (PlayerPrefs.GetInt("CurrentCubeID") == 0)
		{
			PlayerPrefs.SetInt("CurrentCubeID", 1);
		}
		// First-run latch for cube 1's stats. Resume passes these keys to
		// BallFireScript.setMainCubeStat when cubeSelectedAnim is set. The texture path built here
		// is "prince_1/prince_normal".
		if (PlayerPrefs.GetInt("CubeStats") == 0)
		{
			PlayerPrefs.SetInt("CurrentCubeID", 1);
			PlayerPrefs.SetFloat("stat_fireBallForce", 53000f);
			PlayerPrefs.SetFloat("stat_Defence", 23f);
			PlayerPrefs.SetFloat("PlayerScore.coinMultiplier", 1f);
			PlayerPrefs.SetInt("stat_Crazy", 1);
			PlayerPrefs.SetInt("ballLimit", 6);
			PlayerPrefs.SetString("texture", "prince_" + PlayerPrefs.GetInt("CurrentCubeID") + "/prince_normal");
			PlayerPrefs.SetInt("CubeStats", 1);
		}
		VungleAndroid.init("YOUR_VUNGLE_APP_ID");
		// The store's answers reach GameManager through the plug-in's events. A menu load runs
		// Start again on a copy of GameManager, so each handler is taken off before it is put on
		// and stays subscribed once.
		GoogleIAB.billingSupportedEvent -= GameManager.billingSupportedEvent;
		GoogleIAB.billingSupportedEvent += GameManager.billingSupportedEvent;
		GoogleIAB.purchaseSucceededEvent -= GameManager.InAppSuccessEvent;
		GoogleIAB.purchaseSucceededEvent += GameManager.InAppSuccessEvent;
		GoogleIAB.purchaseFailedEvent -= GameManager.purchaseFailedEvent;
		GoogleIAB.purchaseFailedEvent += GameManager.purchaseFailedEvent;
		// The handlers are subscribed before init, so the billing-supported answer that follows
		// init already has a receiver.
		GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
	}

	/// <summary>
	/// One answer sets both flags. Get Coins enables its buy buttons from isSubscriptionsSupported,
	/// and the Vault's Get Coins button queries inventory only when isBillingSupported is set.
	/// </summary>
	private static void billingSupportedEvent(bool supported)
	{
		GameManager.isBillingSupported = supported;
		GameManager.isSubscriptionsSupported = supported;
	}

	/// <summary>
	/// The error text is discarded. Only the flag is set, and the Get Coins case shows the failure
	/// popup on its next pass.
	/// </summary>
	private static void purchaseFailedEvent(string error)
	{
		GameManager.PurchaseFailed = true;
	}

	/// <summary>
	/// WaitForSeconds counts scaled time, and Awake has already set the time scale to 1, so the 0.2
	/// s delay elapses before the analytics session and the ad SDK are started.
	/// </summary>
	private IEnumerator InitAds()
	{
		yield return new WaitForSeconds(0.2f);
		FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", false, false);
		Chartboost.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE", string.Empty, string.Empty, true);
		yield break;
	}

	/// <summary>
	/// Counts whole minutes of play for analytics. It logs events at 15 and 30 minutes, and at
	/// hours 1, 2, 4, 8, 16, 32, 64 and 128. It runs once per OnGUI call and uses the
	/// eventTriggered latch so each minute is counted once.
	/// </summary>
	private void FlurryGameTimeEvent()
	{
		// While (int)Time.time is 0 it is also a multiple of 60, so without this early return the
		// first second of play would count as a minute.
		if (Time.time < 55f)
		{
			return;
		}
		// For example, between Time.time 120.0 and 120.99 the first call increments min to 2 and
		// latches. Every later call in that second is skipped, and from 121.0 the else branch
		// unlatches.
		if ((int)Time.time % 60 == 0)
		{
			if (this.eventTriggered == 0)
			{
				this.eventTriggered = 1;
				this.min++;
				// hrs rises when min reaches 60, 120, 180 and so on, so min 120 gives hrs 2.
				if (this.min % 60 == 0)
				{
					this.hrs++;
				}
				switch (this.min)
				{
				case 15:
					FlurryAndroid.logEvent(FlurryEvents.events[38], false);
					break;
				case 30:
					FlurryAndroid.logEvent(FlurryEvents.events[39], false);
					break;
				}
				// The hour events fire only on the pass where min crosses a whole hour. hrs keeps
				// its value between hours, so the switch waits for min to reach a multiple of 60.
				if (this.min % 60 == 0)
				{
					switch (this.hrs)
					{
					case 1:
						FlurryAndroid.logEvent(FlurryEvents.events[40], false);
						break;
					case 2:
						FlurryAndroid.logEvent(FlurryEvents.events[41], false);
						break;
					case 4:
						FlurryAndroid.logEvent(FlurryEvents.events[42], false);
						break;
					case 8:
						FlurryAndroid.logEvent(FlurryEvents.events[43], false);
						break;
					case 16:
						FlurryAndroid.logEvent(FlurryEvents.events[44], false);
						break;
					case 32:
						FlurryAndroid.logEvent(FlurryEvents.events[45], false);
						break;
					case 64:
						FlurryAndroid.logEvent(FlurryEvents.events[46], false);
						break;
					case 128:
						FlurryAndroid.logEvent(FlurryEvents.events[47], false);
						break;
					}
				}
			}
		}
		else
		{
			this.eventTriggered = 0;
		}
	}

	/// <summary>
	/// Keeps the static mirror and Unity's time scale equal. The animation classes divide Time.time
	/// by the mirror.
	/// </summary>
	public static void setTimeScale(int val)
	{
		GameManager.TimeScale = val;
		Time.timeScale = val;
	}

	/// <summary>
	/// Unity calls OnGUI several times per frame, once per GUI event, so every case must redraw the
	/// same controls on each call for GUI.Button to report clicks. The pass measures minute
	/// analytics, disables GUI while the chest spinner is up, runs the current screen's case,
	/// forces a collection every 30th frame and draws the spinner on top.
	/// </summary>
	private void OnGUI()
	{
		this.FlurryGameTimeEvent();
		// Every GameManager control drawn after this stays inactive while the spinner or chest
		// popup flag is set. The Vault and Get Coins cases replace this value with their own
		// rules.
		GUI.enabled = !GameController.isChestPopupEnable;
		GUI.depth = 2;
		switch (GameManager.currentScreen)
		{
		// Shows the logo for 4 seconds. It then drops the texture, plays a video ad once if the
		// ShowVungleVideoAds key is 1 (it is set to 2 so it does not repeat), and moves to the
		// main menu.
		case GameManager.GAME_SCREEN.LOGO_PRIBEREX:
			if (this.tex_Logo == null)
			{
				this.tex_Logo = (Resources.Load("Texture/Logo_PribeRex800x480") as Texture2D);
			}
			if (Time.time - this.splashStartTime < 4f)
			{
				GUI.DrawTexture(ScaleRect.scaledRect(0f, 0f, Screen.width, Screen.height), this.tex_Logo);
			}
			else
			{
				this.tex_Logo = null;
				Resources.UnloadUnusedAssets();
				if (VungleAndroid.isVideoAvailable() && PlayerPrefs.GetInt("ShowVungleVideoAds") == 1)
				{
					PlayerPrefs.SetInt("ShowVungleVideoAds", 2);
					GameManager.isVunglePlayedForFreeCoins = false;
					VungleAndroid.displayAdvert();
				}
				GameManager.currentScreen = GameManager.GAME_SCREEN.MAIN_MENU;
			}
			break;
		// Loads and draws the Snap It collection and returns to the main menu on back. The back
		// button uses fixed 640 x 960 coordinates because setGUIScale has already been applied.
		case GameManager.GAME_SCREEN.SNAP_IT:
			this.LoadSnapItResources();
			Menu_BG.setGUIScale();
			if (this.tex_Menu_Black_Bg != null)
			{
				GUI.DrawTexture(new Rect(0f, 0f, 640f, 960f), this.tex_Menu_Black_Bg);
			}
			this.DisplaySnapit();
			if (!Loading_Script.loading && (GUI.Button(new Rect(8.1f, 876.5f, 113f, 78f), string.Empty, this.style_backBtn) || GameManager.isBackKeyPressed))
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.currentScreen = GameManager.GAME_SCREEN.MAIN_MENU;
				GameManager.isBackKeyPressed = false;
			}
			// Clears a back press that arrived while loading blocked the button, so it does not
			// fire on a later screen.
			if (GameManager.isBackKeyPressed)
			{
				GameManager.isBackKeyPressed = false;
			}
			// Releasing only after the screen has changed keeps the textures loaded across the
			// many OnGUI calls spent on this screen.
			if (GameManager.currentScreen != GameManager.GAME_SCREEN.SNAP_IT)
			{
				this.ReleaseSnapItResources();
			}
			break;
		// LoadAchievementsResources also spawns the Achievement_Object prefab on the first pass.
		// The back button here is placed in screen percentages before setGUIScale, and the title
		// after it in fixed coordinates.
		case GameManager.GAME_SCREEN.ACHIEVEMENTS:
			this.LoadAchievementsResources();
			if (!Loading_Script.loading && (GUI.Button(ScaleRect.scaledRect(this.sw1p * 31.6f, this.sh1p * 88.08f, this.sw1p * 37f, this.sh1p * 12.73f), string.Empty, this.style_backBtn) || GameManager.isBackKeyPressed))
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.currentScreen = GameManager.GAME_SCREEN.MAIN_MENU;
				GameManager.isBackKeyPressed = false;
			}
			if (GameManager.isBackKeyPressed)
			{
				GameManager.isBackKeyPressed = false;
			}
			if (this.tex_Logo != null)
			{
				Menu_BG.setGUIScale();
				// A higher depth places this title behind GUI drawn at lower depths by other
				// scripts.
				GUI.depth = 3;
				GUI.DrawTexture(new Rect(128.5f, 38.36f, 383f, 60f), this.tex_Logo);
			}
			if (GameManager.currentScreen != GameManager.GAME_SCREEN.ACHIEVEMENTS)
			{
				this.ReleaseAchievementsResources();
			}
			break;
		// Main menu. Back opens the quit popup instead of leaving, and each button that changes
		// screen records MAIN_MENU as previousScreen except Snap It and Achievements.
		case GameManager.GAME_SCREEN.MAIN_MENU:
			this.LoadMenuResources();
			if (!this.isDisplaQuitPopup && GameManager.isBackKeyPressed)
			{
				GameManager.isBackKeyPressed = false;
				this.isDisplaQuitPopup = true;
			}
			// The win and lose flags are cleared on every menu pass, so a finished match's result
			// cannot leak into the next level.
			GameController.CheckFor_Win_Lose = false;
			GameController.game_win = false;
			GameController.game_lose = false;
			if (this.tex_Menu_Black_Bg != null)
			{
				GUI.DrawTexture(ScaleRect.scaledRect(0f, 0f, this.ScreenWidth, this.ScreenHeight), this.tex_Menu_Black_Bg);
			}
			// GUI.Button comes before the popup test in each &&, so the button is still drawn and
			// laid out while the quit popup is open, and only its click is ignored.
			if ((GameManager.isGalaxyS4 ? GUI.Button(new Rect(this.sw1p * -2.6f, this.sh1p * 1.08f, this.sw1p * 26.2f, this.sh1p * 15.4f), string.Empty, this.style_settingsBtn) : GUI.Button(new Rect(this.sw1p * -1f, this.sh1p * 1.08f, this.sw1p * 23f, this.sh1p * 15.4f), string.Empty, this.style_settingsBtn)) && !this.isDisplaQuitPopup)
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.previousScreen = GameManager.currentScreen;
				GameManager.currentScreen = GameManager.GAME_SCREEN.SETTINGS;
				FlurryAndroid.logEvent(FlurryEvents.events[4], false);
			}
			if ((GameManager.isGalaxyS4 ? GUI.Button(new Rect(this.sw1p * 76.700005f, this.sh1p * 1.08f, this.sw1p * 26.2f, this.sh1p * 15.4f), string.Empty, this.style_helpBtn) : GUI.Button(new Rect(this.sw1p * 78.3f, this.sh1p * 1.08f, this.sw1p * 23f, this.sh1p * 15.4f), string.Empty, this.style_helpBtn)) && !this.isDisplaQuitPopup)
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.previousScreen = GameManager.currentScreen;
				GameManager.currentScreen = GameManager.GAME_SCREEN.HELP;
			}
			// From here on the rects use fixed 640 x 960 values rather than sw1p/sh1p percentages.
			Menu_BG.setGUIScale();
			if (GameManager.isGalaxyS4)
			{
				GUI.DrawTexture(new Rect(41f, 59f, 559f, 515f), this.tex_Logo);
			}
			else
			{
				GUI.DrawTexture(new Rect(68f, 59f, 504f, 515f), this.tex_Logo);
			}
			// The two cube images are pinned to the bottom corners. For example, a 300-tall image
			// at the left is drawn at y = 960 - 300 = 660.
			GUI.DrawTexture(new Rect(0f, 960 - this.tex_menu_cubes_left_bg.height, this.tex_menu_cubes_left_bg.width, this.tex_menu_cubes_left_bg.height), this.tex_menu_cubes_left_bg);
			GUI.DrawTexture(new Rect(640 - this.tex_mainmenu_cube_right_bg.width, 960 - this.tex_mainmenu_cube_right_bg.height, this.tex_mainmenu_cube_right_bg.width, this.tex_mainmenu_cube_right_bg.height), this.tex_mainmenu_cube_right_bg);
			// Play may show an ad first, then starts loading the LevelSelection scene. The
			// LEVEL_SELECTION case only handles back, so the level list comes from that scene.
			if (GUI.Button(new Rect(219f, 577f, 196f, 94f), string.Empty, this.style_playBtn) && !this.isDisplaQuitPopup)
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.previousScreen = GameManager.currentScreen;
				GameManager.currentScreen = GameManager.GAME_SCREEN.LEVEL_SELECTION;
				if (VungleAndroid.isVideoAvailable())
				{
					GameManager.isVunglePlayedForFreeCoins = false;
					VungleAndroid.displayAdvert();
				}
				Loading_Script.LoadLevel("LevelSelection");
			}
			if (GUI.Button(new Rect(227f, 679f, 180f, 79f), string.Empty, this.style_valutBtn) && !this.isDisplaQuitPopup)
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.previousScreen = GameManager.currentScreen;
				GameManager.currentScreen = GameManager.GAME_SCREEN.VAULT;
				FlurryAndroid.logEvent(FlurryEvents.events[8], false);
			}
			if (GUI.Button(new Rect(207f, 767f, 219f, 79f), string.Empty, this.style_SnapItBtn) && !this.isDisplaQuitPopup)
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.currentScreen = GameManager.GAME_SCREEN.SNAP_IT;
			}
			if (GUI.Button(new Rect(118f, 854f, 399f, 79f), string.Empty, this.style_AchievementBtn) && !this.isDisplaQuitPopup)
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.currentScreen = GameManager.GAME_SCREEN.ACHIEVEMENTS;
			}
			if (this.isDisplaQuitPopup)
			{
				this.showQuitPopup();
			}
			if (GameManager.currentScreen != GameManager.GAME_SCREEN.MAIN_MENU)
			{
				this.ReleaseMenuResources();
			}
			break;
		// Settings. Each toggle flips the live flag, writes the PlayerPrefs key and swaps the
		// button image at once. Back returns to previousScreen.
		case GameManager.GAME_SCREEN.SETTINGS:
			this.LoadSettingsResources();
			GUI.DrawTexture(ScaleRect.scaledRect(0f, 0f, this.ScreenWidth, this.ScreenHeight), this.tex_Menu_Black_Bg);
			if (GameManager.isGalaxyS4 ? GUI.Button(new Rect(this.sw1p * -2.6f, this.sh1p * 1.08f, this.sw1p * 26.793001f, this.sh1p * 15.416f), string.Empty, this.style_musicBtn) : GUI.Button(new Rect(this.sw1p * -1f, this.sh1p * 1.08f, this.sw1p * 23.593f, this.sh1p * 15.416f), string.Empty, this.style_musicBtn))
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				// Music uses the inverse encoding: storing 1 turns it off, and storing 0 turns it
				// on and restarts the menu track.
				if (MySound.musicON)
				{
					PlayerPrefs.SetInt("musicON", 1);
					MySound.musicON = false;
					Camera.main.audio.Stop();
					this.style_musicBtn.normal.background = (Resources.Load("Settings_Screen/music_off") as Texture2D);
				}
				else
				{
					Camera.main.audio.clip = MySound.getClip(MySound.SOUND_CLIP.backgroundMusic);
					Camera.main.audio.Play();
					MySound.musicON = true;
					PlayerPrefs.SetInt("musicON", 0);
					this.style_musicBtn.normal.background = (Resources.Load("Settings_Screen/music_on") as Texture2D);
				}
			}
			if (GameManager.isGalaxyS4 ? GUI.Button(new Rect(this.sw1p * 76.700005f, this.sh1p * 1.08f, this.sw1p * 26.793001f, this.sh1p * 15.416f), string.Empty, this.style_soundBtn) : GUI.Button(new Rect(this.sw1p * 78.3f, this.sh1p * 1.08f, this.sw1p * 23.593f, this.sh1p * 15.416f), string.Empty, this.style_soundBtn))
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				if (MySound.soundON)
				{
					PlayerPrefs.SetInt("soundON", 1);
					this.style_soundBtn.normal.background = (Resources.Load("Settings_Screen/sound_off") as Texture2D);
					MySound.soundON = false;
				}
				else
				{
					PlayerPrefs.SetInt("soundON", 0);
					this.style_soundBtn.normal.background = (Resources.Load("Settings_Screen/sound_on") as Texture2D);
					MySound.soundON = true;
				}
			}
			GUI.DrawTexture(new Rect(this.sw1p * 11f, this.sh1p * 1.08f, this.sw1p * 81.4f, this.sh1p * 43.9f), this.tex_Logo);
			// The counter counts OnGUI calls, not frames. The eye image is drawn once it passes
			// blinkWait, and stays until it passes blinkWait plus a random 5 to 9, drawn again on
			// each call. Then blinkWait is rerolled to 200 to 299 and the counter restarts at a
			// random point below it. For example, blinkWait 250 and a restart at 100 give 150
			// calls before the next blink.
			this.startBlinkTime++;
			if (this.startBlinkTime > this.blinkWait)
			{
				if (this.startBlinkTime >= this.blinkWait + UnityEngine.Random.Range(5, 10))
				{
					this.blinkWait = UnityEngine.Random.Range(200, 300);
					this.startBlinkTime = UnityEngine.Random.Range(0, this.blinkWait);
				}
				GUI.DrawTexture(new Rect(this.sw1p * 11f, this.sh1p * 1.08f, this.sw1p * 81.4f, this.sh1p * 43.9f), this.tex_Logo_Eye);
			}
			if (GUI.Button(new Rect(this.sw1p * 12f, this.sh1p * 42f, this.sw1p * 77.8125f, this.sh1p * 13.378f), string.Empty, this.style_invertBtn))
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				if (GameController.isInvert_Y_Axis)
				{
					GameController.isInvert_Y_Axis = false;
					PlayerPrefs.SetInt("invertButton", 0);
					this.style_invertBtn.normal.background = (Resources.Load("Settings_Screen/invert_BTN_off") as Texture2D);
				}
				else if (!GameController.isInvert_Y_Axis)
				{
					GameController.isInvert_Y_Axis = true;
					PlayerPrefs.SetInt("invertButton", 1);
					this.style_invertBtn.normal.background = (Resources.Load("Settings_Screen/invert_BTN_on") as Texture2D);
				}
				FlurryAndroid.logEvent(FlurryEvents.events[5], false);
			}
			// Turning tap-to-fire on also sets showTapToFireEffect, so the next Resume plays the
			// effect once.
			if (GUI.Button(new Rect(this.sw1p * 13.8f, this.sh1p * 57f, this.sw1p * 73f, this.sh1p * 8.73f), string.Empty, this.style_tapBtn))
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				if (!GameController.toggleMech)
				{
					GameController.toggleMech = true;
					PlayerPrefs.SetInt("toggleMech", 1);
					this.style_tapBtn.normal.background = (Resources.Load("Settings_Screen/tap_BTN_on") as Texture2D);
					this.showTapToFireEffect = true;
				}
				else if (GameController.toggleMech)
				{
					this.showTapToFireEffect = false;
					GameController.toggleMech = false;
					PlayerPrefs.SetInt("toggleMech", 0);
					this.style_tapBtn.normal.background = (Resources.Load("Settings_Screen/tap_BTN_off") as Texture2D);
				}
				FlurryAndroid.logEvent(FlurryEvents.events[6], false);
			}
			if (GUI.Button(new Rect(this.sw1p * 26.5f, this.sh1p * 72f, this.sw1p * 47f, this.sh1p * 13.27f), string.Empty, this.style_creditBtn))
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.currentScreen = GameManager.GAME_SCREEN.CREDITS;
				FlurryAndroid.logEvent(FlurryEvents.events[7], false);
			}
			// Back is read here even while a scene is loading, unlike the screens that test
			// Loading_Script.loading.
			if (GUI.Button(ScaleRect.scaledRect(this.sw1p * 31.6f, this.sh1p * 88.08f, this.sw1p * 37f, this.sh1p * 12.73f), string.Empty, this.style_backBtn) || GameManager.isBackKeyPressed)
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.currentScreen = GameManager.previousScreen;
				GameManager.isBackKeyPressed = false;
			}
			if (GameManager.currentScreen != GameManager.GAME_SCREEN.SETTINGS)
			{
				this.ReleaseSettingsResources();
			}
			break;
		// Help draws only while no scene is loading, but is still released if the screen has
		// changed. Going back to LEVEL_END_SCREEN reopens the win screen on the Player's
		// GameController.
		case GameManager.GAME_SCREEN.HELP:
			this.LoadHelpResources();
			if (!Loading_Script.loading)
			{
				GUI.DrawTexture(new Rect(Screen.width / 2 - this.sw1p * 23.75f / 2f, this.sh1p * 1.8f, this.sw1p * 23.75f, this.sh1p * 10.93f), this.tex_Logo);
				if (GUI.Button(ScaleRect.scaledRect(this.sw1p * 31.6f, this.sh1p * 88.08f, this.sw1p * 37f, this.sh1p * 12.73f), string.Empty, this.style_backBtn) || GameManager.isBackKeyPressed)
				{
					MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
					GameManager.currentScreen = GameManager.previousScreen;
					GameManager.isBackKeyPressed = false;
					if (GameManager.currentScreen == GameManager.GAME_SCREEN.LEVEL_END_SCREEN)
					{
						GameObject.FindGameObjectWithTag("Player").GetComponent<GameController>().showLevelWinScreen();
					}
				}
			}
			if (GameManager.currentScreen != GameManager.GAME_SCREEN.HELP)
			{
				this.ReleaseHelpResources();
			}
			break;
		// The pause screen reuses the whole Vault layout: it has the same four tiles, hides the
		// back button and adds Home, Levels and Resume. Both values keep the resources loaded, and
		// they are released only when neither is current.
		case GameManager.GAME_SCREEN.VAULT:
		case GameManager.GAME_SCREEN.IN_GAME_PAUSE:
		{
			this.LoadVaultResources();
			float sizeOffset = 0f;
			float groupOffsetX = 0f;
			// On the alternate layout, each tile moves 2.9 % left, grows 2.9 % wider and 2.9 %
			// shorter. A width of 38.4375 % becomes 41.3375 %.
			if (GameManager.isGalaxyS4)
			{
				sizeOffset = 2.9f;
				groupOffsetX = 18.5f;
			}
			// This replaces the value set at the top of OnGUI, so on this screen only the
			// ad-not-available notice disables the buttons. showAddNotpopup turns GUI back on for
			// its own OK button.
			GUI.enabled = !this.AddnotAvailablePopup;
			if (this.tex_Menu_Black_Bg != null)
			{
				GUI.DrawTexture(ScaleRect.scaledRect(0f, 0f, this.ScreenWidth, this.ScreenHeight), this.tex_Menu_Black_Bg);
			}
			if (GameManager.isGalaxyS4)
			{
				GUI.DrawTexture(ScaleRect.scaledRect(this.sw1p * 28f, this.sh1p * 3.6f, this.sw1p * 46.33f, this.sh1p * 7.9335f), this.tex_vaultTitlebg);
			}
			else
			{
				GUI.DrawTexture(ScaleRect.scaledRect(this.sw1p * 28f, this.sh1p * 3.6f, this.sw1p * 46.33f, this.sh1p * 7.9335f), this.tex_vaultTitlebg);
			}
			if (GUI.Button(GameManager.isGalaxyS4 ? new Rect(this.sw1p * -2.6f, this.sh1p * 1.08f, this.sw1p * 26.2f, this.sh1p * 15.4f) : new Rect(this.sw1p * -1f, this.sh1p * 1.08f, this.sw1p * 23f, this.sh1p * 15.4f), string.Empty, this.style_settingsBtn))
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.previousScreen = GameManager.currentScreen;
				GameManager.currentScreen = GameManager.GAME_SCREEN.SETTINGS;
				this.SetCoinCamera_Disable();
			}
			if (GUI.Button(GameManager.isGalaxyS4 ? new Rect(this.sw1p * 76.700005f, this.sh1p * 1.08f, this.sw1p * 26.2f, this.sh1p * 15.4f) : new Rect(this.sw1p * 78.3f, this.sh1p * 1.08f, this.sw1p * 23f, this.sh1p * 15.4f), string.Empty, this.style_helpBtn))
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.previousScreen = GameManager.currentScreen;
				GameManager.currentScreen = GameManager.GAME_SCREEN.HELP;
				this.SetCoinCamera_Disable();
			}
			// The tiles sit in a group shifted 18.5 pixels right on the alternate layout. The
			// group ends before the back and pause controls, so those stay unshifted.
			GUI.BeginGroup(new Rect(groupOffsetX, 0f, Screen.width, Screen.height));
			if (GameManager.isGalaxyS4)
			{
				GUI.DrawTexture(ScaleRect.scaledRect(this.sw1p * 9.3f, this.sh1p * 40.5f, this.sw1p * 33.9f, this.sh1p * 4.68f), this.MycubesTitle);
			}
			else
			{
				GUI.DrawTexture(ScaleRect.scaledRect(this.sw1p * 10.6f, this.sh1p * 40.5f, this.sw1p * 33.9f, this.sh1p * 4.68f), this.MycubesTitle);
			}
			if (GUI.Button(ScaleRect.scaledRect(this.sw1p * (7.5f - sizeOffset), this.sh1p * 16f, this.sw1p * (38.4375f + sizeOffset), this.sh1p * (28.75f - sizeOffset)), string.Empty, this.style_MycubesBtn))
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.previousScreen = GameManager.currentScreen;
				GameManager.currentScreen = GameManager.GAME_SCREEN.VAULT_MY_CUBES;
				this.SetCoinCamera_Disable();
				GameManager.isEnterUpgradeAndNotUpgrade = true;
			}
			if (GameManager.isGalaxyS4)
			{
				GUI.DrawTexture(ScaleRect.scaledRect(this.sw1p * 54.1f, this.sh1p * 40.5f, this.sw1p * 35.9f, this.sh1p * 4.3f), this.getcoinstitle);
			}
			else
			{
				GUI.DrawTexture(ScaleRect.scaledRect(this.sw1p * 55f, this.sh1p * 40.5f, this.sw1p * 35.9f, this.sh1p * 4.3f), this.getcoinstitle);
			}
			// Inventory is queried only when billing answered yes. The flag recorded here drives
			// the "left without buying" analytics event.
			if (GUI.Button(ScaleRect.scaledRect(this.sw1p * (53f - sizeOffset), this.sh1p * 16f, this.sw1p * (38.4375f + sizeOffset), this.sh1p * (28.75f - sizeOffset)), string.Empty, this.style_getCoinsBtn))
			{
				this.SetCoinCamera_Disable();
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.previousScreen = GameManager.currentScreen;
				GameManager.currentScreen = GameManager.GAME_SCREEN.VAULT_GET_COINS;
				if (GameManager.isBillingSupported)
				{
					GoogleIAB.queryInventory(this.skus);
				}
				this.isEnterBuycoinsAndNotPurchased = true;
			}
			if (GameManager.isGalaxyS4)
			{
				GUI.DrawTexture(ScaleRect.scaledRect(this.sw1p * 9.3f, this.sh1p * 72f, this.sw1p * 33.9f, this.sh1p * 4.68f), this.getFreeCoinstitle);
			}
			else
			{
				GUI.DrawTexture(ScaleRect.scaledRect(this.sw1p * 10.6f, this.sh1p * 72f, this.sw1p * 33.9f, this.sh1p * 4.68f), this.getFreeCoinstitle);
			}
			// If an ad is ready, the incentivised video plays with isVunglePlayedForFreeCoins set.
			// Otherwise the notice popup is raised and the rest of the screen's buttons are
			// disabled from the next pass.
			if (GUI.Button(ScaleRect.scaledRect(this.sw1p * (7.5f - sizeOffset), this.sh1p * 48f, this.sw1p * (38.4375f + sizeOffset), this.sh1p * (28.75f - sizeOffset)), string.Empty, this.style_getFreeCoinsBtn))
			{
				this.SetCoinCamera_Disable();
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				if (VungleAndroid.isVideoAvailable())
				{
					if (GameManager.isEnterUpgradeAndNotUpgrade)
					{
						FlurryAndroid.logEvent("VUNGLE_ADD_AVAILABLE", false);
					}
					GameManager.isVunglePlayedForFreeCoins = true;
					VungleAndroid.displayIncentivizedAdvert(false);
				}
				else
				{
					GameManager.isVunglePlayedForFreeCoins = false;
					this.AddnotAvailablePopup = true;
					if (GameManager.isEnterUpgradeAndNotUpgrade)
					{
						FlurryAndroid.logEvent("VUNGLE_ADD_NOT_AVAILABLE", false);
					}
				}
			}
			if (GameManager.isGalaxyS4)
			{
				GUI.DrawTexture(ScaleRect.scaledRect(this.sw1p * 54.6f, this.sh1p * 72f, this.sw1p * 33.9f, this.sh1p * 4.68f), this.spinMastertitle);
			}
			else
			{
				GUI.DrawTexture(ScaleRect.scaledRect(this.sw1p * 55.5f, this.sh1p * 72f, this.sw1p * 33.9f, this.sh1p * 4.68f), this.spinMastertitle);
			}
			if (GUI.Button(ScaleRect.scaledRect(this.sw1p * (53f - sizeOffset), this.sh1p * 48f, this.sw1p * (38.4375f + sizeOffset), this.sh1p * (28.75f - sizeOffset)), string.Empty, this.style_spinmasterBtn))
			{
				FlurryAndroid.logEvent(FlurryEvents.events[9], false);
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.previousScreen = GameManager.currentScreen;
				GameManager.currentScreen = GameManager.GAME_SCREEN.VULT_SPIN_MASTER;
				// previousScreen was just set to the screen the tap came from, so this test tells
				// the menu Vault from the pause screen. Each loads its own gacha prefab, and the
				// pause version also re-enables the coin camera.
				if (GameManager.previousScreen == GameManager.GAME_SCREEN.VAULT)
				{
					Loading_Script.LoadObject("Prefabs/GachaPon_Menu");
				}
				else
				{
					Loading_Script.LoadObject("Prefabs/GachaPon_Pause");
					if (GameManager.previousScreen == GameManager.GAME_SCREEN.IN_GAME_PAUSE)
					{
						GameObject.FindGameObjectWithTag("CoinCamera").camera.enabled = true;
					}
				}
			}
			GUI.EndGroup();
			// Back only works on the Vault itself, never on the pause screen, and not while the ad
			// notice shows. It always returns to the main menu.
			if (GameManager.currentScreen != GameManager.GAME_SCREEN.IN_GAME_PAUSE && ((GUI.Button(ScaleRect.scaledRect(this.sw1p * 31.6f, this.sh1p * 88.08f, this.sw1p * 37f, this.sh1p * 12.73f), string.Empty, this.style_backBtn) || GameManager.isBackKeyPressed) && !this.AddnotAvailablePopup))
			{
				GameManager.isBackKeyPressed = false;
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.currentScreen = GameManager.GAME_SCREEN.MAIN_MENU;
			}
			if (GameManager.currentScreen == GameManager.GAME_SCREEN.IN_GAME_PAUSE)
			{
				// Home assigns LOADING_LEVEL first and then copies it into previousScreen, so both
				// end up LOADING_LEVEL. It unpauses and starts loading the Menu scene.
				if ((GameManager.isGalaxyS4 ? GUI.Button(new Rect(this.sw1p * -3.1f, this.sh1p * 88.08f, this.sw1p * 27.793f, this.sh1p * 15f), string.Empty, this.style_HomeBtn) : GUI.Button(new Rect(this.sw1p * -1f, this.sh1p * 88.08f, this.sw1p * 23.593f, this.sh1p * 15f), string.Empty, this.style_HomeBtn)) && !this.AddnotAvailablePopup)
				{
					MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
					GameManager.currentScreen = GameManager.GAME_SCREEN.LOADING_LEVEL;
					GameManager.previousScreen = GameManager.currentScreen;
					GameController.isGamePause = false;
					Loading_Script.LoadLevel("Menu");
				}
				// Levels re-enables page swiping, makes the level list back out to the main menu
				// and loads the LevelSelection scene. It has no check of the ad notice.
				if (GUI.Button(ScaleRect.scaledRect(Screen.width / 2 - this.sw1p * 37f / 2f, this.sh1p * 78.08f, this.sw1p * 37f, this.sh1p * 8.73f), string.Empty, this.style_levelsBtn))
				{
					PageSwiper.SwipeEnable = true;
					PageSwiper.allowInputSwipe = true;
					GameManager.cubeSelectedAnim = false;
					MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
					GameManager.previousScreen = GameManager.GAME_SCREEN.MAIN_MENU;
					GameManager.currentScreen = GameManager.GAME_SCREEN.LEVEL_SELECTION;
					GameController.isGamePause = false;
					Loading_Script.LoadLevel("LevelSelection");
					ballActions.purchase = false;
				}
				// Resume switches the camera source to the in-game track, applies a pending cube
				// change, spawns the tap-to-fire effect once, picks the next screen and re-enables
				// the coin camera. isGamePause stays true for another 0.1 s of scaled time through
				// ResumeWait.
				if ((GUI.Button(ScaleRect.scaledRect(Screen.width / 2 - this.sw1p * 37f / 2f, this.sh1p * 88.08f, this.sw1p * 37f, this.sh1p * 8.73f), string.Empty, this.style_resumeBtn) || GameManager.isBackKeyPressed) && !this.AddnotAvailablePopup)
				{
					GameManager.isBackKeyPressed = false;
					MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
					if (MySound.musicON)
					{
						Camera.main.audio.clip = MySound.getClip(MySound.SOUND_CLIP.Bg_Ingame_sound);
						Camera.main.audio.Play();
					}
					else
					{
						Camera.main.audio.Stop();
					}
					FlurryAndroid.logEvent(FlurryEvents.events[28], false);
					if (GameManager.cubeSelectedAnim)
					{
						GameManager.cubeSelectedAnim = false;
						// New cube stats are applied only while the match is still undecided.
						// After a win or loss the change is skipped, but cubeSelectedAnim is still
						// cleared.
						if (!GameController.game_win && !GameController.game_lose && !GameController.CheckFor_Win_Lose)
						{
							GameObject.FindGameObjectWithTag("Player").GetComponent<BallFireScript>().setMainCubeStat(PlayerPrefs.GetFloat("stat_fireBallForce"), PlayerPrefs.GetFloat("stat_Defence"), PlayerPrefs.GetFloat("PlayerScore.coinMultiplier"), PlayerPrefs.GetInt("stat_Crazy"), PlayerPrefs.GetString("texture"));
						}
						FlurryAndroid.logEvent(FlurryEvents.events[27], false);
					}
					if (this.showTapToFireEffect)
					{
						this.showTapToFireEffect = false;
						UnityEngine.Object.Instantiate(Resources.Load("Prefabs/TaptoFire_Effect", typeof(GameObject)));
					}
					// After a win, currentScreen and then previousScreen are both set to GACHAPON.
					// When coming back from the gacha without a win, previousScreen is already
					// GACHAPON, so it is restored as the current screen.
					if (GameManager.previousScreen == GameManager.GAME_SCREEN.GACHAPON || GameController.game_win)
					{
						GameObject.FindGameObjectWithTag("Player").transform.GetComponent<GameController>().showGachaPon();
						if (GameController.game_win)
						{
							GameManager.currentScreen = GameManager.GAME_SCREEN.GACHAPON;
							GameManager.previousScreen = GameManager.currentScreen;
						}
						else
						{
							GameManager.currentScreen = GameManager.previousScreen;
						}
					}
					else if (GameManager.currentScreen == GameManager.GAME_SCREEN.IN_GAME_PAUSE)
					{
						GameManager.currentScreen = GameManager.GAME_SCREEN.IN_GAME;
					}
					base.StartCoroutine(this.ResumeWait(0.1f));
					ballActions.purchase = false;
					GameController.SphereSelectionClick = false;
					GameObject.FindGameObjectWithTag("CoinCamera").camera.enabled = true;
				}
			}
			this.showTotalCoins();
			if (this.AddnotAvailablePopup)
			{
				this.showAddNotpopup();
			}
			GameManager.spinLoading.UpdateSpinAnimation(320f, 480f);
			if (GameManager.currentScreen != GameManager.GAME_SCREEN.VAULT && GameManager.currentScreen != GameManager.GAME_SCREEN.IN_GAME_PAUSE)
			{
				this.ReleaseVaultResources();
			}
			break;
		}
		// My Cubes relies on the Upgrade_Object prefab for its content. Back goes to the pause
		// screen when the game is paused and to the Vault otherwise.
		case GameManager.GAME_SCREEN.VAULT_MY_CUBES:
			this.LoadVault_My_Cubes_Resources();
			if (!Loading_Script.loading && (GUI.Button(ScaleRect.scaledRect(this.sw1p * 31.6f, this.sh1p * 88.08f, this.sw1p * 37f, this.sh1p * 12.73f), string.Empty, this.style_backBtn) || GameManager.isBackKeyPressed))
			{
				GameManager.isBackKeyPressed = false;
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.currentScreen = ((!GameController.isGamePause) ? GameManager.GAME_SCREEN.VAULT : GameManager.GAME_SCREEN.IN_GAME_PAUSE);
				if (GameManager.isEnterUpgradeAndNotUpgrade)
				{
					FlurryAndroid.logEvent("ENTER_UPGRADE_AND_NOT_UPGRADE", false);
				}
			}
			this.showTotalCoins();
			Menu_BG.setGUIScale();
			if (GameManager.currentScreen != GameManager.GAME_SCREEN.VAULT_MY_CUBES)
			{
				this.ReleaseVault_My_Cubes_Resources();
			}
			break;
		// Get Coins draws the four packs and their buy buttons, then shows the purchase outcome
		// popups that the billing handlers raise through static flags.
		case GameManager.GAME_SCREEN.VAULT_GET_COINS:
			this.loadGetCoinResources();
			GUI.DrawTexture(ScaleRect.scaledRect(0f, 0f, this.ScreenWidth, this.ScreenHeight), this.tex_Menu_Black_Bg);
			this.showTotalCoins();
			// The buy and back buttons work only once billing has answered yes. When it has not,
			// showProductsNotpopup turns GUI on for its own OK button, which is then the way out.
			GUI.enabled = GameManager.isSubscriptionsSupported;
			if ((GUI.Button(new Rect(this.sw1p * 31.6f, this.sh1p * 88.08f, this.sw1p * 37f, this.sh1p * 12.73f), string.Empty, this.style_backBtn) || GameManager.isBackKeyPressed) && !GameManager.messagePopUP && !GameController.isChestPopupEnable)
			{
				GameManager.isBackKeyPressed = false;
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.currentScreen = GameManager.previousScreen;
				if (this.isEnterBuycoinsAndNotPurchased)
				{
					FlurryAndroid.logEvent("ENTER_GET_COINS_NOT_PURCHASE", false);
				}
			}
			Menu_BG.setGUIScale();
			GUI.DrawTexture(new Rect(320 - this.getcoinstitle.width / 2, 33f, this.getcoinstitle.width, this.getcoinstitle.height), this.getcoinstitle);
			GUI.DrawTexture(new Rect(320 - this.coinsPackTex[0].width / 2, 120f, this.coinsPackTex[0].width, this.coinsPackTex[0].height), this.coinsPackTex[0]);
			// The packs are stacked from y 120 with 11-pixel gaps. For example, three packs each
			// 150 tall start at y 120, 281 and 442, and the fourth at 603.
			GUI.DrawTexture(new Rect(320 - this.coinsPackTex[1].width / 2, 120 + this.coinsPackTex[0].height + 11, this.coinsPackTex[1].width, this.coinsPackTex[1].height), this.coinsPackTex[1]);
			GUI.DrawTexture(new Rect(320 - this.coinsPackTex[2].width / 2, 120 + this.coinsPackTex[0].height + this.coinsPackTex[1].height + 22, this.coinsPackTex[2].width, this.coinsPackTex[2].height), this.coinsPackTex[2]);
			// The image for the fourth pack is index 3 when the offer is valid and index 4
			// otherwise.
			GUI.DrawTexture(new Rect(320 - this.coinsPackTex[2].width / 2, 120 + this.coinsPackTex[0].height + this.coinsPackTex[1].height + this.coinsPackTex[2].height + 33, this.coinsPackTex[(!GameManager.isOfferValid) ? 4 : 3].width, this.coinsPackTex[(!GameManager.isOfferValid) ? 4 : 3].height), this.coinsPackTex[(!GameManager.isOfferValid) ? 4 : 3]);
			if (GameManager.isSubscriptionsSupported)
			{
				if (GUI.Button(new Rect(473f, 190f, 108f, 58f), string.Empty, this.buybuttonStyle) && !GameManager.messagePopUP)
				{
					MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
					GameManager.product1 = true;
					GameManager.product3 = false;
					GameManager.product4 = false;
					GameManager.product2 = false;
					GoogleIAB.purchaseProduct("kc_product1");
				}
				if (GUI.Button(new Rect(473f, 350f, 108f, 58f), string.Empty, this.buybuttonStyle) && !GameManager.messagePopUP)
				{
					MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
					GameManager.product1 = false;
					GameManager.product3 = false;
					GameManager.product4 = false;
					GameManager.product2 = true;
					GoogleIAB.purchaseProduct("kc_product2");
				}
				if (GUI.Button(new Rect(473f, 523f, 108f, 58f), string.Empty, this.buybuttonStyle) && !GameManager.messagePopUP)
				{
					MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
					GameManager.product1 = false;
					GameManager.product2 = false;
					GameManager.product4 = false;
					GameManager.product3 = true;
					GoogleIAB.purchaseProduct("kc_product3");
				}
				if (GUI.Button(new Rect(473f, (!GameManager.isOfferValid) ? 706 : 745, 108f, 58f), string.Empty, this.buybuttonStyle) && !GameManager.messagePopUP)
				{
					MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
					GameManager.product1 = false;
					GameManager.product3 = false;
					GameManager.product2 = false;
					GameManager.product4 = true;
					if (GameManager.isOfferValid)
					{
						GoogleIAB.purchaseProduct("kc_product4");
					}
					else
					{
						GoogleIAB.purchaseProduct("kc_product5");
					}
				}
			}
			else
			{
				this.showProductsNotpopup();
			}
			// The success popup stays up, with messagePopUP set, until OK or back is pressed. It
			// also clears isEnterBuycoinsAndNotPurchased, so leaving logs no abandon event.
			if (GameManager.PurchaseSuccessFull)
			{
				GameManager.messagePopUP = true;
				this.isEnterBuycoinsAndNotPurchased = false;
				GUI.DrawTexture(new Rect(0f, 0f, 640f, 960f), this.purchaseTexture1);
				GUI.DrawTexture(new Rect(320f - this.purchaseTexture.width * 0.8f / 2f, 480f - this.purchaseTexture.height * 0.8f / 2f, this.purchaseTexture.width * 0.8f, this.purchaseTexture.height * 0.8f), this.purchaseTexture);
				if (GUI.Button(new Rect(320f - this.purchaseTexture.width * 0.8f / 2f + 145f, 480f - this.purchaseTexture.height * 0.8f / 2f + 283.58f, 125.6f, 87.200005f), string.Empty, this.OkStyle) || GameManager.isBackKeyPressed)
				{
					GameManager.isBackKeyPressed = false;
					GameManager.messagePopUP = false;
					MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
					GameManager.PurchaseSuccessFull = false;
					Resources.UnloadUnusedAssets();
				}
			}
			else if (GameManager.PurchaseFailed)
			{
				GameManager.messagePopUP = true;
				GUI.DrawTexture(new Rect(0f, 0f, 640f, 960f), this.purchaseTexture1);
				GUI.DrawTexture(new Rect(320 - this.purchaseFailedTexture.width / 2, 480 - this.purchaseFailedTexture.height / 2, this.purchaseFailedTexture.width, this.purchaseFailedTexture.height), this.purchaseFailedTexture);
				if (GUI.Button(new Rect(320 - this.purchaseFailedTexture.width / 2 + 168.4f, 480 - this.purchaseFailedTexture.height / 2 + 277.1f, 125.6f, 87.200005f), string.Empty, this.OkStyle) || GameManager.isBackKeyPressed)
				{
					GameManager.isBackKeyPressed = false;
					GameManager.messagePopUP = false;
					MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
					GameManager.PurchaseSuccessFull = false;
					GameManager.PurchaseFailed = false;
					Resources.UnloadUnusedAssets();
				}
			}
			GameManager.spinLoading.UpdateSpinAnimation(320f, 480f);
			if (GameManager.currentScreen != GameManager.GAME_SCREEN.VAULT_GET_COINS)
			{
				this.ReleaseGetCoinsresources();
			}
			break;
		// Free coins returns to previousScreen and resets Getballs_GUI.planeScale. Back is ignored
		// while Getballs_GUI.GuiEnabled is set or a scene is loading.
		case GameManager.GAME_SCREEN.VAULT_FREE_COINS:
			this.LoadFreeCoinsResources();
			if (!Loading_Script.loading && (GUI.Button(ScaleRect.scaledRect(this.sw1p * 31.6f, this.sh1p * 88.08f, this.sw1p * 37f, this.sh1p * 12.73f), string.Empty, this.style_backBtn) || GameManager.isBackKeyPressed) && !Getballs_GUI.GuiEnabled)
			{
				GameManager.isBackKeyPressed = false;
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.currentScreen = GameManager.previousScreen;
				Getballs_GUI.planeScale = false;
			}
			if (GameManager.currentScreen != GameManager.GAME_SCREEN.VAULT_FREE_COINS)
			{
				this.ReleaseFreeCoinsResources();
			}
			break;
		case GameManager.GAME_SCREEN.VULT_SPIN_MASTER:
			break;
		// Back works in two stages. From the level view it leaves to the main menu and hides every
		// child of Level_Menu. From any inner view it only reshows those children and marks the
		// level view as current.
		case GameManager.GAME_SCREEN.LEVEL_SELECTION:
			this.Load_Level_SelectResources();
			if (!Loading_Script.loading && (GUI.Button(ScaleRect.scaledRect(this.sw1p * 31.6f, this.sh1p * 88.08f, this.sw1p * 37f, this.sh1p * 12.73f), string.Empty, this.style_backBtn) || GameManager.isBackKeyPressed))
			{
				GameManager.isBackKeyPressed = false;
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				if (GameManager.isLevelViewScreen)
				{
					GameManager.currentScreen = GameManager.GAME_SCREEN.MAIN_MENU;
					GameObject levelMenu = GameObject.Find("Level_Menu");
					if (levelMenu != null)
					{
						foreach (Transform levelItem in levelMenu.transform)
						{
							levelItem.gameObject.SetActive(false);
						}
					}
				}
				else
				{
					GameManager.isLevelViewScreen = true;
					GameObject hiddenLevelMenu = GameObject.Find("Level_Menu");
					if (hiddenLevelMenu != null)
					{
						foreach (Transform hiddenLevelItem in hiddenLevelMenu.transform)
						{
							hiddenLevelItem.gameObject.SetActive(true);
						}
					}
				}
			}
			if (GameManager.currentScreen != GameManager.GAME_SCREEN.LEVEL_SELECTION)
			{
				this.Release_Level_SelectResources();
			}
			break;
		// Pause needs every condition: no ball press, no loading, no chest popup, the level
		// settled (sleepCheck), no purchase in progress, the player ready and no sphere selection.
		// The back key is cleared either way, so a press made while pausing is blocked is not kept
		// for later.
		case GameManager.GAME_SCREEN.IN_GAME:
			this.LoadInGameResources();
			if ((!ballActions.pressed && !Loading_Script.loading && !GameController.isChestPopupEnable && (GUI.Button((!GameManager.isGalaxyS4) ? ScaleRect.scaledRect(this.sw1p * 2.8f, this.sh1p * 2.08f, this.sw1p * 13.9f, this.sh1p * 8.98f) : ScaleRect.scaledRect(this.sw1p * 2.8f, this.sh1p * 2.08f, this.sw1p * 14.9f, this.sh1p * 8.98f), string.Empty, this.style_pauseBtn) || GameManager.isBackKeyPressed)) && Initalize_Level.sleepCheck && !ballActions.purchase && GameController.isReadyToPlay && !GameController.SphereSelectionClick)
			{
				GameManager.isBackKeyPressed = false;
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				this.setGameToPauseMode();
				break;
			}
			GameManager.isBackKeyPressed = false;
			break;
		// Waits for Loading_Script to finish, then switches to IN_GAME.
		case GameManager.GAME_SCREEN.LOADING_LEVEL:
			if (!Loading_Script.loading)
			{
				GameManager.currentScreen = GameManager.GAME_SCREEN.IN_GAME;
			}
			break;
		case GameManager.GAME_SCREEN.GACHAPON:
			break;
		// Credits scroll by 1 pixel per OnGUI call inside a clipping group. Unlike the other
		// screens, resources are released inside the back branch.
		case GameManager.GAME_SCREEN.CREDITS:
			this.loadCreditsResources();
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.tex_Menu_Black_Bg);
			GUI.DrawTexture(new Rect(this.sw1p * 20f, this.sh1p * 2f, this.sw1p * 58.9f, this.sh1p * 32.32f), this.creditTitle);
			GUI.DrawTexture(new Rect(Screen.width / 2 - this.sw1p * 73.75f / 2f, this.sh1p * 14f, this.sw1p * 73.75f, this.sh1p * 63.22f), this.creditsTexture);
			this.creditLabel.normal.textColor = new Color(255f, 255f, 255f);
			this.CreditsScolling();
			GUI.BeginGroup(new Rect(this.sw1p * 5.8f, this.sh1p * 15.15f, this.sw1p * 88.125f, this.sh1p * 60.6f));
			GUI.DrawTexture(new Rect(this.sw1p * 23.5f, this.creditsScrollY, this.sw1p * 39.6875f, this.sh1p * 86.79f), this.developLogo);
			GUI.EndGroup();
			if (GUI.Button(ScaleRect.scaledRect(this.sw1p * 31.6f, this.sh1p * 88.08f, this.sw1p * 37f, this.sh1p * 12.73f), string.Empty, this.style_backBtn) || GameManager.isBackKeyPressed)
			{
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.isBackKeyPressed = false;
				this.creditsScrollY = this.sh1p * 66.3f;
				if (this.isCreditFromMainMenu)
				{
					GameManager.currentScreen = GameManager.GAME_SCREEN.MAIN_MENU;
					this.isCreditFromMainMenu = false;
				}
				else
				{
					GameManager.currentScreen = GameManager.GAME_SCREEN.SETTINGS;
				}
				this.ReleaseCreditsResources();
			}
			break;
		// Stage-end popup. It draws a glow, the stage text chosen by scene index, the current
		// cube's icon and three stars that grow one after another with sparkles. OK returns to
		// previousScreen, releases every resource and opens the level win screen.
		case GameManager.GAME_SCREEN.STAGE_END_POP_UP_SCREEN:
		{
			Menu_BG.setGUIScale();
			this.LoadStageEndResources();
			// Depth -1 is lower than the other screens' 2, and lower depths draw on top, so this
			// popup covers other OnGUI scripts.
			GUI.depth = -1;
			GUI.DrawTexture(new Rect(0f, 0f, 640f, 960f), this.stageEndGlow);
			GUI.DrawTexture(new Rect(320 - this.StageEndText.width / 2, 480f - this.StageEndText.height / 1.5f, this.StageEndText.width, this.StageEndText.height), this.StageEndText);
			GUI.DrawTexture(new Rect(244.7f, 335f, 190f, 233f), this.stageEndCubes);
			if (this.starsWin != null)
			{
				// The middle star sits 17 pixels higher than the outer two. The index arguments 1
				// to 3 fix the order in which they grow.
				this.starsWin[0].UpdateStarsScaleAnimation(250f, 312.7f, 1);
				this.starsWin[1].UpdateStarsScaleAnimation(333f, 295.7f, 2);
				this.starsWin[2].UpdateStarsScaleAnimation(417f, 312.7f, 3);
			}
			this.starButtonAnim.UpdateStarButtonAnimation(63.3f, 692.73004f);
			this.starWhiteAnim.UpdateStarsAnimation(137f, 602.33997f);
			// The OK button sits higher when tex_Logo is loaded. It is ignored while the
			// achievement unlock notice is still showing.
			if ((GUI.Button((!(this.tex_Logo == null)) ? new Rect(245.8f, 593.7f, 147f, 98f) : new Rect(245.8f, 744.53f, 147f, 98f), string.Empty, this.OkStyle) || GameManager.isBackKeyPressed) && !Achievement.SharedInstance.showAchievement)
			{
				GameManager.isBackKeyPressed = false;
				MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
				GameManager.currentScreen = GameManager.previousScreen;
				this.ReleaseAllResources();
				GameObject.FindGameObjectWithTag("Player").GetComponent<GameController>().showLevelWinScreen();
			}
			if (GameManager.currentScreen != GameManager.GAME_SCREEN.STAGE_END_POP_UP_SCREEN)
			{
				this.ReleaseStageEnd_Popup_Resources();
			}
			break;
		}
		}
		// Time.frameCount is the same for every OnGUI call in a frame, so on every 30th frame a
		// collection runs once per call made in that frame.
		if (Time.frameCount % 30 == 0)
		{
			GC.Collect();
		}
		// This runs after the screen switch, so the spinner covers whatever screen is current.
		if (GameController.isChestPopupEnable)
		{
			GameManager.spinLoading.UpdateSpinAnimation(320f, 480f);
		}
	}

	/// <summary>
	/// Copies the 640 x 960 area at the origin of the active render target into a new texture and
	/// makes it the shared background. What it captures depends on where in the frame it runs,
	/// since ReadPixels reads whatever is in the target at that moment.
	/// </summary>
	private void CaptureAndPostScreenShot()
	{
		Texture2D screenShot = new Texture2D(640, 960);
		screenShot.ReadPixels(new Rect(0f, 0f, 640f, 960f), 0, 0);
		screenShot.Apply();
		this.tex_Menu_Black_Bg = screenShot;
	}

	/// <summary>
	/// Each group is loaded only when null. The cannon image is picked from CurrentCubeID on the
	/// first load, so a cube change shows up only after ReleaseSnapItResources has cleared the
	/// array.
	/// </summary>
	private void LoadSnapItResources()
	{
		if (this.tex_Menu_Black_Bg == null)
		{
			this.tex_Menu_Black_Bg = (Resources.Load("SnapIT/snap it_bg") as Texture2D);
		}
		if (this.style_backBtn == null)
		{
			this.style_backBtn = new GUIStyle();
			this.style_backBtn.normal.background = (Resources.Load("SnapIT/back arrow_1") as Texture2D);
			this.style_backBtn.active.background = (Resources.Load("SnapIT/back arrow_2") as Texture2D);
		}
		if (this.snapitTex == null)
		{
			this.snapitTex = new Texture2D[22];
			this.snapitTex[(int)GameManager.SNAP_IT.GOLDEN_AXE] = (Resources.Load("SnapIT/golden axe") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.MYSTIC_CRYSTAL] = (Resources.Load("SnapIT/mystic_crystal") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.GOLDEN_SKULL] = (Resources.Load("SnapIT/golden skull") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.PEARL_NECKLACE] = (Resources.Load("SnapIT/pearl necklace") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.GONG] = (Resources.Load("SnapIT/gong") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.MONKEY] = (Resources.Load("SnapIT/monkey") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.SNOWHUNTER] = (Resources.Load("SnapIT/bear") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.SCORPION] = (Resources.Load("SnapIT/scorpio") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.OCTOPUS] = (Resources.Load("SnapIT/sea hunter") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.DRAGON] = (Resources.Load("SnapIT/dragon") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.CROWN_1] = (Resources.Load("SnapIT/crown1") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.CROWN_2] = (Resources.Load("SnapIT/crown2") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.CROWN_3] = (Resources.Load("SnapIT/crown3") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.CROWN_4] = (Resources.Load("SnapIT/crown4") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.CROWN_5] = (Resources.Load("SnapIT/crown5") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.GEMS] = (Resources.Load("SnapIT/gems") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.GEMS_R1] = (Resources.Load("SnapIT/jematilt3") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.GEMS_R2] = (Resources.Load("SnapIT/jematilt4") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.GEMS_L1] = (Resources.Load("SnapIT/jematilt2") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.GEMS_L2] = (Resources.Load("SnapIT/jematilt1") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.CHAIR] = (Resources.Load("SnapIT/chair") as Texture2D);
			this.snapitTex[(int)GameManager.SNAP_IT.CANNON] = (Resources.Load("SnapIT/Cannon_" + PlayerPrefs.GetInt("CurrentCubeID")) as Texture2D);
		}
	}

	/// <summary>
	/// Draws the Snap It trophy room. Later draws cover earlier ones, so the bear, octopus and gong
	/// sit behind the chair and the other trophies, gems and crowns in front. Each trophy appears
	/// only when its achievement is unlocked, each gem when its level's "Gems_Level" key is 1, and
	/// each crown when its "Crown_Level" key is 1.
	/// </summary>
	private void DisplaySnapit()
	{
		if (Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.MONSTER_BEAR_SKIN))
		{
			GUI.DrawTexture(new Rect(15.4f, 741.7f, this.snapitTex[(int)GameManager.SNAP_IT.SNOWHUNTER].width, this.snapitTex[(int)GameManager.SNAP_IT.SNOWHUNTER].height), this.snapitTex[(int)GameManager.SNAP_IT.SNOWHUNTER]);
		}
		if (Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.MONSTER_OCTOPUS_SKIN))
		{
			GUI.DrawTexture(new Rect(-13.3f, 451.2f, this.snapitTex[(int)GameManager.SNAP_IT.OCTOPUS].width, this.snapitTex[(int)GameManager.SNAP_IT.OCTOPUS].height), this.snapitTex[(int)GameManager.SNAP_IT.OCTOPUS]);
		}
		if (Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.COLLECTION_GONG))
		{
			GUI.DrawTexture(new Rect(514.1f, 580.9f, this.snapitTex[(int)GameManager.SNAP_IT.GONG].width, this.snapitTex[(int)GameManager.SNAP_IT.GONG].height), this.snapitTex[(int)GameManager.SNAP_IT.GONG]);
		}
		GUI.DrawTexture(new Rect(90.55f, 425.45f, 464f, 322f), this.snapitTex[(int)GameManager.SNAP_IT.CHAIR]);
		if (Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.MONSTER_MONKEY_SKIN))
		{
			GUI.DrawTexture(new Rect(115.9f, 413.1f, this.snapitTex[(int)GameManager.SNAP_IT.MONKEY].width, this.snapitTex[(int)GameManager.SNAP_IT.MONKEY].height), this.snapitTex[(int)GameManager.SNAP_IT.MONKEY]);
		}
		if (Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.COLLECTION_AXE))
		{
			GUI.DrawTexture(new Rect(217.1f, 226.8f, this.snapitTex[(int)GameManager.SNAP_IT.GOLDEN_AXE].width, this.snapitTex[(int)GameManager.SNAP_IT.GOLDEN_AXE].height), this.snapitTex[(int)GameManager.SNAP_IT.GOLDEN_AXE]);
		}
		if (Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.COLLECTION_CRYSTAL))
		{
			GUI.DrawTexture(new Rect(413.08f, 277.8f, this.snapitTex[(int)GameManager.SNAP_IT.MYSTIC_CRYSTAL].width, this.snapitTex[(int)GameManager.SNAP_IT.MYSTIC_CRYSTAL].height), this.snapitTex[(int)GameManager.SNAP_IT.MYSTIC_CRYSTAL]);
		}
		if (Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.COLLECTION_SKULL))
		{
			GUI.DrawTexture(new Rect(140f, 315.7f, this.snapitTex[(int)GameManager.SNAP_IT.GOLDEN_SKULL].width, this.snapitTex[(int)GameManager.SNAP_IT.GOLDEN_SKULL].height), this.snapitTex[(int)GameManager.SNAP_IT.GOLDEN_SKULL]);
		}
		if (Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.COLLECTION_PEARL))
		{
			GUI.DrawTexture(new Rect(521.6f, 445.5f, this.snapitTex[(int)GameManager.SNAP_IT.PEARL_NECKLACE].width, this.snapitTex[(int)GameManager.SNAP_IT.PEARL_NECKLACE].height), this.snapitTex[(int)GameManager.SNAP_IT.PEARL_NECKLACE]);
		}
		if (Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.MONSTER_SCORPION_SKIN))
		{
			GUI.DrawTexture(new Rect(370.6f, 657.1f, this.snapitTex[(int)GameManager.SNAP_IT.SCORPION].width, this.snapitTex[(int)GameManager.SNAP_IT.SCORPION].height), this.snapitTex[(int)GameManager.SNAP_IT.SCORPION]);
		}
		if (Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.MONSTER_DRAGON_SKIN))
		{
			GUI.DrawTexture(new Rect(37f, 565.1f, this.snapitTex[(int)GameManager.SNAP_IT.DRAGON].width, this.snapitTex[(int)GameManager.SNAP_IT.DRAGON].height), this.snapitTex[(int)GameManager.SNAP_IT.DRAGON]);
		}
		GUI.DrawTexture(new Rect(212.6f, 450.2f, this.snapitTex[(int)GameManager.SNAP_IT.CANNON].width, this.snapitTex[(int)GameManager.SNAP_IT.CANNON].height), this.snapitTex[(int)GameManager.SNAP_IT.CANNON]);
		// The key is zero-padded, so i = 0 reads "Gems_Level01" and i = 59 reads "Gems_Level60".
		// Each rect comes from GemsPos[i * 4] to GemsPos[i * 4 + 3].
		for (int i = 0; i < 60; i++)
		{
			if (PlayerPrefs.GetInt("Gems_Level" + (i + 1).ToString("00")) == 1)
			{
				// Eight levels use tilted gem images: levels 14 and 57 use GEMS_R1, 15 and 58
				// GEMS_R2, 23 and 55 GEMS_L1, and 24 and 54 GEMS_L2. Every other level uses the
				// plain GEMS image.
				switch (i)
				{
				case 13:
				case 56:
					GUI.DrawTexture(new Rect(this.GemsPos[i * 4], this.GemsPos[i * 4 + 1], this.GemsPos[i * 4 + 2], this.GemsPos[i * 4 + 3]), this.snapitTex[(int)GameManager.SNAP_IT.GEMS_R1]);
					break;
				default:
					switch (i)
					{
					case 14:
					case 57:
						GUI.DrawTexture(new Rect(this.GemsPos[i * 4], this.GemsPos[i * 4 + 1], this.GemsPos[i * 4 + 2], this.GemsPos[i * 4 + 3]), this.snapitTex[(int)GameManager.SNAP_IT.GEMS_R2]);
						break;
					default:
						switch (i)
						{
						case 22:
						case 54:
							GUI.DrawTexture(new Rect(this.GemsPos[i * 4], this.GemsPos[i * 4 + 1], this.GemsPos[i * 4 + 2], this.GemsPos[i * 4 + 3]), this.snapitTex[(int)GameManager.SNAP_IT.GEMS_L1]);
							break;
						default:
							switch (i)
							{
							case 23:
							case 53:
								GUI.DrawTexture(new Rect(this.GemsPos[i * 4], this.GemsPos[i * 4 + 1], this.GemsPos[i * 4 + 2], this.GemsPos[i * 4 + 3]), this.snapitTex[(int)GameManager.SNAP_IT.GEMS_L2]);
								break;
							default:
								GUI.DrawTexture(new Rect(this.GemsPos[i * 4], this.GemsPos[i * 4 + 1], this.GemsPos[i * 4 + 2], this.GemsPos[i * 4 + 3]), this.snapitTex[(int)GameManager.SNAP_IT.GEMS]);
								break;
							}
							break;
						}
						break;
					}
					break;
				}
			}
		}
		// The crowns are tied to levels 12, 24, 36, 48 and 60, each with its own key and fixed
		// position.
		if (PlayerPrefs.GetInt("Crown_Level12") == 1)
		{
			GUI.DrawTexture(new Rect(122.3f, 137.85f, this.snapitTex[(int)GameManager.SNAP_IT.CROWN_1].width, this.snapitTex[(int)GameManager.SNAP_IT.CROWN_1].height), this.snapitTex[(int)GameManager.SNAP_IT.CROWN_1]);
		}
		if (PlayerPrefs.GetInt("Crown_Level24") == 1)
		{
			GUI.DrawTexture(new Rect(188.29f, 103.03f, this.snapitTex[(int)GameManager.SNAP_IT.CROWN_2].width, this.snapitTex[(int)GameManager.SNAP_IT.CROWN_2].height), this.snapitTex[(int)GameManager.SNAP_IT.CROWN_2]);
		}
		if (PlayerPrefs.GetInt("Crown_Level36") == 1)
		{
			GUI.DrawTexture(new Rect(445.2f, 137.85f, this.snapitTex[(int)GameManager.SNAP_IT.CROWN_3].width, this.snapitTex[(int)GameManager.SNAP_IT.CROWN_3].height), this.snapitTex[(int)GameManager.SNAP_IT.CROWN_3]);
		}
		if (PlayerPrefs.GetInt("Crown_Level48") == 1)
		{
			GUI.DrawTexture(new Rect(372.6f, 103.03f, this.snapitTex[(int)GameManager.SNAP_IT.CROWN_4].width, this.snapitTex[(int)GameManager.SNAP_IT.CROWN_4].height), this.snapitTex[(int)GameManager.SNAP_IT.CROWN_4]);
		}
		if (PlayerPrefs.GetInt("Crown_Level60") == 1)
		{
			GUI.DrawTexture(new Rect(232.53f, 13.27f, this.snapitTex[(int)GameManager.SNAP_IT.CROWN_5].width, this.snapitTex[(int)GameManager.SNAP_IT.CROWN_5].height), this.snapitTex[(int)GameManager.SNAP_IT.CROWN_5]);
		}
	}

	private void ReleaseSnapItResources()
	{
		this.tex_Menu_Black_Bg = null;
		this.style_backBtn = null;
		this.snapitTex = null;
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// The achievements prefab is spawned in the same branch as the title load, so it happens once
	/// per visit. After release, tex_Logo is null again and the next visit spawns a new copy.
	/// </summary>
	private void LoadAchievementsResources()
	{
		if (this.tex_Logo == null)
		{
			this.tex_Logo = (Resources.Load("Menu/Achievement/achivement_text") as Texture2D);
			Loading_Script.LoadObject("Prefabs/Achievement_Object");
		}
		if (this.style_backBtn == null)
		{
			this.style_backBtn = new GUIStyle();
			this.style_backBtn.normal.background = (Resources.Load("Texture/back_normal_purple") as Texture2D);
			this.style_backBtn.active.background = (Resources.Load("Texture/back_active_purple") as Texture2D);
		}
	}

	/// <summary>
	/// Destroys the spawned achievements object by its clone name, alongside dropping the title and
	/// list textures.
	/// </summary>
	private void ReleaseAchievementsResources()
	{
		this.AchievementList = null;
		this.tex_Logo = null;
		this.Loading_Normal = null;
		this.Loading_Active = null;
		this.style_backBtn = null;
		UnityEngine.Object.Destroy(GameObject.Find("Achievement_Object(Clone)"));
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Besides loading the menu art, this restarts the menu track on any pass where music is on but
	/// the camera source has stopped.
	/// </summary>
	private void LoadMenuResources()
	{
		if (MySound.musicON)
		{
			if (!Camera.main.audio.isPlaying)
			{
				Camera.main.audio.clip = MySound.getClip(MySound.SOUND_CLIP.backgroundMusic);
				Camera.main.audio.Play();
			}
		}
		else
		{
			Camera.main.audio.Stop();
		}
		if (this.tex_mainmenu_cube_right_bg == null)
		{
			this.tex_mainmenu_cube_right_bg = (Resources.Load("Texture/tex_mainmenu_cube_right") as Texture2D);
		}
		if (this.tex_menu_cubes_left_bg == null)
		{
			this.tex_menu_cubes_left_bg = (Resources.Load("Texture/tex_mainmenu_cube_left") as Texture2D);
		}
		if (this.tex_Menu_Black_Bg == null)
		{
			this.tex_Menu_Black_Bg = (Resources.Load("Texture/bg_Menu") as Texture2D);
		}
		if (this.tex_Logo == null)
		{
			this.tex_Logo = (Resources.Load("Texture/logo_crazy_cubes") as Texture2D);
		}
		if (this.style_playBtn == null)
		{
			this.style_playBtn = new GUIStyle();
			this.style_playBtn.normal.background = (Resources.Load("Texture/play_normal") as Texture2D);
			this.style_playBtn.active.background = (Resources.Load("Texture/play_active") as Texture2D);
		}
		if (this.style_valutBtn == null)
		{
			this.style_valutBtn = new GUIStyle();
			this.style_valutBtn.normal.background = (Resources.Load("Texture/vault_normal") as Texture2D);
			this.style_valutBtn.active.background = (Resources.Load("Texture/vault_active") as Texture2D);
		}
		if (this.style_freecoinsBtn == null)
		{
			this.style_freecoinsBtn = new GUIStyle();
			this.style_freecoinsBtn.normal.background = (Resources.Load("Texture/freecoins_normal") as Texture2D);
			this.style_freecoinsBtn.active.background = (Resources.Load("Texture/freecoins_active") as Texture2D);
		}
		if (this.style_settingsBtn == null)
		{
			this.style_settingsBtn = new GUIStyle();
			this.style_settingsBtn.normal.background = (Resources.Load("Texture/settings_normal") as Texture2D);
			this.style_settingsBtn.active.background = (Resources.Load("Texture/settings_active") as Texture2D);
		}
		if (this.style_helpBtn == null)
		{
			this.style_helpBtn = new GUIStyle();
			this.style_helpBtn.normal.background = (Resources.Load("Texture/help_normal") as Texture2D);
			this.style_helpBtn.active.background = (Resources.Load("Texture/help_active") as Texture2D);
		}
		if (this.style_SnapItBtn == null)
		{
			this.style_SnapItBtn = new GUIStyle();
			this.style_SnapItBtn.normal.background = (Resources.Load("Texture/snapit_normal") as Texture2D);
			this.style_SnapItBtn.active.background = (Resources.Load("Texture/snapit_active") as Texture2D);
		}
		if (this.style_AchievementBtn == null)
		{
			this.style_AchievementBtn = new GUIStyle();
			this.style_AchievementBtn.normal.background = (Resources.Load("Texture/achievement_normal") as Texture2D);
			this.style_AchievementBtn.active.background = (Resources.Load("Texture/achievement_active") as Texture2D);
		}
	}

	/// <summary>
	/// Drops the menu textures and styles so the next screen's loaders fill the shared slots with
	/// their own images.
	/// </summary>
	private void ReleaseMenuResources()
	{
		this.style_playBtn = null;
		this.style_valutBtn = null;
		this.style_freecoinsBtn = null;
		this.style_settingsBtn = null;
		this.style_helpBtn = null;
		this.tex_Logo = null;
		this.tex_Menu_Black_Bg = null;
		this.tex_menu_cubes_left_bg = null;
		this.tex_mainmenu_cube_right_bg = null;
		this.style_creditBtn = null;
		this.style_SnapItBtn = null;
		this.style_AchievementBtn = null;
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Each toggle's initial image reflects the current setting. Entering Settings also starts a
	/// fresh blink cycle, with the first blink after 20 to 29 OnGUI calls.
	/// </summary>
	private void LoadSettingsResources()
	{
		if (this.tex_Menu_Black_Bg == null)
		{
			this.tex_Menu_Black_Bg = (Resources.Load("Texture/bg_Menu") as Texture2D);
		}
		if (this.tex_Logo == null)
		{
			this.tex_Logo = (Resources.Load("Settings_Screen/Logo_options") as Texture2D);
		}
		if (this.tex_Logo_Eye == null)
		{
			this.startBlinkTime = 0;
			this.blinkWait = UnityEngine.Random.Range(20, 30);
			this.tex_Logo_Eye = (Resources.Load("Settings_Screen/eye blink") as Texture2D);
		}
		if (this.style_musicBtn == null)
		{
			this.style_musicBtn = new GUIStyle();
			this.style_musicBtn.normal.background = ((!MySound.musicON) ? (Resources.Load("Settings_Screen/music_off") as Texture2D) : (Resources.Load("Settings_Screen/music_on") as Texture2D));
		}
		if (this.style_soundBtn == null)
		{
			this.style_soundBtn = new GUIStyle();
			this.style_soundBtn.normal.background = ((!MySound.soundON) ? (Resources.Load("Settings_Screen/sound_off") as Texture2D) : (Resources.Load("Settings_Screen/sound_on") as Texture2D));
		}
		if (this.style_invertBtn == null)
		{
			this.style_invertBtn = new GUIStyle();
			this.style_invertBtn.normal.background = ((!GameController.isInvert_Y_Axis) ? (Resources.Load("Settings_Screen/invert_BTN_off") as Texture2D) : (Resources.Load("Settings_Screen/invert_BTN_on") as Texture2D));
		}
		if (this.style_tapBtn == null)
		{
			this.style_tapBtn = new GUIStyle();
			this.style_tapBtn.normal.background = ((!GameController.toggleMech) ? (Resources.Load("Settings_Screen/tap_BTN_off") as Texture2D) : (Resources.Load("Settings_Screen/tap_BTN_on") as Texture2D));
		}
		if (this.style_creditBtn == null)
		{
			this.style_creditBtn = new GUIStyle();
			this.style_creditBtn.normal.background = (Resources.Load("Settings_Screen/credtts_normal") as Texture2D);
			this.style_creditBtn.active.background = (Resources.Load("Settings_Screen/credtts_active") as Texture2D);
		}
		if (this.style_backBtn == null)
		{
			this.style_backBtn = new GUIStyle();
			this.style_backBtn.normal.background = (Resources.Load("Texture/back_normal_purple") as Texture2D);
			this.style_backBtn.active.background = (Resources.Load("Texture/back_active_purple") as Texture2D);
		}
		if (this.style_helpBtn == null)
		{
			this.style_helpBtn = new GUIStyle();
			this.style_helpBtn.normal.background = (Resources.Load("Texture/help_normal") as Texture2D);
			this.style_helpBtn.active.background = (Resources.Load("Texture/help_active") as Texture2D);
		}
	}

	private void ReleaseSettingsResources()
	{
		this.tex_Menu_Black_Bg = null;
		this.tex_Logo = null;
		this.tex_Logo_Eye = null;
		this.style_musicBtn = null;
		this.style_soundBtn = null;
		this.style_invertBtn = null;
		this.style_creditBtn = null;
		this.style_tapBtn = null;
		this.style_backBtn = null;
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// The help prefab is spawned, and the coin camera turned off, on the first pass, when tex_Logo
	/// is still null.
	/// </summary>
	private void LoadHelpResources()
	{
		if (this.tex_Logo == null)
		{
			Loading_Script.LoadObject("Prefabs/Help_Object");
			this.tex_Logo = (Resources.Load("Help_menu/logo_cubeCompendium") as Texture2D);
			this.SetCoinCamera_Disable();
		}
		if (this.style_backBtn == null)
		{
			this.style_backBtn = new GUIStyle();
			this.style_backBtn.normal.background = (Resources.Load("Texture/back_normal_purple") as Texture2D);
			this.style_backBtn.active.background = (Resources.Load("Texture/back_active_purple") as Texture2D);
		}
	}

	/// <summary>
	/// Also clears the shared background slot and destroys the help prefab's clone.
	/// </summary>
	private void ReleaseHelpResources()
	{
		this.tex_Menu_Black_Bg = null;
		this.tex_Logo = null;
		this.style_backBtn = null;
		UnityEngine.Object.Destroy(GameObject.Find("Help_Object(Clone)"));
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Notice shown when no ad video is ready. It borrows the stageEndBg and purchaseTexture1 slots
	/// for its images. Setting GUI.enabled from the flag (true while shown) re-enables the controls
	/// that the Vault disabled, so OK can be clicked.
	/// </summary>
	public void showAddNotpopup()
	{
		Menu_BG.setGUIScale();
		GUI.enabled = this.AddnotAvailablePopup;
		if (this.OkStyle == null)
		{
			this.OkStyle = new GUIStyle();
			this.OkStyle.normal.background = (Resources.Load("CubeSelect_Ingame/ok_BTN") as Texture2D);
			this.OkStyle.active.background = (Resources.Load("CubeSelect_Ingame/small_ok_BTN") as Texture2D);
		}
		if (this.stageEndBg == null)
		{
			this.stageEndBg = (Resources.Load("Texture/RuntimePopups/ups no video add") as Texture2D);
		}
		if (this.purchaseTexture1 == null)
		{
			this.purchaseTexture1 = (Resources.Load("Tutorial/trans_bg") as Texture2D);
		}
		if (this.purchaseTexture1 != null)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 640f, 960f), this.purchaseTexture1);
		}
		GUI.DrawTexture(new Rect(320 - this.stageEndBg.width / 2, 264f, this.stageEndBg.width, this.stageEndBg.height), this.stageEndBg);
		// OK or back hides the notice and unloads its images, and the Vault buttons come back on
		// the next pass.
		if (GUI.Button(new Rect(245.8f, 534.6f, 147f, 98f), string.Empty, this.OkStyle) || GameManager.isBackKeyPressed)
		{
			GameManager.isBackKeyPressed = false;
			this.AddnotAvailablePopup = false;
			this.stageEndBg = null;
			this.OkStyle = null;
			this.purchaseTexture1 = null;
			MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
			Resources.UnloadUnusedAssets();
		}
	}

	/// <summary>
	/// Shown instead of the buy buttons when billing did not answer yes. OK or back leaves Get
	/// Coins for previousScreen and logs the abandon event if nothing was bought.
	/// </summary>
	public void showProductsNotpopup()
	{
		Menu_BG.setGUIScale();
		GUI.enabled = true;
		if (this.OkStyle == null)
		{
			this.OkStyle = new GUIStyle();
			this.OkStyle.normal.background = (Resources.Load("CubeSelect_Ingame/ok_BTN") as Texture2D);
			this.OkStyle.active.background = (Resources.Load("CubeSelect_Ingame/small_ok_BTN") as Texture2D);
		}
		if (this.stageEndBg == null)
		{
			this.stageEndBg = (Resources.Load("Texture/RuntimePopups/oops_Product_Not") as Texture2D);
		}
		if (this.purchaseTexture1 == null)
		{
			this.purchaseTexture1 = (Resources.Load("Tutorial/trans_bg") as Texture2D);
		}
		if (this.purchaseTexture1 != null)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 640f, 960f), this.purchaseTexture1);
		}
		if (this.stageEndBg != null)
		{
			GUI.DrawTexture(new Rect(320 - this.stageEndBg.width / 2, 264f, this.stageEndBg.width, this.stageEndBg.height), this.stageEndBg);
		}
		if (GUI.Button(new Rect(245.8f, 544.2f, 147f, 98f), string.Empty, this.OkStyle) || GameManager.isBackKeyPressed)
		{
			GameManager.isBackKeyPressed = false;
			MySound.playSound(MySound.SOUND_CLIP.backButtonClicked, base.transform.audio);
			this.purchaseTexture1 = null;
			this.stageEndBg = null;
			GameManager.currentScreen = GameManager.previousScreen;
			if (this.isEnterBuycoinsAndNotPurchased)
			{
				FlurryAndroid.logEvent("ENTER_GET_COINS_NOT_PURCHASE", false);
			}
			Resources.UnloadUnusedAssets();
		}
	}

	/// <summary>
	/// The music check runs only on the first pass, when the background is still null, so entering
	/// the Vault or pause screen switches the camera source to the menu track once.
	/// </summary>
	private void LoadVaultResources()
	{
		if (this.tex_Menu_Black_Bg == null)
		{
			this.tex_Menu_Black_Bg = (Resources.Load("Texture/bg_Menu") as Texture2D);
			if (MySound.musicON)
			{
				Camera.main.audio.clip = MySound.getClip(MySound.SOUND_CLIP.backgroundMusic);
				if (!Camera.main.audio.isPlaying)
				{
					Camera.main.audio.Play();
				}
			}
			else
			{
				Camera.main.audio.Stop();
			}
		}
		if (this.tex_vaultTitlebg == null)
		{
			this.tex_vaultTitlebg = (Resources.Load("Texture/vault_title") as Texture2D);
		}
		if (this.MycubesTitle == null)
		{
			this.MycubesTitle = (Resources.Load("Texture/valutUPDATE/upgrade") as Texture2D);
		}
		if (this.getcoinstitle == null)
		{
			this.getcoinstitle = (Resources.Load("Texture/valutUPDATE/get_coins") as Texture2D);
		}
		if (this.getFreeCoinstitle == null)
		{
			this.getFreeCoinstitle = (Resources.Load("Texture/valutUPDATE/Freecoins_title") as Texture2D);
		}
		if (this.spinMastertitle == null)
		{
			this.spinMastertitle = (Resources.Load("Texture/valutUPDATE/Spin_Master_title") as Texture2D);
		}
		if (this.style_getFreeCoinsBtn == null)
		{
			this.style_getFreeCoinsBtn = new GUIStyle();
			this.style_getFreeCoinsBtn.active.background = (Resources.Load("Texture/valutUPDATE/FreeCoins_active") as Texture2D);
			this.style_getFreeCoinsBtn.normal.background = (Resources.Load("Texture/valutUPDATE/FreeCoins_normal") as Texture2D);
		}
		if (this.style_getCoinsBtn == null)
		{
			this.style_getCoinsBtn = new GUIStyle();
			this.style_getCoinsBtn.active.background = (Resources.Load("Texture/valutUPDATE/get_gold_coins_active") as Texture2D);
			this.style_getCoinsBtn.normal.background = (Resources.Load("Texture/valutUPDATE/get_gold_coins_normal") as Texture2D);
		}
		if (this.style_MycubesBtn == null)
		{
			this.style_MycubesBtn = new GUIStyle();
			this.style_MycubesBtn.active.background = (Resources.Load("Texture/valutUPDATE/upgrade_active") as Texture2D);
			this.style_MycubesBtn.normal.background = (Resources.Load("Texture/valutUPDATE/upgrade_normal") as Texture2D);
		}
		if (this.style_spinmasterBtn == null)
		{
			this.style_spinmasterBtn = new GUIStyle();
			this.style_spinmasterBtn.active.background = (Resources.Load("Texture/valutUPDATE/Spin_Master_active") as Texture2D);
			this.style_spinmasterBtn.normal.background = (Resources.Load("Texture/valutUPDATE/Spin_Master_normal") as Texture2D);
		}
		if (this.style_backBtn == null)
		{
			this.style_backBtn = new GUIStyle();
			this.style_backBtn.normal.background = (Resources.Load("Texture/back_normal_purple") as Texture2D);
			this.style_backBtn.active.background = (Resources.Load("Texture/back_active_purple") as Texture2D);
		}
		if (this.style_settingsBtn == null)
		{
			this.style_settingsBtn = new GUIStyle();
			this.style_settingsBtn.normal.background = (Resources.Load("Texture/settings_normal") as Texture2D);
			this.style_settingsBtn.active.background = (Resources.Load("Texture/settings_active") as Texture2D);
		}
		if (this.style_helpBtn == null)
		{
			this.style_helpBtn = new GUIStyle();
			this.style_helpBtn.normal.background = (Resources.Load("Texture/help_normal") as Texture2D);
			this.style_helpBtn.active.background = (Resources.Load("Texture/help_active") as Texture2D);
		}
		if (this.style_levelsBtn == null)
		{
			this.style_levelsBtn = new GUIStyle();
			this.style_levelsBtn.normal.background = (Resources.Load("Texture/levels") as Texture2D);
			this.style_levelsBtn.active.background = (Resources.Load("Texture/levels_small") as Texture2D);
		}
		if (this.style_resumeBtn == null)
		{
			this.style_resumeBtn = new GUIStyle();
			this.style_resumeBtn.normal.background = (Resources.Load("Texture/Resume_normal") as Texture2D);
			this.style_resumeBtn.active.background = (Resources.Load("Texture/Resume_active") as Texture2D);
		}
		if (this.style_HomeBtn == null)
		{
			this.style_HomeBtn = new GUIStyle();
			this.style_HomeBtn.normal.background = (Resources.Load("Texture/HOME_1") as Texture2D);
			this.style_HomeBtn.active.background = (Resources.Load("Texture/HOME_2") as Texture2D);
		}
	}

	/// <summary>
	/// Public so other code can drop the Vault art. The Levels, Resume and pause-button styles are
	/// kept.
	/// </summary>
	public void ReleaseVaultResources()
	{
		this.tex_Menu_Black_Bg = null;
		this.tex_vaultTitlebg = null;
		this.MycubesTitle = null;
		this.getcoinstitle = null;
		this.getFreeCoinstitle = null;
		this.spinMastertitle = null;
		this.style_getFreeCoinsBtn = null;
		this.style_getCoinsBtn = null;
		this.style_MycubesBtn = null;
		this.style_spinmasterBtn = null;
		this.style_backBtn = null;
		this.style_settingsBtn = null;
		this.style_helpBtn = null;
		this.style_HomeBtn = null;
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// The Upgrade_Object prefab is spawned in the same branch as the back style, so exactly one
	/// copy exists per visit.
	/// </summary>
	private void LoadVault_My_Cubes_Resources()
	{
		if (this.style_backBtn == null)
		{
			Loading_Script.LoadObject("Prefabs/Upgrade_Object");
			this.style_backBtn = new GUIStyle();
			this.style_backBtn.normal.background = (Resources.Load("Texture/back_normal_purple") as Texture2D);
			this.style_backBtn.active.background = (Resources.Load("Texture/back_active_purple") as Texture2D);
		}
	}

	public void ReleaseVault_My_Cubes_Resources()
	{
		this.tex_Menu_Black_Bg = null;
		this.tex_vaultTitlebg = null;
		UnityEngine.Object.Destroy(GameObject.Find("Upgrade_Object(Clone)"));
		this.style_backBtn = null;
		Resources.UnloadUnusedAssets();
	}

	private void LoadInGameResources()
	{
		if (this.style_pauseBtn == null)
		{
			this.style_pauseBtn = new GUIStyle();
			this.style_pauseBtn.normal.background = (Resources.Load("Texture/Pause_normal") as Texture2D);
			this.style_pauseBtn.active.background = (Resources.Load("Texture/Pause_active") as Texture2D);
		}
	}

	/// <summary>
	/// Switches music to the menu track and moves the object named "GameObject" 10000 units up. It
	/// then records IN_GAME as previousScreen, shows the pause screen, sets isGamePause and hides
	/// the coin camera.
	/// </summary>
	public void setGameToPauseMode()
	{
		if (MySound.musicON)
		{
			Camera.main.audio.clip = MySound.getClip(MySound.SOUND_CLIP.backgroundMusic);
			Camera.main.audio.Play();
		}
		else
		{
			Camera.main.audio.Stop();
		}
		GameObject.Find("GameObject").transform.position = new Vector3(0f, 10000f, 0f);
		GameManager.previousScreen = GameManager.currentScreen;
		GameManager.currentScreen = GameManager.GAME_SCREEN.IN_GAME_PAUSE;
		GameController.isGamePause = true;
		this.SetCoinCamera_Disable();
		FlurryAndroid.logEvent(FlurryEvents.events[26], false);
	}

	private void ReleaseInGameResources()
	{
		this.style_pauseBtn = null;
	}

	private void Load_Level_SelectResources()
	{
		if (this.style_backBtn == null)
		{
			this.style_backBtn = new GUIStyle();
			this.style_backBtn.normal.background = (Resources.Load("Texture/back_normal_purple") as Texture2D);
			this.style_backBtn.active.background = (Resources.Load("Texture/back_active_purple") as Texture2D);
		}
	}

	/// <summary>
	/// Also destroys the level list objects by name, so the next level selection visit has to
	/// rebuild them.
	/// </summary>
	private void Release_Level_SelectResources()
	{
		this.style_backBtn = null;
		UnityEngine.Object.Destroy(GameObject.Find("Levels_Object"));
		UnityEngine.Object.Destroy(GameObject.Find("backgroundBg"));
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// The credits scroll starts at 55.3 % of the screen height whenever the credits art is freshly
	/// loaded.
	/// </summary>
	private void loadCreditsResources()
	{
		if (this.tex_Menu_Black_Bg == null)
		{
			this.tex_Menu_Black_Bg = (Resources.Load("Texture/bg_Menu") as Texture2D);
		}
		if (this.style_backBtn == null)
		{
			this.style_backBtn = new GUIStyle();
			this.style_backBtn.normal.background = (Resources.Load("Texture/back_normal_purple") as Texture2D);
			this.style_backBtn.active.background = (Resources.Load("Texture/back_active_purple") as Texture2D);
		}
		if (this.creditLabel == null)
		{
			this.creditLabel = new GUIStyle();
			this.creditLabel.font = (Resources.Load("fonts/AFGEAAB__copy") as Font);
			this.creditLabel.normal.textColor = Color.white;
		}
		if (this.creditTitle == null)
		{
			this.creditTitle = (Resources.Load("credits/Credits_text") as Texture2D);
			this.creditsTexture = (Resources.Load("credits/credits") as Texture2D);
			this.creditsScrollY = this.sh1p * 55.3f;
			this.develop = (Resources.Load("credits/develop_text") as Texture2D);
			this.developLogo = (Resources.Load("credits/Credit_Scroll") as Texture2D);
		}
	}

	private void ReleaseCreditsResources()
	{
		this.tex_Menu_Black_Bg = null;
		this.creditTitle = null;
		this.creditsTexture = null;
		this.develop = null;
		this.developLogo = null;
		this.style_backBtn = null;
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// purchaseTexture1 is loaded together with purchaseTexture, keyed on purchaseTexture being
	/// null. The quit popup and the notice popups load a different image into purchaseTexture1.
	/// </summary>
	private void loadGetCoinResources()
	{
		if (this.coinsPackTex == null)
		{
			this.coinsPackTex = new Texture2D[5];
			this.coinsPackTex[0] = (Resources.Load("Menu/getcoins/kingsloot") as Texture2D);
			this.coinsPackTex[1] = (Resources.Load("Menu/getcoins/kingsjewels") as Texture2D);
			this.coinsPackTex[2] = (Resources.Load("Menu/getcoins/kingstreasure") as Texture2D);
			this.coinsPackTex[3] = (Resources.Load("Menu/getcoins/kingsfortune_1") as Texture2D);
			this.coinsPackTex[4] = (Resources.Load("Menu/getcoins/kingsfortune") as Texture2D);
		}
		if (this.tex_Menu_Black_Bg == null)
		{
			this.tex_Menu_Black_Bg = (Resources.Load("Texture/bg_Menu") as Texture2D);
		}
		if (this.getcoinstitle == null)
		{
			this.getcoinstitle = (Resources.Load("Menu/getcoins/Title") as Texture2D);
		}
		if (this.style_backBtn == null)
		{
			this.style_backBtn = new GUIStyle();
			this.style_backBtn.normal.background = (Resources.Load("Texture/back_normal_purple") as Texture2D);
			this.style_backBtn.active.background = (Resources.Load("Texture/back_active_purple") as Texture2D);
		}
		if (this.OkStyle == null)
		{
			this.OkStyle = new GUIStyle();
			this.OkStyle.normal.background = (Resources.Load("CubeSelect_Ingame/ok_BTN") as Texture2D);
			this.OkStyle.active.background = (Resources.Load("CubeSelect_Ingame/small_ok_BTN") as Texture2D);
		}
		if (this.buybuttonStyle == null)
		{
			this.buybuttonStyle = new GUIStyle();
			this.buybuttonStyle.normal.background = (Resources.Load("Texture/buy_normal") as Texture2D);
			this.buybuttonStyle.active.background = (Resources.Load("Texture/buy_active") as Texture2D);
		}
		if (this.purchaseTexture == null)
		{
			this.purchaseTexture1 = (Resources.Load("Settings_Screen/onsplash1024") as Texture2D);
			this.purchaseTexture = (Resources.Load("CubeSelect_Ingame/kaching_bord") as Texture2D);
		}
		if (this.purchaseFailedTexture == null)
		{
			this.purchaseFailedTexture = (Resources.Load("Texture/purchaseFailedTexture") as Texture2D);
		}
	}

	private void ReleaseGetCoinsresources()
	{
		this.tex_Menu_Black_Bg = null;
		this.style_backBtn = null;
		this.OkStyle = null;
		this.buybuttonStyle = null;
		this.purchaseTexture1 = null;
		this.purchaseTexture = null;
		this.coinsPackTex = null;
		this.getcoinstitle = null;
		Resources.UnloadUnusedAssets();
	}

	private void LoadFreeCoinsResources()
	{
		if (this.style_backBtn == null)
		{
			this.style_backBtn = new GUIStyle();
			this.style_backBtn.normal.background = (Resources.Load("Texture/back_normal_purple") as Texture2D);
			this.style_backBtn.active.background = (Resources.Load("Texture/back_active_purple") as Texture2D);
		}
	}

	private void ReleaseFreeCoinsResources()
	{
		this.style_backBtn = null;
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// The stage text is chosen by the loaded scene's build index and the cube icon by
	/// CurrentCubeID. Rebuilding the star array resets starIndex to 1, so the three stars grow
	/// again from the start.
	/// </summary>
	public void LoadStageEndResources()
	{
		if (this.stageEndGlow == null)
		{
			this.stageEndGlow = (Resources.Load("StageEndResources/white_glow") as Texture2D);
		}
		if (this.starsWin == null)
		{
			GameManager.StarsWinAnimation.starIndex = 1;
			this.starsWin = new GameManager.StarsWinAnimation[3];
			this.starsWin[0] = new GameManager.StarsWinAnimation();
			this.starsWin[1] = new GameManager.StarsWinAnimation();
			this.starsWin[2] = new GameManager.StarsWinAnimation();
		}
		if (this.StageEndText == null)
		{
			this.StageEndText = (Resources.Load("StageEndResources/stage_text_" + Application.loadedLevel) as Texture2D);
		}
		if (this.starButtonAnim == null)
		{
			this.starButtonAnim = new GameManager.StarButtonAnimation();
		}
		if (this.starWhiteAnim == null)
		{
			this.starWhiteAnim = new GameManager.StarAnimation();
		}
		if (this.stageEndCubes == null)
		{
			this.stageEndCubes = (Resources.Load("StageEndResources/cannon_icon_" + PlayerPrefs.GetInt("CurrentCubeID")) as Texture2D);
		}
		if (this.OkStyle == null)
		{
			this.OkStyle = new GUIStyle();
			this.OkStyle.normal.background = (Resources.Load("CubeSelect_Ingame/ok_BTN") as Texture2D);
			this.OkStyle.active.background = (Resources.Load("CubeSelect_Ingame/small_ok_BTN") as Texture2D);
		}
	}

	/// <summary>
	/// starIndex is set to 0 here. The next LoadStageEndResources sets it back to 1, because
	/// starsWin is null at that point.
	/// </summary>
	private void ReleaseStageEnd_Popup_Resources()
	{
		this.OkStyle = null;
		this.tex_Logo = null;
		this.stageEndBg = null;
		this.StageEndText = null;
		this.starButtonAnim = null;
		this.starWhiteAnim = null;
		this.stageEndGlow = null;
		this.stageEndCubes = null;
		GameManager.StarsWinAnimation.starIndex = 0;
		this.starsWin = null;
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Drops nearly every cached texture and style, clears the ball textures held by GameController
	/// and destroys the named screen prefabs, then unloads. The stage-end OK button calls it before
	/// returning to the level.
	/// </summary>
	public void ReleaseAllResources()
	{
		this.style_playBtn = null;
		this.style_valutBtn = null;
		this.style_freecoinsBtn = null;
		this.style_settingsBtn = null;
		this.style_helpBtn = null;
		this.tex_Logo = null;
		this.tex_Menu_Black_Bg = null;
		this.tex_menu_cubes_left_bg = null;
		this.tex_mainmenu_cube_right_bg = null;
		this.style_backBtn = null;
		this.tex_Menu_Black_Bg = null;
		this.coinsPackTex = null;
		this.style_backBtn = null;
		this.OkStyle = null;
		this.buybuttonStyle = null;
		this.purchaseTexture1 = null;
		this.purchaseTexture = null;
		this.creditTitle = null;
		this.creditsTexture = null;
		this.develop = null;
		this.developLogo = null;
		this.style_backBtn = null;
		this.style_pauseBtn = null;
		this.tex_vaultTitlebg = null;
		this.MycubesTitle = null;
		this.getcoinstitle = null;
		this.getFreeCoinstitle = null;
		this.spinMastertitle = null;
		this.style_getFreeCoinsBtn = null;
		this.style_getCoinsBtn = null;
		this.style_MycubesBtn = null;
		this.style_spinmasterBtn = null;
		this.style_settingsBtn = null;
		this.style_helpBtn = null;
		this.style_musicBtn = null;
		this.style_soundBtn = null;
		this.style_invertBtn = null;
		this.style_creditBtn = null;
		this.style_tapBtn = null;
		this.style_playBtn = null;
		this.style_valutBtn = null;
		this.style_freecoinsBtn = null;
		this.style_settingsBtn = null;
		GameController.normalBallTextures = null;
		UnityEngine.Object.Destroy(GameObject.Find("Help_Object(Clone)"));
		UnityEngine.Object.Destroy(GameObject.Find("Valut_Object(Clone)"));
		UnityEngine.Object.Destroy(GameObject.Find("Levels_Object"));
		UnityEngine.Object.Destroy(GameObject.Find("backgroundBg"));
		UnityEngine.Object.Destroy(GameObject.Find("Getballs_Object(Clone)"));
		UnityEngine.Object.DestroyObject(GameObject.Find("GachaPon_Pause(Clone)"));
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Keeps the game paused for the given scaled seconds after Resume before clearing isGamePause.
	/// </summary>
	private IEnumerator ResumeWait(float sec)
	{
		yield return new WaitForSeconds(sec);
		GameController.isGamePause = false;
		yield break;
	}

	/// <summary>
	/// Draws the coin total digit by digit from the right, then the gem total and icons, in the
	/// bottom-right corner. It draws nothing while a scene loads.
	/// </summary>
	private void showTotalCoins()
	{
		if (Loading_Script.loading)
		{
			return;
		}
		if (GameManager.tex_total == null)
		{
			GameManager.tex_total = (Resources.Load("Texture/total") as Texture2D);
		}
		if (GameManager.tex_coin == null)
		{
			GameManager.tex_coin = (Resources.Load("Texture/gold_cube_coin") as Texture2D);
		}
		if (GameManager.coins == null)
		{
			GameManager.coins = new Texture2D[11];
			for (int i = 0; i <= 9; i++)
			{
				GameManager.coins[i] = (Resources.Load("Numbers/" + i) as Texture2D);
			}
		}
		if (this.tex_Jems == null)
		{
			this.tex_Jems = (Resources.Load("SnapIT/gems") as Texture2D);
		}
		string coinText = string.Empty + PlayerPrefs.GetInt("totalCoins");
		// Zero or a negative total shows six zeros. Without this, a negative total would start
		// with '-', which int.Parse could not turn into a digit index.
		if (PlayerPrefs.GetInt("totalCoins") <= 0)
		{
			coinText = "000000";
		}
		GUI.DrawTexture(new Rect(Screen.width - this.sw1p * 6.25f, Screen.height - this.sh1p * 7.6800003f, this.sw1p * 5.46875f, this.sh1p * 3.64533f), GameManager.tex_coin);
		GUI.DrawTexture(new Rect(Screen.width - this.sw1p * 15.625f, Screen.height - this.sh1p * 11.6925f, this.sw1p * 12.65f, this.sh1p * 2.6041f), GameManager.tex_total);
		int length = coinText.Length;
		int j = 0;
		// j = 0 takes the last character and each later digit is drawn one digit width further
		// left. For example, 1250 draws 0, 5, 2 and 1 from right to left.
		while (j < length && j < totalDigits)
		{
			GUI.DrawTexture(new Rect(Screen.width - this.sw1p * 10.935f - j * this.sw1p * 3.90625f, Screen.height - this.sh1p * 7.525f, this.sw1p * 3.9025f, this.sh1p * 2.6041f), GameManager.coins[int.Parse(coinText.Substring(length - j - 1, 1))]);
			j++;
		}
		// Gems are drawn by Fonts.drawNumber, shifted left by one digit width per digit, so the
		// number ends just before the gem icon.
		Fonts.drawNumber(Screen.width - this.sw1p * 7.44f - PlayerPrefs.GetInt("totalGems").ToString().Length * this.sw1p * 3.9025f, Screen.height - this.sh1p * 3.4341f, this.sw1p * 3.9025f, this.sh1p * 2.6041f, PlayerPrefs.GetInt("totalGems"), true, false, false, false);
		GUI.DrawTexture(new Rect(Screen.width - this.sw1p * 6.25f, Screen.height - this.sh1p * 3.8f, this.sw1p * 5.46875f, this.sh1p * 3.64533f), this.tex_Jems);
	}

	/// <summary>
	/// Scrolls up by 1 pixel per call. Once the image has moved above -84.3 % of the screen height
	/// it restarts at 66.3 %. On a 960-tall screen that runs from 636.48 down to -809.28.
	/// </summary>
	private void CreditsScolling()
	{
		this.creditsScrollY -= 1f;
		if (this.creditsScrollY < this.sh1p * -84.3f)
		{
			this.creditsScrollY = this.sh1p * 66.3f;
		}
	}

	/// <summary>
	/// Does nothing when no object carries the CoinCamera tag.
	/// </summary>
	private void SetCoinCamera_Disable()
	{
		GameObject coinCamera = GameObject.FindGameObjectWithTag("CoinCamera");
		if (coinCamera != null)
		{
			coinCamera.camera.enabled = false;
		}
	}

	/// <summary>
	/// Quit confirmation shown over the main menu. Yes quits the application. No or back closes it
	/// and unloads its images, which it loads into the shared purchaseTexture slots.
	/// </summary>
	private void showQuitPopup()
	{
		if (this.purchaseTexture1 == null)
		{
			this.purchaseTexture1 = (Resources.Load("Tutorial/trans_bg") as Texture2D);
		}
		if (this.purchaseTexture == null)
		{
			this.purchaseTexture = (Resources.Load("StageEndResources/text bg") as Texture2D);
		}
		if (this.style_Yes == null)
		{
			this.style_Yes = new GUIStyle();
			this.style_Yes.normal.background = (Resources.Load("StageEndResources/yes_1") as Texture2D);
			this.style_Yes.active.background = (Resources.Load("StageEndResources/yes_1") as Texture2D);
		}
		if (this.styleNo == null)
		{
			this.styleNo = new GUIStyle();
			this.styleNo.normal.background = (Resources.Load("StageEndResources/no_1") as Texture2D);
			this.styleNo.active.background = (Resources.Load("StageEndResources/no_2") as Texture2D);
		}
		if (this.purchaseTexture1 != null)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 640f, 960f), this.purchaseTexture1);
		}
		if (this.purchaseTexture != null)
		{
			GUI.DrawTexture(new Rect(59.95f, 321.26f, 521f, this.purchaseTexture.height), this.purchaseTexture);
		}
		GUI.Label(new Rect(81f, 349.8f, 470.8f, 149.1f), "Do you want to exit from the game?", this.MsgStyle.label);
		if (GUI.Button(new Rect(161.59999f, 498f, 148f, 79f), string.Empty, this.style_Yes))
		{
			Application.Quit();
		}
		if (GUI.Button(new Rect(335.90002f, 498f, 148f, 79f), string.Empty, this.styleNo) || GameManager.isBackKeyPressed)
		{
			GameManager.isBackKeyPressed = false;
			this.isDisplaQuitPopup = false;
			this.purchaseTexture1 = null;
			this.purchaseTexture = null;
			this.style_Yes = null;
			this.styleNo = null;
			Resources.UnloadUnusedAssets();
		}
	}

	private void Update()
	{
		// Escape, which Unity also reports for the Android back key, becomes a back request.
		// Presses are ignored while a scene loads and on the logo screen, and the flag waits until
		// a screen case clears it.
		if (Input.GetKeyDown(KeyCode.Escape) && !Loading_Script.loading && GameManager.currentScreen != GameManager.GAME_SCREEN.LOGO_PRIBEREX)
		{
			GameManager.isBackKeyPressed = true;
		}
	}

	/// <summary>
	/// Billing success handler. It credits by product: kc_product1 5000 coins, kc_product2 50 gems,
	/// kc_product3 3000 coins and 15 gems, kc_product4 and kc_product5 6000 coins and 45 gems. The
	/// new total is both written to PlayerPrefs and mirrored in PlayerScore. It raises the success
	/// popup, sets that product's state key to 1 and then runs the consume pass; an unknown id
	/// credits nothing but still runs it.
	/// </summary>
	public static void InAppSuccessEvent(string productId)
	{
		switch (productId)
		{
		case "kc_product1":
			GameManager.purchaseCoins = 5000;
			PlayerScore.totalCoins = PlayerPrefs.GetInt("totalCoins") + GameManager.purchaseCoins;
			PlayerPrefs.SetInt("totalCoins", PlayerScore.totalCoins);
			GameManager.product2 = false;
			GameManager.product3 = false;
			GameManager.product4 = false;
			GameManager.product1 = false;
			GameManager.PurchaseSuccessFull = true;
			PlayerPrefs.SetInt("product1_State", 1);
			FlurryAndroid.logEvent("BUY_COIN_PACK_1", false);
			break;
		case "kc_product2":
			GameManager.purchaseCoins = 50;
			PlayerScore.totalGems = PlayerPrefs.GetInt("totalGems") + GameManager.purchaseCoins;
			PlayerPrefs.SetInt("totalGems", PlayerScore.totalGems);
			GameManager.product2 = false;
			GameManager.product3 = false;
			GameManager.product4 = false;
			GameManager.product1 = false;
			GameManager.PurchaseSuccessFull = true;
			PlayerPrefs.SetInt("product2_State", 1);
			FlurryAndroid.logEvent("BUY_COIN_PACK_2", false);
			break;
		case "kc_product3":
			GameManager.purchaseCoins = 3000;
			PlayerScore.totalCoins = PlayerPrefs.GetInt("totalCoins") + GameManager.purchaseCoins;
			PlayerPrefs.SetInt("totalCoins", PlayerScore.totalCoins);
			GameManager.purchaseCoins = 15;
			PlayerScore.totalGems = PlayerPrefs.GetInt("totalGems") + GameManager.purchaseCoins;
			PlayerPrefs.SetInt("totalGems", PlayerScore.totalGems);
			GameManager.product2 = false;
			GameManager.product3 = false;
			GameManager.product4 = false;
			GameManager.product1 = false;
			GameManager.PurchaseSuccessFull = true;
			PlayerPrefs.SetInt("product3_State", 1);
			FlurryAndroid.logEvent("BUY_COIN_PACK_3", false);
			break;
		case "kc_product4":
			GameManager.purchaseCoins = 6000;
			PlayerScore.totalCoins = PlayerPrefs.GetInt("totalCoins") + GameManager.purchaseCoins;
			PlayerPrefs.SetInt("totalCoins", PlayerScore.totalCoins);
			GameManager.purchaseCoins = 45;
			PlayerScore.totalGems = PlayerPrefs.GetInt("totalGems") + GameManager.purchaseCoins;
			PlayerPrefs.SetInt("totalGems", PlayerScore.totalGems);
			GameManager.product2 = false;
			GameManager.product3 = false;
			GameManager.product4 = false;
			GameManager.product1 = false;
			GameManager.PurchaseSuccessFull = true;
			PlayerPrefs.SetInt("product4_State", 1);
			if (GameManager.isOfferValid)
			{
				FlurryAndroid.logEvent("BUY_COIN_PACK_4_OFFER", false);
			}
			else
			{
				FlurryAndroid.logEvent("BUY_COIN_PACK_4", false);
			}
			break;
		case "kc_product5":
			GameManager.purchaseCoins = 6000;
			PlayerScore.totalCoins = PlayerPrefs.GetInt("totalCoins") + GameManager.purchaseCoins;
			PlayerPrefs.SetInt("totalCoins", PlayerScore.totalCoins);
			GameManager.purchaseCoins = 45;
			PlayerScore.totalGems = PlayerPrefs.GetInt("totalGems") + GameManager.purchaseCoins;
			PlayerPrefs.SetInt("totalGems", PlayerScore.totalGems);
			GameManager.product2 = false;
			GameManager.product3 = false;
			GameManager.product4 = false;
			GameManager.product1 = false;
			GameManager.PurchaseSuccessFull = true;
			PlayerPrefs.SetInt("product5_State", 1);
			if (GameManager.isOfferValid)
			{
				FlurryAndroid.logEvent("BUY_COIN_PACK_4_OFFER", false);
			}
			else
			{
				FlurryAndroid.logEvent("BUY_COIN_PACK_4", false);
			}
			break;
		}
		GameManager.checkAndConsumeProducts();
	}

	/// <summary>
	/// Asks billing to consume every product whose state key is 1, so a pack can be bought again.
	/// </summary>
	public static void checkAndConsumeProducts()
	{
		if (PlayerPrefs.GetInt("product1_State") == 1)
		{
			GoogleIAB.consumeProduct("kc_product1");
		}
		if (PlayerPrefs.GetInt("product2_State") == 1)
		{
			GoogleIAB.consumeProduct("kc_product2");
		}
		if (PlayerPrefs.GetInt("product3_State") == 1)
		{
			GoogleIAB.consumeProduct("kc_product3");
		}
		if (PlayerPrefs.GetInt("product4_State") == 1)
		{
			GoogleIAB.consumeProduct("kc_product4");
		}
		if (PlayerPrefs.GetInt("product5_State") == 1)
		{
			GoogleIAB.consumeProduct("kc_product5");
		}
	}
}
