using UnityEngine;

/// <summary>
/// On the chapter's collectible prop. isPropCollected is 0 at level start and 1 once a ball
/// strikes the prop or a nuclear blast reaches it; GameController turns it to -1 when it has
/// counted the prop and to 2 when the level has none.
/// </summary>
public class Props_Script : MonoBehaviour
{
	public static int isPropCollected = 0;

	void Start ()
	{
		isPropCollected = 0;
	}

	void OnCollisionEnter (Collision collision)
	{
		// The straight twin of a star power shot is untagged, so only a visible ball collects.
		if (collision.transform.CompareTag ("fireball") && isPropCollected == 0) {
			isPropCollected = 1;
		}
	}

	/// <summary>
	/// A blast that reaches the prop collects it and removes it from the level.
	/// </summary>
	public void DestroyProp (BALL_TYPE ballType)
	{
		isPropCollected = 1;
		Destroy (gameObject);
	}
}
