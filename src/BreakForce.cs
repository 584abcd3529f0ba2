/*
 * When a joint on this object breaks, its rigidbody starts falling under gravity.
 */
using UnityEngine;

public class BreakForce : MonoBehaviour {
	
	void OnJointBreak( float breakForce )
	{
		transform.rigidbody.useGravity = true;
	}
}
