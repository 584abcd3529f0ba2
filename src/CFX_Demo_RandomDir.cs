using UnityEngine;

public class CFX_Demo_RandomDir : MonoBehaviour {
	
	public Vector3 min = new Vector3(0, 0, 0);
	public Vector3 max = new Vector3(0, 360, 0);
	
	//Set transform.rotation to a random value in the given range
	void Awake() {
		// With the default range only the Y angle varies, anywhere from 0 to 360 degrees.
		transform.eulerAngles = new Vector3( 
			Random.Range(min.x, max.x),
			Random.Range(min.y, max.y),
			Random.Range(min.z, max.z));
	}
	
}
