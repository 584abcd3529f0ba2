/*
 * Controls the player's cube. It loads the stored cube stats, launches the fired ball for each
 * power mode, builds a physics-simulated aiming trajectory and polls the level for a win or loss.
 * FixedUpdate drives everything from static GameController flags and input: a release request goes
 * to shootWait, which applies the fire-rate and camera gates and then either calls OnRelease once
 * or repeats it every 0.2 s for rapid-fire bursts. The static isReadyTOFire blocks firing while a
 * shot, cube change or trajectory rebuild is in progress. shootWait and setMainCubeStat clear it,
 * and trajectoryWait, the laser branch and NuclearFireWait set it again. Trajectory dots are
 * found, toggled and destroyed by their "Trajectorydot" tag.
 */
using UnityEngine;
using System.Collections;

public class BallFireScript : MonoBehaviour
{
	private Transform FirePoint;
	private Transform[] ball;
	private Transform TrajectoryBall;
	/// <summary>
	/// Armed in the editor when a mouse press starts on a Player-tagged object; the shot is then
	/// released on mouse-up.
	/// </summary>
	public static bool canReleaseBall;
	public float trajectoryLength=1.0f;
	
	/// <summary>
	/// Used as the rigidbody mass of every fired and trajectory ball; Awake replaces this default
	/// with the stored value.
	/// </summary>
	private float stat_Defence=20;
	/// <summary>
	/// Force passed to AddForce; Awake and setMainCubeStat store the raw power minus 24000, so the
	/// seeded 53000 becomes 29000.
	/// </summary>
	private float stat_fireBallForce=45000;
	
	/// <summary>
	/// shootWait fires only when more than firerate seconds have passed since this time; firerate
	/// is 0 before the first shot, 1 after a normal shot and 0 after starting a rapid burst.
	/// </summary>
	private float lastfired;
	private Transform Fireball;
	private GameObject Ball;
	public static bool BallActive;
	private bool isEditor;
	private int idle_Time=0;
	/// <summary>
	/// Static release request set outside this class; FixedUpdate consumes it and clears it after
	/// calling shootWait.
	/// </summary>
	public static bool RelaseBall;
	private RaycastHit hit;
	private RaycastHit laserHit;
	private GameObject Laser;
	public static bool isReadyTOFire=true;
	/// <summary>
	/// Cached so setPrinceExpression reloads the texture only when the expression actually changes.
	/// </summary>
	public static PRINCE_EXPRESSION princeExpression=PRINCE_EXPRESSION.NONE;
	private bool finalCheck;
	public int stat_Crazy;
	private SmoothFollow smoothFollowScript;
	private float firerate;
	
	//Rapid Fire
	private int RapidFireCount=1;
	private RapidFire rapidFireScript;
	/// <summary>
	/// Set on the last ball of a rapid burst so the camera follows that ball and not the earlier
	/// ones.
	/// </summary>
	private bool followRapidBall;
	public Material HomingEffectmat,RapidFireMat;

	private Transform NuclearfireEffect,NormalImpactEffect,ExplosionImpactEffect,SparksTrailEffect;
	public Transform TNT_ExplosionEffect,ExplosionEffect,TNT_Explosioneffect,NukeFireEffect;
	
	public static bool resetOnce=false;
	/// <summary>
	/// Invisible trigger clone fired straight ahead; during a two-ball star power shot the camera
	/// follows it in place of the two angled balls.
	/// </summary>
	private GameObject startPowerBallStraight;//to check for 2 star power balls


	private void Awake()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so defaults are seeded on first launch
		// only, and setting CubeStats to 1 at the end stops this from running again.
		if(PlayerPrefs.GetInt("CubeStats")==0)
		{
			PlayerPrefs.SetInt("CurrentCubeID",1);
			PlayerPrefs.SetFloat("stat_fireBallForce",53000);
			PlayerPrefs.SetFloat("stat_Defence",23);
			PlayerPrefs.SetFloat("PlayerScore.coinMultiplier",1);
			PlayerPrefs.SetInt("stat_Crazy",1);
			PlayerPrefs.SetInt("ballLimit",6);
			// Built from the cube ID just stored, so the first launch gives
			// "prince_1/prince_normal".
			PlayerPrefs.SetString("texture","prince_"+PlayerPrefs.GetInt("CurrentCubeID")+"/prince_normal");
			PlayerPrefs.SetInt("CubeStats",1);
		}

