/*
 * Turns a short press on this GUITexture into a ball release in the toggle firing mode. A touch
 * that begins on the texture records its time and latches, and a release within 0.4 seconds calls
 * SingleTap, which sets BallFireScript.RelaseBall. In the editor, a mouse-up over the texture taps
 * directly.
 */
using UnityEngine;
public class Tapcontrol : MonoBehaviour
{
	private float 	tapTime = 0.4f;
	float 			LastTap;			//record last tap time
	GUITexture 		gui; 
	bool			isEditor;
	private bool	shouldLatchFinger;

	void Start()
	{
		gui = transform.GetComponent<GUITexture>();
		isEditor = Application.isEditor;
		shouldLatchFinger = false;
	}
	
	void Update ()
	{
		// Because && binds tighter than ||, input is skipped in four cases: play is not ready and
		// the tutorial is not at step 1; the ball tutorial is at step 0 or 1; the chest popup or
		// tutorial text is pending; or firing is not ready.
		if((!GameController.isReadyToPlay || !BallFireScript.isReadyTOFire || !BallFireScript.isTrajectoryCreated) && (!Tutorial.showTutorial || Tutorial.tutorialStep != 1) || Tutorial_Balls.showBallTutorial && (Tutorial_Balls.tutorialStep <= 1 && Tutorial_Balls.tutorialStep != -1) ||
		   GameController.isChestPopupEnable || Tutorial.waitToDisplayText || !BallFireScript.isReadyTOFire)
				return;
		
		if(isEditor)
		{
			if(Input.GetMouseButtonUp(0) && gui.HitTest( Input.mousePosition ))
				SingleTap();
		}
		// A latched press also ends as a release once mouse button 0 is no longer held.
		if(shouldLatchFinger)
		{
			if(!Input.GetMouseButton(0))
	    	{
				OnTouchReleased();
			}
		}

		if(Input.touchCount > 0)
		{
	        Touch touch = Input.GetTouch(0);
	        if(gui.HitTest(touch.position) )
	        {
	        	switch (touch.phase)
				{
		    	case TouchPhase.Began:
		    		OnTouchBegan();
		    	break;
		    	case TouchPhase.Moved:
		    	break;
		    	case TouchPhase.Stationary:
		    		OnTouchStationary();
		    	break;
		    	case TouchPhase.Ended:
		    		OnTouchReleased();
		    	break;
		    	case TouchPhase.Canceled:
		    		OnTouchReleased();
		    	break;
		    	}
	        }
		}
    }// End Update().

   void SingleTap()
    { 
    	if(GameController.toggleMech && BallFireScript.allowToggleOn && BallFireScript.isReadyTOFire && GameController.isReadyToPlay)
    	{
    		BallFireScript.RelaseBall = true;
    	}
   	}// End SingleTap().

	public void DoubleTap()
	{
		LastTap = Time.time;
	}// End DoubleTap.
 
 	public void OnTouchBegan()
	{
		LastTap = Time.time;
		shouldLatchFinger = true;
	}// End OnTouchBegan().


	public void OnTouchStationary()
	{
	}// End OnTouchStationary().

	public void OnTouchMoved(float deltaX, float deltaY)
	{
	}// End OnTouchMoved().

	public void OnTouchReleased()
	{
		// A press at 5.0 s released at 5.3 s counts as a tap, and one released at 5.5 s does not;
		// the latch is cleared either way.
		if(Time.time - LastTap < tapTime)
		{
			SingleTap();
		}
		shouldLatchFinger = false;
	}// End OnTouchReleased().

}
