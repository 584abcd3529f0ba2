/*
 * Runs a first-launch tutorial in a Unity scene. Start resets the step and looks up the hint
 * texts. FixedUpdate advances a small state machine keyed by the static tutorialStep, and OnGUI
 * draws the hand, popup and arrow textures for that state. A popup coroutine first blocks firing
 * for eight seconds. Step 1 then slides a hand toward a target, after which setStepTwo loops,
 * swinging the target and a cube's pitch between two poses. Static flags such as showTutorial,
 * isTextEnabled and textFlag are shared with other scripts and decide which hints appear.
 */
using UnityEngine;
using System.Collections;

//this is added to execute script on editor for design
[ExecuteInEditMode()]
public class Tutorial : MonoBehaviour {
	//for enabling tutorials on launch at very first time
	public static bool showTutorial=false;
	
	// These are the inspector variables
	public GUIStyle NextButtonStyle;//for setting style
    public Texture2D Tex_Hand;
	public Texture2D Tex_Hand_tap;
	public Texture2D tex_good;
	public Vector2 HandPos;
	public Vector2 TargetPos;
	public static int tutorialStep;
	public int targetCubeAngle;	
	public Transform Maincube;
	public Texture2D Tex_MovePrince;
	public Texture2D Tex_BallsButton;
	public Texture2D Tex_KingsandCube;
	public float counter;
	public Transform BlackBG;
	public  Texture2D[] Arrows;
	public int TempX,TempY;
	public bool isPopupSet=false;
	public Texture2D PopupScreen;
	
	int msgYpos=100;
	static bool isTextEnabled=false;
	public static bool waitToDisplayText = false;
	public static bool resetOnce = false;
	/// <summary>
	/// Index 0 is not read; entries 1 to 5 mark hints allowed to show, and Start recomputes them.
	/// </summary>
	public static int[] textFlag={1,1,1,1,1,1};
	void Start () {
        tutorialStep = 1;
        TargetPos = new Vector2(260,555);
        HandPos = new Vector2(0,960);
	
		showTutorial=false;//for disabling after launch so that only once called after launch
		// Six slots so indices 1 to 5 match the scene objects Tutorial_1 to Tutorial_5.
		guText = new GUIText[6];
		
	for(int i=1;i<=5;i++)
	
	{
		// Hint 3 is suppressed when the Axe_ preference for the current level equals 1.
		if(i==3 && PlayerPrefs.GetInt("Axe_"+Application.loadedLevel)==1)
		{
			textFlag[i]=0;
		}
		else
		{
			textFlag[i]=1;
		}
		guText[i] = GameObject.Find("Tutorial_"+i).GetComponent<GUIText>();

	}
		isTextEnabled=false;
		isShowKingQueenTut = true;
	}
	public static GUIText[] guText = new GUIText[5];
	
	/// <summary>
	/// OnGUI starts this once, guarded by isPopupSet; it keeps the popup up for eight seconds, then
	/// re-enables firing.
	/// </summary>
	IEnumerator setPopupFlag(){
		isShowKingQueenTut=true;
		yield return new WaitForSeconds(8);
		BallFireScript.isReadyTOFire=true;
		isShowKingQueenTut=false;
	}
	
