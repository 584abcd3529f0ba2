/*
 * Tracks the coins earned in the current level (Score) against the total saved in PlayerPrefs.
 * Each change is written back with negative totals saved as 0, while the in-memory total is not
 * clamped.
 */
using UnityEngine;

public class PlayerScore : MonoBehaviour {
	public static float coinMultiplier;
	public static int totalCoins;
	public static int totalGems;
	public static int totalCoinsAtStartOfLevel;
	public static int Score = 0;
	public static int ScoreDeducted;
	// Use this for initialization
	void Start () {
		Score = 0;
		totalCoins = PlayerPrefs.GetInt("totalCoins");
		totalGems = PlayerPrefs.GetInt("totalGems");
		totalCoinsAtStartOfLevel = totalCoins;
	}

	public static void updateScore(float scoreVal)
	{
		// Coin changes during a loading screen are ignored.
		if(Loading_Script.loading)	
			return;
		Score += (int)scoreVal;
		if(Score <= 0)
			Score = 0;
		totalCoins += (int)scoreVal;
		PlayerPrefs.SetInt("totalCoins",totalCoins >= 0?totalCoins:0);
	}

	public static void updateScoreAfterLose()
	{
		// Removes this level's earnings, subtracts the value of the pieces still standing from
		// Score, then adds the reduced Score back. Example: saved 500, Score 120 and leftover
		// pieces worth 40 after coinMultiplier give a total of 380, then a Score of 80, and a
		// final total of 460.
		totalCoins = PlayerPrefs.GetInt("totalCoins") - Score;
		PlayerPrefs.SetInt("totalCoins",totalCoins >= 0?totalCoins:0);
		ScoreDeducted = Mathf.RoundToInt(GameController.Total_King_Remain*Hit_Box_Script.KingScoreValue*coinMultiplier + GameController.Total_Queen_Remain*Hit_Box_Script.QueenScoreValue*coinMultiplier
		+ GameController.Total_WhiteCube_Remain*Hit_Box_Script.whiteScoreValue*coinMultiplier + GameController.Total_BlackCube_Remain*Hit_Box_Script.BlackScoreValue*coinMultiplier);
		Score -= ScoreDeducted;
		if(Score <= 0)
			Score = 0;
		totalCoins = PlayerPrefs.GetInt("totalCoins") + Score;
		PlayerPrefs.SetInt("totalCoins",totalCoins >= 0?totalCoins:0);
		GameObject.FindGameObjectWithTag("CoinCamera").GetComponent<InGameCoin>().UpdateTotalCoinsTexture();
	}
	public static void ResetCoins()
	{
		// Takes all of this level's earnings off the saved total and refreshes the coin display.
		totalCoins = PlayerPrefs.GetInt("totalCoins") - Score;
		Score = 0;
		PlayerPrefs.SetInt("totalCoins",totalCoins >= 0?totalCoins:0);
		GameObject.FindGameObjectWithTag("CoinCamera").GetComponent<InGameCoin>().UpdateTotalCoinsTexture();
	}
}
