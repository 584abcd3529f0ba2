/*
 * Draws one page of an achievement screen with immediate-mode GUI, and the object's name picks the
 * page: page 0 shows five monster rows and page 1 shows five collectable rows. Start loads the box
 * textures and the five row icons once. OnGUI runs on every GUI event. It loads the large list
 * backdrop only while the object's x position overlaps the screen, drops the reference once it
 * leaves, and draws the rows inside a group that follows that x position. Progress is read
 * straight from PlayerPrefs on each event, so the bars always show the saved counts.
 */
using UnityEngine;

public class AchievementGUI : MonoBehaviour
{
	/// <summary>
	/// Backdrop texture. It is null while the page is off screen and is reloaded when the page
	/// returns.
	/// </summary>
	public Texture2D	AchievemenntList;
	public Texture2D Loading_Normal;
	public Texture2D Loading_Active;
	
	Texture2D       []Achievement_icon;
	float			numberXPos	 		= 0; 
	float			numberYPos 			= 0; 
	/// <summary>
	/// Width used by the on-screen test. It is 0 before the first load, then the loaded texture's
	/// width, and 457 after unloading, so an off-screen page is still treated as that wide.
	/// </summary>
	float 			Width 				= 0; 
	
	public float tempX;
	public float tempY;
	public float tempW;
	public float tempH;
	
	/// <summary>
	/// Page number parsed from the object's name. 0 selects the monster rows, 1 the collectable
	/// rows, and any other value draws no rows.
	/// </summary>
	int screenIndex = 0;
	
	void Start()
	{
		// Turns on page swiping and resets it to the first page whenever this component starts.
		PageSwiper.SwipeEnable = true;
		PageSwiper.allowInputSwipe = true;
		PageSwiper.currentSwipe = 0;
		
		// Wider screens enlarge the object named Plane, which must exist in the scene because Find
		// returns null otherwise.
		if(Screen.width >= 740)
			GameObject.Find("Plane").transform.localScale = new Vector3(22f, 10f, 26.5f);
		
		
		// Textures assigned in the Inspector take priority, and the Resources fallbacks load only
		// into empty slots.
		if(Loading_Normal == null)
		{
			Loading_Normal = (Texture2D) Resources.Load("Menu/box_2");
		}
		
		if(Loading_Active == null)
		{
			Loading_Active = (Texture2D) Resources.Load("Menu/box_1");
		}

		if(Achievement_icon == null)
		{
			Achievement_icon = new Texture2D[5];
			// The object's name must be a plain integer such as 0 or 1, because int.Parse throws a
			// FormatException otherwise. Icon slots 0 to 4 match the row order drawn for that
			// page.
			screenIndex = int.Parse(transform.name);
			switch(screenIndex)
			{
			case 0:
				Achievement_icon[0] = (Texture2D)Resources.Load("Menu/Achievement/apeskinner");
				Achievement_icon[1] = (Texture2D)Resources.Load("Menu/Achievement/snowhunter");
				Achievement_icon[2] = (Texture2D)Resources.Load("Menu/Achievement/scorpionking");
				Achievement_icon[3] = (Texture2D)Resources.Load("Menu/Achievement/octopus");
				Achievement_icon[4] = (Texture2D)Resources.Load("Menu/Achievement/dragonslayer");
				break;
				
				
				
			case 1:
				Achievement_icon[0] = (Texture2D)Resources.Load("Menu/Achievement/golden axe");
				Achievement_icon[1] = (Texture2D)Resources.Load("Menu/Achievement/mystic crystal");
				Achievement_icon[2] = (Texture2D)Resources.Load("Menu/Achievement/golden skull");
				Achievement_icon[3] = (Texture2D)Resources.Load("Menu/Achievement/pearl necklace");
				Achievement_icon[4] = (Texture2D)Resources.Load("Menu/Achievement/gong");
				break;
				
			}
		}
	}
	
