using UnityEngine;

/// <summary>
/// Component with no behaviour: BallFireScript keeps a field of this type, and fires the rapid-fire
/// bursts itself.
/// </summary>
public class RapidFire : MonoBehaviour {
}
