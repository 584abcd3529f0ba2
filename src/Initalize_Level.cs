using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One per level scene. At start it counts the pieces to knock down by their tags (GoldCube king,
/// GoalCube queen, GrayCube white, BlackCube black) and gathers the bodies of the pieces, the TNT
/// cubes and the cube bases. Once a shot is over (the ball scripts clear sleepCheck) and all those
/// bodies are at rest, it raises GameController.CheckFor_Win_Lose.
/// </summary>
public class Initalize_Level : MonoBehaviour
{
	/// <summary>
	/// The level's bodies; heat seekers pick their targets from it, so every one that is not a
	/// cube base carries a Hit_Box_Script.
	/// </summary>
	public static Rigidbody[] rigid;
	/// <summary>
	/// True while play goes on; the ball scripts clear it once the shot that can end the level is
	/// over.
	/// </summary>
	public static bool sleepCheck;

	void Start ()
	{
		GameController.resetGameVariables ();

		GameController.Total_King_Remain = GameObject.FindGameObjectsWithTag ("GoldCube").Length;
		GameController.Total_Queen_Remain = GameObject.FindGameObjectsWithTag ("GoalCube").Length;
		GameController.Total_WhiteCube_Remain = GameObject.FindGameObjectsWithTag ("GrayCube").Length;
		GameController.Total_BlackCube_Remain = GameObject.FindGameObjectsWithTag ("BlackCube").Length;
		GameController.totalObjectsTODestroy = GameController.Total_King_Remain + GameController.Total_Queen_Remain
			+ GameController.Total_WhiteCube_Remain + GameController.Total_BlackCube_Remain;

		// Only tagged bodies are taken, so the cannon, the balls and the walls never become
		// heat-seeker targets.
		string[] bodyTags = { "GoldCube", "GoalCube", "GrayCube", "BlackCube", "TNT_Cube", "cubeBase" };
		List<Rigidbody> bodies = new List<Rigidbody> ();
		foreach (string bodyTag in bodyTags) {
			foreach (GameObject piece in GameObject.FindGameObjectsWithTag (bodyTag)) {
				if (piece.rigidbody != null) {
					bodies.Add (piece.rigidbody);
				}
			}
		}
		rigid = bodies.ToArray ();

		sleepCheck = true;
	}

	/// <summary>
	/// Raises the check once per level end: after the result is set, the end screens clear the
	/// flag and it is not raised again.
	/// </summary>
	void FixedUpdate ()
	{
		if (sleepCheck || GameController.CheckFor_Win_Lose || GameController.game_win || GameController.game_lose) {
			return;
		}
		// Removed or hidden bodies no longer count.
		for (int i = 0; i < rigid.Length; i++) {
			if (rigid [i] != null && rigid [i].gameObject.activeSelf && !rigid [i].IsSleeping ()) {
				return;
			}
		}
		GameController.CheckFor_Win_Lose = true;
	}
}
