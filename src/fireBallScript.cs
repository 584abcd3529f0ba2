/*
 * Runs one fired ball from launch until it is removed or deactivated. Start sets a fixed camera
 * view, chooses blast power and radius from the nuclear flag and the time scale, and can schedule
 * heat seeking. Collisions play surface sounds, break glass and push nearby rigidbodies; explosive
 * and nuclear balls also set off a blast and switch the ball off. Heat-seeking balls turn
 * kinematic and are steered every physics step toward the nearest unclaimed body in
 * Initalize_Level.rigid. Lingering contact, sleep or a TNT hit start a coroutine that may trigger
 * BallFireScript's win/lose check and then destroys the ball.
 */
using UnityEngine;
using System.Collections;
public class fireBallScript : MonoBehaviour
{
	private Transform mainCamera;
	public Transform ExplosionEffect;
	public Transform NormalImpactExplosion;
	public int ballcount;
	public bool HeatSeeker;
	private bool isPowerHeatSeeker;
	private static bool isStartPower2Created;
	public BALL_TYPE bALL_TYPE;
	private Transform myTranform;
	/// <summary>
	/// Set on the first collision so that block raises CameraMovement.resetCamera only once per
	/// ball.
	/// </summary>
	private bool hitReset; 
	private float collisionStayTime;//for a given time interval(<0.4 sec)
	private BallFireScript _ballfireScript;
	/// <summary>
	/// Both values are replaced in Start and are read only by the explosive/nuclear blast in
	/// OnCollisionEnter.
	/// </summary>
	private int power=15000;
	private int  radius=5;
	private GameObject prop;
	//for targeting wall oThericted objects
	public bool checkForCameraCollider;
	
	private SmoothFollow _smoothFollow;
	/// <summary>
	/// Speed captured when heat seeking starts; HeatSeeking moves the ball at three times this
	/// value.
	/// </summary>
	private float initialVelocity;
	//	HeatSeeker data member
	
	public GameObject HeatPointTarget;
	/// <summary>
	/// Stays true until FindNearestHeatPoint finds a target, so the search repeats each FixedUpdate
	/// only until one is found.
	/// </summary>
	private bool getHitPoint=true;
	
	void  Start ()
	{
		myTranform = transform;
		mainCamera = Camera.main.transform;
		mainCamera.GetComponent<CameraMovement> ().resetToOriginalPosition = false;
		// Puts the camera at a fixed launch view and clears resetToOriginalPosition so
		// CameraMovement does not pull it back.
		mainCamera.transform.position = new Vector3 (-0.2246534f, 10.28598f, 15.12079f);
		mainCamera.transform.eulerAngles = new Vector3 (8.954956f, 180f, 0f);

		hitReset = false;
		if (GameController.NuclearFire) {
			// At TimeScale 1 this gives 25000; at TimeScale 2 it gives 10000 / 2 = 5000.
			power = GameManager.TimeScale == 1 ? 25000 : 10000 / GameManager.TimeScale;
			radius = 100;
			// With no nuclear shots left, the flag is cleared so the next ball is normal, while
			// this ball keeps the nuclear power and radius 100.
			if (GameController.NuclearShots <= 0) {
				GameController.NuclearFire = false;
				GameController.resetBallTexture ();
			}
		} else {
			power = GameManager.TimeScale == 1 ? 25000 : 18000;
			radius = 3;
		}

		// waitForToCheckLevelcondition compares this copy against zero to decide whether to run
		// the win/lose check.
		ballcount = GameController.ballLimit;
		if (bALL_TYPE == BALL_TYPE.HEAT_SEEKER_1BALL || bALL_TYPE == BALL_TYPE.HEAT_SEEKER_2BALL) {
			// Clones made in setHetSeeker have checkForCameraCollider false, so their own Start
			// does not schedule another clone.
			if (checkForCameraCollider) {
				StartCoroutine (setHetSeeker (0.2f));
			}
		}
		_ballfireScript = GameObject.FindGameObjectWithTag ("Player").transform.GetComponent<BallFireScript> ();
		
		_smoothFollow = Camera.main.GetComponent<SmoothFollow> ();
		// NuclearLevelUp halves the stay threshold in OnCollisionStay and mutes most per-surface
		// sounds in OnCollisionEnter.
		if (bALL_TYPE == BALL_TYPE.NUCLEAR) {
			GameController.NuclearLevelUp = true;
		}
	}

