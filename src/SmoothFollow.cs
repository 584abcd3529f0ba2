using UnityEngine;

/// <summary>
/// On the main camera: while target is set (the ball just fired) the camera eases after it,
/// keeping the offset it had from the ball when the follow began, so the ball stays where it was
/// in view. Clearing target ends the follow and raises stopFollow; CameraMovement lowers it once
/// the camera is back home.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	/// <summary>The culling mask BallFireScript gives the camera while it follows a ball.</summary>
	public int mask = -1;
	/// <summary>The camera's own culling mask, kept at start so it can be put back.</summary>
	public int Originalmask;
	public bool stopFollow = false;

	// How fast the camera closes on its place behind the ball, per second of game time.
	public float damping = 3f;

	private Transform followed;
	private bool following = false;
	private Vector3 offset;

	void Awake()
	{
		Originalmask = camera.cullingMask;
	}

	void LateUpdate()
	{
		// A destroyed ball reads as null here too.
		if(target == null)
		{
			if(following)
			{
				following = false;
				followed = null;
				stopFollow = true;
			}
			return;
		}

		// A new target keeps the camera where it is relative to it.
		if(!following || target != followed)
		{
			following = true;
			followed = target;
			offset = transform.position - target.position;
		}

		transform.position = Vector3.Lerp(transform.position, target.position + offset, damping * Time.deltaTime);
	}
}