	public static bool isShowKingQueenTut=false;
	public static void EnableAllText(){
		// Runs only on level 1 and only until isTextEnabled is set; when textFlag[2] is 1 the loop
		// covers hints 1 to 3, otherwise 1 to 5, always skipping hint 4.
		if(!isTextEnabled && Application.loadedLevel==1)
		for(int i=1;i<=(textFlag[2]==1?3:5);i++)
		{
			if(i!=4){
				if(textFlag[i]!=0 && showTutorial)
					guText[i].enabled=true;
				else
					guText[i].enabled=false;
				
			}
		}

		// isTextEnabled is set only while the tutorial shows, so otherwise this keeps re-running
		// each call.
		if (showTutorial)
		{
			isTextEnabled=true;
		}
	}
	void DisableAllText(){
		// Texts are hidden only if flagged as enabled, so callers set isTextEnabled first to force
		// a hide; the black background is hidden regardless.
		if(isTextEnabled)
		for(int i=1;i<=5;i++){
			if(i!=4)
			guText[i].enabled=false;
		}
		isTextEnabled=false;
		BlackBG.renderer.enabled=false;	
	}
	void FixedUpdate () {
        if (!showTutorial || tutorialStep == -1 || !BallFireScript.isReadyTOFire || GameController.isGamePause||GameManager.currentScreen!=GameManager.GAME_SCREEN.IN_GAME
		    || GameController.totalObjectsDestroyed >= GameController.totalObjectsTODestroy || GameController.ballLimit<=0
		    ) {
			// While paused the hints stay as they are.
			if(!GameController.isGamePause){
				isTextEnabled=true;
				DisableAllText();
			}
			
            return;
        }
		// While the popup is up, firing stays blocked and hint 4 stays hidden.
		if(isShowKingQueenTut==true)
		{
			BallFireScript.isReadyTOFire=false;
			guText[4].enabled=false;
			return;
		}
		
		// Step 3 moves to step 4 once waitToDisplayText is set, firing is ready and the camera is
		// still following.
		if (tutorialStep == 3 && waitToDisplayText && BallFireScript.isReadyTOFire && !Camera.main.GetComponent<SmoothFollow>().stopFollow)
         tutorialStep=4;
         if(GameController.game_win||GameController.game_lose)
		{
        	tutorialStep=3;
			showTutorial=false;
		}
		if(!BallFireScript.isReadyTOFire)
		{
			isTextEnabled=true;
			DisableAllText();
		}
        switch (tutorialStep)
        {
            case 0:
				DisableAllText();
                break;

            case 1:
                // Speed is 350 per second divided by TimeScale; at deltaTime 0.02 and TimeScale 1
                // the hand moves 7 per tick, so from y 960 to 555 takes about 58 ticks.
                HandPos = Vector2.MoveTowards(HandPos, new Vector2(TargetPos.x, TargetPos.y), Time.deltaTime / GameManager.TimeScale * 350);
                // setStepTwo sets step 2 at once, so this starts it a single time.
                if (HandPos.y <= TargetPos.y)
				{
                    StartCoroutine(setStepTwo());
				}
				EnableAllText();
				BlackBG.renderer.enabled=true;				
                break;
			
			case 2:
				BlackBG.renderer.enabled=true;
			    HandPos = Vector2.MoveTowards(HandPos, new Vector2(TargetPos.x, TargetPos.y), Time.deltaTime / GameManager.TimeScale * 160);
                Maincube.eulerAngles = Vector3.MoveTowards(Maincube.eulerAngles, new Vector3(targetCubeAngle,0,0), Time.deltaTime / GameManager.TimeScale * 80);
				break;

				case 3:	
				       
					// counter makes the coroutine stop happen only on the first step-3 tick; step
					// 4 resets it.
					if(counter==0)
						{counter=1;
						isTextEnabled=true;
						StopAllCoroutines();
						};
					DisableAllText();
				break;

              case 4:
					counter=0;
					BlackBG.renderer.enabled=true;	
				   EnableAllText();
				break;

		}
	}
	void OnGUI ()
	{
		GUI.enabled = !GameController.isChestPopupEnable;
		if (!showTutorial || tutorialStep == -1|| GameController.isGamePause||GameManager.currentScreen!=GameManager.GAME_SCREEN.IN_GAME||
		    GameController.totalObjectsDestroyed >= GameController.totalObjectsTODestroy || GameController.ballLimit<=0 ) {
			return;
		}
		Menu_BG.setGUIScale();
		
		if(isPopupSet==false){
			isPopupSet=true;
			StartCoroutine(setPopupFlag());
		}
		if(isShowKingQueenTut)
		{
			// The popup is centred on x 320, y 400 in the scaled GUI space.
			GUI.DrawTexture(new Rect(320 - PopupScreen.width / 2, 400 - PopupScreen.height / 2, PopupScreen.width, PopupScreen.height),PopupScreen);
			return;
		}
		
		switch (tutorialStep)
		{
			case 1:
			    // The hand is drawn 150 below HandPos at 106 by 150.
			    GUI.DrawTexture(new Rect(HandPos.x,HandPos.y+150,106,150), Tex_Hand);
                break;
			case 2:
			    GUI.DrawTexture(new Rect(HandPos.x,HandPos.y+150,106,150), Tex_Hand_tap);
                break;
			case 3:
					break;
			case 4:
					break;
            case 6:
				GUI.DrawTexture(new Rect(320- tex_good.width/2, msgYpos, tex_good.width,tex_good.height), tex_good);
                break;
			case 7:
				GUI.DrawTexture(new Rect(320- Tex_KingsandCube.width/2,msgYpos, Tex_KingsandCube.width,Tex_KingsandCube.height), Tex_KingsandCube);
                break;
		}
		// Each arrow follows its hint's visibility; hint 5 reuses Arrows[4] at another spot.
		if(guText[1].enabled)
			{
				GUI.DrawTexture(new Rect(90,643,Arrows[1].width,Arrows[1].height), Arrows[1]);
			}
			if(guText[2].enabled)
			{
				GUI.DrawTexture(new Rect(366,252,Arrows[2].width,Arrows[2].height), Arrows[2]);
			}
			if(guText[3].enabled)
			{
				GUI.DrawTexture(new Rect(426,506,Arrows[3].width,Arrows[3].height), Arrows[3]);
			}
			if(guText[4].enabled)
			{
			
				GUI.DrawTexture(new Rect(83,154,Arrows[4].width,Arrows[4].height), Arrows[4]);
			}
			if(guText[5].enabled)
			{
				GUI.DrawTexture(new Rect(336,328,Arrows[4].width,Arrows[4].height), Arrows[4]);
			}
	}
	/// <summary>
	/// Each pass lowers the target to y 635 with the cube at 320 for 3.5 seconds, then returns to
	/// 555 and 280 for 2.5 seconds and restarts itself, a 6-second loop ended by StopAllCoroutines
	/// in step 3.
	/// </summary>
	IEnumerator setStepTwo ()
	{
        tutorialStep = 2;
        TargetPos = new Vector2(HandPos.x, 635);
        targetCubeAngle = 320;// Left
		yield return new WaitForSeconds(3.5f);
		
		TargetPos = new Vector2(HandPos.x, 555);
        targetCubeAngle = 280;// Front again
		yield return new WaitForSeconds(2.5f);
        StartCoroutine(setStepTwo());
    }
}
