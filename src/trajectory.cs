using UnityEngine;

public class trajectory : MonoBehaviour {
	//the dot prefab
	private Transform dot;
	
	//time between launch of every dot. serves as an example on uage of the density variable and its uses. 
	public float trajectoryDensity; 
	private float TrajectoryTime;
	
	private Transform ParentCube;
	private Transform myTransform;
	
	//used to fade out old trajectories. 
	private float fadeValue;

	void Awake() {

		myTransform = transform;

	}

	void Start () {

		//set variables and import dot prefab
		dot = Resources.Load("Prefabs/Trajectory_dot",typeof(Transform)) as Transform;

		// Starting at the current time means the first dot comes on the first physics step.
		TrajectoryTime = Time.time;

		//Get cube's transform
		ParentCube = GameObject.FindGameObjectWithTag("Player").transform;

	}
	
	void FixedUpdate () {
		// A dot fires once trajectoryDensity seconds have passed since the last one.
		float IndexTiming = TrajectoryTime - Time.time;
		
		//start trajectories
		if(IndexTiming <= 0 ) {
			LaunchProjectile();
			TrajectoryTime = Time.time + trajectoryDensity; //this variabls could become useful in the event of higher speeds
		}
	}

	void LaunchProjectile() {

		//instanstiate new dot at the position of the objects it's attached to. 
		Transform newdot = Instantiate(dot,myTransform.position,Quaternion.identity) as Transform;

		//make new dot child of cube - to make it follow the cube
		newdot.parent = ParentCube;

		//set dots to lie down on floor.
		newdot.transform.localRotation = Quaternion.Euler(180,0,0);

		//fade out older dots over time. 
		newdot.renderer.material.color = new Color(newdot.renderer.material.color.r, 
		                                           newdot.renderer.material.color.g, 
		                                           newdot.renderer.material.color.b ,
		                                           newdot.renderer.material.color.a - fadeValue);
		// With a 0.02 s step, each dot starts 0.024 fainter than the one before.
		fadeValue += Time.deltaTime * 1.2f;
		
		if(newdot.renderer.material.color.a <= 0) {
			// Destroys the emitter, not the dot, which ends the trail.
			Destroy(myTransform.gameObject);
		}
	}
}
