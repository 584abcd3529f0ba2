using UnityEngine;
using System.Collections;

public class Achievement : MonoBehaviour
{
	public bool showAchievement=false;
	private ArrayList achievementList = new ArrayList();
	
	private const float PLATE_X_MIN = -53;
	private float plateX = PLATE_X_MIN;
	// The notice's icon by ACHIEVEMENTS value, the achievements page's art; PERFECTO has none.
	private static string[] icons = {
		string.Empty, "golden axe", "mystic crystal", "golden skull", "pearl necklace", "gong",
		"apeskinner", "snowhunter", "scorpionking", "octopus", "dragonslayer"
	};
	private Texture2D plateTex;
	private Texture2D iconTex;
	
	public int count=0;
	private static Achievement _instance = null;
	public static   Achievement SharedInstance{
		get{		
			if(_instance == null)
			{
				// Looked up once and cached; stays null while no Achievement is in the scene.
				_instance=FindObjectOfType(typeof(Achievement)) as Achievement;
			}
			
			return _instance;
		}
	}//accessing variable
	
	
	void Start () {

	}
	
	void OnGUI()
	{
		AchievementsGUI();
	}

	/// <summary>
	/// While a notice shows: its plate at plateX, in percent of the screen's width, so the plate's
	/// 53 percent slide in from the left, with the icon of the achievement shown.
	/// </summary>
	public void AchievementsGUI()
	{	
		if(!showAchievement)
			return;
		if(plateTex == null)
			plateTex = Resources.Load("Menu/Achievement/notice_plate") as Texture2D;
		Menu_BG.setGUIScale();
		GUI.depth = -2;
		GUI.DrawTexture(new Rect(plateX * 6.4f, 150, 339.2f, 96), plateTex);
		GUI.DrawTexture(new Rect(plateX * 6.4f + 16, 158, 80, 80), iconTex);
	}
	
	
	public void UnLock(ACHIEVEMENTS achievementId)
	{
		// The gem and the analytics event come only on the first unlock; the notice is queued on
		// every call.
		if(!isUnLock(achievementId))
		{
			PlayerScore.totalGems++;
			PlayerPrefs.SetInt("totalGems", PlayerScore.totalGems);

			// The enum value indexes the event names, so the array must cover every achievement.
			FlurryAndroid.logEvent(FlurryEvents.events[(int)achievementId], true);
			
		}
		
		
		PlayerPrefs.SetInt(""+achievementId, 1);
		// Queued here; while a notice is showing, the running coroutine picks this up when it
		// finishes.
		achievementList.Add(achievementId);
		
	
		Debug.Log("Achievement =>> "+achievementId+" Achievement Id ==>>"+achievementId);
		
		
		if(!showAchievement)
		{
			StartCoroutine(moveAchievementPlate());
		}
	}
	
	public bool isUnLock(ACHIEVEMENTS achievementId)
	{
		return PlayerPrefs.GetInt(""+achievementId) == 1;
	}
	
	IEnumerator moveAchievementPlate()
	{
		showAchievement = true;
		count++;
		// Removes the queue head, which is the entry being shown now, keeping its icon to draw.
		iconTex = Resources.Load("Menu/Achievement/" + icons[(int)achievementList[0]]) as Texture2D;
		achievementList.RemoveAt(0);
		plateX = PLATE_X_MIN;
		
		while(plateX <= 0)
		{
			yield return new WaitForSeconds(0);
			// At 150 units per second the plate crosses its 53 units in about 0.35 s when
			// GameManager.TimeScale is 1.
			plateX += Time.deltaTime/GameManager.TimeScale*150;
		}
		
		yield return new WaitForSeconds(1.4f);
		
		while(plateX >= PLATE_X_MIN)
		{
			yield return new WaitForSeconds(0.0f);
			plateX -= Time.deltaTime/GameManager.TimeScale*150;
		}
		
		showAchievement = false;

		yield return new WaitForSeconds(0.5f);

		if(achievementList.Count > 0 && !showAchievement)
		{
			StartCoroutine(moveAchievementPlate());
		}
	}
}
