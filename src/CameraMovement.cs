/*
 * Moves the main camera through its intro animation, a fixed play pose, short shakes, timed resets
 * after hits and the win or lose view. Other scripts ask for a shake or a reset by setting the
 * static flags shakeCamera and resetCamera. FixedUpdate checks these flags every physics step,
 * clears them and starts a coroutine. The play pose is stored once in CameraOriginalPosition when
 * the intro ends, and later steps read it back. SetCamera_Maincube puts the camera and player at
 * that pose, restarts input and chooses the tutorial for the loaded level.
 */
using UnityEngine;
using System.Collections;

public class CameraMovement : MonoBehaviour
{
	
	private Transform mainCamera;
	/// <summary>
	/// Null until the intro animation ends, then holds the play pose in a bare GameObject.
	/// </summary>
	public static Transform CameraOriginalPosition= null;
	public static bool resetCamera = false;
	GameObject mainCube = null;
	SmoothFollow _smoothFollowScript;
	public bool resetToOriginalPosition = false;
	public bool gameEnd = false;
	public static bool shakeCamera = false;

	/// <summary>
	/// Static fields keep their values across scene loads, so Awake clears them for each new level.
	/// </summary>
	private void Awake()
	{
		mainCamera = Camera.main.transform;
		CameraOriginalPosition=null;		
		resetCamera = false;
		shakeCamera = false;
		mainCube = GameObject.FindGameObjectWithTag("Player");
		_smoothFollowScript = mainCamera.GetComponent<SmoothFollow>();
		gameEnd = false;
	}
	private void FixedUpdate() 
	{	
		// The player may appear after Awake, so the lookup is retried every step until it
		// succeeds.
		if (mainCube==null)
		{
			mainCube = GameObject.FindGameObjectWithTag("Player");
		}

		if( mainCube == null )
			return;

	  //--------------------- if user touch the screen while camera panning, then stop camera animation  n show main cube ------------------------
		if(Input.GetMouseButtonDown(0))
		{
			if(mainCamera.animation.isPlaying || mainCube.animation.IsPlaying("start"))
			{
			   // A tap skips the intro only once the ball trajectory exists; earlier taps do
			   // nothing.
			   if( BallFireScript.isTrajectoryCreated )
				{
					mainCamera.animation.Stop();
					mainCube.animation.Stop();
					SetCamera_Maincube();
				}
			}
			
		}
	
		//-----	set original position of camera and maincube at the end of camera animation on starting of game
		if(!mainCamera.animation.isPlaying && CameraOriginalPosition == null && BallFireScript.isTrajectoryCreated)
		{
				CameraOriginalPosition = new GameObject().transform;
				CameraOriginalPosition.position = new Vector3(-0.2246534f,10.28598f, 15.12079f);
				CameraOriginalPosition.eulerAngles = new Vector3(8.954956f,180f,0);			

				SetCamera_Maincube();
		}
		
		if( shakeCamera == true )
		{
			shakeCamera = false;
			StartCoroutine(ShakeCamera());
		}
	
		
		
		// Clearing the follow target at once stops SmoothFollow from moving the camera during the
		// 0.4 s wait in ResetCamera.
		if(resetCamera == true)
		{	
				resetCamera = false;
				_smoothFollowScript.target = null;
			StartCoroutine(ResetCamera());
		}
		

		//-----------Reset camera after each get hit by obstacles ---------------------------------
		if( resetToOriginalPosition == true )
		{
			// The Lerp factor is Time.time * 0.012, so it grows with game time. At 40 s each step
			// covers 48% of the remaining distance. From about 83.3 s the factor is clamped to 1
			// and the camera jumps straight to the pose.
			mainCamera.transform.position
				= Vector3.Lerp( mainCamera.transform.position, CameraOriginalPosition.position, Time.time * 0.012f);
			
			mainCamera.transform.eulerAngles
				= Vector3.Lerp( mainCamera.transform.eulerAngles, CameraOriginalPosition.eulerAngles,  Time.time * 0.012f);	
			BallFireScript.isReadyTOFire = false;
			
			
			Camera.main.cullingMask = _smoothFollowScript.Originalmask;
			// The reset ends only when the position matches exactly; until then the line above
			// keeps firing off every step.
			if( mainCamera.position == CameraOriginalPosition.position )
			{
				resetToOriginalPosition = false;
				if(Tutorial.showTutorial && Tutorial.resetOnce) 
				{
					Tutorial.resetOnce = false;
					StartCoroutine(setTutorialText(1.8f));
				}
				_smoothFollowScript.stopFollow = false;
				BallFireScript.BallActive = true;	
				BallFireScript.isReadyTOFire = true;

				if( GameController.setSingletrajectory == true)
				{
					mainCube.GetComponent<BallFireScript>().setTrajectory();
					GameController.setSingletrajectory = false;
				}

			}	
		} 
		
		// Relies on CameraOriginalPosition already having been created by the intro step.
		if(GameController.game_win || GameController.game_lose)
		{
			mainCamera.transform.position
				= Vector3.Lerp( mainCamera.transform.position, CameraOriginalPosition.position,   Time.time * 0.012f);
		}
		
		//---------------for showing win/lose popup ----setting camera to original position -----
		if(!gameEnd)
		{		   
		   if(GameController.game_win)
		   {
			gameEnd=true;
			mainCamera.transform.position = new Vector3(-0.2246534f,10.28598f, 15.12079f);
			mainCamera.transform.eulerAngles = new Vector3(8.954956f,180f,0);
			
			// The sprite path includes the saved cube id, so id 3 gives "prince_3/prince_happy".
			mainCube.GetComponent<BallFireScript>().setPrinceExpression("prince_" + PlayerPrefs.GetInt("CurrentCubeID") + "/prince_happy",PRINCE_EXPRESSION.HAPPY);
		   }
		   else if(GameController.game_lose)
		   {
			gameEnd=true;
			mainCamera.transform.position = new Vector3(-0.2246534f,10.28598f, 15.12079f);
			mainCamera.transform.eulerAngles = new Vector3(8.954956f,180f,0);
			
			mainCube.GetComponent<BallFireScript>().setPrinceExpression("prince_" + PlayerPrefs.GetInt("CurrentCubeID") + "/prince_sad",PRINCE_EXPRESSION.SAD);
		   }
	   
		}
		
		
	}
	
	
	IEnumerator setTutorialText(float sec)
	{
		yield return new WaitForSeconds(sec);
		Tutorial.waitToDisplayText = false;
	}
	

