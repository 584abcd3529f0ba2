using UnityEngine;

/// <summary>
/// On the CoinCamera prefab: shows the saved coin total in a level, as digit textures beside the
/// coin symbol at the top right, while its camera is on (pause and the end screens turn it off).
/// </summary>
public class InGameCoin : MonoBehaviour
{
	public Texture2D coinTex;
	private Texture2D[] digitTex;
	private int shownCoins;

	void Start()
	{
		if(coinTex == null)
		{
			coinTex = Resources.Load("Texture/gold_cube_coin_symbol_border") as Texture2D;
		}
		UpdateTotalCoinsTexture();
	}

	/// <summary>
	/// Rebuilds the digits from the saved totalCoins.
	/// </summary>
	public void UpdateTotalCoinsTexture()
	{
		shownCoins = PlayerPrefs.GetInt("totalCoins");
		string digits = shownCoins.ToString();
		digitTex = new Texture2D[digits.Length];
		for(int i = 0; i < digits.Length; i++)
		{
			digitTex[i] = Resources.Load("Numbers/" + digits[i]) as Texture2D;
		}
	}

	void OnGUI()
	{
		if(!camera.enabled || Loading_Script.loading)
			return;
		// Coins won or spent while it shows (hits, the gachapon's spins) show at once.
		if(PlayerPrefs.GetInt("totalCoins") != shownCoins)
			UpdateTotalCoinsTexture();

		Menu_BG.setGUIScale();
		// Digits end left of the coin symbol, so the total grows leftwards.
		float x = 560 - digitTex.Length * 30;
		for(int i = 0; i < digitTex.Length; i++)
		{
			GUI.DrawTexture(new Rect(x + i * 30, 24, 30, 40), digitTex[i]);
		}
		GUI.DrawTexture(new Rect(566, 16, 54, 54), coinTex);
	}
}
