using UnityEngine;

/// <summary>
/// The editor's aim component on the cannon, in place of TouchMovement on a device. Its Start is
/// called again after each camera reset, once the cannon is back in its starting pose.
/// </summary>
public class CubeScript : MonoBehaviour
{
	private float x;
	private float y;

	/// <summary>
	/// Seeds yaw and pitch from the cannon's current rotation, so the next aim continues from it.
	/// </summary>
	public void Start()
	{
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
	}
}
