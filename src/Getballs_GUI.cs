/*
 * Draws one swipeable page of the upgrade shop with Unity's immediate-mode GUI, taking the page
 * number from the object's name, and handles buying and equipping three cubes and buying timed
 * bonus chests. OnGUI lays out the rows, loading the page texture only while the page is on
 * screen, and routes button presses to GetUpgradeFun (buy) or SelectCube (equip). Those methods
 * set Insufficient, purchaseSuccessfull or isSelectPopup, and OnGUI then draws the matching popup;
 * page swiping through PageSwiper stays off until that popup's button closes it. Purchases and
 * equipped stats persist in PlayerPrefs, and some popup textures and styles are shared with the
 * parent GetBallScript.
 */
using UnityEngine;
using System;

public class Getballs_GUI : MonoBehaviour
{
	/// <summary>
	/// Percent steps of the 640 by 960 layout the popups draw on (640/100 and 960/100), so popup
	/// items are placed by percentage; e.g. sw1p*10 is 64 and sh1p*20 is 192.
	/// </summary>
	private float sw1p = 6.4f;
	private float sh1p = 9.6f;
	private float numberXPos,numberYPos;
	private Rect buttonRect;
	private Rect starRect;
	private int pageIndex;
	public Texture2D[] getBallTexture;
	public bool guienabled=true;
	
	public static bool planeScale;
	/// <summary>
	/// Width of the page texture last loaded, kept after the texture is released so the on-screen
	/// test still knows how far the page extends; it is 0 until the first load.
	/// </summary>
	public int Width;

	public float tempX,tempY,tempW,tempH;
	public Texture2D colonTex;
	public int objectName;
	public int purchase;

	public bool ballPurchase_getball;
	/// <summary>
	/// Plays a star sprite sheet once inside a clipped group: 12 frames in a 4 by 3 grid, advancing
	/// one frame per 0.01 of scaled time and then holding the last frame. A new instance starts at
	/// frame 0, which is why the select popup creates it on opening and nulls it on closing.
	/// </summary>
	public class StarButtonAnimation{
		public Texture2D Tex_Stars_BTN;
		float starBtnWaittime;
		public int starBtnIndex;
		public float scaleValue=1;
		public void UpdateStarButtonAnimation(float xpos,float ypos){
			// Forced to 0.7 on every call, so the initial value of 1 is never used for drawing.
			scaleValue=0.7f;
			// Time is measured as Time.time divided by GameManager.TimeScale; the wait mark starts
			// at 0, so on the first call the frame advances as soon as that scaled time reaches
			// 0.01.
			if(starBtnIndex<11 && Time.time/GameManager.TimeScale-starBtnWaittime>=0.01f){
				starBtnIndex++;
				starBtnWaittime=Time.time/GameManager.TimeScale;
				
			}
			
			
			if(Tex_Stars_BTN==null){
				Tex_Stars_BTN=Resources.Load("ChestPopup/Common/star anim_Spritesheet4x3") as Texture2D;
			}
			
			GUI.BeginGroup(new Rect(xpos,ypos,512*scaleValue,215.7f*scaleValue));
			// The whole sheet is drawn and shifted so the wanted cell sits at the group origin, at
			// column index%4 and row index/4; e.g. frame 5 is column 1, row 1, giving offsets
			// -358.4 and about -151 at scale 0.7, and the group clips everything else.
			GUI.DrawTexture(new Rect(starBtnIndex%4*-(512*scaleValue),(starBtnIndex/4)*-(215.7f*scaleValue),2048*scaleValue,647*scaleValue),Tex_Stars_BTN);
			GUI.EndGroup();
		}

	}
	public static bool count_cnt = false;
	public static bool guiEnabledBall = false;
	private GetBallScript getBallScript;
	public int insufficientId = 0;
	private GUIStyle selectStyle;
	private Texture2D purchasedTex;

	public bool isSelectPopup = false;

	private GUIStyle OkStyle;
	public Texture2D popUpBG;
	public Texture2D popUpText;

	public Texture2D CubeTex = null;
	public static bool GuiEnabled = false;
	
	StarButtonAnimation starButton;
	
	int selectedIndex;

	private bool purchaseSuccessfull;
	public bool Insufficient;
	
