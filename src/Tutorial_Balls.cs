/*
 * Runs an in-game tutorial that shows the ball types one step at a time. Step 1 draws a moving
 * hand, steps 2 to 8 draw a caption with an arrow, and step 9 shows a closing message. Start
 * restores progress from PlayerPrefs, sets the static shareInstance and shows lock overlays on
 * balls not yet unlocked, so the static methods depend on Start having run. FixedUpdate moves the
 * hand and OnGUI draws whatever tutorialStep calls for. A repeating setStepOne restarts the hand
 * animation until setNextBallTutorilaStep or setBallsTutorialOff cancels it. Step -1 means
 * finished and is saved so the tutorial stays off.
 */
using UnityEngine;
using System.Collections;

public class Tutorial_Balls : MonoBehaviour
{    
    public Texture2D Tex_Hand;
    public Texture2D Tex_Hand_tap;
    public Vector2 HandPos;
    public Vector2 TargetPos;
    /// <summary>
    /// Shared tutorial state: -1 finished, 0 not started, 1 hand animation, 2 to 8 ball prompts, 9
    /// closing message.
    /// </summary>
    public static int tutorialStep;
    public static bool showBallTutorial = false;
    public Transform blackBg;
    public GUISkin MsgStyle;
    public int TempX; 
    public int TempY; 
    public int TempW; 
    public int TempH;
    public static int ballsPrevStep;
    /// <summary>
    /// Set by the most recent Start and used by the static methods to reach the lock overlays and
    /// cancel the invoke.
    /// </summary>
    public static Tutorial_Balls shareInstance;
    public Texture2D[] Arrows;
    public int ArrowIndex;
    /// <summary>
    /// Indexed by ball slot; overlays from index 2 upward are shown or hidden from ballUsedCount.
    /// </summary>
    public Transform[] BallsLock;
    public static int ballUsedCount;
    void Start()
    {
       
            tutorialStep = 0;
            blackBg = GameObject.Find("TutorialBg").transform;
            
            // PlayerPrefs.GetInt returns 0 for a missing key, so a first run stores 1 and the
            // player starts with one extra ball counted as used.
            if(PlayerPrefs.GetInt("ballUsedCount") == 0)
            {
                ballUsedCount = 1;
                PlayerPrefs.SetInt("ballUsedCount", ballUsedCount);
            }
            else
            {
                ballUsedCount = PlayerPrefs.GetInt("ballUsedCount");
            }

            ballsPrevStep = ballUsedCount;
            // A saved step of 0 is left as it is and only sets ballsPrevStep to 1, and -1 (finished)
            // is kept. Any other saved value is replaced by ballUsedCount.
            if (PlayerPrefs.GetInt("BalltutorialStep") == 0)
            {
                ballsPrevStep = PlayerPrefs.GetInt("BalltutorialStep") + 1;
            }
            else if (PlayerPrefs.GetInt("BalltutorialStep") != -1)
            {
                PlayerPrefs.SetInt("BalltutorialStep", ballsPrevStep);
            }
            // This reads the value saved just above, so it tests ballUsedCount unless the saved
            // step was 0 or -1.
            if( PlayerPrefs.GetInt("BalltutorialStep") < 0 || PlayerPrefs.GetInt("BalltutorialStep") >= 8) 
            {
                tutorialStep = -1;
                showBallTutorial = false;
                PlayerPrefs.SetInt("BalltutorialStep", -1);
                showBallTutorial = false;
                blackBg.renderer.enabled = false;
            }

            shareInstance = this;
            TargetPos = new Vector2(456, 888);
            HandPos = new Vector2(320, 960);
            // Slot i stays locked only if it is greater than ballUsedCount + 1, so with
            // ballUsedCount 1 only slot 2 is open, and with 3, slots 2 to 4 are open. Slots 0 and
            // 1 are never touched.
            for (int i = 2; i < BallsLock.Length; i++)
            {
                if(i > ballUsedCount+1)
                {
                    BallsLock[i].transform.renderer.enabled = true;
                }
                else
                {
                    BallsLock[i].transform.renderer.enabled = false;
                }
            }
         
    }

