/*
 * Moves a platform in a loop through its child markers tagged Point. The markers are detached at
 * start, so they stay fixed in the world while the platform travels. Movement stops once the game
 * is won or lost.
 */
using UnityEngine;

public class PlatformScript : MonoBehaviour {
	
	Transform[] points;
	public int currentPoint = 0;
	int totalPoints;
	Vector3 TargetPos;
	public float AbsoluteSpeed = 0.01f;
	float time = 0;
	Transform mytransform;
	
	void Start () {
		mytransform = transform;
		GetPoints();
	}
	
	void GetPoints () {
		// The first pass gathers tagged children into an array sized by child count; the second
		// copies them into an exact-size array and unparents each one.
		Transform[] potentialPoints = new Transform[transform.childCount];
		
		int numPoints = 0;
		
		Transform trans;
		for (int i = 0; i < transform.childCount; i++) {	
			trans = transform.GetChild(i);
			if (trans.CompareTag("Point")) {
				potentialPoints[numPoints++] = trans;
			}
		}
		
		points = new Transform[numPoints];
		
		numPoints = 0;
		for (int i = 0; i < potentialPoints.Length; i++) {
			trans = potentialPoints[i];
			if (trans != null && trans.CompareTag("Point")) {
				points[numPoints] = trans;
				points[numPoints].transform.parent = null;
				numPoints++;
			}
		}
		potentialPoints = null;
		totalPoints = numPoints;
		// At least one Point child is needed, and currentPoint must be a valid index into them.
		TargetPos = points[currentPoint].position;
	}
	
	void FixedUpdate () {
		if(GameController.game_win || GameController.game_lose)
			return;
		// The distance is truncated to an int, so the next point is picked once the platform is
		// within 1 unit; after the last point the index wraps to 0.
		if(((int)Vector3.Distance(TargetPos, mytransform.position)) < 1)
			getNextPoint ();
		mytransform.position = Vector3.MoveTowards(mytransform.position, TargetPos, AbsoluteSpeed*(Time.deltaTime/GameManager.TimeScale));

	}
	
	void getNextPoint () {
		currentPoint++;
		if (currentPoint >= totalPoints) {
			currentPoint = 0;
		}
		TargetPos = points[currentPoint].position;
	}
}
