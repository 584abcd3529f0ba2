/*
 * Draws the kingdom menu in a 640×960 layout scaled to the screen, reading unlock flags for
 * kingdoms 2 to 5 from PlayerPrefs on start. Locked rows get a lock overlay and no button, while
 * the first row's button is never gated. Tapping an open row stores its index in
 * PageSwiper.currentSwipe and clears GameManager.isLevelViewScreen. On each GUI pass where that
 * flag is false, it plays a click, swaps backgroundBg's texture to the selected kingdom's and
 * deactivates Level_Menu's children.
 */
using UnityEngine;

public class Menu_BG : MonoBehaviour {
		public Texture2D ForestBg;
		public	 bool  unLockKingdom1=true;
		public	 bool  unLockKingdom2 = false;
		public	 bool  unLockKingdom3 = false;
		public	 bool  unLockKingdom4 = false;
		public	 bool  unLockKingdom5 = false;
		
		/// <summary>
		/// Computed once when the class initializes; on a 1280×1920 screen both factors are 2, so x
		/// 40 draws at pixel 80.
		/// </summary>
		private static Vector3  guiScale= new Vector3(Screen.width/640.0f,Screen.height/960.0f,0.1f);
		public static void setGUIScale(){
				GUI.matrix = Matrix4x4.Scale(guiScale);
		}
		
		public float X;
		public float Y;
		public float W;
		public float H;
		
		public Texture2D Tex_KingdomLock;
		public Texture2D Tex_Cons;
		
		
		// Use this for initialization
		void Start () {
				if(ForestBg == null)
				{
						ForestBg = Resources.Load("Menu/M_Bg")as Texture2D;
				}
				// Only a stored 1 unlocks; a missing key reads 0 and keeps the inspector value.
				if(PlayerPrefs.GetInt("unLockKingdom2") == 1)
				{
						unLockKingdom2 = true;
				}
				
				if(PlayerPrefs.GetInt("unLockKingdom3") == 1)
				{
						unLockKingdom3 = true;
				}
				if(PlayerPrefs.GetInt("unLockKingdom4") == 1)
				{
						unLockKingdom4 = true;
				}
				if(PlayerPrefs.GetInt("unLockKingdom5") == 1)
				{
						unLockKingdom5 = true;
				}
		}
		
		void OnGUI() {
				// Disables every control drawn below while the chest popup is open.
				GUI.enabled = !GameController.isChestPopupEnable;
				// Higher depth draws behind lower, so the achievement notice at -2 stays on top.
				GUI.depth=2;
				
				// Reloaded here because OnDisable clears ForestBg and Start does not run again on
				// re-enable.
				if(ForestBg == null)
				{
						ForestBg = Resources.Load("Menu/M_bg")as Texture2D;
				}
				setGUIScale();
				GUI.DrawTexture(new Rect(0,0,ForestBg.width,ForestBg.height),ForestBg);
				setGUIScale();
				if(! unLockKingdom2){
						GUI.DrawTexture(new Rect(40,202,Tex_KingdomLock.width,Tex_KingdomLock.height),Tex_KingdomLock);
				}
				if(! unLockKingdom3){
						GUI.DrawTexture(new Rect(40,369,Tex_KingdomLock.width,Tex_KingdomLock.height),Tex_KingdomLock);
				}
				if(! unLockKingdom4){
						GUI.DrawTexture(new Rect(40,537,Tex_KingdomLock.width,Tex_KingdomLock.height),Tex_KingdomLock);
				}
				if(! unLockKingdom5){
						GUI.DrawTexture(new Rect(40,703,Tex_KingdomLock.width,Tex_KingdomLock.height),Tex_KingdomLock);
				}

				// Invisible full-row buttons; the index set here picks tex_levelBackBg_arr's entry
				// below.
				if(GUI.Button(new Rect(28,12,581,149),"",GUIStyle.none)){
						PageSwiper.currentSwipe = 0;
						GameManager.isLevelViewScreen = false;
				}
				
				if(unLockKingdom2 && GUI.Button(new Rect(28,179, 581,149), "",GUIStyle.none))
				{
						PageSwiper.currentSwipe = 1;
						GameManager.isLevelViewScreen = false;
				}
				if(unLockKingdom3 && GUI.Button(new Rect(28,355,581,149), "",GUIStyle.none))
				{
						PageSwiper.currentSwipe = 2;
						GameManager.isLevelViewScreen = false;
				}
				if(unLockKingdom4 && GUI.Button(new Rect(28,520,581,149), "",GUIStyle.none))
				{
						PageSwiper.currentSwipe = 3;
						GameManager.isLevelViewScreen = false;
				}
				if(unLockKingdom5 && GUI.Button(new Rect(28,690,581,149), "",GUIStyle.none))
				{
						PageSwiper.currentSwipe = 4;
						GameManager.isLevelViewScreen = false;
				}
		
				//if nothing is selected means your back at main menu then
				if(! GameManager.isLevelViewScreen)
				{
						// Needs a parent whose audio property gives an AudioSource.
						MySound.playSound(MySound.SOUND_CLIP.SWING_CLICK_03,transform.parent.audio);

						GameObject backgroundBg  =  GameObject.Find("backgroundBg");
						if(backgroundBg!=null)
								backgroundBg.renderer.material.mainTexture=	Levels_GUI.levelScript.tex_levelBackBg_arr[PageSwiper.currentSwipe];
						
						// deactive All levels
						GameObject levelMenu = GameObject.Find("Level_Menu");
						if(levelMenu != null)
						{
								// Only direct children are deactivated; deeper ones go inactive
								// through their parents.
								foreach(Transform item in levelMenu.transform)
								{
										item.gameObject.SetActive(false);
								}
						}
				}
		}
		
		/// <summary>
		/// Dropping the reference makes OnGUI load the texture again when the menu returns.
		/// </summary>
		void OnDisable () {
				ForestBg=null;
		}
}
