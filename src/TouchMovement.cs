/*
 * Aims the object by dragging a finger and releases a ball when the finger lifts. Each physics
 * step, HandleTouchEvent raycasts every touch against the Player layer, latches the finger that
 * hits a Player-tagged collider and handles only that finger's phases. A move turns the drag into
 * yaw x and pitch y, clamps both and applies them as the rotation. A release sets
 * BallFireScript.RelaseBall outside the toggle mechanism, and begin, stationary and move phases
 * show the prince's angry face.
 */
using UnityEngine;

public class TouchMovement : MonoBehaviour 
{
	public	Transform 	cam;
	private Vector3 	screenPoint;
	private Vector3 	offset;
	private Vector3 	curPos;
	private RaycastHit	hit;
	private	int			curFinger;

	public  bool		touchPad = false; 
	public  Rect		touchZone;
	public	int			tapCount = 0;
	private float		tapTimeWindow = 0;
	private float 		xSpeed = 250.0f;
	private float 		ySpeed = 120.0f;
	public	float 		yMinLimit = -20f;
	public	float 		yMaxLimit = 80f;
	public	float 		xMinLimit = -20f;
	public	float 		xMaxLimit = 80f;

	public Vector2 position = Vector2.zero;
	public Vector2 deadZone = Vector2.zero;   
	int lastFingerId = -1; 
	Touch touch = new Touch();      
    private BallFireScript	ballFireScript;
    private bool			shouldLatchFinger;
   	private float			x;
	private float			y;



    void Awake()
	{
		cam = Camera.main.transform;
	}


	public void Start () 
	{		
		// These values replace the initializers of 250 and 120, so a scaled drag of 20 pixels
		// turns the object by 3 degrees.
		xSpeed = 0.15F;
		ySpeed = 0.15F;	
        
		Vector3 angles = transform.eulerAngles;

		// Yaw comes from the Euler y angle and pitch from the x angle, matching
		// Quaternion.Euler(y, x, 0) in OnTouchMoved.
		x = angles.y;
		y = angles.x;
		
		// Make the rigid body not change rotation
		if(rigidbody)
			rigidbody.freezeRotation = true;
		
		ballFireScript = transform.GetComponent<BallFireScript>();


		shouldLatchFinger = false;
	}// End Start().
	
			
    void Disable()
    {
        gameObject.SetActive(false);
    }
  	
  	void ResetJoystick()
  	{		
    	lastFingerId = -1;     
		position = Vector2.zero;	// Release reference to the joystick thumb texture        
 		shouldLatchFinger = false;
		touch = new Touch();
	}// End ResetJoystick().

   	void FixedUpdate()
   	{
   		// Uses the same gating as Tapcontrol, except that tutorial step 1 no longer lets input
   		// through while Tutorial.isShowKingQueenTut is set.
   		if((!GameController.isReadyToPlay || !BallFireScript.isReadyTOFire || !BallFireScript.isTrajectoryCreated) && (!Tutorial.showTutorial || Tutorial.tutorialStep != 1 || Tutorial.isShowKingQueenTut) || Tutorial_Balls.showBallTutorial && (Tutorial_Balls.tutorialStep <= 1 && Tutorial_Balls.tutorialStep != -1) ||
		   GameController.isChestPopupEnable || Tutorial.waitToDisplayText || !BallFireScript.isReadyTOFire)
				return;
		
   	
		if(shouldLatchFinger)
		{
			if(!Input.GetMouseButton(0))
	    	{
				OnTouchReleased();
			}
		}
			HandleTouchEvent();
	}// End FixedUpdate().


