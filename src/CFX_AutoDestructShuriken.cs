/*
 * Checks every half second after enabling whether the particle system or its children are still
 * alive; once none are, it deactivates or destroys the object, per OnlyDeactivate.
 */
using UnityEngine;
using System.Collections;

public class CFX_AutoDestructShuriken : MonoBehaviour
{
		void  OnEnable()
		{
				StartCoroutine("CheckIfAlive");
		}
		
		IEnumerator  CheckIfAlive()
		{
				while(true) {
						yield return new WaitForSeconds(0.5f);
						if(!particleSystem.IsAlive(true))
						{
								if(OnlyDeactivate)
								{
										gameObject.SetActive(false);
								}
								else
										GameObject.Destroy(gameObject);
								break;
						}
				}
		}
		
		public bool OnlyDeactivate;
}
