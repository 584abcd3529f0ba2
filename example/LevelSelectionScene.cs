// The "LevelSelection" scene: the kingdom list, the level grid and the background behind them.
// The kept GameManager (with its Loading_Script) comes over from the Menu scene.
using UnityEngine;

public static partial class Scenes
{
	static partial void LevelSelectionScene()
	{
		MainCamera();

		// LevelScript and Menu_BG set the kingdom's background on its renderer.
		Make("backgroundBg").AddComponent<MeshRenderer>();

		// Levels_GUI reads LevelScript from its parent; the styles are set in the inspector.
		GameObject levels = Make("Levels_Object");
		LevelScript levelScript = levels.AddComponent<LevelScript>();
		levelScript.levelsStyle = new GUIStyle();
		levelScript.levelShawdowFont = new GUIStyle();
		levelScript.levelNoShawdowFont = new GUIStyle();
		levelScript.starStyle = new GUIStyle();
		Make("Levels_GUI", levels.transform).AddComponent<Levels_GUI>();

		// Menu_BG plays its click on its parent's audio and hides the children of "Level_Menu".
		GameObject levelMenu = Make("Level_Menu");
		levelMenu.AddComponent<AudioSource>();
		Make("Kingdoms", levelMenu.transform).AddComponent<Menu_BG>().Tex_KingdomLock = new Texture2D { name = "KingdomLock" };
	}
}
