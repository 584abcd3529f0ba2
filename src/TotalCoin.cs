/*
 * Shows the saved coin total as up to seven digit images, rebuilt in every LateUpdate.
 */
using UnityEngine;
public class TotalCoin : MonoBehaviour {
	public Texture2D[] numbers;
	public GameObject[] coinArr1 = new GameObject[10];
	public string[] coinArray = new string[10];
	public GameObject totalCoinObject;
	private int totalDigits = 7;
	
	// Use this for initialization
	void Awake () {
	}
	void Start() {
		totalCoinObject = GameObject.FindGameObjectWithTag("MainMenuCoins");
		for(int i = 0 ; i < totalDigits ; i++)
		{
			coinArr1[i].guiTexture.texture = numbers[i];
			coinArr1[i].guiTexture.texture = numbers[0];
		}
	}
	
	/// <summary>
	/// Hides all seven digits, then shows one per character from the right, so slot 0 is the ones
	/// digit: 1234 fills slots 0 to 3 with 4, 3, 2, 1. numbers must hold textures for 0 to 9 in
	/// order.
	/// </summary>
	public void LateUpdate () {
		for(int i = 0 ; i < totalDigits ; i++){
			coinArr1[i].guiTexture.enabled = false;
		}
		
		string digits = PlayerPrefs.GetInt("totalCoins").ToString();
		int digitCount = digits.Length;
		if(digitCount > 0)
		{
			for(int i = 0 ; i < digitCount && i < totalDigits; i++)
			{
				coinArray[i] = digits.Substring(digitCount-i-1,1);
				coinArr1[i].guiTexture.texture = numbers[int.Parse(coinArray[i])];
				coinArr1[i].guiTexture.enabled = true;
			
			}
		}
	}
}
