using UnityEngine;

/// <summary>
/// The popup for a finished collection, spawned on the win that brings a chapter's prop to ten:
/// shows that prop's badge with the star animations, once the cube's win animation has stopped,
/// and an OK that closes it. GameController.isChestPopupEnable stays up while it shows.
/// </summary>
public class ChestPopup_Collectables : MonoBehaviour
{
	/// <summary>Axe, Crystal, Skull, Pearl or Bell; set right after Instantiate.</summary>
	public string PropName = string.Empty;

	public Transform mainCube;
	public Texture2D Tex_Title;
	public Texture2D Tex_Prop;
	public GUIStyle Style_Ok;

	private GameManager.StarAnimation starsWhite;
	private GameManager.StarButtonAnimation starButton;

	private void OnEnable()
	{
		if(mainCube == null)
			mainCube = GameObject.FindGameObjectWithTag("Player").transform;
	}

	private void Start()
	{
		if(Tex_Title == null)
		{
			Tex_Title = Resources.Load("ChestPopup/Collectables/title") as Texture2D;
		}
		// The same badges the achievements page shows for a full collection.
		if(Tex_Prop == null)
		{
			switch(PropName)
			{
			case "Axe":		Tex_Prop = Resources.Load("Menu/Achievement/golden axe") as Texture2D;		break;
			case "Crystal":	Tex_Prop = Resources.Load("Menu/Achievement/mystic crystal") as Texture2D;	break;
			case "Skull":	Tex_Prop = Resources.Load("Menu/Achievement/golden skull") as Texture2D;	break;
			case "Pearl":	Tex_Prop = Resources.Load("Menu/Achievement/pearl necklace") as Texture2D;	break;
			case "Bell":	Tex_Prop = Resources.Load("Menu/Achievement/gong") as Texture2D;			break;
			}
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
		// Waits for the win animation, as the monster chest popup does.
		if(mainCube.animation.isPlaying)
			return;

		GameController.isChestPopupEnable = true;
		Menu_BG.setGUIScale();

		GUI.DrawTexture(new Rect(320 - Tex_Title.width / 2, 240, Tex_Title.width, Tex_Title.height), Tex_Title);
		starsWhite.UpdateStarsAnimation(115.2f, 316f);
		if(Tex_Prop != null)
		{
			GUI.DrawTexture(new Rect(320 - Tex_Prop.width / 2, 480 - Tex_Prop.height / 2, Tex_Prop.width, Tex_Prop.height), Tex_Prop);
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
