/*
 * Draws the chest popup after a win or loss through OnGUI and animates sprite sheets by moving a
 * whole texture inside a clipping group. Before collection the chest loops idle frames. Collect
 * adds 1000 coins and plays the opening frames. After that, animCounter reaching 3 shows the
 * stars, wheel, amount and OK button, and OK destroys the popup. Each animation moves its own
 * index forward when enough time, divided by GameManager.TimeScale, has passed since its last
 * step.
 */
using UnityEngine;
using System.Collections;

public class ChestPopup_Bear  : MonoBehaviour
{	
	public Transform mainCube;
	
	public int chestIndex;
	public int bodyIndex;
	public int tailIndex;
	public int starsWIndex;
	public int starBtnIndex;
	public int wheelIndex;
	
	
	float waitTime;	
	float bodyWaitTime;	
	float starsWhiteTime;
	float starBtnWaittime;
	float wheelWaitTime;
	
	public float tempW;
	public float tempH;
	
	public float scaleValue=1;
	public Texture2D Tex_Title;
	public Texture2D Tex_Chest;
	public Texture2D Tex_Head;	
	public Texture2D Tex_Bearbody;	
	public Texture2D Tex_Stars_White;	
	public Texture2D Tex_Stars_BTN;	
	public Texture2D Tex_Wheel;
	
	public GUIStyle style_Collect;
	public GUIStyle Style_Ok;
	
	private int rowCount=3;
	private int colCount=4;	
	
	public Vector2 size = new Vector2();
	private Vector2 offset = new Vector2();
	
	public float Xpos=176.85f;
	public float Ypos=395.35f;	
	
	public bool isCollected=false;


	/// <summary>
	/// Frame numbers for the idle chest loop. Each value picks a cell in the 4 by 3 sheet.
	/// </summary>
	private int[] boxFrames = new int[] {	
								  													0,1,
												 2,2,2,2,2,2,2,2,2,2,
												 3,2,4,2,3,2,3,2,3,2,
												 4,2,3,2,2,2,2,2,2,2,
												 2,2,2,2,2,2,2,2,2,2,
												 2,3,   6,7,8,9,10
												};


	/// <summary>
	/// size is one sheet cell scaled by scaleValue, for example 358 by 282 for a 1432 by 846
	/// texture at scale 1.
	/// </summary>
	private void Start()
	{
		width = Tex_Chest.width;
		height = Tex_Chest.height;
		
		size = new Vector2( width * scaleValue / colCount, height * scaleValue/ rowCount );

		
		waitTime = 0.0f;
		bodyWaitTime = 0.0f;
		starsWhiteTime=0.0f;
		starBtnWaittime=0.0f;
		wheelWaitTime=0.0f;
	}
		
	/// <summary>
	/// animCounter becomes 2 at once, so UpdateBoxAnimation does not start this coroutine again. It
	/// becomes 3 on the next frame, which shows the rest of the popup.
	/// </summary>
	IEnumerator delay()
	{
		animCounter=2;
		yield return new WaitForSeconds(0.0f);
		animCounter=3;
	}
	
	private int animCounter=0;
	private float width;
	private float height;
	
	
	private void OnEnable()
	{		
		if(mainCube==null)
			mainCube = GameObject.FindGameObjectWithTag("Player").transform;

	}
	
	private void OnGUI()
	{
		// Draws nothing until the game is won or lost and the player's animation has stopped.
		if(  (!GameController.game_win && !GameController.game_lose ) || mainCube.animation.isPlaying )
			return;
		
		GameController.isChestPopupEnable = true;
		Menu_BG.setGUIScale();
		
		GUI.BeginGroup(new Rect(-30.4f, 0,670.4f,960));

		GUI.DrawTexture(new Rect(113.6f, 240, Tex_Title.width, Tex_Title.height), Tex_Title);
		GUI.DrawTexture(new Rect(56.7f, 493.2f, Tex_Head.width, Tex_Head.height), Tex_Head);
		
		if(animCounter >= 0)
			UpdateBoxAnimation();

		if(animCounter >= 3)
		{
			UpdateStarsButtonAnimation();
			UpdateStarsAnimation();
			UpdateWheelAnimation();

			Fonts.drawNumber(326.0f, 486.0f, 40.0f, 40.0f, 1000, false, true, true,false);
	
			if(GUI.Button(new Rect(240, 692.7f, 223.0f, 88.0f), string.Empty, Style_Ok))
			{
			
				GameController.isChestPopupEnable = false;
				Destroy(transform.gameObject);
			}
		}
		
		GUI.EndGroup();
	}
	