	/// <summary>
	/// Fetches GetBallScript from the parent, which supplies shared button styles and popup
	/// textures, and resets PageSwiper to swipe 0 with swiping allowed.
	/// </summary>
	void Start(){
		getBallScript=transform.parent.GetComponent<GetBallScript>();
		getBallTexture=new Texture2D[1];
		PageSwiper.SwipeEnable=true;
		PageSwiper.allowInputSwipe=true;
		PageSwiper.currentSwipe=0;
	}

	void OnGUI ()
	{
		GUI.enabled = !GameController.isChestPopupEnable;

		// Row buttons are disabled while any of the three popups is open, so only the popup's own
		// buttons respond; GUI.enabled is set back to true after the group.
		GUI.enabled = !(Insufficient || purchaseSuccessfull || isSelectPopup);

		Menu_BG.setGUIScale ();
		GUI.depth=2;
		// Each page object must be named with an integer, since int.Parse throws otherwise; the
		// number picks the page texture and the slot range.
		pageIndex=int.Parse(transform.name);
		if(pageIndex == 0){
			GUI.DrawTexture(new Rect((320-getBallScript.getcoinbg.width/2),24.5f,getBallScript.getcoinbg.width,getBallScript.getcoinbg.height),getBallScript.getcoinbg);
		}
		// The page is drawn inside a group starting 160 down, and the transform's position is used
		// directly as the page's GUI offset, so moving the object slides the page.
		GUI.BeginGroup(new Rect (0, 160, 640, 960));
		
		numberXPos = transform.position.x;
		numberYPos=transform.position.y;
		

		buttonRect.x=numberXPos;
		buttonRect.y=numberYPos;
		
		// The page texture is loaded only while the page overlaps the screen horizontally and
		// released once it is fully off either side; e.g. with Width 640 at x = -700, -60 <= 0, so
		// the texture is dropped.
		if(getBallTexture[0]!=null)
		{
			if(numberXPos+Width <=0 || numberXPos>=Screen.width)
			{
				Width=getBallTexture[0].width;
				getBallTexture[0]=null;
			}
		}
		else if(getBallTexture[0] == null && numberXPos+Width>=0 && numberXPos<=Screen.width)
		{
			// Page textures are numbered from 1, so page 0 loads upgradeinsidepages_1.
			getBallTexture[0]=Resources.Load("Menu/Upgrades/upgradeinsidepages_"+(pageIndex+1))as Texture2D;
			Width=getBallTexture[0].width;
		}
		
		if(getBallTexture[0]!=null)
		{
			GUI.DrawTexture(new Rect(buttonRect.x,buttonRect.y,getBallTexture[0].width,getBallTexture[0].height),getBallTexture[0]);
			
			// Chest flags follow the slot order: page 0's single chest row (slot 3) uses Bonus_1,
			// and page 1's slots 4 to 6 use Bonus_2 to Bonus_4, matching the keys GetUpgradeFun
			// sets for those slots.
			int bonusIndex = (pageIndex ==0)? 1:2;
			for(int i=0;i<((pageIndex== 0)? 4:3);i++){
				// Slot numbers run pageIndex*4 + i. Slots 0 to 2 are the three cubes and slots 3
				// and up are bonus chests; page 0 shows four rows (slots 0-3) and later pages
				// three rows, e.g. page 1 shows slots 4-6.
				if(pageIndex*4 + i > 2){
					// While Bonus_n is 1 the row shows a countdown instead of a buy button.
					if(PlayerPrefs.GetInt("Bonus_"+bonusIndex)==1 ){
						displayRemainingTime(buttonRect.x+430,buttonRect.y +87 + i*170,"Bonus_Time_"+bonusIndex);
					}else if( GUI.Button(new Rect(buttonRect.x+430,buttonRect.y +87 + i*170,108,58),"",getBallScript.style_buyBtn)){
						MySound.playSound(MySound.SOUND_CLIP.MENUBUTTON,transform.audio);
						GetUpgradeFun(pageIndex*4 + i);
					}
					bonusIndex++;
				}else if(PlayerPrefs.GetInt("UnlockCubeId"+(pageIndex*4 + i+2))==0){

					// Cube slots 0 to 2 read UnlockCubeId2 to UnlockCubeId4 (slot + 2), the same
					// numbering as CurrentCubeID; 0 or unset means not bought, so the buy button
					// shows.
					if(GUI.Button(new Rect(buttonRect.x+430,buttonRect.y +87 + i*170,108,58),"",getBallScript.style_buyBtn)){
						MySound.playSound(MySound.SOUND_CLIP.MENUBUTTON,transform.audio);
						GetUpgradeFun(pageIndex*4 + i);
					}
				}else{
					if (purchasedTex == null)
					{
						purchasedTex=Resources.Load("Texture/purchased")as Texture2D;
					}

					if (selectStyle == null)
					{
						selectStyle = new GUIStyle ();
						selectStyle.normal.background = Resources.Load ("Texture/equip_1") as Texture2D;
						selectStyle.active.background = Resources.Load ("Texture/equip_2") as Texture2D;
					}
					// A bought cube gets a purchased overlay at the row's top left and an equip
					// button in place of the buy button.
					GUI.DrawTexture(new Rect(buttonRect.x+5.98f,buttonRect.y +7.43f + i*170,purchasedTex.width,purchasedTex.height),purchasedTex);

					if(GUI.Button(new Rect(buttonRect.x+430,buttonRect.y +87 + i*170,108,58),"",selectStyle)){
						MySound.playSound(MySound.SOUND_CLIP.MENUBUTTON,transform.audio);
						// Equipping writes the cube's stats at once, and the select popup is drawn
						// later in this same OnGUI pass because isSelectPopup is checked after the
						// group.
						SelectCube(pageIndex*4 + i);
						isSelectPopup = true;
					}
				}
			}

		}
		GUI.EndGroup();

		GUI.enabled=true;

		// At most one popup is drawn per frame, in this order of priority, after GUI is re-enabled
		// so the popup's buttons respond.
		if(isSelectPopup == true){
			showSelectCubepopup();
		}
		else if(Insufficient){
			insufficientPopup();
		}else if(purchaseSuccessfull){
			purchasePopup();
		}

	}


