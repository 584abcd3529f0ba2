using UnityEngine;

/// <summary>
/// Component with no behaviour.
/// </summary>
public class ScoreScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
}