	void UpdateBoxAnimation()
	{
		// Steps one frame after at least 0.02 of time divided by GameManager.TimeScale.
		if(Time.time/GameManager.TimeScale - waitTime >= 0.02f)
		{	chestIndex++;	
			waitTime = Time.time/GameManager.TimeScale;		
		}

		if(!isCollected)
		{		
			// Wraps from index 43 back to 3, so the first three entries play only once.
			if(!isCollected && chestIndex>=43)
			{
			chestIndex=3;
				waitTime=0.0f;
			}
			int frame = boxFrames[chestIndex];
			// A frame maps to column frame % 4 and row frame / 4 of 358 by 282 cells, so frame 6
			// gives the offset (-716, -282).
			offset.x = (frame % colCount) * -(1432 / colCount);
			offset.y = (frame / colCount) * -(846 / rowCount);
		}
		else if(animCounter < 2 && isCollected && chestIndex>=10)
		{
			// After collection, chestIndex itself (6 to 10) is the frame, and reaching 10 starts
			// the delay that shows the rest.
			StartCoroutine("delay");
		}
			
		if(isCollected)
		{
			if(chestIndex >= 10)
				chestIndex=10;
			offset.x = (chestIndex % colCount) * -(1432 / colCount);
			offset.y = (chestIndex / colCount) * -(846 / rowCount);
		}
		// The group clips to one cell, so drawing the whole sheet at the negative offset shows
		// only that cell.
		GUI.BeginGroup(new Rect(176.85f, 317.6f, (1432 / colCount), (846 / rowCount)));
			GUI.DrawTexture (new Rect (offset.x, offset.y, 1432, 846), Tex_Chest);
		GUI.EndGroup();
		if(!isCollected && GUI.Button(new Rect(240.9f, 692.7f, 223.0f, 88.0f),string.Empty,style_Collect))
		{
			// Adds 1000 coins to the saved total and stores 0 if the sum is not positive.
			PlayerScore.totalCoins = PlayerPrefs.GetInt("totalCoins") + 1000;
			PlayerPrefs.SetInt("totalCoins", (PlayerScore.totalCoins > 0) ? PlayerScore.totalCoins: 0);

			MySound.playSound(MySound.SOUND_CLIP.GET_POINTS, transform.audio);
			isCollected = true;
			chestIndex=6;

			bodyIndex=19;
		}
	}
	
	void UpdateBodyAnimation()
	{
		// Stops at index 24 on 5 columns of 552 by 211, so index 19 shows column 4, row 3.
		if(bodyIndex<24 && Time.time/GameManager.TimeScale - bodyWaitTime >= 0.04f)
		{
			bodyIndex++;
			bodyWaitTime = Time.time/GameManager.TimeScale;
		}
		
		GUI.BeginGroup (new Rect (84.2f,  484.1f, 552, 211));
			GUI.DrawTexture (new Rect ((bodyIndex % 5) * -552, (bodyIndex / 5) * -211, 2760, 1055),Tex_Bearbody);
		GUI.EndGroup();
	}
	
	void UpdateStarsButtonAnimation()
	{
		if(starBtnIndex<11 && Time.time/GameManager.TimeScale - starBtnWaittime >= 0.01f)
		{
			starBtnIndex++;
			starBtnWaittime = Time.time/GameManager.TimeScale;
		}
		
		GUI.BeginGroup (new Rect (96.0f, 587.300f, 512f*scaleValue, 215.7f*scaleValue));
		
		GUI.DrawTexture (new Rect ((starBtnIndex % 4) * -(512f*scaleValue), (starBtnIndex/4) * -215.7f, 2048f*scaleValue, 647f*scaleValue),Tex_Stars_BTN);
		GUI.EndGroup();
	}
	
	void UpdateStarsAnimation()
	{
		// scaleValue is 1.5 only during this draw and goes back to 1 afterwards, so the star
		// button before it and the wheel after it use 1.
		scaleValue=1.5f;
		if(starsWIndex<24 && Time.time/GameManager.TimeScale - starsWhiteTime >= 0.01f)
		{
			starsWIndex++;
			starsWhiteTime = Time.time/GameManager.TimeScale;
		}
		
		GUI.BeginGroup (new Rect (72.6f, 168.0f, 409.6f*scaleValue, 328f*scaleValue));
		GUI.DrawTexture (new Rect ((starsWIndex % 5) * -(409.6f*scaleValue),  (starsWIndex/5) * -(328f*scaleValue), 2048f*scaleValue, 1640f*scaleValue),Tex_Stars_White);
		GUI.EndGroup();
		scaleValue=1;
	}
	
	
	
	void UpdateWheelAnimation()
	{
		if(Time.time/GameManager.TimeScale - wheelWaitTime >= 0.01f)
		{
			wheelIndex++;
			// The wheel loops frames 0 to 10 for as long as the popup is open, while the star
			// animations stop on their last frame.
			if(wheelIndex>=11)
			{	wheelIndex=0;
			}
			wheelWaitTime = Time.time/GameManager.TimeScale;
		}
		
		GUI.BeginGroup (new Rect (251.6f,337.300f, 256f, 128f));
		
			GUI.DrawTexture (new Rect ((wheelIndex % 4) * -(256f*scaleValue), (wheelIndex/4) * -(128f*scaleValue), 1024f*scaleValue, 384f*scaleValue),Tex_Wheel);
		GUI.EndGroup();
	}

}
