/*
 * On hitting a BreakGlass object, scales this body's last sampled velocity by the glass's slowdown
 * coefficient, then breaks the glass if relative speed, or speed times this mass, meets its
 * threshold.
 */
using UnityEngine;

public class GlassBreaker : MonoBehaviour 
{
	Vector3 vel;
	BreakGlass g;
	
	void FixedUpdate() 
	{
		// Kept from the last physics step, before the collision response changes it.
		vel = rigidbody.velocity;
		
	}
	
	void OnCollisionEnter(Collision col) 
	{
		if (col.gameObject.GetComponent<BreakGlass>() != null)

			{
				BreakGlass glass = col.gameObject.GetComponent<BreakGlass>();
				rigidbody.velocity = vel * glass.SlowdownCoefficient;
				if (glass.BreakByVelocity == true)
				{
					if (col.relativeVelocity.magnitude >= glass.BreakVelocity)
					{
						col.gameObject.GetComponent<BreakGlass>().BreakIt();
						return;
					}
				}
				if (glass.BreakByImpulse == true)
				{
					if (col.relativeVelocity.magnitude * rigidbody.mass >= glass.BreakImpulse)
					{
						col.gameObject.GetComponent<BreakGlass>().BreakIt();
						return;
					}
				}
			}

	} 
}
