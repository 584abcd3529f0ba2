// The scenes, built as Unity's scene files would hold them: only the objects the scripts look up
// by name or tag, with the project's components and the clips, colliders and bodies they use.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A new object in the scene, under the parent if one is given.</summary>
	public static GameObject Make(string name, Transform parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent;
		return go;
	}

	/// <summary>Scene 0: the kept "GameManager" object, the menu's camera and its coin total.</summary>
	public static void Menu()
	{
		GameObject manager = Make("GameManager");
		manager.AddComponent<AudioSource>();
		manager.AddComponent<MySound>();
		manager.AddComponent<GameManager>().MsgStyle = new GUISkin();
		manager.AddComponent<Loading_Script>().messageSkin = new GUISkin();
		manager.AddComponent<Achievement>();
		manager.AddComponent<timeCheck>();
		manager.AddComponent<ApplicationManager>();
		MainCamera();

		// The coin total: seven digit slots across the top, the ones digit on the right.
		GameObject coins = Make("TotalCoin", null, "MainMenuCoins");
		TotalCoin total = coins.AddComponent<TotalCoin>();
		total.numbers = new Texture2D[10];
		for (int i = 0; i < 10; i++)
			total.numbers[i] = new Texture2D { name = "Numbers/" + i };
		total.coinArr1 = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			total.coinArr1[i] = Make("digit" + i, coins.transform);
			total.coinArr1[i].AddComponent<GUITexture>().pixelInset = new Rect(395 - i * 30, 905, 30, 40);
		}
	}

	/// <summary>The scene's camera, tagged MainCamera, with the music's audio source.</summary>
	public static GameObject MainCamera()
	{
		GameObject camera = Make("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>().loop = true;
		return camera;
	}

	// Each scene is built in a file of its own.
	public static void LevelSelection() { LevelSelectionScene(); }
	public static void Level() { LevelScene(); }
	public static void Valut() { ValutScene(); }
	static partial void LevelSelectionScene();
	static partial void LevelScene();
	static partial void ValutScene();
}
