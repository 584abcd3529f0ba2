/*
 * Shows the dot's renderer once play is ready, then disables itself.
 */
using UnityEngine;

public class TrajectoryDot : MonoBehaviour { 

	void FixedUpdate () 
	{
		if(!GameController.isReadyToPlay )
			return;

		this.transform.renderer.enabled = true;
		this.enabled = false;	
	}
}