	IEnumerator ResetCamera()
	{	
		
		yield return new WaitForSeconds(0.4f);		
		resetToOriginalPosition = true;
		Camera.main.cullingMask = _smoothFollowScript.Originalmask;
	}
	
	void startMainCubeAnim()
	{
		if(!mainCube.animation.isPlaying)
			mainCube.animation.Play("start");
	}
	
	
	IEnumerator ShakeCamera()
	{
		// The shake component overwrites the rotation every step. After 0.12 s it is turned off
		// and the stored pose angles are put back.
		mainCamera.GetComponent<CameraShakeEffect>().enabled = true;
		
		yield return new WaitForSeconds(0.12f);
		mainCamera.GetComponent<CameraShakeEffect>().enabled = false;		
		mainCamera.transform.eulerAngles = CameraOriginalPosition.eulerAngles;	
	}
		
	public void SetCamera_Maincube()
	{
		GameManager.setTimeScale(2);
		
		mainCamera.transform.position = new Vector3(-0.2246534f,10.28598f, 15.12079f);
		mainCamera.transform.eulerAngles = new Vector3(8.954956f,180f,0);

		mainCube.transform.position = Vector3.zero;
		mainCube.transform.eulerAngles = new Vector3(280,0,0);	
		Camera.main.cullingMask = _smoothFollowScript.Originalmask;		
		
		// Input restarts through CubeScript in the editor and through TouchMovement in a build.
		if(Application.isEditor)
		{
			mainCube.transform.GetComponent<CubeScript>().Start();
		}
		else
		{
			mainCube.transform.GetComponent<TouchMovement>().Start();
		}
	
		mainCube.GetComponent<GameController>().setCubeLegs();

		
		
		if(Application.loadedLevelName=="Level01")
		{
			GameObject tutorialObject = GameObject.Find("Tutorial");
			
			Tutorial tutorialScript=null;
			if(tutorialObject!=null)
			{
				tutorialScript = tutorialObject.GetComponent<Tutorial>();
				
			}

			// The tutorial shows only if its object exists and is enabled and tutorialStep is not
			// -1. If it starts fresh before step 2, its text is held back for one second.
			if(Application.loadedLevelName=="Level01" && tutorialScript!=null && tutorialScript.enabled && Tutorial.tutorialStep!=-1)
			{				
				if(!Tutorial.showTutorial && Tutorial.tutorialStep < 2)
				{
					Tutorial.waitToDisplayText = true;
					StartCoroutine(setTutorialText(1.0f));
				}
							   
				Tutorial.showTutorial = true;			
			}
			Tutorial_Balls.showBallTutorial = false;
		}
		else
		{
			Tutorial.showTutorial = false;
			GameObject ballTutorialObject = GameObject.Find("Tutorial_Balls");
			// The ball tutorial shows only on Level02. It needs the static step and the saved step
			// to differ from -1, at most one ball used, and no saved ball use for this level
			// index.
			if(Tutorial_Balls.tutorialStep != -1 && 
			   Tutorial_Balls.ballUsedCount <= 1 && PlayerPrefs.GetInt("BalltutorialStep") != -1 && ballTutorialObject!=null && Application.loadedLevelName=="Level02" && PlayerPrefs.GetInt("ballUsedCount_"+Application.loadedLevel)==0)
			{
				Tutorial_Balls.showBallTutorial = true;			
			}
			else
			{
				Tutorial_Balls.showBallTutorial = false;
				Tutorial.showTutorial = 	 false;
			}	
			
			// Saving BalltutorialStep as -1 makes the Level02 check above fail from then on.
			if(Application.loadedLevelName=="Level04")
			{
				Tutorial_Balls.showBallTutorial = false;
				Tutorial.showTutorial = 	 false;
				PlayerPrefs.SetInt("BalltutorialStep",-1);
			}
		}
	}
}
