using UnityEngine;

/// <summary>
/// On a glass wall. An ordinary ball breaks it on its second hit and an explosive or nuclear ball
/// at once (fireBallScript counts the hits); GlassBreaker breaks it when a body strikes it fast or
/// hard enough, by the settings below.
/// </summary>
public class BreakGlass : MonoBehaviour
{
	/// <summary>Hits from ordinary balls so far.</summary>
	public int ballHitCount = 0;

	/// <summary>The share of its velocity a body keeps as it goes through the pane.</summary>
	public float SlowdownCoefficient = 0.5f;
	/// <summary>Breaks when the relative speed of a strike reaches BreakVelocity.</summary>
	public bool BreakByVelocity = true;
	public float BreakVelocity = 20f;
	/// <summary>Breaks when relative speed times the striking body's mass reaches BreakImpulse.</summary>
	public bool BreakByImpulse = false;
	public float BreakImpulse = 20f;

	/// <summary>
	/// Shatters the pane: it is gone by the end of the frame, so nothing strikes it again.
	/// </summary>
	public void BreakIt()
	{
		Destroy(gameObject);
	}
}