    void FixedUpdate()
    {
      if (!showBallTutorial || tutorialStep == -1 || GameManager.currentScreen != GameManager.GAME_SCREEN.IN_GAME)
            return;
        switch (tutorialStep)
        {
            case 1:
                // Inside FixedUpdate Time.deltaTime is the fixed step, so the hand covers 300 GUI
                // units per second divided by GameManager.TimeScale. The distance from (320,960)
                // to (456,888) is about 154 units, which takes about half a second at scale 1.
                if (BallFireScript.isReadyTOFire)
                { 
                    
                    HandPos = Vector2.MoveTowards(HandPos, TargetPos, Time.deltaTime / GameManager.TimeScale * 300);
                }
                break;
        }
    }

    public static void BallUsedCount()
    {
        // The per-level key lets each level raise the count once, and the bound of 6 caps
        // ballUsedCount at 7.
        if (PlayerPrefs.GetInt("ballUsedCount_" + Application.loadedLevel) == 0 && ballUsedCount <= 6)
        {
            ballUsedCount++;
            PlayerPrefs.SetInt("ballUsedCount", ballUsedCount);
            PlayerPrefs.SetInt("ballUsedCount_" + Application.loadedLevel, 1);
        }
    }
    public static void setNextBallTutorilaStep(int step)
    {
        ballsPrevStep = step;
        tutorialStep = step;
        // Steps -1, 1 and any value at or past the end of BallsLock leave the overlays as they
        // are; other steps unlock the ball with the same index.
        if (ballsPrevStep != -1 && ballsPrevStep < shareInstance.BallsLock.Length&& ballsPrevStep != 1)
        {
            shareInstance.BallsLock[ballsPrevStep].transform.renderer.enabled = false;
        }
        PlayerPrefs.SetInt("BalltutorialStep", tutorialStep);
        // Stops the 4-second hand reset started in OnGUI step 0, so a later step is not forced
        // back to step 1.
        shareInstance.CancelInvoke("setStepOne");
    }

    /// <summary>
    /// Only takes effect when run as a coroutine. All of its state changes happen before the wait,
    /// and nothing follows the wait.
    /// </summary>
    public IEnumerator setBallsTutorialOff(float sec)
    {
        CancelInvoke("setStepOne");
        tutorialStep = -1;
        PlayerPrefs.SetInt("BalltutorialStep", -1);
        showBallTutorial = false;
        blackBg.renderer.enabled = false;
        yield return new WaitForSeconds(sec);
    }