	/// <summary>
	/// Draws a chest's remaining time as three two-digit groups split by two colon textures, to the
	/// left of the row's button position. Each group is element 0, 1 or 2 of
	/// timeCheck.getRemainingTimeForBonus(Id, 24) read as text, and its first two characters are
	/// drawn as single digits, so each element must print with at least two characters or Substring
	/// throws.
	/// </summary>
	void displayRemainingTime(float xPos,float YPos,string Id){
		if (colonTex == null)
		{
			colonTex=Resources.Load("Numbers/colon")as Texture2D;
		}
		// The result is fetched again for each digit. With xPos 430 the three groups start at
		// about 384.3, 440.3 and 495.2, each second digit 20 further right.
		Fonts.drawNumber(xPos -24.81f -20.9f,YPos + 20.9f,20,20,int.Parse(timeCheck.getRemainingTimeForBonus(Id,24)[0].ToString().Substring(0,1)),true,false,false,false);
		Fonts.drawNumber(xPos -24.81f +20 -20.9f,YPos + 20.9f,20,20,int.Parse(timeCheck.getRemainingTimeForBonus(Id,24)[0].ToString().Substring(1,1)),true,false,false,false);
		GUI.DrawTexture(new Rect(xPos -24.81f +40+5-9.9f - 11.19f,YPos + 20.9f - 2,9.9f,21.3f),colonTex);
		Fonts.drawNumber(xPos -24.81f +40+5 -9.9f,YPos + 20.9f,20,20,int.Parse(timeCheck.getRemainingTimeForBonus(Id,24)[1].ToString().Substring(0,1)),true,false,false,false);
		Fonts.drawNumber(xPos -24.81f +40+5 +20 -9.9f,YPos + 20.9f,20,20,int.Parse(timeCheck.getRemainingTimeForBonus(Id,24)[1].ToString().Substring(1,1)),true,false,false,false);
		GUI.DrawTexture(new Rect(xPos -24.81f +40+40+10 - 11.19f,YPos + 20.9f - 2,9.9f,21.3f),colonTex);
		Fonts.drawNumber(xPos -24.81f +40+40+10,YPos + 20.9f,20,20,int.Parse(timeCheck.getRemainingTimeForBonus(Id,24)[2].ToString().Substring(0,1)),true,false,false,false);
		Fonts.drawNumber(xPos -24.81f +40+40+10+20,YPos + 20.9f,20,20,int.Parse(timeCheck.getRemainingTimeForBonus(Id,24)[2].ToString().Substring(1,1)),true,false,false,false);
		
	}

