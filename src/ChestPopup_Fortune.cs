using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The chest popups that timeCheck spawns on the menus: shows the chest and what it grants, the
/// gold power chest's ball pack or a fortune chest's daily coins, which the popup adds as it pops,
/// and holds GameController.isChestPopupEnable up, so timeCheck waits, until OK.
/// </summary>
public class ChestPopup_Fortune : MonoBehaviour
{
	/// <summary>
	/// The pack just granted, 1 to 7: explosive, heat seeker, rapid fire x2, star power, rapid fire
	/// x3, double heat seeker, nuclear. Set before the popup is made.
	/// </summary>
	public static int ballIndex;

	// The coins each fortune chest pays a day, ten for each gem it costs in the upgrade page.
	private static Dictionary<string, int> dailyCoins = new Dictionary<string, int> {
		{ "BronzeFortune", 200 }, { "SilverFortune", 300 }, { "GoldFortune", 500 }
	};

	// The pack pictures, by ballIndex - 1; the names follow the shot counts' keys.
	private static string[] ballPacks = {
		"ExplosiveShots", "HeatSeekingShots", "RapidFireShots2", "StarPower2Shots",
		"RapidFireShots", "DoubleHeatSeekShots", "NuclearShots"
	};

	public Texture2D Tex_Title;
	public Texture2D Tex_Ball;
	public GUIStyle Style_Ok;
	private int coins;

	private GameManager.StarAnimation starsWhite;
	private GameManager.StarButtonAnimation starButton;

	private void OnEnable()
	{
		// Raised on spawn, so timeCheck's next check already waits for this popup.
		GameController.isChestPopupEnable = true;
	}

	private void Start()
	{
		// Each chest has its own title, named after the prefab: "popup - GoldPower" loads
		// "ChestPopup/GoldPower_title".
		string chest = transform.name.Replace("(Clone)", string.Empty).Replace("popup - ", string.Empty);
		if(Tex_Title == null)
		{
			Tex_Title = Resources.Load("ChestPopup/" + chest + "_title") as Texture2D;
		}
		if(dailyCoins.TryGetValue(chest, out coins))
		{
			PlayerScore.totalCoins = PlayerPrefs.GetInt("totalCoins") + coins;
			PlayerPrefs.SetInt("totalCoins", PlayerScore.totalCoins);
		}
		else if(Tex_Ball == null && ballIndex >= 1 && ballIndex <= ballPacks.Length)
		{
			Tex_Ball = Resources.Load("Choose_ball_screen/" + ballPacks[ballIndex - 1]) as Texture2D;
		}
		if(Style_Ok == null)
		{
			Style_Ok = new GUIStyle();
		}
		if(Style_Ok.normal.background == null)
		{
			Style_Ok.normal.background = Resources.Load("CubeSelect_Ingame/ok_BTN") as Texture2D;
			Style_Ok.active.background = Resources.Load("CubeSelect_Ingame/small_ok_BTN") as Texture2D;
		}
		starsWhite = new GameManager.StarAnimation();
		starButton = new GameManager.StarButtonAnimation();
	}

	private void OnGUI()
	{
		GameController.isChestPopupEnable = true;
		Menu_BG.setGUIScale();

		GUI.DrawTexture(new Rect(320 - Tex_Title.width / 2, 240, Tex_Title.width, Tex_Title.height), Tex_Title);
		starsWhite.UpdateStarsAnimation(115.2f, 316f);
		if(coins > 0)
		{
			Fonts.drawNumber(320, 460, 40, 40, coins, false, true, true);
		}
		else if(Tex_Ball != null)
		{
			GUI.DrawTexture(new Rect(320 - Tex_Ball.width / 2, 480 - Tex_Ball.height / 2, Tex_Ball.width, Tex_Ball.height), Tex_Ball);
		}
		starButton.UpdateStarButtonAnimation(64f, 587.3f);

		if(GUI.Button(new Rect(240, 692.7f, 223.0f, 88.0f), string.Empty, Style_Ok))
		{
			MySound.playSound(MySound.SOUND_CLIP.BUTTON, transform.audio);
			GameController.isChestPopupEnable = false;
			Destroy(transform.gameObject);
		}
	}
}