	void OnCollisionStay (Collision collisionInfo)
	{
		// Normal threshold is 0.4. Each stay callback adds 0.2 * deltaTime / TimeScale, so with
		// deltaTime 0.02 and TimeScale 1 it adds 0.004 and needs about 100 callbacks. After that,
		// every further callback starts the end coroutine again.
		if (collisionStayTime >= (GameController.NuclearLevelUp ? .2f : .4f)) {
			StartCoroutine (waitForToCheckLevelcondition ());
		} else {
			collisionStayTime += 0.2f * (Time.deltaTime / GameManager.TimeScale);
		}

	}

	void OnCollisionEnter (Collision collision)
	{

		if (!hitReset) {
			CameraMovement.resetCamera = true;
			hitReset=true;
		}

		// The first contact of a camera-following ball releases SmoothFollow, as OnTriggerEnter
		// does.
		if (checkForCameraCollider) {
			checkForCameraCollider = false;
			CameraMovement.resetCamera = true;
			_smoothFollow.target = null;
		}

		// Any contact returns a seeking ball to normal physics. HeatSeeker itself is cleared only
		// when the ball hits its own target, further down.
		if (HeatSeeker) {
			rigidbody.isKinematic = false;
			rigidbody.useGravity = true;
		}

		// TNT hit: play the explosion, push bodies within 7 units, mark the cube hit and start the
		// end check. The return skips the surface sounds and the blast below.
		if (collision.transform.CompareTag ("TNT_Cube")) {
			// Borrows BallFireScript's shared TNT effect, moves it here and plays it, then nulls
			// the field again so the ball keeps no reference to it.
			if (ExplosionEffect == null) {
				ExplosionEffect=_ballfireScript.TNT_Explosioneffect;
				Transform effect=ExplosionEffect;
				
				effect.position=myTranform.position;
				
				effect.gameObject.SetActive(true);
				effect.particleSystem.Play();
				if (MySound.soundON) {
					effect.audio.Play();
                } else {
					effect.audio.Stop();
				}
				ExplosionEffect=null;
			}
			MySound.playSound (MySound.SOUND_CLIP.TNT, collision.transform.audio);
			Vector3 position = myTranform.position;
			Collider[] hitColliders = Physics.OverlapSphere (position, 7f);//only one time it is attachted with explosion 


			Collider collider = null;
			for (int j=0; j<hitColliders.Length; j++) {
				collider = hitColliders [j];
				// Only dynamic, non-static bodies get the force of 20000 with radius 7 and upward
				// modifier 2.
				if (collider.rigidbody && (!collider.rigidbody.isKinematic) && !collider.gameObject.isStatic) {
					collider.rigidbody.AddExplosionForce (20000f, position, 7f, 2f);
				}
			}

			StartCoroutine (waitForToCheckLevelcondition ());
			// Expects the TNT cube to carry Hit_Box_Script; onHit runs only if the cube is not
			// already hit.
			if (!collision.transform.GetComponent<Hit_Box_Script> ().hit) {
				collision.transform.GetComponent<Hit_Box_Script> ().onHit ();
			}
			return;
			
		}
			// A surface sound plays only for ordinary balls while NuclearLevelUp is off. The hills
			// case checks only the ball type.
			switch (collision.transform.tag) {
			case "concretewall":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
					MySound.playSound (MySound.SOUND_CLIP.WALL_WEAK, collision.transform.audio);
				}
					break;
			case "glasswall":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
					MySound.playSound (MySound.SOUND_CLIP.WALL_GLASS, collision.transform.audio);
				}
					// Ordinary balls count hits on this glass. The first hit leaves it at 1; the
					// second reaches 2 and breaks it. Explosive and nuclear balls break it on the
					// first contact without counting.
					BreakGlass breakGlassScript = collision.gameObject.GetComponent<BreakGlass> ();
					if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
						breakGlassScript.ballHitCount++;
					}
					if (breakGlassScript.ballHitCount >= 2 || bALL_TYPE == BALL_TYPE.EXPLOSIVE || bALL_TYPE == BALL_TYPE.NUCLEAR) {
						GameController.ExplosiveFireBall = false;
						breakGlassScript.BreakIt ();
						//add explosive force into the all in 5 units radius bounded collider
						Vector3 position = myTranform.position;
						// The mask limits the push to the "wall" layer within 5 units. The force
						// radius of 100 is far larger than that, so the falloff over these bodies
						// is small.
						Collider[] hitColliders = Physics.OverlapSphere (position, 5f, 1 << LayerMask.NameToLayer ("wall"));
						Collider collider = null;
						for (int j=0; j<hitColliders.Length; j++) {
							collider = hitColliders [j];
							if (collider.rigidbody && !collider.rigidbody.isKinematic && !collider.gameObject.isStatic) {
								if (bALL_TYPE == BALL_TYPE.EXPLOSIVE || bALL_TYPE == BALL_TYPE.NUCLEAR) {
									collider.rigidbody.AddExplosionForce (250f, position, 100f, 2f);
								} else {
									collider.rigidbody.AddExplosionForce (100f, position, 100f, 2f);
								}
							}
						}
				}
					break;
			case "mushroom":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
					MySound.playSound (MySound.SOUND_CLIP.MUSHROOM, collision.transform.audio);
				}
					break;
			case "penguin":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
					MySound.playSound (MySound.SOUND_CLIP.PENGUIN, collision.transform.audio);
				}
					break;
			case "snowtree":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
					MySound.playSound (MySound.SOUND_CLIP.SNOWTREE, collision.transform.audio);
				}
					break;
			case "skull":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
					MySound.playSound (MySound.SOUND_CLIP.SKULL, collision.transform.audio);
				}
					break;
			case "coconuttree":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
					MySound.playSound (MySound.SOUND_CLIP.COCONUTTREE, collision.transform.audio);
				}
					break;
			case "palmtree":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
					MySound.playSound (MySound.SOUND_CLIP.PALMTREE, collision.transform.audio);
				}
					break;
			case "scoreRing":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
					MySound.playSound (MySound.SOUND_CLIP.SCORERING, collision.transform.audio);
				}
					break;
			case "Axe":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
					MySound.playSound (MySound.SOUND_CLIP.AXE, collision.transform.audio);
				}
					break;
			case "ground":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
					MySound.playSound (MySound.SOUND_CLIP.GROUND, collision.transform.audio);
				}
					break;
			case "forest_rock":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
					MySound.playSound (MySound.SOUND_CLIP.FOREST_ROCK, collision.transform.audio);
				}
					break;
			case "tree":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
					MySound.playSound (MySound.SOUND_CLIP.TREE, collision.transform.audio);
				}
					break;
			case "icecube":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
					MySound.playSound (MySound.SOUND_CLIP.ICECUBE, collision.transform.audio);
				}
					break;
			case "pole":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
					MySound.playSound (MySound.SOUND_CLIP.POLE, collision.transform.audio);
				}
					break;
			case "snowman":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
					MySound.playSound (MySound.SOUND_CLIP.SNOWMAN, collision.transform.audio);
				}
					break;
			case "hills":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR) {
					MySound.playSound (MySound.SOUND_CLIP.HILLS, collision.transform.audio);
				}
				break;
			case "Bell":
				if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
					MySound.playSound (MySound.SOUND_CLIP.BELL, collision.transform.audio);
				}
					break;
			}

			// to set zero for not to complete instruction

		if (collision.transform.CompareTag ("brickwall") || collision.transform.CompareTag ("woodwall") || collision.transform.CompareTag ("GoalCube") || collision.transform.CompareTag ("BlackCube") || collision.transform.CompareTag ("GoldCube") || collision.transform.CompareTag ("GrayCube") || collision.transform.CompareTag ("TNT_Cube")) {
			// Zeroes the tutorial flag at index 2 on any wall or cube contact, if the tutorial
			// array exists.
			if (Tutorial.textFlag != null) {
				Tutorial.textFlag [2] = 0;
			}
			if (bALL_TYPE != BALL_TYPE.EXPLOSIVE && bALL_TYPE != BALL_TYPE.NUCLEAR && !GameController.NuclearLevelUp) {
				switch (collision.transform.tag) {
				case "GoalCube":
					// Integer Random.Range excludes its maximum, so it returns 1, 2 or 3 and picks
					// one of three clips evenly.
					switch (Random.Range (1, 4)) {
					case 1:
						MySound.playSound (MySound.SOUND_CLIP.GROUND_AND_GOAL_CUBE_IMPACT_1, collision.transform.audio);
						break;
					case 2:
						MySound.playSound (MySound.SOUND_CLIP.GROUND_AND_GOAL_CUBE_IMPACT_2, collision.transform.audio);
						break;
					case 3:
						MySound.playSound (MySound.SOUND_CLIP.GROUND_AND_GOAL_CUBE_IMPACT_3, collision.transform.audio);
						break;
					}
						break;
				case "GoldCube":
					switch (Random.Range (1, 4)) {
					case 1:
						MySound.playSound (MySound.SOUND_CLIP.GOAL_CUBE_IMPACT_1, collision.transform.audio);
						break;
					case 2:
						MySound.playSound (MySound.SOUND_CLIP.GOAL_CUBE_IMPACT_2, collision.transform.audio);
						break;
					case 3:
						MySound.playSound (MySound.SOUND_CLIP.GOAL_CUBE_IMPACT_3, collision.transform.audio);
						break;
					}
						break;
				case "GrayCube":
					switch (Random.Range (1, 4)) {
					case 1:
						MySound.playSound (MySound.SOUND_CLIP.GROUND_AND_GOAL_CUBE_IMPACT_1, collision.transform.audio);
						break;
					case 2:
						MySound.playSound (MySound.SOUND_CLIP.GROUND_AND_GOAL_CUBE_IMPACT_2, collision.transform.audio);
						break;
					case 3:
						MySound.playSound (MySound.SOUND_CLIP.GROUND_AND_GOAL_CUBE_IMPACT_3, collision.transform.audio);
						break;
					}
						break;

				case "TNT_Cube":
					MySound.playSound (MySound.SOUND_CLIP.TNT, collision.transform.audio);
						break;
				
				case "BlackCube":
					switch (Random.Range (1, 4)) {
					case 1:
						MySound.playSound (MySound.SOUND_CLIP.BLACK_CUBE_IMPACT_1, collision.transform.audio);
						break;
					case 2:
						MySound.playSound (MySound.SOUND_CLIP.BLACK_CUBE_IMPACT_2, collision.transform.audio);
						break;
					case 3:
						MySound.playSound (MySound.SOUND_CLIP.BLACK_CUBE_IMPACT_3, collision.transform.audio);
						break;
					}
						break;

				case "brickwall":
						break;
				case "woodwall":
						MySound.playSound (MySound.SOUND_CLIP.WOODWALL, collision.transform.audio);
						break;
				
				}
			}
			
			/*************** HEAT SEEKING CONDITION ********/
				
			if (HeatSeeker && HeatPointTarget.transform == collision.transform && collision.transform.GetComponent<Hit_Box_Script> () != null) {
				if (!collision.transform.GetComponent<Hit_Box_Script> ().hit) {
					collision.transform.GetComponent<Hit_Box_Script> ().onHit ();
				}
				myTranform.gameObject.layer = LayerMask.NameToLayer ("fireBall");
				HeatSeeker = false;
				HeatPointTarget = null;
				rigidbody.isKinematic = false;
				rigidbody.useGravity = true;
			}
			
			
			// Detaches the struck wall or cube so it moves on its own instead of with its parent.
			if (collision.transform.parent != null) {
				collision.transform.parent = null;
			}
		}
		//*********** EXPLOSION PARTICLES AFTER COLLISION WITH OBJECT ***********
		if (bALL_TYPE == BALL_TYPE.EXPLOSIVE || bALL_TYPE == BALL_TYPE.NUCLEAR) {
			// The effect is played once; the field is then nulled, so later contacts play nothing.
			if (ExplosionEffect != null) {
				Transform effect = ExplosionEffect;
				
				effect.position = myTranform.position;
				
				effect.gameObject.SetActive (true);
				effect.particleSystem.Play ();
				if (ExplosionEffect.audio != null) {
					if (MySound.soundON) {
						effect.audio.Play ();
					} else {
						effect.audio.Stop ();
					}
				}
				
				ExplosionEffect = null;
			}
			
			// Hides the renderer of the ball's second child.
			if (myTranform.childCount > 1) {
				myTranform.GetChild (1).renderer.enabled = false;
			}
			Vector3 position = myTranform.position;
			// Every layer except "wall" is searched, within radius 3 normally or 100 for nuclear.
			Collider[] hitColliders = Physics.OverlapSphere (position, radius, ~(1 << LayerMask.NameToLayer ("wall")));//only one time it is attachted with explosion 
			
			Collider collider = null;
			for (int j=0; j<hitColliders.Length; j++) {
				collider = hitColliders [j];
				if (collider.rigidbody) {
					// Cubes are detached from their parents before the force is applied, so each
					// flies independently.
					switch (collider.tag) {
						case "GoalCube" :
						case "BlackCube" :
						case "GoldCube" :
						case "GrayCube" :
						case "TNT_Cube" :
							collider.transform.parent = null;
							break;
					}
					// An object named T_Cube is told the ball type through OnMonsterHit.
					if (collider.transform.name == "T_Cube") {
						collider.transform.GetComponent<Squatch_Blink> ().OnMonsterHit (bALL_TYPE);
					}
					if (!collider.rigidbody.isKinematic && !collider.gameObject.isStatic) {
						// Nuclear blasts use each body's own position as the centre, so the
						// distance is zero and the full power applies. Upward lift is 1.2 for
						// nuclear and 2 otherwise, divided by TimeScale; at TimeScale 2 an
						// explosive ball lifts with 1.
						collider.rigidbody.AddExplosionForce (power, bALL_TYPE == BALL_TYPE.NUCLEAR ? collider.transform.position : position, radius, (bALL_TYPE == BALL_TYPE.NUCLEAR ? 1.2f : 2f) / GameManager.TimeScale);
					}
				}
				// Runs once per collider found, but the prop lookup stops once prop is set. It
				// needs isPropCollected to be 0, and each band of 12 level indices picks one named
				// prop; indices above 60 find none.
				if (bALL_TYPE == BALL_TYPE.NUCLEAR) {
					GameController.NuclearLevelUp = true;
					if (prop == null && Props_Script.isPropCollected == 0) {
						if (Application.loadedLevel <= 12) {
							prop = GameObject.Find ("CrazyCube_BG_Forest_Sub_Stumb1");
						} else if (Application.loadedLevel <= 24) { 
							prop = GameObject.Find ("Prop - Hills_01");
						} else if (Application.loadedLevel <= 36) { 
							prop = GameObject.Find ("Prop - Skull");
						} else if (Application.loadedLevel <= 48) { 
							prop = GameObject.Find ("Aqua - Pearl");
						} else if (Application.loadedLevel <= 60) { 
							prop = GameObject.Find ("FightStage - Bell");
						}
						if (prop != null) {
							prop.GetComponent<Props_Script> ().DestroyProp (bALL_TYPE);
						}
					}
				}
			}
			// Setting the type to NONE stops any later contact from running this blast again.
			bALL_TYPE = BALL_TYPE.NONE;
			Destroy (GameObject.Find ("Ball -  Nuclear(Clone)"));//for destying mesh afterwards bust mesh doesnot instatilinatte
			Destroy (GameObject.Find ("Nuke fire(Clone)"));
			// Deactivated rather than destroyed, so FixedUpdate and the collision callbacks stop.
			myTranform.gameObject.SetActive (false);
		}
	}
	

	/// <summary>
	/// Can be started several times (by stay, sleep or TNT); each run releases the camera if
	/// needed, waits one frame, optionally asks for the win/lose check, then destroys the ball.
	/// </summary>
	IEnumerator waitForToCheckLevelcondition ()
	{
		if (checkForCameraCollider) {
			Camera.main.GetComponent <SmoothFollow> ().target = null;
		}

		yield return new WaitForSeconds (0);
		// Checks when no balls remain or the destroyed count has reached the goal.
		if (ballcount <= 0 || GameController.totalObjectsDestroyed >= GameController.totalObjectsTODestroy) {
			GameObject.FindGameObjectWithTag ("Player").transform.GetComponent<BallFireScript> ().checkForWinLose ();
		}
		Destroy (myTranform.gameObject);
	}

	void FixedUpdate ()
	{
		// Raised every physics step while this ball is active.
		Initalize_Level.sleepCheck = true;

		if (HeatSeeker) {
			if (getHitPoint) {
				FindNearestHeatPoint ();
			}
			HeatSeeking ();
		}

		// A sleeping rigidbody means the ball has settled, so its turn ends.
		if (rigidbody.IsSleeping ()) {
			StartCoroutine (waitForToCheckLevelcondition ());
		}
	}

	void OnTriggerEnter (Collider other)
	{
		
		// Passing the camera trigger releases the follow camera early, before any collision.
		if (other.transform.CompareTag ("cameraCollider") && checkForCameraCollider) {
			checkForCameraCollider = false;
			CameraMovement.resetCamera = true;
			_smoothFollow.target = null;
		}
	}


