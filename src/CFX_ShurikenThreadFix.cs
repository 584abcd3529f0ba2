using UnityEngine;
using System.Collections;

//Fixes the shuriken systems emitted when a thread call is the first call
public class CFX_ShurikenThreadFix : MonoBehaviour {
	
	ParticleSystem[] systems;
	
	void OnEnable() {
		//Disable emission of child psystems as a first frame precaution (hides the 1st frame error of not being initialized by the thread yet)
		systems = GetComponentsInChildren<ParticleSystem>();
		// The list is cached here, so the coroutine re-enables this same set and skips children
		// added later.
		foreach(ParticleSystem ps in systems)
			ps.enableEmission = false;
		
		//Release emission after 1 frame
		StartCoroutine("WaitFrame");
	}
	
	IEnumerator WaitFrame() {
		yield return null;
		
		foreach(ParticleSystem ps in systems) {
			ps.enableEmission = true;
			// Play(true) also restarts child systems.
			ps.Play(true);
		}
	}
	
}
