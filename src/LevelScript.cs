/*
 * Sets up the level-selection scene when it starts: it plays or stops the camera's music according
 * to the global music flag, finds and scales the background, loads the textures, fills the
 * per-page background and title arrays, and assigns fonts to the shared GUIStyles. Levels_GUI, on
 * a child object, reads these public fields while drawing the grid and clears them when a level
 * starts loading.
 */
using UnityEngine;
public class LevelScript : MonoBehaviour {
	public Texture2D tex_Lock;
	public Texture2D tex_WhiteBorder;
	public Texture2D tex_Menu_Black_Bg;
	public GUIStyle levelsStyle;
	public GUIStyle levelShawdowFont;
	public GUIStyle levelNoShawdowFont;
	public GUIStyle starStyle;
	public GameObject bg;
	public Texture2D starTexture;
	public Texture2D[] tex_levelBackBg_arr;
	public Texture2D[] titelBg_arr;
	public GUIStyle levelShawdowFont1;
	public GUIStyle levelNoShawdowFont1;
	// Use this for initialization
	void Start () {
		//load music
		if(MySound.musicON == true){
		Camera.main.audio.clip = MySound.getClip(MySound.SOUND_CLIP.LEVEL_SCENE);
		Camera.main.audio.Play();
		}else
			Camera.main.audio.Stop();
		// The background is looked up by name only when none is assigned in the Inspector; screens
		// 760 pixels wide or more stretch it to 1.1 on x.
		if(bg == null) {
			bg = GameObject.Find("backgroundBg");
			if(Screen.width >= 760) bg.transform.localScale = new Vector3(1.1f,1f,1.5f);
			else bg.transform.localScale = new Vector3(1f,1f,1.5f);
	
		}
		// tex_Lock decides for the whole group: if it is already assigned, the glow and menu
		// textures are not reloaded either.
		if(tex_Lock == null)
		{
			
			tex_WhiteBorder = Resources.Load("Texture/White_glow")as Texture2D;
			
			tex_Menu_Black_Bg = (Texture2D)Resources.Load("Texture/bg_Menu");
	
			tex_Lock = Resources.Load("Texture/lock_button")as Texture2D;
			

		}
		starStyle.normal.background = Resources.Load("Texture/star")as Texture2D;
		levelsStyle.normal.background =  Resources.Load("Texture/blue button_2")as Texture2D;

		
		// Each Start replaces this array with five fixed entries, one per world, so any array set
		// in the Inspector is discarded.
		tex_levelBackBg_arr = new Texture2D[5];
		tex_levelBackBg_arr[0] = Resources.Load("ForestBG")as Texture2D;
		tex_levelBackBg_arr[1] = Resources.Load("ArcticBG")as Texture2D;
		tex_levelBackBg_arr[2] = Resources.Load("Jurassic")as Texture2D;
		tex_levelBackBg_arr[3] = Resources.Load("AquaBG")as Texture2D;
		tex_levelBackBg_arr[4] = Resources.Load("FightStageBG")as Texture2D;
		
		// Levels_GUI indexes this by PageSwiper.currentSwipe, so entry n is the banner for page
		// n; a null entry is skipped there.
		titelBg_arr = new Texture2D[5];
		titelBg_arr[0] = Resources.Load("LevelsName/forest_tital")as Texture2D;
		titelBg_arr[1] = Resources.Load("LevelsName/arctic_tital")as Texture2D;
		titelBg_arr[2] = Resources.Load("LevelsName/jurasic_tital")as Texture2D;
		titelBg_arr[3] = Resources.Load("LevelsName/aqua_tital")as Texture2D;
		titelBg_arr[4] = Resources.Load("LevelsName/fight_tital")as Texture2D;
		// A screen exactly 320 pixels wide loads a different font for both number labels, and it
		// is the only case that sets the current screen to level selection here.
		if(Screen.width == 320)
		{
			GameManager.currentScreen = GameManager.GAME_SCREEN.LEVEL_SELECTION;
			levelShawdowFont.alignment = TextAnchor.MiddleCenter;
			levelShawdowFont.font = Resources.Load("Fonts/AFGEAAB_ 16")as Font;
			levelNoShawdowFont.normal.textColor = Color.white;
			levelNoShawdowFont.alignment = TextAnchor.MiddleCenter;
			levelNoShawdowFont.font = Resources.Load("Fonts/AFGEAAB_ 16")as Font;
		}else{
		levelShawdowFont.alignment = TextAnchor.MiddleCenter;
		levelShawdowFont.font = Resources.Load("fonts/font_LevelNo_shadow")as Font;
		levelNoShawdowFont.normal.textColor = Color.white;
		levelNoShawdowFont.alignment = TextAnchor.MiddleCenter;
		levelNoShawdowFont.font = Resources.Load("fonts/font_LevelNo")as Font;
		}
		
		
	}
}