	/// <summary>
	/// Confirmation shown after equipping a cube: it draws a background, a text image chosen by
	/// selectedIndex, the equipped cube's icon and the star animation, and raises
	/// GameController.isChestPopupEnable while open. Textures load once per opening and are
	/// released on OK, so the next opening loads the text and icon for the newly selected cube.
	/// </summary>
	public void showSelectCubepopup()
	{
		Menu_BG.setGUIScale ();
		GameController.isChestPopupEnable = true;
		GUI.enabled = isSelectPopup;

		if (OkStyle == null)
		{
			OkStyle = new GUIStyle();
			OkStyle.normal.background = (Texture2D)Resources.Load("CubeSelect_Ingame/ok_BTN");
			OkStyle.active.background = (Texture2D)Resources.Load("CubeSelect_Ingame/small_ok_BTN");
		}
		
		if(popUpBG == null)
		{
			popUpBG = Resources.Load ("Menu/Upgrades/text bg_small") as Texture2D;
		}

		if(popUpText == null)
		{
			popUpText = Resources.Load ("Menu/Upgrades/text_" + selectedIndex) as Texture2D ;
		}
		
		if (CubeTex == null)
		{
			CubeTex = Resources.Load("StageEndResources/cannon_icon_"+PlayerPrefs.GetInt("CurrentCubeID")) as Texture2D;
		}

		if (starButton == null)
		{
			starButton=new StarButtonAnimation();
		}

		GUI.DrawTexture (new Rect (320 - popUpBG.width / 2, 272, popUpBG.width, popUpBG.height), popUpBG);
		GUI.DrawTexture (new Rect (320 - popUpText.width / 2, 480 - popUpText.height / 2, popUpText.width, popUpText.height), popUpText);
		GUI.DrawTexture (new Rect (38.2f,368.06f,CubeTex.width,CubeTex.height), CubeTex);
		starButton.UpdateStarButtonAnimation(141.73f,516.3f);
		
		// OK clears both popup flags, drops the cached textures and animation, and turns swiping
		// back on after SelectCube turned it off.
		if (GUI.Button (new Rect (275.4f,551.3f,91.3f,67.6f), "", OkStyle)) {
			isSelectPopup = false;
			GameController.isChestPopupEnable = false;
			popUpBG = null;
			popUpText = null;
			OkStyle = null;
			CubeTex = null;
			starButton = null;
			PageSwiper.SwipeEnable=true;
			PageSwiper.allowInputSwipe=true;
			MySound.playSound(MySound.SOUND_CLIP.MENUBUTTON,transform.audio);
		}
	}

	/// <summary>
	/// Equips an already bought cube by writing its stats to PlayerPrefs: slots 0, 1 and 2 become
	/// CurrentCubeID 2, 3 and 4, with fire force 60000, 69000 and 80000 and coin multiplier 1, 1.5
	/// and 2. Swiping stays off until the select popup's OK; any other index only records
	/// selectedIndex.
	/// </summary>
	private void SelectCube(int index)
	{
		PageSwiper.SwipeEnable=false;
		PageSwiper.allowInputSwipe=false;

		selectedIndex = index;

		switch (index)
		{
		case 0:
			PlayerPrefs.SetInt("CurrentCubeID",2);
			PlayerPrefs.SetFloat("stat_fireBallForce",60000);
			PlayerPrefs.SetFloat("stat_Defence",23f);
			PlayerPrefs.SetFloat("PlayerScore.coinMultiplier",1);
			PlayerPrefs.SetInt("stat_Crazy",1);
			PlayerPrefs.SetInt("ballLimit",6);
			// The path is built after CurrentCubeID is written, so cube 2 gives
			// prince_2/prince_normal.
			PlayerPrefs.SetString("texture","prince_"+PlayerPrefs.GetInt("CurrentCubeID")+"/prince_normal");
			
			GameManager.cubeSelectedAnim = true;
			
			FlurryAndroid.logEvent("BRONZE_CUBE_SELECTED", false);

			break;
		case 1:
			PlayerPrefs.SetInt("CurrentCubeID",3);
			PlayerPrefs.SetFloat("stat_fireBallForce",69000);
			PlayerPrefs.SetFloat("stat_Defence",23f);
			PlayerPrefs.SetFloat("PlayerScore.coinMultiplier",1.5f);
			PlayerPrefs.SetInt("stat_Crazy",1);
			PlayerPrefs.SetInt("ballLimit",6);
			PlayerPrefs.SetString("texture","prince_"+PlayerPrefs.GetInt("CurrentCubeID")+"/prince_normal");
			
			GameManager.cubeSelectedAnim = true;

			FlurryAndroid.logEvent("SILVER_CUBE_SELECTED", false);

			break;
		case 2:
			PlayerPrefs.SetInt("CurrentCubeID",4);
			PlayerPrefs.SetFloat("stat_fireBallForce",80000);
			PlayerPrefs.SetFloat("stat_Defence",23f);
			PlayerPrefs.SetFloat("PlayerScore.coinMultiplier",2);
			PlayerPrefs.SetInt("stat_Crazy",1);
			PlayerPrefs.SetInt("ballLimit",6);
			PlayerPrefs.SetString("texture","prince_"+PlayerPrefs.GetInt("CurrentCubeID")+"/prince_normal");

			GameManager.cubeSelectedAnim = true;
			FlurryAndroid.logEvent("GOLD_CUBE_SELECTED", false);

			break;
		}


	}