/*-------------------------------HEAT SEEKING Code ---------------------------------*/
	IEnumerator setHetSeeker (float sec)
	{
		// Moves the ball to the HeatSeeker layer and disables DontGoThroughThings before the
		// delay.
		myTranform.gameObject.layer = LayerMask.NameToLayer ("HeatSeeker");
		myTranform.GetComponent<DontGoThroughThings> ().enabled = false;
		yield return new WaitForSeconds (sec);
		// Seeking starts only if the level still has objects left to destroy.
		if (GameController.totalObjectsDestroyed < GameController.totalObjectsTODestroy) {
			if (GameController.heatSeekingPower) {

				// After the last shot the power flag and the ball label are cleared, but this ball
				// still seeks.
				if (GameController.HeatSeekingShots <= 0) {
					GameController.heatSeekingPower = false;
					GameObject.Find ("ballName").guiText.text = string.Empty;
				}
				HeatSeeker = true;
			} else if (GameController.isDoubleHeatSeekingPower) {
				if (GameController.DoubleHeatSeekShots <= 0) {
					GameController.isDoubleHeatSeekingPower = false;
					GameObject.Find ("ballName").guiText.text = string.Empty;
				}
				HeatSeeker = true;
				// The double power clones this ball as a second seeker. The clone gets
				// checkForCameraCollider false, so it neither follows the camera nor clones again,
				// and it copies this speed.
				GameObject heatSeekerBall = Instantiate (transform.gameObject)as GameObject;
				heatSeekerBall.GetComponent<fireBallScript> ().HeatSeeker = true;
				heatSeekerBall.GetComponent<fireBallScript> ().checkForCameraCollider = false;
				heatSeekerBall.GetComponent<fireBallScript> ().initialVelocity = rigidbody.velocity.magnitude;
				heatSeekerBall.layer = LayerMask.NameToLayer ("HeatSeeker");
				heatSeekerBall.GetComponent<DontGoThroughThings> ().enabled = false;
			}

			// Heat pointcode

			initialVelocity = rigidbody.velocity.magnitude;
			rigidbody.isKinematic = true;
			rigidbody.useGravity = false;
		}
	}

	void HeatSeeking ()
	{
		if (HeatPointTarget == null) {
			return;
		}
		// Faces the target and moves straight at it. For example, initialVelocity 20, deltaTime
		// 0.02 and TimeScale 1 give 3 * 20 * 0.02 = 1.2 units per step.
		transform.LookAt (HeatPointTarget.transform);
		transform.Translate (3 * initialVelocity * Vector3.forward * (Time.deltaTime / GameManager.TimeScale));
		
		// If the target has been deactivated, seeking stops and the ball falls. getHitPoint stays
		// false, so no new target is chosen.
		if (!HeatPointTarget.activeSelf) {
			HeatSeeker = false;
			rigidbody.isKinematic = false;
			rigidbody.useGravity = true;
			return;
		}
	}

	void FindNearestHeatPoint ()
	{
		// Chooses the nearest active body not tagged cubeBase whose Hit_Box_Script is not yet
		// claimed, and flags it so another seeker picks a different body. If every candidate is
		// claimed, it falls back to the claimed one with the highest index, so two seekers can
		// share it. With no candidates at all, getHitPoint stays true and the search repeats next
		// step.
		float closest = Mathf.Infinity;
		int nearest = -1;
		int claimed = -1;
		Rigidbody[] bodies = Initalize_Level.rigid;
		for (int i=0; i<bodies.Length; i++) {
			if (bodies [i] != null && bodies [i].gameObject.activeSelf && !bodies [i].CompareTag ("cubeBase") && !bodies [i].GetComponent<Hit_Box_Script> ().istargetByHeatSeeker) {
				float distance = Vector3.Distance (bodies [i].transform.position, transform.position);
				if (distance < closest) {
					closest = distance;
					nearest = i;
				}
			} else if (bodies [i] != null && bodies [i].gameObject.activeSelf && !bodies [i].CompareTag ("cubeBase") && bodies [i].GetComponent<Hit_Box_Script> ().istargetByHeatSeeker) {
				claimed = i;
			}

		}

		if (nearest != -1) {
			HeatPointTarget = bodies [nearest].gameObject;
			HeatPointTarget.GetComponent<Hit_Box_Script> ().istargetByHeatSeeker = true;
		} else if (claimed != -1) {
			HeatPointTarget = bodies [claimed].gameObject;
		}

		if (HeatPointTarget != null) {
			getHitPoint = false;
		}
	}
}