	void OnGUI()
	{
		// Controls stop responding while a chest popup is open. GUI.enabled is set back to true at
		// the end so that later GUI code is not affected.
		GUI.enabled = !GameController.isChestPopupEnable;
		GUI.depth = 2;
		
		// Parsed again on every event, so renaming the object switches the page shown.
		screenIndex = int.Parse(transform.name);
		
		Menu_BG.setGUIScale();

		// Everything drawn below is offset 130 units down until the matching outer EndGroup.
		GUI.BeginGroup(new Rect( 0, 130f,640,960 ));
		
		numberXPos 	= 	transform.position.x;
		numberYPos 	= 	transform.position.y;
		
		if(AchievemenntList != null)
		{
			// The backdrop is released when its right edge is at or left of 0, or its left edge is
			// at or past the screen width. For example, x = -500 with Width 457 gives -43, so it
			// is released.
			if(numberXPos + Width <= 0 || numberXPos >= Screen.width)
			{
				Width = 457f;
				AchievemenntList = null;
			}
		}
		
		else if(AchievemenntList == null)
		{
			// Mirrors the test above, so a page at x = -43 reloads because -43 + 457 = 414 is at
			// least 0. The resource name is 1-based, so page 0 loads achivement_List_1.
			if(numberXPos + Width >= 0 && numberXPos <= Screen.width)
			{
				AchievemenntList = Resources.Load("Menu/Achievement/achivement_List_"+ (screenIndex+1)) as Texture2D;
				Width = AchievemenntList.width;
			}
		}
		
		if(AchievemenntList != null)
		{
			// Drawn at a fixed 457 by 714, whatever the texture's own size.
			GUI.DrawTexture( new Rect(numberXPos, numberYPos, 457f, 714f), AchievemenntList);
		}
		
		// This inner group moves with x, so the rows scroll together with the backdrop. The fixed
		// offsets shift the row coordinates relative to the backdrop.
		GUI.BeginGroup(new Rect( numberXPos-90.24f, -122.9f,640,960 ));
		switch(screenIndex)
		{
		case 0:
			drawMonsterList();
			break;
		case 1:
			drawCollectablesList();
			break;
		}
		GUI.EndGroup();


		GUI.EndGroup();

		GUI.enabled = true;
	}
	
	/// <summary>
	/// Draws five rows, one for each key from MonsterHit_1 to MonsterHit_5. Each row is a bar of
	/// ten boxes at x = 210 + i * 31.2 with its icon to the left. A box is filled when its index is
	/// below hits / 10 in integer division, so 37 hits fill boxes 0 to 2 and 100 or more hits fill
	/// all ten. The icon shows once the hit count reaches MonsterHealth.totalHits.
	/// </summary>
	void drawMonsterList()
	{
		for(int i = 0; i < 10 ; i++)
		{
			if(PlayerPrefs.GetInt("MonsterHit_1") >= MonsterHealth.totalHits)
			{
				GUI.DrawTexture(new Rect(111.9f, 137.9f, Achievement_icon[0].width, Achievement_icon[0].height), Achievement_icon[0]);
			}
			if(i < PlayerPrefs.GetInt("MonsterHit_1")/10)
			{
				GUI.DrawTexture(new Rect(210 + i * 31.2f, 216.3f, 31.2f, 34.02f), Loading_Active);
			}else
				GUI.DrawTexture(new Rect(210 + i * 31.2f, 216.3f, 31.2f, 34.02f), Loading_Normal);
		}
		
		for(int i = 0; i < 10 ; i++)
		{
			if(PlayerPrefs.GetInt("MonsterHit_2") >= MonsterHealth.totalHits)
			{
				GUI.DrawTexture(new Rect(111.9f, 285.1f, Achievement_icon[1].width, Achievement_icon[1].height), Achievement_icon[1]);
			}
			// Draws an empty box first and then overlays a filled one, which looks the same as the
			// if/else in the first row.
			GUI.DrawTexture(new Rect(210 + i * 31.2f, 358.6f, 31.2f, 34.02f), Loading_Normal);
			if(i < PlayerPrefs.GetInt("MonsterHit_2")/10)
			{
				GUI.DrawTexture(new Rect(210 + i * 31.2f, 358.6f, 31.2f, 34.02f), Loading_Active);
			}
		}
		
		for(int i = 0; i < 10 ; i++)
		{
			if(PlayerPrefs.GetInt("MonsterHit_3") >= MonsterHealth.totalHits)
			{
				GUI.DrawTexture(new Rect(111.9f, 426.6f, Achievement_icon[2].width, Achievement_icon[2].height), Achievement_icon[2]);
			}
			GUI.DrawTexture(new Rect(210 + i * 31.2f, 503.2f, 31.2f, 34.02f), Loading_Normal);
			if(i < PlayerPrefs.GetInt("MonsterHit_3")/10)
			{
				GUI.DrawTexture(new Rect(210 + i * 31.2f, 503.2f, 31.2f, 34.02f), Loading_Active);
			}
		}
		
		for(int i = 0; i < 10 ; i++)
		{
			if(PlayerPrefs.GetInt("MonsterHit_4") >= MonsterHealth.totalHits)
			{
				GUI.DrawTexture(new Rect(111.9f, 566.2f, Achievement_icon[3].width, Achievement_icon[3].height), Achievement_icon[3]);
			}
			GUI.DrawTexture(new Rect(210 + i * 31.2f, 643.5f, 31.2f, 34.02f), Loading_Normal);
			if(i < PlayerPrefs.GetInt("MonsterHit_4")/10)
			{
				GUI.DrawTexture(new Rect(210 + i * 31.2f, 643.5f, 31.2f, 34.02f), Loading_Active);
			}
		}
		
		
		for(int i = 0; i < 10 ; i++)
		{
			if(PlayerPrefs.GetInt("MonsterHit_5") >= MonsterHealth.totalHits)
			{
				GUI.DrawTexture(new Rect(111.9f, 709.9f, Achievement_icon[4].width, Achievement_icon[4].height), Achievement_icon[4]);
			}
			GUI.DrawTexture(new Rect(210 + i * 31.2f, 788.1f, 31.2f, 34.02f), Loading_Normal);
			if(i < PlayerPrefs.GetInt("MonsterHit_5")/10)
			{
				GUI.DrawTexture(new Rect(210 + i * 31.2f, 788.1f, 31.2f, 34.02f), Loading_Active);
			}
		}
	}
	
