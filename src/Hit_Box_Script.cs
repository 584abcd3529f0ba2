using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On each scoring piece and each TNT cube. The tag gives the kind: GoldCube the king, GoalCube
/// the queen, GrayCube a white cube, BlackCube a black cube. A piece is knocked down once, when
/// the ball or the ground first strikes it; a TNT cube scores nothing (the ball sets off its blast).
/// </summary>
public class Hit_Box_Script : MonoBehaviour
{
	// Coins a piece is worth, before PlayerScore.coinMultiplier.
	public static int KingScoreValue = 100;
	public static int QueenScoreValue = 50;
	public static int whiteScoreValue = 10;
	public static int BlackScoreValue = 20;

	public bool hit;
	public bool istargetByHeatSeeker;

	/// <summary>The floating point labels the hits made, still on screen until they fade.</summary>
	private static List<GameObject> pointLabels = new List<GameObject> ();

	void OnCollisionEnter (Collision collision)
	{
		if (collision.transform.CompareTag ("ground")) {
			if (!CompareTag ("TNT_Cube")) {
				switch (Random.Range (1, 4)) {
				case 1:
					MySound.playSound (MySound.SOUND_CLIP.GROUND_AND_GOAL_CUBE_IMPACT_1, transform.audio);
					break;
				case 2:
					MySound.playSound (MySound.SOUND_CLIP.GROUND_AND_GOAL_CUBE_IMPACT_2, transform.audio);
					break;
				case 3:
					MySound.playSound (MySound.SOUND_CLIP.GROUND_AND_GOAL_CUBE_IMPACT_3, transform.audio);
					break;
				}
			}
			if (!hit) {
				onHit ();
			}
		} else if (collision.transform.CompareTag ("fireball") && !hit) {
			// A ball striking a TNT cube sets off the blast in fireBallScript, so here it only
			// counts as hit.
			onHit ();
		}
	}

	/// <summary>
	/// Counts the piece as knocked down and adds its coins, once; a TNT cube is only marked hit.
	/// </summary>
	public void onHit ()
	{
		if (hit) {
			return;
		}
		hit = true;

		int value;
		switch (tag) {
		case "GoldCube":
			GameController.Total_King_Destroyed++;
			GameController.Total_King_Remain--;
			value = KingScoreValue;
			break;
		case "GoalCube":
			GameController.Total_Queen_Destroyed++;
			GameController.Total_Queen_Remain--;
			value = QueenScoreValue;
			break;
		case "GrayCube":
			GameController.Total_WhiteCube_Destroyed++;
			GameController.Total_WhiteCube_Remain--;
			value = whiteScoreValue;
			break;
		case "BlackCube":
			GameController.Total_BlackCube_Destroyed++;
			GameController.Total_BlackCube_Remain--;
			value = BlackScoreValue;
			break;
		default:
			return;
		}
		GameController.totalObjectsDestroyed++;

		float points = value * PlayerScore.coinMultiplier;
		PlayerScore.updateScore (points);

		// The label floats up from the piece and destroys itself once faded.
		GameObject label = new GameObject ("PointScore");
		label.transform.position = transform.position;
		PointScore pointScore = label.AddComponent<PointScore> ();
		pointScore.Point = "+" + Mathf.RoundToInt (points);
		pointScore.fontWidth = 60;
		pointScore.fontHeight = 40;
		pointLabels.Add (label);
	}

	/// <summary>
	/// Removes the point labels still floating, so none shows over the loading screen.
	/// </summary>
	public static void ResetHitEffect ()
	{
		for (int i = 0; i < pointLabels.Count; i++) {
			if (pointLabels [i] != null) {
				Destroy (pointLabels [i]);
			}
		}
		pointLabels.Clear ();
	}
}
