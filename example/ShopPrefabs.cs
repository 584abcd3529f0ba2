// The vault's prefabs: the upgrade pages, the spin machines and the daily fortune chest popups.
using UnityEngine;

public static partial class Prefabs
{
	static partial void RegisterShopPrefabs()
	{
		// Page "0" holds the three cannons and the gold power chest, page "1" the three fortune chests.
		Engine.RegisterPrefab("Prefabs/Upgrade_Object", () =>
		{
			GameObject root = Paged<Getballs_GUI>("Upgrade_Object", 2, 0f);
			GetBallScript shop = root.AddComponent<GetBallScript>();
			shop.OkStyle = new GUIStyle();
			shop.BackStyle = new GUIStyle();
			shop.style_buyBtn = new GUIStyle();
			return root;
		});
		Engine.RegisterPrefab("Prefabs/GachaPon_Menu", () => SpinMachine("GachaPon_Menu", false));
		Engine.RegisterPrefab("Prefabs/GachaPon_Pause", () => SpinMachine("GachaPon_Pause", false));
		// After a won level the machine opens with the "spin a win" popup.
		Engine.RegisterPrefab("Prefabs/GachaPon", () => SpinMachine("GachaPon", true));
		foreach (string chest in new[] { "GoldPower", "BronzeFortune", "SilverFortune", "GoldFortune" })
		{
			string name = "popup - " + chest;
			Engine.RegisterPrefab("ChestPopup/" + name, () =>
			{
				GameObject popup = Scenes.Make(name);
				popup.AddComponent<ChestPopup_Fortune>();
				return popup;
			});
		}
	}

	/// <summary>The machine's faces, each with its renderer, and Gacha_SpinMaster on a child of the root it destroys on leaving.</summary>
	static GameObject SpinMachine(string name, bool spinAWinPopup)
	{
		GameObject root = Scenes.Make(name);
		foreach (string face in new[] { "spin_left", "spin_right", "spin_mouth", "spin_right_Sprite" })
			Scenes.Make(face, root.transform).AddComponent<MeshRenderer>();
		Gacha_SpinMaster machine = Scenes.Make("Gacha_GUI", root.transform).AddComponent<Gacha_SpinMaster>();
		machine.SpinBtn = Style("spin_BTN");
		machine.NextLevel = Style("next_BTN");
		if (spinAWinPopup)
		{
			machine.Popup_SpinAWin = new Texture2D { name = "Popup_SpinAWin" };
			machine.TransParentBG = new Texture2D { name = "trans_bg" };
			machine.Popup_SpinAWin_OkBtnStyle = Style("ok_BTN");
		}
		return root;
	}

	/// <summary>A button style as the inspector sets it: its normal art.</summary>
	public static GUIStyle Style(string texture)
	{
		GUIStyle style = new GUIStyle();
		style.normal.background = new Texture2D { name = texture };
		return style;
	}
}
