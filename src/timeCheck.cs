/*
 * Runs two time-based rewards, both stored in PlayerPrefs, with dates saved as strings and parsed
 * back with Convert.ToDateTime. The offer's state is a timestamp, a random day count and a flag:
 * it is created on first Start, then checked on each Start, and GameManager.isOfferValid is set
 * from it. The chests are checked from FixedUpdate, away from the in-game screen, loading and any
 * open chest popup. CheckHoursDifference turns elapsed whole days into a banked count, and each
 * enabled chest uses up one unit per reward, opening its popup.
 */
using UnityEngine;
using System;
public class timeCheck : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
		if(PlayerPrefs.GetString("OfferTime")==string.Empty)
		{
			PlayerPrefs.SetString("OfferTime",string.Empty+DateTime.Now);
			// Random.Range with ints excludes the maximum, so a period lasts 4 to 14 days.
			PlayerPrefs.SetInt("OfferDays",UnityEngine.Random.Range(4,15));
			PlayerPrefs.SetInt("OfferFlag",0);
		}
		checkForOfferDays();
	}

	void checkForOfferDays()
	{
		// Between rollovers the offer simply mirrors the stored flag.
		GameManager.isOfferValid=((PlayerPrefs.GetInt("OfferFlag")==0)?false:true);

		DateTime result= DateTime.Now;
		TimeSpan _difference= result-Convert.ToDateTime(PlayerPrefs.GetString("OfferTime"));
		if(_difference.Days>=PlayerPrefs.GetInt("OfferDays"))//If the difference has reached the stored number of offer days..
		{
			PlayerPrefs.SetString("OfferTime",string.Empty+result);
			PlayerPrefs.SetInt("OfferDays",UnityEngine.Random.Range(4,15));
			// Flips the flag on each rollover: flag 0 makes the offer valid and stores 1, and flag
			// 1 makes it invalid and stores 0. So the offer alternates on and off every period.
			GameManager.isOfferValid=((PlayerPrefs.GetInt("OfferFlag")==0)?true:false);
			PlayerPrefs.SetInt("OfferFlag",GameManager.isOfferValid?1:0);
		}
	}
	
	/// <summary>
	/// Example: waitHrs 24 and 5:10:20.5 elapsed gives "18", "49", "39".
	/// </summary>
	public static string[] getRemainingTimeForBonus(string BonusId, int waitHrs){
		DateTime result= DateTime.Now;
		TimeSpan _difference= result- Convert.ToDateTime(PlayerPrefs.GetString(BonusId));

		// Only the Hours, Minutes and Seconds parts of the span are used. Counting down from
		// waitHrs-1:59:59 gives the time left in the window.
		int remainingHrs = (waitHrs - 1) - _difference.Hours;//inHours
		int remainingSeconds = 59 - _difference.Seconds;
		int remainingMin = 59 - _difference.Minutes;

		string remainingTime = remainingHrs.ToString("00") + ":" + remainingMin.ToString("00") + ":" + remainingSeconds.ToString("00");
		return remainingTime.Split(':');
	}

	void FixedUpdate () {
		if(GameManager.currentScreen!=GameManager.GAME_SCREEN.IN_GAME && !Loading_Script.loading && !GameController.isChestPopupEnable)
		{
			checkForFortuneBonus();
		}
	}

	public bool CheckHoursDifference(string BonusId, int waitHrs)
	{
		// A banked count pays out one true per call until it reaches zero.
		if(PlayerPrefs.GetInt(BonusId+"Count") >0)
		{
			PlayerPrefs.SetInt(BonusId+"Count",PlayerPrefs.GetInt(BonusId+"Count")-1);
			return true;
		}

		DateTime result= DateTime.Now;
		TimeSpan _difference= result- Convert.ToDateTime(PlayerPrefs.GetString(BonusId));
		// Example: a timestamp 3 days 2 hours old stores Count 3 and resets the timestamp to now,
		// dropping the 2 hours. This call returns false, and the next three calls return true.
		if(_difference.Days>0)
		{
			PlayerPrefs.SetInt(BonusId+"Count", _difference.Days);
			PlayerPrefs.SetString(BonusId,string.Empty+result); //DateTime.Now
		}
		
		return false ;
	}
	
	public void checkForFortuneBonus()
	{
		// && skips CheckHoursDifference for disabled chests, so their counts are left alone.
		// Several chests can fire in the same FixedUpdate.
		if(PlayerPrefs.GetInt("Bonus_1")==1 && CheckHoursDifference("Bonus_Time_1",24))
		{
			// Only this chest grants shots; the other chests' popups pay their coins.
			Add3BallSRandomly();
			
			Instantiate (Resources.Load ("ChestPopup/popup - GoldPower") as GameObject);
		}
		
		if(PlayerPrefs.GetInt("Bonus_2")==1 && CheckHoursDifference("Bonus_Time_2",24))
		{
			Instantiate (Resources.Load ("ChestPopup/popup - BronzeFortune") as GameObject);
		}
		
		if(PlayerPrefs.GetInt("Bonus_3")==1 && CheckHoursDifference("Bonus_Time_3",24))
		{
			Instantiate (Resources.Load ("ChestPopup/popup - SilverFortune") as GameObject);
		}
		
		if(PlayerPrefs.GetInt("Bonus_4")==1 && CheckHoursDifference("Bonus_Time_4",24))
		{
			Instantiate (Resources.Load ("ChestPopup/popup - GoldFortune") as GameObject);
		}
	}
	
	public void Add3BallSRandomly() {
		// Integer Range(1,101) yields 1 to 100, so the cumulative thresholds below match the
		// inline percentages and NONE is never kept.
		var roll = UnityEngine.Random.Range(1,101);
		BALL_TYPE newtype = BALL_TYPE.NONE;

		if(roll <= 20)
			newtype = BALL_TYPE.EXPLOSIVE;	// 20
		else if(roll <= 40)
			newtype = BALL_TYPE.HEAT_SEEKER_1BALL;	// 20
		else if(roll <= 60)
			newtype = BALL_TYPE.RAPID_FIRE_2BALL;	// 20
		else if(roll <= 80)
			newtype = BALL_TYPE.STAR_POWER_2BALL;	// 20
		else if(roll <= 90)
			newtype = BALL_TYPE.RAPID_FIRE_3BALL;	// 10
		else if(roll <= 98)
			newtype = BALL_TYPE.HEAT_SEEKER_2BALL;	// 8
		else if(roll <= 100)
			newtype = BALL_TYPE.NUCLEAR;	// 2
		
		// ballIndex tells the fortune popup which ball to show, and each case adds three shots
		// under its own key.
		switch (newtype) {
		case BALL_TYPE.EXPLOSIVE :
			ChestPopup_Fortune.ballIndex = 1;
			PlayerPrefs.SetInt ("ExplosiveShots", PlayerPrefs.GetInt ("ExplosiveShots") + 3);
			break;
			
		case BALL_TYPE.HEAT_SEEKER_1BALL :
			ChestPopup_Fortune.ballIndex = 2;
			PlayerPrefs.SetInt ("HeatSeekingShots", PlayerPrefs.GetInt ("HeatSeekingShots") + 3);
			break;
			
		case BALL_TYPE.RAPID_FIRE_2BALL :
			ChestPopup_Fortune.ballIndex = 3;
			PlayerPrefs.SetInt ("RapidFireShots2", PlayerPrefs.GetInt ("RapidFireShots2") + 3);
			break;
			
		case BALL_TYPE.STAR_POWER_2BALL :
			ChestPopup_Fortune.ballIndex = 4;
			PlayerPrefs.SetInt ("StarPower2Shots", PlayerPrefs.GetInt ("StarPower2Shots") + 3);
			break;
			
		case BALL_TYPE.RAPID_FIRE_3BALL :
			ChestPopup_Fortune.ballIndex = 5;
			PlayerPrefs.SetInt ("RapidFireShots", PlayerPrefs.GetInt ("RapidFireShots") + 3);
			break;
			
		case BALL_TYPE.HEAT_SEEKER_2BALL :
			ChestPopup_Fortune.ballIndex = 6;
			PlayerPrefs.SetInt ("DoubleHeatSeekShots", PlayerPrefs.GetInt ("DoubleHeatSeekShots") + 3);
			break;
			
		case BALL_TYPE.NUCLEAR :
			ChestPopup_Fortune.ballIndex = 7;
			PlayerPrefs.SetInt ("NuclearShots", PlayerPrefs.GetInt ("NuclearShots") + 3);
			break;
		}
	}
}