	/// <summary>
	/// Buys the item in a slot and sets Insufficient or purchaseSuccessfull, which OnGUI turns into
	/// a popup. Slots 0 to 2 are cubes costing 6000 coins and 5 gems, 12000 and 15, and 20000 and
	/// 45, and a bought cube is also equipped with the stats SelectCube writes. Slots 3 to 6 are
	/// chests costing 30, 20, 30 and 50 gems; other slots do nothing.
	/// </summary>
	private void GetUpgradeFun(int index)
	{
		
		
		switch (index)
		{
		case 0:
			
			// insufficientId records the short currency, testing coins first: with 7000 coins and
			// 3 gems it becomes 2, which picks the gem popup image. When both suffice it keeps its
			// old value, which is not read because Insufficient stays false.
			if(PlayerPrefs.GetInt("totalCoins")<6000){
				insufficientId = 1;
			}else if(PlayerPrefs.GetInt("totalGems")<5){
				insufficientId = 2;
			}

			if (PlayerPrefs.GetInt("totalCoins") >= 6000 && PlayerPrefs.GetInt("totalGems") >= 5)
			{
				PlayerPrefs.SetInt("CurrentCubeID",2);
				PlayerPrefs.SetFloat("stat_fireBallForce",60000);
				PlayerPrefs.SetFloat("stat_Defence",23f);
				PlayerPrefs.SetFloat("PlayerScore.coinMultiplier",1);
				PlayerPrefs.SetInt("stat_Crazy",1);
				PlayerPrefs.SetInt("ballLimit",6);
				PlayerPrefs.SetString("texture","prince_"+PlayerPrefs.GetInt("CurrentCubeID")+"/prince_normal");
				GameManager.cubeSelectedAnim = true;

				// Coins and gems are charged only while the cube is still locked, and the unlock
				// flag is set afterwards; the new totals go to both PlayerScore and PlayerPrefs.
				if(PlayerPrefs.GetInt("UnlockCubeId2")<=0){
					PlayerScore.totalCoins=PlayerPrefs.GetInt("totalCoins")-6000;
					PlayerPrefs.SetInt("totalCoins",PlayerScore.totalCoins);
					
					PlayerScore.totalGems=PlayerPrefs.GetInt("totalGems")-5;
					PlayerPrefs.SetInt("totalGems",PlayerScore.totalGems);
				}
				PlayerPrefs.SetInt("UnlockCubeId2",1);
				purchaseSuccessfull = true;
				Insufficient = false;
				FlurryAndroid.logEvent("BRONZE_CUBE_PURCHASED", false);
			}
			else
			{
				Insufficient = true;
				purchaseSuccessfull = false;
				 
				FlurryAndroid.logEvent("BRONZE_CUBE_PURCHASED_UNSUCCESSFUL", false);
			}
			break;
		case 1:
			
			if(PlayerPrefs.GetInt("totalCoins")<12000){
				insufficientId = 1;
			}else if(PlayerPrefs.GetInt("totalGems")<15){
				insufficientId = 2;
			}

			if (PlayerPrefs.GetInt("totalCoins") >= 12000 && PlayerPrefs.GetInt("totalGems") >= 15)
			{
				PlayerPrefs.SetInt("CurrentCubeID",3);
				PlayerPrefs.SetFloat("stat_fireBallForce",69000);
				PlayerPrefs.SetFloat("stat_Defence",23f);
				PlayerPrefs.SetFloat("PlayerScore.coinMultiplier",1.5f);
				PlayerPrefs.SetInt("stat_Crazy",1);
				PlayerPrefs.SetInt("ballLimit",6);
				PlayerPrefs.SetString("texture","prince_"+PlayerPrefs.GetInt("CurrentCubeID")+"/prince_normal");
				
				GameManager.cubeSelectedAnim = true;
				if(PlayerPrefs.GetInt("UnlockCubeId3")<=0){
					PlayerScore.totalCoins=PlayerPrefs.GetInt("totalCoins")-12000;
					PlayerPrefs.SetInt("totalCoins",PlayerScore.totalCoins);
					PlayerScore.totalGems=PlayerPrefs.GetInt("totalGems")-15;
					PlayerPrefs.SetInt("totalGems",PlayerScore.totalGems);
				}
				PlayerPrefs.SetInt("UnlockCubeId3",1);
				purchaseSuccessfull = true;
				Insufficient = false;
				FlurryAndroid.logEvent("SILVER_CUBE_PURCHASED", false);
			}
			else
			{
				Insufficient = true;
				purchaseSuccessfull = false;
				FlurryAndroid.logEvent("SILVER_CUBE_PURCHASED_UNSUCCESSFUL", false);
			}
			break;

		case 2:
			
			if(PlayerPrefs.GetInt("totalCoins")<20000){
				insufficientId = 1;
			}else if(PlayerPrefs.GetInt("totalGems")<45){
				insufficientId = 2;
			}

			if (PlayerPrefs.GetInt("totalCoins") >= 20000 && PlayerPrefs.GetInt("totalGems") >= 45)
			{
				PlayerPrefs.SetInt("CurrentCubeID",4);
				PlayerPrefs.SetFloat("stat_fireBallForce",80000);
				PlayerPrefs.SetFloat("stat_Defence",23f);
				PlayerPrefs.SetFloat("PlayerScore.coinMultiplier",2);
				PlayerPrefs.SetInt("stat_Crazy",1);
				PlayerPrefs.SetInt("ballLimit",6);
				PlayerPrefs.SetString("texture","prince_"+PlayerPrefs.GetInt("CurrentCubeID")+"/prince_normal");
				
				GameManager.cubeSelectedAnim = true;
				if(PlayerPrefs.GetInt("UnlockCubeId4")<=0){
					PlayerScore.totalCoins=PlayerPrefs.GetInt("totalCoins")-20000;
					PlayerPrefs.SetInt("totalCoins",PlayerScore.totalCoins);
					PlayerScore.totalGems=PlayerPrefs.GetInt("totalGems")-45;
					PlayerPrefs.SetInt("totalGems",PlayerScore.totalGems);
				}
				PlayerPrefs.SetInt("UnlockCubeId4",1);
				purchaseSuccessfull = true;
				Insufficient = false;
				FlurryAndroid.logEvent("GOLD_CUBE_PURCHASED", false);
			}
			else
			{
				Insufficient = true;
				purchaseSuccessfull = false;
				FlurryAndroid.logEvent("GOLD_CUBE_PURCHASED_UNSUCCESSFUL", false);
			}
			break;
		// Chest slots charge gems only and set insufficientId to 2 on failure. On success Bonus_n
		// becomes 1, which OnGUI reads to show the countdown, and the purchase moment goes into
		// Bonus_Time_n.
		case 3:
			if(PlayerPrefs.GetInt("totalGems") >= 30){
				PlayerScore.totalGems=PlayerPrefs.GetInt("totalGems")-30;
				PlayerPrefs.SetInt("totalGems",PlayerScore.totalGems);
				PlayerPrefs.SetInt("Bonus_1",1);
				// Concatenation with an empty string stores DateTime.Now in the current culture's
				// default format.
				PlayerPrefs.SetString("Bonus_Time_1",""+DateTime.Now);
				purchaseSuccessfull = true;
				Insufficient = false;
				FlurryAndroid.logEvent("GOLD_POWER_CHEST_PURCHASED", false);
			}
			else{
				Insufficient = true;
				purchaseSuccessfull = false;
				FlurryAndroid.logEvent("GOLD_POWER_CHEST_UNSUCCESSFUL", false);
				insufficientId = 2;
			}
			break;
		case 4:
			if(PlayerPrefs.GetInt("totalGems") >= 20){
				PlayerScore.totalGems=PlayerPrefs.GetInt("totalGems")-20;
				PlayerPrefs.SetInt("totalGems",PlayerScore.totalGems);
				PlayerPrefs.SetInt("Bonus_2",1);
				PlayerPrefs.SetString("Bonus_Time_2",""+DateTime.Now);
				purchaseSuccessfull = true;
				Insufficient = false;
				FlurryAndroid.logEvent("BRONZE_CHEST_PURCHASED", false);

			}
			else{
				Insufficient = true;
				purchaseSuccessfull = false;
				FlurryAndroid.logEvent("BRONZE_CHEST_UNSUCCESSFUL", false);
				insufficientId = 2;
			}
			break;
		case 5:
			if(PlayerPrefs.GetInt("totalGems") >= 30){
				PlayerScore.totalGems=PlayerPrefs.GetInt("totalGems")-30;
				PlayerPrefs.SetInt("totalGems",PlayerScore.totalGems);
				PlayerPrefs.SetInt("Bonus_3",1);
				PlayerPrefs.SetString("Bonus_Time_3",""+DateTime.Now);
				purchaseSuccessfull = true;
				Insufficient = false;
				FlurryAndroid.logEvent("SILVER_CHEST_PURCHASED", false);
			}
			else{
				Insufficient = true;
				purchaseSuccessfull = false;
				FlurryAndroid.logEvent("SILVER_CHEST_UNSUCCESSFUL", false);
				insufficientId = 2;
			}
			break;
		case 6:
			if(PlayerPrefs.GetInt("totalGems") >= 50){
				PlayerScore.totalGems=PlayerPrefs.GetInt("totalGems")-50;
				PlayerPrefs.SetInt("totalGems",PlayerScore.totalGems);
				PlayerPrefs.SetInt("Bonus_4",1);
				PlayerPrefs.SetString("Bonus_Time_4",""+DateTime.Now);
				purchaseSuccessfull = true;
				Insufficient = false;
				FlurryAndroid.logEvent("GOLD_CHEST_PURCHASED", false);
			}
			else{
				Insufficient = true;
				purchaseSuccessfull = false;
				FlurryAndroid.logEvent("GOLD_CHEST_UNSUCCESSFUL", false);
				insufficientId = 2;
			}
			break;
		}
	}
	
