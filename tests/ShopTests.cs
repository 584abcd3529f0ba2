/*
 * Drives the vault's shops from the main menu by tapping fixed screen points, then checks the
 * saved wallet and unlock prefs, the artwork in the draw list, the current screen and the log.
 * Tests seed PlayerPrefs with SavePrefs before StartGame. Some tests set a static such as
 * GoogleIAB.supported, or a pref part way through, to reach a branch.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The vault's shops from the main menu: upgrade, get coins, free coins, spin master, the daily chests and the prototype spinner.</summary>
public class ShopTests : GameTest
{
	/// <summary>
	/// Screen points for the vault button on the main menu and the four shop buttons inside it;
	/// Vault has to come before the others.
	/// </summary>
	const string Vault = "tap 300 710", Upgrade = "tap 150 300", GetCoins = "tap 460 300", FreeCoins = "tap 170 600", SpinMaster = "tap 460 600";

	/// <summary>
	/// A short form for reading an int pref, also passed to Sum.
	/// </summary>
	static int Pref(string key) { return PlayerPrefs.GetInt(key); }

	[Fact]
	public void UpgradeBuysEquipsAndRefusesWhatCannotBePaid()
	{
		SavePrefs(("totalCoins", 7000), ("totalGems", 34), ("UnlockCubeId3", 1));
		StartGame();
		// The purchase at 480 615 is refused, and the coins, gems and current cube stay as saved.
		Run(Vault, Upgrade, "wait 4", "tap 480 615");
		Assert.True(Drawn("NewGraphics/InSufficientFunds_0914_AE_v03_01"));
		Assert.Equal((7000, 34, 1), (Pref("totalCoins"), Pref("totalGems"), Pref("CurrentCubeID")));

		Run("tap 220 535", "tap 480 275");
		Assert.True(Drawn("CubeSelect_Ingame/kaching_bord"));
		// Buying cube 2 takes 6000 coins and 5 gems, equips and unlocks it, and raises the fire
		// force from the first-start 53000 to 60000.
		Assert.Equal((1000, 29, 2, 1), (Pref("totalCoins"), Pref("totalGems"), Pref("CurrentCubeID"), Pref("UnlockCubeId2")));
		Assert.Equal(60000f, PlayerPrefs.GetFloat("stat_fireBallForce"));
		Assert.Equal("prince_2/prince_normal", PlayerPrefs.GetString("texture"));

		Run("tap 320 545", "tap 480 445");
		Assert.True(Drawn("Menu/Upgrades/text_1"));
		// Cube 3 was seeded as unlocked, so choosing it only equips it and sets the force to
		// 69000.
		Assert.Equal((3, 69000f), (Pref("CurrentCubeID"), PlayerPrefs.GetFloat("stat_fireBallForce")));

		// Gems short after coins were: the gems artwork.
		Run("tap 320 580", "tap 480 785");
		Assert.True(Drawn("Texture/InSufficientgems_"));
		PlayerPrefs.SetInt("totalGems", 35);
		// With 35 gems the chest is bought, leaving 5 and setting Bonus_1; the chest's timer then
		// reads just under 24 hours.
		Run("tap 220 535", "tap 480 785", "tap 320 545");
		Assert.Equal((5, 1), (Pref("totalGems"), Pref("Bonus_1")));
		// The chest's timer, bought just now.
		Assert.Matches("^23:59:5[0-9]$", string.Concat(Engine.DrawList.Where(d => d.rect.height == 20 || d.content == "Numbers/colon").OrderBy(d => d.rect.x).Select(d => d.content == "Numbers/colon" ? ":" : d.content.Substring(8))));
		// After these purchases the game stays on the my-cubes screen.
		Assert.Equal(GameManager.GAME_SCREEN.VAULT_MY_CUBES, GameManager.currentScreen);
	}

	[Fact]
	public void GetCoinsFailsUnpaidAndGrantsACompletedPurchase()
	{
		StartGame();
		// Opening get coins queries GoogleIAB's inventory for kc_product1.
		Assert.Contains("GoogleIAB: inventory of kc_product1", Run(Vault, GetCoins));
		Assert.True(Drawn("Menu/getcoins/kingsloot"));

		// A purchase that is never completed shows the failure popup, and the coins stay at the
		// first-start 1000.
		Run("tap 520 215");
		Assert.True(Drawn("Texture/purchaseFailedTexture"));
		Run("tap 520 790");
		Assert.False(Drawn("Texture/purchaseFailedTexture"));
		Assert.Equal(1000, Pref("totalCoins"));

		// Completing the purchase grants 5000 coins (1000 becomes 6000) and consumes the product.
		GoogleIAB.completePurchase("kc_product1");
		Run("wait 0.1");
		Assert.Equal(6000, Pref("totalCoins"));
		Assert.Contains("GoogleIAB: consumed kc_product1", Log);
		Assert.True(Drawn("CubeSelect_Ingame/kaching_bord"));
	}

	[Fact]
	public void GetCoinsWithoutBillingSaysProductsAreNotAvailable()
	{
		// This is set before the start, so the game sees billing as unsupported from the
		// beginning.
		GoogleIAB.supported = false;
		StartGame();
		Run(Vault, GetCoins);
		Assert.True(Drawn("Texture/RuntimePopups/oops_Product_Not"));
		Run("tap 320 590");
		Assert.Equal(GameManager.GAME_SCREEN.VAULT, GameManager.currentScreen);
		Assert.True(Drawn("Texture/valutUPDATE/get_coins"));
	}

	[Fact]
	public void FreeCoinsWithoutVideoShowsTheNoVideoPopup()
	{
		StartGame();
		// With no video ad available, free coins shows the no-video popup and closing it returns
		// to the vault.
		Run(Vault, FreeCoins);
		Assert.True(Drawn("Texture/RuntimePopups/ups no video add"));
		Run("tap 320 580");
		Assert.False(Drawn("Texture/RuntimePopups/ups no video add"));
		Assert.Equal(GameManager.GAME_SCREEN.VAULT, GameManager.currentScreen);
	}

	[Fact]
	public void SpinMasterSpinsForCoinsAndPaysItsReward()
	{
		StartGame();
		Run(Vault, SpinMaster, "wait 4", "tap 320 700");
		// The spin is charged at once: 1000 becomes 950.
		Assert.Equal(950, Pref("totalCoins"));
		// The back key while the machine spins is dropped, so the result stays up.
		Run("back", "wait 5");
		Gacha_SpinMaster machine = (Gacha_SpinMaster)UnityEngine.Object.FindObjectOfType(typeof(Gacha_SpinMaster));
		string output = machine.gacha_output;
		// A coin prize reads like "100coins"; any other output adds no coins.
		int coins = output.EndsWith("coins") ? int.Parse(output.Replace("coins", "")) : 0;
		int shots = new[] { "DoubleHeatSeekShots", "ExplosiveShots", "RapidFireShots", "HeatSeekingShots", "NuclearShots" }.Sum(Pref);
		Assert.Equal(950 + coins, Pref("totalCoins"));
		// A prize that is neither a loss nor coins is three power shots.
		Assert.Equal(output == "Lose" || coins > 0 ? 0 : 3, shots);
		Assert.True(Drawn(output == "Lose" ? "Gacha_Lose" : "Gacha_Win"));

		// Two taps dismiss the result and close the machine, which removes its menu clone.
		Run("tap 320 580", "tap 320 810");
		Assert.Equal(GameManager.GAME_SCREEN.VAULT, GameManager.currentScreen);
		Assert.Null(GameObject.Find("GachaPon_Menu(Clone)"));
	}

	[Fact]
	public void SpinMasterWithTooFewCoinsOffersTheVault()
	{
		SavePrefs(("totalCoins", 20));
		StartGame();
		Run(Vault, SpinMaster, "wait 4", "tap 320 700");
		Assert.True(Drawn("NewGraphics/InSufficientFunds_0914_AE_v03_01"));
		// The offer on the insufficient-funds popup leads to the vault without charging.
		Run("tap 420 530");
		Assert.Equal(GameManager.GAME_SCREEN.VAULT, GameManager.currentScreen);
		Assert.Null(GameObject.Find("GachaPon_Menu(Clone)"));
		Assert.Equal(20, Pref("totalCoins"));
	}

	[Fact]
	public void DailyChestsGrantOncePerDayPassed()
	{
		// The gold chest's time is set two days back.
		SavePrefs(("Bonus_1", 1), ("Bonus_Time_1", DateTime.Now.AddDays(-2).ToString()));
		StartGame();
		// Adds up every power-shot pref a chest can grant.
		int Shots() { return new[] { "ExplosiveShots", "HeatSeekingShots", "RapidFireShots2", "StarPower2Shots", "RapidFireShots", "DoubleHeatSeekShots", "NuclearShots" }.Sum(Pref); }
		Assert.True(Drawn("ChestPopup/GoldPower_title"));
		Assert.Contains(Engine.DrawList, d => d.content.StartsWith("Choose_ball_screen/"));
		Assert.Equal(3, Shots());
		Run("tap 350 735");
		Assert.True(Drawn("ChestPopup/GoldPower_title"));
		// Two days passed gives two grants of three shots, each taken with its own tap.
		Assert.Equal(6, Shots());
		Run("tap 350 735", "wait 1");
		Assert.False(Drawn("ChestPopup/GoldPower_title"));
		// The second tap closes the popup; no third grant follows.
		Assert.Equal(6, Shots());
		Assert.Equal(GameManager.GAME_SCREEN.MAIN_MENU, GameManager.currentScreen);

		// A fortune chest a day old pays its coins once, shown in place of a ball pack.
		foreach (var (bonus, chest, coins) in new[] { (2, "BronzeFortune", 200), (3, "SilverFortune", 300), (4, "GoldFortune", 500) })
		{
			int before = Pref("totalCoins");
			PlayerPrefs.SetInt("Bonus_" + bonus, 1);
			// A day and a minute back makes one day passed, so one payment.
			PlayerPrefs.SetString("Bonus_Time_" + bonus, DateTime.Now.AddDays(-1).AddMinutes(-1).ToString());
			Run("wait 0.5");
			Assert.True(Drawn("ChestPopup/" + chest + "_title"));
			// The coin digits are drawn at y 460; Substring(8) drops the "Numbers/" prefix.
			Assert.Equal(coins.ToString(), string.Concat(Engine.DrawList.Where(d => d.rect.y == 460).Select(d => d.content.Substring(8))));
			Assert.DoesNotContain(Engine.DrawList, d => d.content.StartsWith("Choose_ball_screen/"));
			Run("tap 350 735", "wait 1");
			Assert.False(Drawn("ChestPopup/" + chest + "_title"));
			Assert.Equal(before + coins, Pref("totalCoins"));
		}
	}

	[Fact]
	public void OfferTurnsOnWhenItsPeriodRunsOut()
	{
		// The offer started 10 days ago and runs for 5, so it has run out.
		SavePrefs(("OfferTime", DateTime.Now.AddDays(-10).ToString()), ("OfferDays", 5), ("OfferFlag", 0));
		StartGame();
		Assert.True(GameManager.isOfferValid);
		Assert.Equal(1, Pref("OfferFlag"));
		// On turning on, the offer stores a new period of 4 to 14 days.
		Assert.InRange(Pref("OfferDays"), 4, 14);
		Run(Vault, GetCoins);
		Assert.True(Drawn("Menu/getcoins/kingsfortune_1"));
	}

	[Fact]
	public void PrototypeSpinnerTurnsThenShowsItsPrize()
	{
		StartGame();
		// The Valut scene is loaded directly; the tap starts a spin that charges at once, 1000
		// becoming 901.
		Run("load Valut", "tap 300 650");
		Assert.True(Drawn("Total Coins : 901"));
		Run("wait 4.5");
		string prize = GameObject.Find("Gatcha_Output").GetComponent<TextMesh>().text;
		Assert.Matches("^(Sphere [1-7]|Coins (50|100|500))$", prize);
		// Only a coin prize adds to the total; a sphere leaves it at 901.
		Assert.True(Drawn("Total Coins : " + (901 + (prize.StartsWith("Coins") ? int.Parse(prize.Substring(6)) : 0))));

		// This tap resets the total to 1000 and clears the prize text.
		Run("tap 300 700");
		Assert.True(Drawn("Total Coins : 1000"));
		Assert.Equal("", GameObject.Find("Gatcha_Output").GetComponent<TextMesh>().text);
	}
}
