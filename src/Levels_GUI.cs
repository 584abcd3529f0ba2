/*
 * Draws the level-selection grid with immediate-mode GUI, twelve level buttons per page in three
 * columns and four rows, using the styles and textures prepared by the LevelScript on the parent
 * object. Start sizes the buttons for the screen, builds an unlock table from the saved progress
 * and resets PageSwiper to page 0. OnGUI maps the current page to level numbers, draws unlocked
 * levels as buttons with their saved stars and locked ones as the lock texture, and starts loading
 * the level that is clicked. Once loading has begun it clears the LevelScript's references,
 * unloads unused assets and destroys the parent object.
 */
using UnityEngine;

public class Levels_GUI : MonoBehaviour 
{
	float numberXPos;
	float numberYPos;
	private Rect buttonRect;
	public float buttonWidth = 0;
	public float buttonHeight = 0;
	public float starWidth = 0;
	public float starHeight = 0;
	public int Buttonspace = 41; // as designer designed 
	private int[] LevelState;
	private int LevelIndex;
	public float StartXpos = 121.8f; // as designer designed 
	public float startYpos = 205.6f; // as designer designed 
	public static LevelScript levelScript;
	private int fontSize = 46;
	//-------------------------------------
	float TempW;
	//-------------------------------------
	
	// Use this for initialization
	void Start ()
	{
		levelScript = transform.parent.GetComponent<LevelScript>();
		if(Screen.width == 320)
		{
			buttonWidth = 110f;
			buttonHeight = 114f;
			levelScript.levelShawdowFont.fontSize = fontSize;
			levelScript.levelNoShawdowFont.fontSize = fontSize;
		}else{
			buttonWidth = 100f;//normallized
			buttonHeight = 104f;//normallized
		}
		Buttonspace = 50;
		
		starWidth = 33;
		starHeight = 10;
		
		if(GameManager.isGalaxyS4){
			buttonRect = new Rect(0,0,buttonWidth+6,buttonHeight-6);
			StartXpos = StartXpos + 3;
			startYpos = startYpos + 3;
		}else
			buttonRect = new Rect(0,0,buttonWidth,buttonHeight);
		// The table is indexed by level number, so slot 0 is never used; a level is unlocked (1)
		// when its number is at most the saved levelUnlock value, e.g. levelUnlock 3 unlocks
		// levels 1 to 3.
		LevelState = new int[GameManager.totalNumberOfLevels+1];
		for (int i=1; i<=GameManager.totalNumberOfLevels; i++) 
		{
			if(i <= PlayerPrefs.GetInt("levelUnlock"))
			{
				LevelState[i] = 1;	
			}else{
				LevelState[i] = 0;
			}			
		}
		PageSwiper.SwipeEnable = true;
		PageSwiper.allowInputSwipe = true;
		PageSwiper.currentSwipe = 0;
		
	}

