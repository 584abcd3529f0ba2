/*
 * While enabled, rolls the main camera randomly every physics step and keeps its pitch and yaw
 * fixed.
 */
using UnityEngine;

public class CameraShakeEffect : MonoBehaviour {

	public float shakeAmount=4;
	
	private void FixedUpdate() 
	{
	    Camera.main.transform.rotation = Quaternion.Euler( 8.954956f, 180, Random.insideUnitSphere.z * 3);
	}
}
