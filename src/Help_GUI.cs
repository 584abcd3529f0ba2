/*
 * Shows one help page texture as a GUI element that follows its transform's x position. The page
 * number comes from the GameObject's name, which must parse as an integer. Start sets
 * screen-percentage values and turns page swiping on. Each OnGUI drops the texture once the page
 * is fully off screen and loads it again when it comes back.
 */
using UnityEngine;
using System.Security.Cryptography;
public class Help_GUI : MonoBehaviour
{
	public Texture2D tex_Menu_Black_Bg;
	public static float sw1p=0,sh1p;
	private Transform mytransform;
	private int pageNumber;
	/// <summary>
	/// Static, so every page shares the width set by whichever page ran Start last.
	/// </summary>
	private static float width;
	// Use this for initialization
	void Start ()
	{
		 sw1p = Screen.width/100f;
		 sh1p = Screen.height/100f;
		if(Screen.width >= 740)
		{
			GameObject.Find("Plane").transform.localScale = new Vector3(20f,10f,26.5f);
		}
		mytransform = transform;
		pageNumber = int.Parse(mytransform.name);
		tex_Menu_Black_Bg = (Texture2D)Resources.Load("Help_menu/cubeCompendium_page_"+pageNumber) ;
		width = tex_Menu_Black_Bg.width;
		PageSwiper.SwipeEnable = true;
		PageSwiper.allowInputSwipe = true;
		PageSwiper.currentSwipe = 0;
	}

	void OnGUI()
	{
		// While the chest popup is open, all GUI controls drawn from here on ignore input.
		GUI.enabled = !GameController.isChestPopupEnable;
		GUI.depth = 2;
		if((mytransform.position.x + width <= 0 || mytransform.position.x >= Screen.width) && tex_Menu_Black_Bg != null)
		{
			tex_Menu_Black_Bg = null;
		}
		else
		{
			if(tex_Menu_Black_Bg == null)
			{
				if(mytransform.position.x + width >= 0 )
				{
					if(mytransform.position.x <=  Screen.width)
					{
						tex_Menu_Black_Bg = (Texture2D)Resources.Load("Help_menu/cubeCompendium_page_"+pageNumber) ;
					}
				}
			}
		}
		Menu_BG.setGUIScale();
		if(tex_Menu_Black_Bg != null)
		{
			// Pages are drawn 168 units from the top, in the GUI scale set just above.
			GUI.BeginGroup (new Rect (mytransform.position.x, 168, tex_Menu_Black_Bg.width, tex_Menu_Black_Bg.height));
			GUI.DrawTexture (new Rect (0,0, tex_Menu_Black_Bg.width, tex_Menu_Black_Bg.height), tex_Menu_Black_Bg);
			GUI.EndGroup ();
		}
	}
}
