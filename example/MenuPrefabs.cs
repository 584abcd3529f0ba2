// The menus' paged prefabs, which GameManager spawns through Loading_Script.LoadObject: the
// PageSwiper on the root and the pages as children "0".."n-1", a screen width apart.
using UnityEngine;

public static partial class Prefabs
{
	/// <summary>How many help pages ("Help_menu/cubeCompendium_page_N") the compendium has.</summary>
	const int HelpPages = 6;

	static partial void RegisterMenuPrefabs()
	{
		Engine.RegisterPrefab("Prefabs/Help_Object", () => Paged<Help_GUI>("Help_Object", HelpPages, 0f));
		// The list art is 457 wide and centred; AchievementGUI lays its rows out from x 90.24.
		Engine.RegisterPrefab("Prefabs/Achievement_Object", () => Paged<AchievementGUI>("Achievement_Object", 2, 90.24f));
	}

	/// <summary>A swiper root with its pages "0".."count-1", page 0 at x and each next one 640 to the right.</summary>
	static GameObject Paged<T>(string name, int count, float x) where T : MonoBehaviour
	{
		GameObject root = Scenes.Make(name);
		root.AddComponent<PageSwiper>();
		for (int i = 0; i < count; i++)
		{
			GameObject page = Scenes.Make(i.ToString(), root.transform);
			page.transform.position = new Vector3(x + i * 640f, 0f, 0f);
			page.AddComponent<T>();
		}
		return root;
	}
}