	void OnGUI()
	{
		// Every control drawn below is disabled while the chest popup is open, so no level can be
		// clicked behind it.
		GUI.enabled = !GameController.isChestPopupEnable;
		if(GameManager.isLevelViewScreen) return;
		Menu_BG.setGUIScale();
		
		// First level number on the page: page 0 starts at 1, and page 2 starts at 25, so that
		// loop covers levels 25 to 36.
		LevelIndex = PageSwiper.currentSwipe*12+1;
		for(int i=1;i<=12;i++)
		{
			// Column is (i-1)%3 and row is (i-1)/3; with the default start position on a screen
			// that is not 320 wide and without the S4 adjustment, i=5 lands at x = 121.8 + 150 =
			// 271.8 and y = 205.6 + 154 = 359.6.
			numberXPos = StartXpos + (buttonRect.width+Buttonspace)*((i-1)%3);
			numberYPos = startYpos + (buttonRect.height+Buttonspace)*((i-1)/3);
			buttonRect.x = numberXPos;
			buttonRect.y = numberYPos;
			if(LevelState[LevelIndex] == 1)
			{
				if(GUI.Button(buttonRect, string.Empty, levelScript.levelsStyle)&& !Loading_Script.loading)
				{
					MySound.playSound(MySound.SOUND_CLIP.LEVEL_BUTTON_CLICK, GameObject.Find("GameManager").transform.audio);
					GameManager.isLevelViewScreen = true;
					GameManager.currentScreen = GameManager.GAME_SCREEN.LOADING_LEVEL;
					GameManager.previousScreen = GameManager.currentScreen;
					// Level numbers below 10 get a leading zero, so level 7 loads Level07 and
					// level 12 loads Level12.
					if(LevelIndex <=9)
						Loading_Script.LoadLevel("Level0"+(LevelIndex));
					else
						Loading_Script.LoadLevel("Level"+(LevelIndex));

				
				}
				// Draws one to three stars across the bottom quarter of the button, each a third
				// of the button wide and spaced starWidth apart; any other saved value, including
				// 0 for a level with no saved stars, draws none.
				switch(PlayerPrefs.GetInt("_StarLevel"+LevelIndex))
				{		
					case 1:	
						GUI.Label(new Rect(buttonRect.x,buttonRect.y+(buttonHeight-(buttonHeight/4)),(buttonRect.width/3),buttonHeight/3),string.Empty,levelScript.starStyle);
					break;
					case 2:	
						GUI.Label(new Rect(buttonRect.x,buttonRect.y+(buttonHeight-(buttonHeight/4)),(buttonRect.width/3),buttonHeight/3),string.Empty,levelScript.starStyle);
						GUI.Label(new Rect(buttonRect.x+starWidth,buttonRect.y+(buttonHeight-(buttonHeight/4)),(buttonRect.width/3),buttonHeight/3),string.Empty,levelScript.starStyle);
					break;
					case 3:	
						GUI.Label(new Rect(buttonRect.x,buttonRect.y+(buttonHeight-(buttonHeight/4)),(buttonRect.width/3),buttonHeight/3),string.Empty,levelScript.starStyle);
						GUI.Label(new Rect(buttonRect.x+starWidth,buttonRect.y+(buttonHeight-(buttonHeight/4)),(buttonRect.width/3),buttonHeight/3),string.Empty,levelScript.starStyle);
						GUI.Label(new Rect(buttonRect.x+starWidth*2,buttonRect.y+(buttonHeight-(buttonHeight/4)),(buttonRect.width/3),buttonHeight/3),string.Empty,levelScript.starStyle);
					break;
								
				}
				
				// The number shown is i, the position on the page, not LevelIndex; the first label
				// sits 6 pixels to the right of the second.
				GUI.Label(new Rect(buttonRect.x+6,buttonRect.y,buttonRect.width,buttonHeight),string.Empty+i,levelScript.levelShawdowFont);
				GUI.Label(new Rect(buttonRect.x,buttonRect.y,buttonRect.width,buttonHeight),string.Empty+i,levelScript.levelNoShawdowFont);
				
			}else{
				GUI.DrawTexture(buttonRect, levelScript.tex_Lock);
			}
			
			LevelIndex++;
		}
		
		if(PageSwiper.currentSwipe < 5)
		{
			if(levelScript.titelBg_arr!= null && levelScript.titelBg_arr[PageSwiper.currentSwipe] != null)
				GUI.DrawTexture(new Rect(135,35,373,70),levelScript.titelBg_arr[PageSwiper.currentSwipe]);
			
			// A click earlier in this pass has already set the screen to loading, so resources are
			// released in the same GUI pass.
			if(GameManager.currentScreen == GameManager.GAME_SCREEN.LOADING_LEVEL)
			{		
				ReleaseLevelResources();
			}
		}
	}
	
	/// <summary>
	/// Drops the LevelScript's references to its styles, textures and background so
	/// Resources.UnloadUnusedAssets can free them, then destroys the parent object, which also
	/// removes this component.
	/// </summary>
	private void ReleaseLevelResources()
	{
		levelScript.starStyle = null;
		levelScript.levelsStyle = null;
		levelScript.tex_Lock = null;
		levelScript.tex_WhiteBorder = null;
		levelScript.tex_Menu_Black_Bg = null;
		levelScript.tex_Lock = null;
		levelScript.tex_levelBackBg_arr = null;
		levelScript.tex_levelBackBg_arr = null;
		levelScript.titelBg_arr = null;
		levelScript.levelShawdowFont = null;
		levelScript.levelNoShawdowFont = null;
		levelScript.bg = null;
		levelScript.starTexture = null;
		Resources.UnloadUnusedAssets();
		Destroy (transform.parent.gameObject);
	}
	
	
}