	/// <summary>
	/// Success popup drawn over the full 640 by 960 area with textures and an OK style held by
	/// GetBallScript, so both objects work on the same references; swiping is forced off on every
	/// frame it shows.
	/// </summary>
	public void purchasePopup()
	{
		PageSwiper.SwipeEnable=false;
		PageSwiper.allowInputSwipe=false;
		if (getBallScript.purchaseTexture == null)
		{
			PageSwiper.SwipeEnable=false;
			PageSwiper.allowInputSwipe=false;
			getBallScript.purchaseTexture1 = Resources.Load("Settings_Screen/onsplash1024") as Texture2D;
			getBallScript.purchaseTexture = Resources.Load("CubeSelect_Ingame/kaching_bord") as Texture2D;
		}

		// The OK backgrounds are reloaded whenever they are null, because closing this popup nulls
		// them on the shared style.
		if (getBallScript.OkStyle.normal.background == null) {
			
			getBallScript.OkStyle.active.background = Resources.Load ("CubeSelect_Ingame/small_ok_BTN") as Texture2D;
			getBallScript.OkStyle.normal.background = Resources.Load ("CubeSelect_Ingame/ok_BTN") as Texture2D;
		}

		GUI.DrawTexture(new Rect (0, 0, 640, 960), getBallScript.purchaseTexture1);
		// Board placed at 10% and 20% of the layout, i.e. 64, 192, sized 512 by about 377.
		GUI.DrawTexture(new Rect(sw1p*10, sh1p*20, sw1p*80, sh1p * 39.3f), getBallScript.purchaseTexture);
		
		// OK resets this page's purchase flags and the static guiEnabledBall and GuiEnabled,
		// clears the shared textures and button backgrounds on GetBallScript, and asks Unity to
		// unload assets that are no longer referenced.
		if(GUI.Button(new Rect(sw1p*38,sh1p*51.5f,sw1p*24.5f,sh1p*11.3f),"",getBallScript.OkStyle)){
			MySound.playSound(MySound.SOUND_CLIP.MENUBUTTON,transform.audio);
			PageSwiper.SwipeEnable=true;
			PageSwiper.allowInputSwipe=true;
			purchaseSuccessfull = false;
			guiEnabledBall = false;
			getBallScript.purchaseTexture = null;
			purchase = 0;
			GuiEnabled = false;
			ballPurchase_getball = false;
			getBallScript.OkStyle.active.background = null;
			getBallScript.OkStyle.normal.background = null;
			getBallScript.BackStyle.active.background = null;
			getBallScript.BackStyle.normal.background = null;
			getBallScript.purchaseTexture = null;
			getBallScript.purchaseTexture1 = null;
			GameManager.isEnterUpgradeAndNotUpgrade = false;
			Resources.UnloadUnusedAssets ();
		}
	}
	