    void OnGUI()
    {
        // Keeps tutorial controls drawn but inactive while the chest popup is open.
        GUI.enabled = !GameController.isChestPopupEnable;
        if (Loading_Script.loading)
        {
            return;
        }
        if (!showBallTutorial || tutorialStep == -1 || GameManager.currentScreen != GameManager.GAME_SCREEN.IN_GAME || GameController.game_win || GameController.game_lose|| ballActions.pressed || !BallFireScript.isReadyTOFire)
        {
            // Step 9 bypasses every condition above, so the closing message can still show after a
            // win, a loss or a hidden tutorial.
            if (tutorialStep != 9)
                return;
        }

             GUI.depth = -1;

            Menu_BG.setGUIScale();
            switch (tutorialStep)
            {
                // OnGUI can run several times per frame, but moving straight to step 1 makes this
                // setup run once. It places the hand at its start and repeats setStepOne every 4
                // seconds so the hand keeps sliding to the target.
                case 0:
                    tutorialStep = 1;
                    CancelInvoke("setStepOne");
                    TargetPos = new Vector2(456, 888);
                    HandPos = new Vector2(320, 960);
                    InvokeRepeating("setStepOne", 0, 4f);
                    break;
                case 1:

                    // The hand shows only while a shot can be fired, targets remain and balls are
                    // left.
                    if (BallFireScript.isReadyTOFire && GameController.totalObjectsDestroyed < GameController.totalObjectsTODestroy && GameController.ballLimit > 0)
                    {
                        // Once FixedUpdate has brought the hand to the target's x, the tap image
                        // replaces the plain hand.
                        if (HandPos.x >= TargetPos.x)
                        {
                            GUI.DrawTexture(new Rect(HandPos.x, HandPos.y, 106, 150), Tex_Hand_tap); 
                        }
                     else {
                        GUI.DrawTexture(new Rect(HandPos.x,HandPos.y,106,150), Tex_Hand); 
                     }
                            blackBg.renderer.enabled = true;
                    }
                    break;
                case 2:
                    if (GameController.SphereSelectionClick)
                    {

                        GUI.Label(new Rect(23,314, 403f,139), "Select explosion ball for some serious damage", MsgStyle.label);
                        GUI.DrawTexture(new Rect(67,436,Arrows[4].width,Arrows[4].height), Arrows[4]);
                      
                    } 
                    break;
                case 3:
                    if (GameController.SphereSelectionClick)
                    {

                        GUI.Label(new Rect(23, 314, 403f, 139), "Select heat seek ball it will unerringly find the target", MsgStyle.label);
                        // A negative width makes the rect extend left of x, so the arrow is drawn
                        // mirrored.
                        GUI.DrawTexture(new Rect(153, 469, -Arrows[1].width, Arrows[1].height), Arrows[1]);

                    }
                    break;
                case 4:
                    if (GameController.SphereSelectionClick)
                    {

                        GUI.Label(new Rect(62, 296, 420f, 142f), "Select rapid fire duo ball to fire two shots in rapid succession", MsgStyle.label);
                        GUI.DrawTexture(new Rect(257,440,-Arrows[1].width,Arrows[1].height), Arrows[1]);
                    }
                    break;
                case 5:
                    if (GameController.SphereSelectionClick)
                    {

                        GUI.Label(new Rect(192, 296, 420f, 142f), "Select star power ball it splits into two to make it easy for you", MsgStyle.label);
                        GUI.DrawTexture(new Rect(389,418,Arrows[1].width,Arrows[1].height), Arrows[1]);
                    }
                    break;
                case 6:
                    if (GameController.SphereSelectionClick)
                    {

                        GUI.Label(new Rect(192, 305, 428, 142), "Select rapid fire trio ball to fire three shots in rapid succession", MsgStyle.label);
                        GUI.DrawTexture(new Rect((671-177), 433, Arrows[6].width, Arrows[6].height), Arrows[6]);
                    }
                    break;
                case 7:
                    if (GameController.SphereSelectionClick)
                    {

                        GUI.Label(new Rect(113, 296, 505f, 178f), "Select heat seek duo ball and now you have two balls looking for target", MsgStyle.label);
                        GUI.DrawTexture(new Rect(544, 478, Arrows[5].width, Arrows[5].height), Arrows[5]);
                    }
                    break;
                case 8:
                    if (GameController.SphereSelectionClick)
                    {

                        GUI.Label(new Rect(113, 323, 505f, 178f), "Select nuke ball this is the final word", MsgStyle.label);
                        GUI.DrawTexture(new Rect(491, 478, Arrows[7].width, Arrows[7].height), Arrows[7]);
                    }
                    break;
                case 9:
                    // The closing message stays hidden while the game is paused and does not
                    // advance or clear itself here.
                    if (!GameController.isGamePause)
                    {
                        GUI.Label(new Rect(9, 150, 616, 493), "Great!\nNow You Ready!\nUse various combination of balls,\nto knock the kings out.", MsgStyle.label);
                    }
                    break;

            }
            
       
    }
    /// <summary>
    /// Called repeatedly through InvokeRepeating. It puts the hand back at its start so FixedUpdate
    /// animates it toward the target again.
    /// </summary>
    void setStepOne()
    {
        tutorialStep = 1;
        TargetPos = new Vector2(456, 888);
        HandPos = new Vector2(320, 960);
    }
}
