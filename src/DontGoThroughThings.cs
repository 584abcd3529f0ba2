using UnityEngine;

/// <summary>
/// On the ball prefabs: a fast ball can move further in one physics step than a wall or cube is
/// thick. Each step the path since the last one is cast, and a ball that passed into a collider is
/// put back against the face it crossed, so it strikes it instead of going through.
/// </summary>
public class DontGoThroughThings : MonoBehaviour
{
	private Vector3 previousPosition;
	// Half the ball's smallest size: a step shorter than this cannot skip past a face.
	private float minimumExtent;

	void OnEnable()
	{
		previousPosition = transform.position;
		Vector3 size = transform.lossyScale;
		minimumExtent = Mathf.Min(Mathf.Min(Mathf.Abs(size.x), Mathf.Abs(size.y)), Mathf.Abs(size.z)) / 2f;
	}

	void FixedUpdate()
	{
		Vector3 movement = transform.position - previousPosition;
		float distance = movement.magnitude;
		if(distance > minimumExtent)
		{
			RaycastHit nearest = new RaycastHit();
			nearest.distance = Mathf.Infinity;
			foreach(RaycastHit hit in Physics.RaycastAll(previousPosition, movement, distance, Physics.DefaultRaycastLayers))
			{
				// The ball's own collider lies at the end of its path, and a collider the path
				// starts inside was already struck.
				if(hit.collider.gameObject == gameObject || hit.distance <= 0)
					continue;
				if(hit.distance < nearest.distance)
					nearest = hit;
			}
			if(nearest.collider != null)
				transform.position = nearest.point - movement / distance * minimumExtent;
		}
		previousPosition = transform.position;
	}
}