 	public void HandleTouchEvent()
   	{     
		int currentTouchCount = Input.touchCount;

		// With no touches the latch and finger id are cleared, so the next drag must start on the
		// Player collider again.
		if(currentTouchCount == 0)
		{
			ResetJoystick();
		 	return;// Exit early as no touches are there for joystick..!!			
		}
		
		
		for(int i = 0; i < currentTouchCount; i++)
		{
			touch = Input.GetTouch(i);
		
			Ray ray = Camera.main.ScreenPointToRay( Input.GetTouch(i).position);
        	if(Physics.Raycast(ray, out hit, 100.0f, (1 << LayerMask.NameToLayer("Player"))))
			{				
        		if (hit.collider.CompareTag("Player"))
        		{
        			shouldLatchFinger = true;
        			curFinger = touch.fingerId;        			
        		}
			}	

			// Once latched, lastFingerId takes curFinger, the last touch that hit the Player
			// collider, so other fingers in the loop fail the match below.
			if(shouldLatchFinger)
			{
				if(lastFingerId == -1 || lastFingerId != touch.fingerId)
				{
					lastFingerId = curFinger;				
				}
			}
			
			if(lastFingerId == touch.fingerId)
			{
				if(touch.tapCount > tapCount)
					tapCount = touch.tapCount;
				
				switch (touch.phase)
				{
		    	case TouchPhase.Began:
		    		OnTouchBegan();
		    	break;
		    	case TouchPhase.Moved:
		    		OnTouchMoved(touch);
		    	break;
		    	case TouchPhase.Stationary:
		    		OnTouchStationary();
		    	break;
		    	case TouchPhase.Ended:
		    		OnTouchReleased();
		    	break;
		    	case TouchPhase.Canceled:
		    	break;
		    	}
	    	}
		}
	}// End HandleTouchEvent().

    public void OnTouchBegan()
	{
		if(Tutorial.showTutorial && Tutorial.tutorialStep != 0 && !Tutorial.waitToDisplayText)
		{
			Tutorial.tutorialStep = 3;
			Tutorial.textFlag[1] = 0;	
		}
		ballFireScript.setPrinceExpression("prince_" + PlayerPrefs.GetInt("CurrentCubeID") + "/prince_angry", PRINCE_EXPRESSION.ANGRY);
	}// End OnTouchBegan().

	public void OnTouchStationary()
	{
		ballFireScript.setPrinceExpression("prince_" + PlayerPrefs.GetInt("CurrentCubeID") + "/prince_angry", PRINCE_EXPRESSION.ANGRY);
		if(Tutorial.showTutorial && Tutorial.tutorialStep != 0 && !Tutorial.waitToDisplayText)
		{
			Tutorial.tutorialStep = 3;
			Tutorial.textFlag[1] = 0;
		}

	}// End OnTouchStationary().

	public void OnTouchMoved(Touch touch)
	{
		if(!GameController.NuclearFire)
		{
			x += xSpeed * FixTouchDelta(touch).x;

			if(GameController.isInvert_Y_Axis)
				y += ySpeed * FixTouchDelta(touch).y;
			else
				y -= ySpeed * FixTouchDelta(touch).y; 

			y = ClampAngle(y, yMinLimit, yMaxLimit);
			x = ClampAngle(x, xMinLimit, xMaxLimit);
			
				
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			transform.rotation = rotation;
			ballFireScript.setPrinceExpression("prince_" + PlayerPrefs.GetInt("CurrentCubeID") + "/prince_angry", PRINCE_EXPRESSION.ANGRY);
			
		}

	}// End OnTouchMoved()..!!

	public static Vector2 FixTouchDelta(Touch touch)
	{
    	// Rescales the movement from the touch's sampling interval to the current step: with
    	// Time.deltaTime 0.02 and touch.deltaTime 0.04, a 10-pixel move counts as 5. A zero touch
    	// interval makes the factor infinite or NaN, and 1 is used instead.
    	float delta = Time.deltaTime / touch.deltaTime;
    	if(float.IsNaN(delta) || float.IsInfinity(delta))
        	delta = 1f;
   		 return touch.deltaPosition * delta;
	}// End FixTouchDelta().

    public void OnTouchReleased()
	{
		// Firing on release applies only outside the toggle mechanism, where Tapcontrol's
		// SingleTap fires instead.
		if(!GameController.toggleMech && BallFireScript.isReadyTOFire && !GameController.isGamePause)
		{
			BallFireScript.RelaseBall = true;
			ResetJoystick();
		}
		
		if(GameController.ballLimit <= 0)
		{
			ballFireScript.setPrinceExpression("prince_" + PlayerPrefs.GetInt("CurrentCubeID") + "/prince_normal", PRINCE_EXPRESSION.NORMAL);
		}
	}// End OnTouchReleased().

    public void SingleTap()
    { 
    }// End SingleTap().

	public void DoubleTap()
	{
	}// End DoubleTap().


/// <summary>
/// Wraps at most once by 360 before clamping, so -370 becomes -10, which lies within -20 to 80,
/// while 100 clamps to 80.
/// </summary>
public float ClampAngle(float angle, float min, float max) 
{
	if (angle < -360F)
		angle += 360F;
	if (angle > 360F)
		angle -= 360F;
	return Mathf.Clamp(angle, min, max);
}

}// End of class.
