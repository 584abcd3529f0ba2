// The "Valut" scene: the prototype spinner, Gacha_Script, with the cube it turns and the objects it finds.
using UnityEngine;

public static partial class Scenes
{
	static partial void ValutScene()
	{
		MainCamera();
		Make("BG_Winner_Gacha").AddComponent<MeshRenderer>();
		Make("Gatcha_Output").AddComponent<TextMesh>();
		GameObject gacha = Make("Gacha");
		Gacha_Script spinner = gacha.AddComponent<Gacha_Script>();
		spinner.Gat_Cube = Make("Gat_Cube", gacha.transform);
		spinner.TextStyle = new GUIStyle();
		spinner.SpinBtn = Prefabs.Style("spin_BTN");
		spinner.OkBtnStyle = Prefabs.Style("ok_BTN");
	}
}