	/// <summary>
	/// Uses the same layout as the monster rows, but each box stands for one item. A count of 4
	/// fills boxes 0 to 3, and a count of 10 or more fills the bar and shows the row's icon. A
	/// missing PlayerPrefs key reads as 0, which gives an empty bar.
	/// </summary>
	void drawCollectablesList()
	{
		for(int i = 0; i < 10; i++)
		{
			if(PlayerPrefs.GetInt("no_Axe_Collected") >= 10)
			{
				GUI.DrawTexture(new Rect(111.14f, 142.35f, Achievement_icon[0].width, Achievement_icon[0].height), Achievement_icon[0]);
			}
			if(i < PlayerPrefs.GetInt("no_Axe_Collected"))
			{
				GUI.DrawTexture(new Rect(210 + i * 31.2f, 215f,  31.2f, 34.02f), Loading_Active);
			}else
				GUI.DrawTexture(new Rect(210 + i * 31.2f, 215f,  31.2f, 34.02f), Loading_Normal);
		}
		
		for(int i = 0; i < 10; i++)
		{
			if(PlayerPrefs.GetInt("no_Crystal_Collected") >= 10)
			{
				GUI.DrawTexture(new Rect(110.08f, 286.15f, Achievement_icon[1].width, Achievement_icon[1].height), Achievement_icon[1]);
			}
			GUI.DrawTexture(new Rect(210 + i * 31.2f, 357.3f,  31.2f, 34.02f), Loading_Normal);
			if(i < PlayerPrefs.GetInt("no_Crystal_Collected"))
			{
				GUI.DrawTexture(new Rect(210 + i * 31.2f, 357.3f,  31.2f, 34.02f), Loading_Active);
			}
		}
		
		for(int i = 0; i < 10; i++)
		{
			if(PlayerPrefs.GetInt("no_Skull_Collected") >= 10)
			{
				GUI.DrawTexture(new Rect(110.08f, 424.12f, Achievement_icon[2].width, Achievement_icon[2].height), Achievement_icon[2]);
			}
			GUI.DrawTexture(new Rect(210 + i * 31.2f, 500.48f,  31.2f, 34.02f), Loading_Normal);
			if(i < PlayerPrefs.GetInt("no_Skull_Collected"))
			{
				GUI.DrawTexture(new Rect(210 + i * 31.2f, 500.48f,  31.2f, 34.02f), Loading_Active);
			}
		}
		
		for(int i = 0; i < 10; i++)
		{
			if(PlayerPrefs.GetInt("no_Pearl_Collected") >= 10)
			{
				GUI.DrawTexture(new Rect(110.08f, 568.79f, Achievement_icon[3].width, Achievement_icon[3].height), Achievement_icon[3]);
			}
			GUI.DrawTexture(new Rect(210 + i * 31.2f, 643.62f,  31.2f, 34.02f), Loading_Normal);
			if(i < PlayerPrefs.GetInt("no_Pearl_Collected"))
			{
				GUI.DrawTexture(new Rect(210 + i * 31.2f, 643.62f,  31.2f, 34.02f), Loading_Active);
			}
		}
		
		for(int i = 0; i < 10; i++)
		{
			if(PlayerPrefs.GetInt("no_Bell_Collected") >= 10)
			{
				GUI.DrawTexture(new Rect(110.08f, 713.62f, Achievement_icon[4].width, Achievement_icon[4].height), Achievement_icon[4]);
			}
			GUI.DrawTexture(new Rect(210 + i * 31.2f, 788.82f,  31.2f, 34.02f), Loading_Normal);
			if(i < PlayerPrefs.GetInt("no_Bell_Collected"))
			{
				GUI.DrawTexture(new Rect(210 + i * 31.2f, 788.82f,  31.2f, 34.02f), Loading_Active);
			}
		}
	}
}