		// The stored power keeps the raw value and the 24000 is subtracted only in memory,
		// matching setMainCubeStat.
		stat_fireBallForce=PlayerPrefs.GetFloat("stat_fireBallForce")-24000;
		stat_Defence=PlayerPrefs.GetFloat("stat_Defence");
		PlayerScore.coinMultiplier=PlayerPrefs.GetFloat("PlayerScore.coinMultiplier");
		stat_Crazy=PlayerPrefs.GetInt("stat_Crazy");
		// Reset to NONE so the equality check in setPrinceExpression passes and the NORMAL texture
		// is applied here.
		princeExpression=PRINCE_EXPRESSION.NONE;
		setPrinceExpression(PlayerPrefs.GetString("texture"),PRINCE_EXPRESSION.NORMAL);
	}	


	IEnumerator Start()
	{
		// Loading waits 0.1 s; OnRelease and CreateTrajectory index this array by position: 0
		// normal, 1 bouncy, 2 explosive, 3 nuclear, 4 laser.
		yield return new WaitForSeconds(0.1f);
		ball=new Transform[5];
		ball[0]=Resources.Load("Prefabs/Ball -  Normal", typeof(Transform)) as Transform;
		ball[1]=Resources.Load("Prefabs/Ball - Bouncy", typeof(Transform)) as Transform;
		ball[2]=Resources.Load("Prefabs/Ball -  Explosive", typeof(Transform)) as Transform;
		ball[3]=Resources.Load("Prefabs/Ball - Nuclear", typeof(Transform)) as Transform;
		ball[4]=Resources.Load("Prefabs/Ball -  Laser", typeof(Transform)) as Transform;
		FirePoint=GameObject.Find("firepoint").transform;
		TrajectoryBall=Resources.Load("Prefabs/TrajectoryBall", typeof(Transform)) as Transform;
		// Must follow the loading of ball and FirePoint, because CreateTrajectory copies drag from
		// ball[0] and spawns at FirePoint.
		CreateTrajectory();
		Ball=GameObject.Find("Ball");
		Laser=GameObject.Find("Laser");
		// Overrides the value Awake just read from PlayerPrefs.
		stat_Crazy=0;

		isReadyTOFire=true;
		allowToggleOn=false;
		togglecount=0;
		RelaseBall=false;
		canReleaseBall=false;

		NormalImpactEffect= Resources.Load("Particles/Impact", typeof(Transform)) as Transform;
		ExplosionImpactEffect=Resources.Load("Particles/Explosion", typeof(Transform)) as Transform;
		SparksTrailEffect= Resources.Load("Particles/Sparks", typeof(Transform)) as Transform;
		TNT_ExplosionEffect=Resources.Load("Particles/Explosion_TNT_cube", typeof(Transform)) as Transform;
		NuclearfireEffect= Resources.Load("Particles/Nuke fire", typeof(Transform)) as Transform;
		isEditor=Application.isEditor;
	
		// Each effect is instantiated once, hidden and reused: ExplosionEffect goes to explosive
		// balls and NukeFireEffect is shown on nuclear fire.
		if(ExplosionImpactEffect!=null)
		{
			ExplosionEffect=Instantiate(ExplosionImpactEffect,transform.position,transform.rotation) as Transform;
			ExplosionEffect.gameObject.SetActive(false);
		}

		if(TNT_ExplosionEffect!=null)
		{
			TNT_Explosioneffect=Instantiate(TNT_ExplosionEffect,transform.position,transform.rotation) as Transform;
			TNT_Explosioneffect.gameObject.SetActive(false);
		}

		if(NuclearfireEffect!=null)
		{
			NukeFireEffect=Instantiate(NuclearfireEffect,NuclearfireEffect.position,NuclearfireEffect.rotation) as Transform;
			NukeFireEffect.gameObject.SetActive(false);
		}

		// shootWait reads this script's target and refuses to fire while the camera is still
		// following a ball.
		smoothFollowScript=Camera.main.transform.GetComponent<SmoothFollow>();
	}

	void FixedUpdate()
	{
		// Win and loss are checked only when the level has objects to destroy and
		// Initalize_Level.sleepCheck is set.
		if(GameController.totalObjectsTODestroy!=0)
		{
			//check for game win or lose at every point of level laod,to make sure user has won/lost
			if(Initalize_Level.sleepCheck)
			{
				//check for win lose according to ball limit or objects to destroy
				if(GameController.ballLimit<=0 || GameController.totalObjectsDestroyed>=GameController.totalObjectsTODestroy)
				{
					if(!GameController.game_win && !GameController.game_lose)
					{
						// finalCheck is true while FinallyCheckLevelcondition waits, so the
						// coroutine is not restarted on every physics step.
						if(!finalCheck)
							{
								fireBallScript liveBall = FindObjectOfType(typeof(fireBallScript)) as fireBallScript;//set game win or lose after the last ball has destroyed the object
								if(liveBall == null)
								{
									// Clearing every target outranks running out of balls: a level
									// with ballLimit 0 and every object destroyed takes the
									// final-check path.
									if(GameController.totalObjectsDestroyed>=GameController.totalObjectsTODestroy)					
										StartCoroutine(FinallyCheckLevelcondition());
									else if(GameController.ballLimit<=0)
										checkForWinLose();
								}
							}
					}
				}
			}		
		}
		
		// Firing logic, which runs only while the game is playable and no shot or rebuild is
		// pending.
		if(GameController.isReadyToPlay && isReadyTOFire)
		{
			if(GameController.NuclearFire)
				transform.eulerAngles=Vector3.zero;

			//set timescale
			if(GameManager.TimeScale==1)
			{
				// Any time scale of 1 is raised to 2 while the cube is ready to fire.
				GameManager.setTimeScale(2);
			}


			//check for toggle mechanism
			if(GameController.toggleMech)
			{
				// togglecount becomes 1 inside the coroutine, so the 1.8 s wait starts only once.
				if(!allowToggleOn && togglecount==0)
					StartCoroutine(allowToggleOnWait());
			}
			
			//fade trajectory
			if(isTrajectoryCreated && (GameController.LaserFire || GameController.NuclearFire) && isTrajectoryEnable)
			{
				// The trajectory is hidden for laser and nuclear modes and shown for the rest;
				// isTrajectoryEnable stops the same toggle from repeating each step.
				DisableTrajectory();
			}
			else
			{
				if(!isTrajectoryEnable)
				{
					//enable and disable
					if(!GameController.LaserFire && !GameController.NuclearFire)
						EnableTrajectory();
				}
			}


			// One-shot request to show the cube's ball again after it was hidden on release.
			if(BallActive)
			{
				BallActive=false;
				Ball.gameObject.SetActive(true);
			}

			// Mouse input is read only in the editor; otherwise shots arrive through RelaseBall.
			if(isEditor)
			{
				//For editor
				if(GameController.isReadyToPlay && !canReleaseBall && isReadyTOFire)
				{
					if(!GameController.toggleMech && Input.GetMouseButton(0) && GameController.ballLimit>0)
					{
						// Raycast of 50 units from the cursor; only a press on a Player-tagged
						// object arms release.
						if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 50))
						{
							if(hit.transform.tag=="Player")
								canReleaseBall=true;
						}
					}
				}
				

				// During the ball tutorial a release is accepted only from step 2 onwards.
				if(Tutorial_Balls.showBallTutorial && Tutorial_Balls.tutorialStep!=-1)
				{
					if(Tutorial_Balls.tutorialStep>=2)
					{
						if(canReleaseBall && isReadyTOFire)
						{
							if(Input.GetMouseButtonUp(0))
							{
								if(!GameController.toggleMech)
								{
									canReleaseBall=false;
									shootWait();
								}
							}
						}
					}
				}
				else
				{
					if(canReleaseBall && isReadyTOFire)
					{
						if(Input.GetMouseButtonUp(0))
						{
							if(!GameController.toggleMech)
							{
								canReleaseBall=false;
								shootWait();
							}
						}
					}
				}
			}
			
			//shoot rapid and toggle ball
			if(Tutorial_Balls.showBallTutorial && Tutorial_Balls.tutorialStep!=-1)
			{
				// Same tutorial gate for RelaseBall; outside the tutorial a shot also needs
				// objects left to destroy.
				if(Tutorial_Balls.tutorialStep>=2)
				{
					if(RelaseBall && isReadyTOFire && GameController.ballLimit>0)
					{
						// The request is cleared even when shootWait declines the shot because of
						// fire rate or camera target.
						shootWait();
						RelaseBall=false;
					}
				}
			}
			else
			{
				if(RelaseBall && isReadyTOFire && GameController.ballLimit>0 && GameController.totalObjectsDestroyed<GameController.totalObjectsTODestroy)
				{
					shootWait();
					RelaseBall=false;
				}
			}
		}
	}

	private void shootWait()
	{
		if(Tutorial_Balls.showBallTutorial && Tutorial_Balls.ballUsedCount<=1)
		{
			// Writes -1 while the tutorial has used at most one ball.
			PlayerPrefs.SetInt("ballUsedCount_2",-1);
		}
		if(Tutorial_Balls.showBallTutorial)
		{
			// The delay scales with time scale, so 5.5 s at TimeScale 2 becomes 11 s.
			Tutorial_Balls.shareInstance.StartCoroutine(Tutorial_Balls.shareInstance.setBallsTutorialOff((5.5f)*GameManager.TimeScale));
		}

		// Example: a shot at 10.0 s sets firerate to 1, so the next shot needs a level time above
		// 11.0 s and a camera with no target.
		if(Time.timeSinceLevelLoad-lastfired>firerate && smoothFollowScript.target==null)
		{
			lastfired=Time.timeSinceLevelLoad;
			if(isReadyTOFire)
			{
				// Runs before isReadyTOFire is cleared on the next line, so the boost count is
				// updated once per accepted shot.
				GameController.updateBoostCount();//to update the boost count
			}
			isReadyTOFire=false;
			firerate=1;
			transform.audio.Stop();
			animation.CrossFade("shoot");
			animation.Sample();
			
			//RAPID FIRE MODE HANDLING
			if(GameController.rapidFire || GameController.rapidFire2Shots)
			{
				// A burst starts only when the count is 1, so a running burst is not restarted;
				// ballLimit drops once per burst, not once per ball.
				if(RapidFireCount==1)
				{
					GameController.ballLimit--;
					GameController.setShotBallTextures();
					firerate=0;
					followRapidBall=false;
					// OnRelease repeats every 0.2 s and cancels itself after the burst's last
					// ball.
					InvokeRepeating("OnRelease",0.2f,0.2f);
				}
			}
			else//if normal fire
			{
				OnRelease();
			}
		}
	}
	

	private void OnRelease()
	{
		resetOnce=true;
		GameManager.setTimeScale(2);
		if(Tutorial.showTutorial)
		{
			Tutorial.waitToDisplayText=true;
			Tutorial.resetOnce=true;
		}

		if(Tutorial_Balls.showBallTutorial && Tutorial_Balls.tutorialStep!=1 && Tutorial_Balls.tutorialStep!=-1 && Tutorial_Balls.ballsPrevStep<8)
		{
			Tutorial_Balls.tutorialStep=0;
		}


		// RAPID FIRE mode not applicable for laser and nuclear
		if(GameController.rapidFire)
		{
			// Three-shot trace: calls one and two raise the count to 2 and 3, and call three sees
			// 3, stops the repeat, resets the count to 1 and marks that ball for camera follow.
			if(RapidFireCount==3)
			{
				if(GameController.RapidFireShots<=0)
				{
					// The mode ends once its remaining shot count is zero or less.
					GameController.rapidFire=false;	
				}

				GameObject.Find("ballName").guiText.text=string.Empty;
				CancelInvoke("OnRelease");
				RapidFireCount=1;
				followRapidBall=true;
			}
			else
			{
				RapidFireCount=RapidFireCount+1;
			}
		}
		else if(GameController.rapidFire2Shots)
		{
			// Two-shot trace: call one raises the count to 2, and call two sees 2 and ends the
			// burst.
			if(RapidFireCount==2)
			{
				if(GameController.RapidFire2Shots<=0)
				{
					GameController.rapidFire2Shots=false;	
				}

				GameObject.Find("ballName").guiText.text=string.Empty;
				CancelInvoke("OnRelease");
				RapidFireCount=1;
				followRapidBall=true;
			}
			else
			{
				RapidFireCount=RapidFireCount+1;
			}
		}

		if(ball!=null && FirePoint!=null)
		{
			// Both flags are cleared for every shot and set again only by the branch that fires
			// that ball type.
			GameController.NormalFire=false;
			GameController.ExplosiveFireBall=false;
			if(GameController.LaserFire)
			{
				// The laser ball is invisible and spawns 2 units back in z from the last hit point
				// stored by LaserFire.
				Fireball=Instantiate(ball[4], LaserHitPoint+new Vector3(0,0,-2), Quaternion.identity) as Transform;
				Fireball.GetComponent<fireBallScript>().bALL_TYPE=BALL_TYPE.LASER;
				Fireball.renderer.enabled=false;
					
				if(GameController.LaserShots<=0)
				{
					// Stops the repeated LaserFire updates once no laser shots remain.
					CancelInvoke("LaserFire");
				}
				// Laser shots re-arm firing at once because no ball is launched and no camera
				// follow starts.
				isReadyTOFire=true;
			}
			else if(GameController.NuclearFire)
			{
				NukeFireEffect.gameObject.SetActive(true);
				NukeFireEffect.particleSystem.Play();
				// NuclearFireWait sets Fireball to null before its first yield, so the force and
				// camera steps below skip this shot.
				StartCoroutine(NuclearFireWait());//ball instantiation and effects will be taken care there
			}
			else if(GameController.BouncyFire)
			{
				Fireball=Instantiate(ball[1], FirePoint.transform.position, Quaternion.identity) as Transform;
				Fireball.renderer.material.mainTexture=Resources.Load("PowerTex/Power - Bouncy") as Texture2D;
				Fireball.GetComponent<fireBallScript>().NormalImpactExplosion=NormalImpactEffect;
				Fireball.GetComponent<fireBallScript>().bALL_TYPE=BALL_TYPE.BOUNCY;	
				if(GameController.BouncyShots<=0)
				{
					GameController.BouncyFire=false;
				}
			}		   
			else if(GameController.ExplosiveFire)
			{
				Fireball=null;
				Fireball=Instantiate(ball[2], FirePoint.transform.position, Quaternion.identity) as Transform;
				Fireball.renderer.material.mainTexture=Resources.Load("PowerTex/Power - Explosive") as Texture2D;
				Fireball.GetComponent<fireBallScript>().ExplosionEffect=ExplosionEffect;
				Fireball.GetComponent<fireBallScript>().bALL_TYPE=BALL_TYPE.EXPLOSIVE;
				GameController.ExplosiveFireBall=true;
				if(GameController.ExplosiveShots<=0)
				{
					GameController.ExplosiveFire=false;
				}

				// The spark trail is parented to the ball so it travels with it.
				Transform sparksTrail=Instantiate(SparksTrailEffect, FirePoint.transform.position + new Vector3(0f,-1.7f,1.5f), SparksTrailEffect.rotation) as Transform;
				sparksTrail.parent=Fireball;
			}								  
			else 
			{
				GameController.NormalFire=true;
				Fireball=Instantiate(ball[0], FirePoint.transform.position, FirePoint.transform.rotation) as Transform;

				//normal or star power 2
				Fireball.GetComponent<fireBallScript>().bALL_TYPE=(!GameController.isStarPowerBall_2)?BALL_TYPE.NORMAL:BALL_TYPE.STAR_POWER_2BALL;
				// The normal ball takes the cube's material, so it shows the cube's current
				// texture.
				Fireball.renderer.material=transform.renderer.material;
				Fireball.GetComponent<fireBallScript>().NormalImpactExplosion=NormalImpactEffect;

				//use RapidFire texture for rapidfire and 2 shot rapid fire loaded
				if(GameController.useRapidFireTex)
				{
					Fireball.renderer.material.mainTexture=Resources.Load("PowerTex/Power - RapidFire") as Texture2D;
					Fireball.GetComponent<TrailRenderer>().material=RapidFireMat;
					Fireball.GetComponent<TrailRenderer>().enabled=true;
					if(!GameController.rapidFire && !GameController.rapidFire2Shots)
					{						
						// The flag is cleared only after both rapid modes have ended, so the
						// burst's final ball still gets the rapid texture.
						GameController.useRapidFireTex=false;
					}
					Fireball.GetComponent<fireBallScript>().bALL_TYPE=BALL_TYPE.RAPID_FIRE_3BALL;
				}
				else //use homing texture for homing and double heat seek fire
				 if(GameController.heatSeekingPower || GameController.isDoubleHeatSeekingPower)
				{
					Fireball.renderer.material.mainTexture=Resources.Load("PowerTex/Power - HeatSeek") as Texture2D;
					Fireball.GetComponent<TrailRenderer>().material=HomingEffectmat;
					Fireball.GetComponent<TrailRenderer>().enabled=true;
					Fireball.GetComponent<fireBallScript>().checkForCameraCollider=true;
					Fireball.GetComponent<fireBallScript>().bALL_TYPE=(GameController.heatSeekingPower)?BALL_TYPE.HEAT_SEEKER_1BALL:BALL_TYPE.HEAT_SEEKER_2BALL;
				}
			}
		  
			
			if(GameController.NuclearFire)
			{
				MySound.playSound(MySound.SOUND_CLIP.NukeFire, transform.audio);
			}
			else if(GameController.LaserFire)
			{
				MySound.playSound(MySound.SOUND_CLIP.LaserFire, transform.audio);
			}
			else
			{
				MySound.playSound(MySound.SOUND_CLIP.PlayerHit, transform.audio);	
			}
				
			GameController.CheckFor_Win_Lose=false;		   

			//if 2 star power start,1st ball instantiated first
			if(GameController.isStarPowerBall_2)
			{
				// The clone is made before any force is added, then launched straight ahead as an
				// invisible untagged trigger.
				startPowerBallStraight=Instantiate(Fireball.gameObject) as GameObject;
				startPowerBallStraight.rigidbody.mass=stat_Defence;
				startPowerBallStraight.rigidbody.AddForce(FirePoint.transform.forward * stat_fireBallForce, ForceMode.Force);
				startPowerBallStraight.renderer.enabled=false;
				startPowerBallStraight.collider.isTrigger=true;
				startPowerBallStraight.tag="Untagged";
			}

			// The ball must be non-kinematic before AddForce can move it.
			if(Fireball!=null)
			{	
				Fireball.rigidbody.isKinematic=false;
			}
			//add force to balls
			if(!GameController.LaserFire && Fireball!=null)
			{
				if(GameController.isStarPowerBall_2)
				{
					Fireball.rigidbody.mass=stat_Defence;
					// Star power fires two balls whose yaw is 2.5 degrees left and right of
					// FirePoint, with equal mass and force.
					Fireball.transform.eulerAngles=new Vector3(FirePoint.eulerAngles.x,FirePoint.eulerAngles.y-2.5f,FirePoint.eulerAngles.z);
					Fireball.rigidbody.AddForce(Fireball.transform.forward * stat_fireBallForce, ForceMode.Force);

					GameObject Fireball2=Instantiate(Fireball.gameObject) as GameObject;
					Fireball2.rigidbody.mass=stat_Defence;
					Fireball2.transform.eulerAngles=new Vector3(FirePoint.eulerAngles.x,FirePoint.eulerAngles.y+2.5f,FirePoint.eulerAngles.z);
					Fireball2.rigidbody.AddForce(Fireball2.transform.forward * stat_fireBallForce, ForceMode.Force);
					
					if(GameController.StarPower2Shots<=0)
					{
						GameController.isStarPowerBall_2=false;
						// When star power runs out, setSingletrajectory is raised.
						GameController.setSingletrajectory=true;
					}
				}
				else
				{
					Fireball.rigidbody.mass=stat_Defence;
					Fireball.rigidbody.AddForce(FirePoint.transform.forward * stat_fireBallForce, ForceMode.Force);
				}
			}
			
			//to hide ball and show another after sometime
			Ball.gameObject.SetActive(false);

			//follow normal ball by camera,stop following at missile and laser mode				
			if(Fireball!=null)
			{
				// && binds tighter than ||, so the camera follows a ball when no rapid or nuclear
				// mode is on, or when it is the final ball of a burst.
				if(!GameController.rapidFire && !GameController.rapidFire2Shots && !GameController.NuclearFire || followRapidBall)
				{
					Fireball.GetComponent<fireBallScript>().checkForCameraCollider=true;
					if(!GameController.LaserFire && !GameController.heatSeekingPower && !GameController.isDoubleHeatSeekingPower)
					{
						// For star power the camera tracks the straight invisible clone between
						// the two visible balls.
						if(Fireball.GetComponent<fireBallScript>().bALL_TYPE==BALL_TYPE.STAR_POWER_2BALL)
							Camera.main.transform.GetComponent<SmoothFollow>().target=startPowerBallStraight.transform;
						else
							Camera.main.transform.GetComponent<SmoothFollow>().target=Fireball;
						Camera.main.cullingMask=Camera.main.transform.GetComponent<SmoothFollow>().mask;
					}
				}
			}

			GameController.startEffect=false;

			//set normal expression texture
			setPrinceExpression("prince_"+PlayerPrefs.GetInt("CurrentCubeID")+"/prince_normal",PRINCE_EXPRESSION.NORMAL);
		}
	}

	/// <summary>
	/// Waits the length of the nuke sound clip, then spawns the nuclear ball at the
	/// NuclearExplosionPoint marker and destroys the marker; the spawn and the re-arming of
	/// isReadyTOFire happen only when that marker is found.
	/// </summary>
	private IEnumerator NuclearFireWait()
	{
		Fireball=null;
		yield return new WaitForSeconds(MySound.getClip(MySound.SOUND_CLIP.NukeFire).length);
		GameObject nuclearPoint=GameObject.Find("NuclearExplosionPoint");
		if(nuclearPoint!=null)
		{
			Fireball=Instantiate(ball[3], nuclearPoint.transform.position, Quaternion.identity) as Transform;
			Fireball.renderer.material.mainTexture=transform.renderer.material.mainTexture;

			Fireball.GetComponent<fireBallScript>().ExplosionEffect=Resources.Load("Particles/Nuclear_Empty", typeof(Transform)) as Transform;
			Fireball.GetComponent<fireBallScript>().bALL_TYPE=BALL_TYPE.NUCLEAR;

			Transform nuclearFade=Instantiate(Resources.Load("Prefabs/NuclearFade", typeof(Transform))) as Transform;
			if(MySound.soundON)
			{
				nuclearFade.audio.Play();
			}
			isReadyTOFire=true;
			Destroy(nuclearPoint.gameObject);
		}
	}


	public void checkForWinLose()
	{
		// After 4.2 s, clearing sleepCheck ends the per-step win/lose polling in FixedUpdate.
		StartCoroutine(ToCheckLevelcondition());
	}

	private IEnumerator ToCheckLevelcondition()
	{
		yield return new WaitForSeconds(4.2f);
		Initalize_Level.sleepCheck=false;
	}

	//to make sure ball will bust
	private IEnumerator FinallyCheckLevelcondition()
	{
		// Stays true for the whole wait, which is 3.4 s when NuclearLevelUp is set and 6.4 s
		// otherwise, so the last ball has time to finish.
		finalCheck=true;
		yield return new WaitForSeconds(GameController.NuclearLevelUp?3.4f:6.4f);
		finalCheck=false;
		Initalize_Level.sleepCheck=false;
	}

	#region Switch_Cube related Methods

	/// <summary>
	/// Loads the texture only when the expression changes, then copies the cube's material to child
	/// meshes; children tagged blakBorder or Trajectorydot keep their own materials.
	/// </summary>
	public void setPrinceExpression(string TexturePath,PRINCE_EXPRESSION expression)
	{
		if(princeExpression!=expression)
		{
			princeExpression=expression;
			transform.renderer.material.mainTexture=Resources.Load(TexturePath) as Texture2D;
			MeshRenderer[] meshChildren=this.gameObject.GetComponentsInChildren<MeshRenderer>();
			for(int i=0;i<meshChildren.Length;i++)
			{
				if(!meshChildren[i].CompareTag("blakBorder") && !meshChildren[i].CompareTag("Trajectorydot"))
					meshChildren[i].material=transform.renderer.material;
			}
		}
	}

	/// <summary>
	/// Swaps the cube's stats and look: it blocks firing, plays a change animation with a temporary
	/// dummy cube, applies the new stats, saves them and rebuilds the trajectory when the animation
	/// ends. For example, a power of 53000 applies 29000 and stores 53000.
	/// </summary>
	public void setMainCubeStat(float power,float defence,float cool,int crazy,string texture)
	{			
		//change idle stste		
		isReadyTOFire=false;

		//enable player balls if disabled
		GameController.isGamePause=false;
		// The ball is shown again and the press and selection flags are cleared, so no drag from
		// before the change carries over.
		Ball.gameObject.SetActive(true);
		
		//reset dragging and button press pressed bool so that player becomes null
		ballActions.pressed=false;
		GameController.SphereSelectionClick=false;

		//play animation sound
		MySound.playSound(MySound.SOUND_CLIP.MainCubeChange, transform.audio);
		
		transform.eulerAngles=new Vector3(0,0,0);

		//main cube animation change 
		animation.CrossFade("change2");

		
		// The dummy shows the old texture and is destroyed once its own animation clip has played.
		Transform dummy=Instantiate(Resources.Load("Prefabs/MainCube_Dummy", typeof(Transform))) as Transform;
		StartCoroutine(Destroy_DummyCube(dummy.gameObject,dummy.animation.clip.length));
		dummy.renderer.material.mainTexture=transform.renderer.material.mainTexture;
		MeshRenderer[] meshChildren=dummy.gameObject.GetComponentsInChildren<MeshRenderer>();
		for(int i=0;i<meshChildren.Length;i++)
		{
			if(!meshChildren[i].CompareTag("blakBorder"))
			{
				meshChildren[i].material=dummy.renderer.material;
			}
		}

		stat_fireBallForce=power-24000;
		stat_Defence=defence;
		PlayerScore.coinMultiplier=cool;
		stat_Crazy=crazy;

		GameController.ResetBoostFlags();

		//revise shots
		for(int i=1;i<=7;i++)
		{
			// The meters are found by name as shot1 to shot7; missing ones are skipped.
			GameObject shot_Meter=GameObject.Find("shot"+i);
			if(shot_Meter!=null)
			{
				shot_Meter.guiTexture.texture=GameController.normalBallTextures[PlayerPrefs.GetInt("CurrentCubeID")];
			}
		}

		//set in playerpref
		PlayerPrefs.SetFloat("stat_fireBallForce",power);
		// Saved so that Awake restores the same stats on the next load.
		PlayerPrefs.SetFloat("stat_Defence",stat_Defence);
		PlayerPrefs.SetFloat("PlayerScore.coinMultiplier",PlayerScore.coinMultiplier);
		PlayerPrefs.SetInt("stat_Crazy",stat_Crazy);
		PlayerPrefs.SetString("texture",texture);

		//animation-yield-change texture
		StartCoroutine(setMainCubeTexture(Resources.Load(texture) as Texture));

		DestroyTrajectory();
		// The old dots are removed at once; the new trajectory is built 0.2 s after the change2
		// clip ends, and trajectoryWait then re-arms firing.
		StartCoroutine(changeTrajectory(animation.GetClip("change2").length+0.2f));
	}

	/// <summary>
	/// Rebuilds with no delay, and only when the current trajectory was built as a double one.
	/// </summary>
	public void setTrajectory()
	{
		if(isdoubleTrajectoryCreated)
		{
			DestroyTrajectory();
			StartCoroutine(changeTrajectory(0f));
		}	
	}

	private IEnumerator setMainCubeTexture(Texture texture)
	{
		// The texture swap waits 0.3 s into the change animation.
		yield return new WaitForSeconds(0.3f);
		transform.renderer.material.SetTexture("_MainTex", texture);
	}

	/// <summary>
	/// Resets the cube to the origin with a pitch of 280 degrees and restarts the input script
	/// (CubeScript in the editor, TouchMovement elsewhere) before drawing a new trajectory.
	/// </summary>
	private IEnumerator changeTrajectory(float sec)
	{
		yield return new WaitForSeconds(sec);
		transform.position=Vector3.zero;

		transform.eulerAngles=new Vector3(280f,0,0);
		if(isEditor)
		{
			((CubeScript)transform.GetComponent("CubeScript")).Start();
		}
		else
		{
			((TouchMovement)transform.GetComponent("TouchMovement")).Start();	
		}
		CreateTrajectory();
	}


	/// <summary>
	/// Stops the dummy's change1 animation and destroys the dummy after the given delay.
	/// </summary>
	private IEnumerator Destroy_DummyCube(GameObject dummyObject,float sec)
	{
		yield return new WaitForSeconds(sec);
		dummyObject.transform.animation.Stop("change1");
		Destroy(dummyObject);
	}

	#endregion

	#region Trajectory




	/// <summary>
	/// Both flags are cleared, so FixedUpdate calls EnableTrajectory again; the null checks there
	/// skip dots destroyed here.
	/// </summary>
	public void DestroyTrajectory()
	{
		isTrajectoryCreated=false;
		isTrajectoryEnable=false;
		foreach(GameObject d in GameObject.FindGameObjectsWithTag("Trajectorydot"))
		{
			Destroy(d);
		}
	}

	/// <summary>
	/// Read by setTrajectory to decide whether a rebuild is needed.
	/// </summary>
	public bool isdoubleTrajectoryCreated=false;
	/// <summary>
	/// Simulates the shot with invisible trajectory balls: drag copied from the normal ball prefab,
	/// and the same mass, force and ±2.5 degree split as OnRelease, so the simulated path matches a
	/// real shot.
	/// </summary>
	public void CreateTrajectory()
	{
		isTrajectoryCreated=false;
		TrajectoryBall.rigidbody.drag=ball[0].rigidbody.drag;
		TrajectoryBall.rigidbody.angularDrag=ball[0].rigidbody.angularDrag;
		if(GameController.isStarPowerBall_2)
		{
			TrajectoryB=Instantiate(TrajectoryBall, FirePoint.transform.position, FirePoint.transform.rotation) as Transform;
			TrajectoryB.parent=transform;
			TrajectoryB.rigidbody.isKinematic=false;
			TrajectoryB.rigidbody.mass=stat_Defence;
			TrajectoryB.transform.eulerAngles=new Vector3(FirePoint.eulerAngles.x,FirePoint.eulerAngles.y-2.5f,FirePoint.eulerAngles.z);
			TrajectoryB.rigidbody.AddForce(TrajectoryB.transform.forward * stat_fireBallForce, ForceMode.Force);

			TrajectoryB1=Instantiate(TrajectoryBall, FirePoint.transform.position, FirePoint.transform.rotation) as Transform;
			TrajectoryB1.parent=transform;
			TrajectoryB1.rigidbody.isKinematic=false;
			TrajectoryB1.rigidbody.mass=stat_Defence;
			TrajectoryB1.transform.eulerAngles=new Vector3(FirePoint.eulerAngles.x,FirePoint.eulerAngles.y+2.5f,FirePoint.eulerAngles.z);
			TrajectoryB1.rigidbody.AddForce(TrajectoryB1.transform.forward * stat_fireBallForce, ForceMode.Force);
			isdoubleTrajectoryCreated=true;
		}
		else
		{
			TrajectoryB=Instantiate(TrajectoryBall, FirePoint.transform.position, FirePoint.transform.rotation) as Transform;
			TrajectoryB.parent=transform;
			TrajectoryB.rigidbody.isKinematic=false;
			TrajectoryB.rigidbody.mass=stat_Defence;
			TrajectoryB.rigidbody.AddForce(FirePoint.transform.forward * stat_fireBallForce, ForceMode.Force);
			isdoubleTrajectoryCreated=false;
		}
		StartCoroutine(trajectoryWait());
	}


	/// <summary>
	/// isTrajectoryCreated turns true only after the dots are collected; isTrajectoryEnable tracks
	/// whether the dots are shown.
	/// </summary>
	public static bool isTrajectoryCreated=false,isTrajectoryEnable;

	GameObject[] Trajectory_Dots;
	/// <summary>
	/// After trajectoryLength seconds (1 by default) it collects every tagged dot, destroys the
	/// simulation balls and re-arms firing.
	/// </summary>
	private IEnumerator trajectoryWait()
	{
		isTrajectoryEnable=true;
		yield return new WaitForSeconds(trajectoryLength);
		isTrajectoryCreated=true;
		Trajectory_Dots=GameObject.FindGameObjectsWithTag("Trajectorydot");
	
		if(TrajectoryB!=null)
		{
			Destroy(TrajectoryB.gameObject);	
			isReadyTOFire=true;
		}
		if(TrajectoryB1!=null)
		{
			Destroy(TrajectoryB1.gameObject);
			isReadyTOFire=true;
		}
	}
	
	private Transform TrajectoryB,TrajectoryB1;
	private void DisableTrajectory()
	{
		// Trajectory_Dots is assigned only when trajectoryWait finishes.
		for(int i=0;i<Trajectory_Dots.Length;i++)
		{
			if(Trajectory_Dots[i]!=null)
			{
				Trajectory_Dots[i].SetActive(false);
			}
		}
		isTrajectoryEnable=false;
	}

	/// <summary>
	/// In ball tutorial step 8 or later it returns early and leaves isTrajectoryEnable false, so
	/// FixedUpdate calls it again on every step.
	/// </summary>
	public void EnableTrajectory()
	{
		//check for ball tutorial
		if(Tutorial_Balls.showBallTutorial && Tutorial_Balls.tutorialStep>=8)
		{
			return;
		}

		for(int i=0;i<Trajectory_Dots.Length;i++)
		{
			if(Trajectory_Dots[i]!=null)
			{
				Trajectory_Dots[i].SetActive(true);
			}
		}
		isTrajectoryEnable=true;
		Camera.main.GetComponent<CameraMovement>().SetCamera_Maincube();
	}

	private Vector3 LaserHitPoint;
	/// <summary>
	/// Casts up to 1000 units along the laser's up axis, ignoring layer 9, and stretches the beam
	/// to reach the hit. A hit at distance 40 gives a y scale of 18 and a y position 20 above the
	/// cube; a miss uses 500 for both and aims at (0,500,0).
	/// </summary>
	private void LaserFire()
	{
		int layerMask=1<<9;
		layerMask=~layerMask;
		if(Physics.Raycast(FirePoint.position,Laser.transform.up, out laserHit, 1000,layerMask))
		{
			LaserHitPoint=laserHit.point;
			Laser.transform.localScale=new Vector3(Laser.transform.localScale.x,laserHit.distance/2-2,Laser.transform.localScale.z);
			Laser.transform.localPosition=new Vector3(Laser.transform.localPosition.x,transform.position.y+laserHit.distance/2,Laser.transform.localPosition.z);
		}
		else
		{
			Laser.transform.localScale=new Vector3(Laser.transform.localScale.x,500,Laser.transform.localScale.z);
			Laser.transform.localPosition=new Vector3(Laser.transform.localPosition.x,transform.position.y+500,Laser.transform.localPosition.z);
			LaserHitPoint=new Vector3(0,500,0);
		}
	}
	#endregion
	
	#region To toggle power button

	public GUIStyle propStyle,fireStyle;
	public static bool allowToggleOn;
	public static int togglecount;

	/// <summary>
	/// Sets allowToggleOn 1.8 s after the toggle mechanism is first seen.
	/// </summary>
	private IEnumerator allowToggleOnWait()
	{
		togglecount=1;
		yield return new WaitForSeconds(1.8f);
		allowToggleOn=true;
	}
	#endregion
}