	GUIStyle style_BackBtn,style_VaultBtn;
	/// <summary>
	/// This component's own popup textures, used by insufficientPopup and separate from the
	/// same-named fields on GetBallScript used by purchasePopup.
	/// </summary>
	public Texture2D purchaseTexture,purchaseTexture1;

	/// <summary>
	/// Shortage popup with Back and vault buttons. Its image is chosen from insufficientId when
	/// first needed (1 for coins, any other value for gems) and cached until a button is pressed,
	/// so insufficientId must be set before the popup first draws.
	/// </summary>
	public void insufficientPopup()	{

		PageSwiper.SwipeEnable=false;
		PageSwiper.allowInputSwipe=false;
		if(style_BackBtn == null){
			style_BackBtn = new GUIStyle();
		}
		if(style_BackBtn.normal.background == null)	{
			
			style_BackBtn.active.background = Resources.Load ("NewGraphics/backnormal") as Texture2D;
			style_BackBtn.normal.background = Resources.Load ("NewGraphics/backSmall") as Texture2D;
		}
		
		if(style_VaultBtn == null){
			style_VaultBtn=new GUIStyle();
		}
		
		if(style_VaultBtn.normal.background == null)
		{
			style_VaultBtn.active.background = Resources.Load ("NewGraphics/valutNormal") as Texture2D;
			style_VaultBtn.normal.background = Resources.Load ("NewGraphics/valutSmall") as Texture2D;
		}
		
		
		if(purchaseTexture == null)
		{
			purchaseTexture = insufficientId == 1 ? Resources.Load ("NewGraphics/InSufficientFunds_0914_AE_v03_01") as Texture2D : Resources.Load ("Texture/InSufficientgems_") as Texture2D;
		}
		
		if(purchaseTexture1 == null)
		{
			purchaseTexture1 = Resources.Load("Settings_Screen/onsplash1024") as Texture2D;
		}
		
		// Depth -1 puts this popup above the page, which draws at depth 2.
		GUI.depth=-1;
		GUI.DrawTexture(new Rect (0, 0, 640, 960), purchaseTexture1);
		GUI.DrawTexture(new Rect(sw1p*5, sh1p*30, sw1p*88.2f, sh1p * 27.35f), purchaseTexture);
		
		
		// The vault button, at 332.8, 494.4, records the current screen as previous, switches
		// GameManager to the coin vault screen and destroys the parent object along with this
		// page.
		if(GUI.Button(new Rect(sw1p*52,sh1p*51.5f,sw1p*27.8f,sh1p*8.5f),"",style_VaultBtn))
		{
			
			MySound.playSound(MySound.SOUND_CLIP.MENUBUTTON,transform.audio);
			PageSwiper.SwipeEnable=true;
			PageSwiper.allowInputSwipe=true;
			Insufficient = false;
			guienabled = true;
			style_VaultBtn.normal.background = null;
			style_VaultBtn.active.background = null;
			style_VaultBtn=null;
			purchaseTexture = null;
			purchaseTexture1 = null;
			GameManager.previousScreen = GameManager.currentScreen;
			GameManager.currentScreen = GameManager.GAME_SCREEN.VAULT_GET_COINS;
			Resources.UnloadUnusedAssets();
			Destroy(transform.parent.gameObject);
		}
		// Back only closes the popup and re-enables swiping, leaving the screen unchanged.
		if(GUI.Button(new Rect(sw1p*21,sh1p*51.5f,sw1p*27.8f,sh1p*8.5f),"",style_BackBtn))
		{
			MySound.playSound(MySound.SOUND_CLIP.MENUBUTTON,transform.audio);
			PageSwiper.SwipeEnable=true;
			PageSwiper.allowInputSwipe=true;
			Insufficient = false;
			guienabled = true;
			purchaseTexture = null;
			purchaseTexture1 = null;
			style_BackBtn.normal.background = null;
			style_BackBtn.active.background = null;
			style_BackBtn = null;
			Resources.UnloadUnusedAssets();
		}
	}
	
	
	
}
