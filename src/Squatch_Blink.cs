/*
 * Gives a monster its skin, counts damage from fireballs and drives a short angry "blink" after
 * each hit. Start picks a texture and MonsterId from the level index and adds the AudioSource that
 * the hit sounds play through. OnCollisionEnter passes each fireball's ball type to OnMonsterHit,
 * which adds the damage to the saved count "MonsterHit_" + MonsterId and plays an angry sound
 * while that count is below MonsterHealth.totalHits. BlinkWait then holds the static
 * Squatch_Anim.isBlinking flag for two seconds and destroys the object once the saved hits reach
 * the total.
 */
using UnityEngine;
using System.Collections;

public class Squatch_Blink : MonoBehaviour 
{
	/// <summary>
	/// Set in Start from the level band, from 1 up to 5; it keys the saved hit count and selects
	/// the angry sound.
	/// </summary>
	public int 							MonsterId;
	/// <summary>
	/// True for this instance only during the two-second BlinkWait window.
	/// </summary>
	public bool							isBlink;

	public GameObject					HitEffect;

	void Start()
	{
		// Levels are checked in bands of twelve from the lowest bound up, so level 30 fails <=12
		// and <=24 and gets the scorpio texture with MonsterId 3; levels above 60 change neither
		// texture nor MonsterId.
		if(Application.loadedLevel <=12)
		{
			this.transform.parent.renderer.material.mainTexture = Resources.Load("Animals/monkey_normal") as Texture;
			MonsterId = 1;
		}
		else if(Application.loadedLevel <=24)
		{
			this.transform.parent.renderer.material.mainTexture = Resources.Load("Animals/bear_normal") as Texture;
			MonsterId = 2;
		}
		else if(Application.loadedLevel <=36)
		{
			this.transform.parent.renderer.material.mainTexture = Resources.Load("Animals/scorpio_normal") as Texture;
			MonsterId = 3;
		}
		else if(Application.loadedLevel <=48)
		{
			this.transform.parent.renderer.material.mainTexture = Resources.Load("Animals/octopus_normal") as Texture;
			MonsterId = 4;
		}
		else if(Application.loadedLevel <=60)
		{
			this.transform.parent.renderer.material.mainTexture = Resources.Load("Animals/dragon_normal") as Texture;
			MonsterId = 5;
		}

		// transform.audio in OnMonsterHit returns this added AudioSource.
		transform.gameObject.AddComponent<AudioSource>();
	}


	public void OnMonsterHit(BALL_TYPE ballType)
	{
		// Hits are ignored until Squatch_Anim.startFraming is set.
		if(!Squatch_Anim.startFraming)
			return;
		
		if(Tutorial.showTutorial)
			Tutorial.textFlag[4] = 0;
		
		// Damage depends on the saved CurrentCubeID and the ball type; a cube ID outside 1 to 4
		// keeps the default of 1. For example cube 2 with an explosive ball gives 6, and a nuclear
		// ball gives 20 for every listed cube.
		int ballValue = 1;
		switch(PlayerPrefs.GetInt("CurrentCubeID"))
		{
		case 1:
			switch(ballType)
			{
			case BALL_TYPE.NORMAL:				ballValue = 1;	 		break;
			case BALL_TYPE.BOUNCY:				ballValue = 1;			break;
			case BALL_TYPE.RAPID_FIRE_2BALL:	ballValue = 1;			break;
			case BALL_TYPE.RAPID_FIRE_3BALL:	ballValue = 1;			break;
			case BALL_TYPE.STAR_POWER_2BALL:	ballValue = 1;			break;
			case BALL_TYPE.EXPLOSIVE:			ballValue = 3;			break;
			case BALL_TYPE.HEAT_SEEKER_1BALL:	ballValue = 1;			break;
			case BALL_TYPE.HEAT_SEEKER_2BALL:	ballValue = 1;			break;
			case BALL_TYPE.NUCLEAR:				ballValue = 20;			break;
			}
			break;
		case 2:
			switch(ballType)
			{
			case BALL_TYPE.NORMAL:				ballValue = 2;	 		break;
			case BALL_TYPE.BOUNCY:				ballValue = 2;			break;
			case BALL_TYPE.RAPID_FIRE_2BALL:	ballValue = 2;			break;
			case BALL_TYPE.RAPID_FIRE_3BALL:	ballValue = 2;			break;
			case BALL_TYPE.STAR_POWER_2BALL:	ballValue = 2;			break;
			case BALL_TYPE.EXPLOSIVE:			ballValue = 6;			break;
			case BALL_TYPE.HEAT_SEEKER_1BALL:	ballValue = 2;			break;
			case BALL_TYPE.HEAT_SEEKER_2BALL:	ballValue = 2;			break;
			case BALL_TYPE.NUCLEAR:				ballValue = 20;			break;
			}
			break;
		case 3:
			switch(ballType)
			{
			case BALL_TYPE.NORMAL:				ballValue = 3;	 		break;
			case BALL_TYPE.BOUNCY:				ballValue = 3;			break;
			case BALL_TYPE.RAPID_FIRE_2BALL:	ballValue = 3;			break;
			case BALL_TYPE.RAPID_FIRE_3BALL:	ballValue = 3;			break;
			case BALL_TYPE.STAR_POWER_2BALL:	ballValue = 3;			break;
			case BALL_TYPE.EXPLOSIVE:			ballValue = 9;			break;
			case BALL_TYPE.HEAT_SEEKER_1BALL:	ballValue = 3;			break;
			case BALL_TYPE.HEAT_SEEKER_2BALL:	ballValue = 3;			break;
			case BALL_TYPE.NUCLEAR:				ballValue = 20;			break;
			}
			break;
		case 4:
			switch(ballType)
			{
			case BALL_TYPE.NORMAL:				ballValue = 4;	 		break;
			case BALL_TYPE.BOUNCY:				ballValue = 4;			break;
			case BALL_TYPE.RAPID_FIRE_2BALL:	ballValue = 4;			break;
			case BALL_TYPE.RAPID_FIRE_3BALL:	ballValue = 4;			break;
			case BALL_TYPE.STAR_POWER_2BALL:	ballValue = 4;			break;
			case BALL_TYPE.EXPLOSIVE:			ballValue = 10;			break;
			case BALL_TYPE.HEAT_SEEKER_1BALL:	ballValue = 1;			break;
			case BALL_TYPE.HEAT_SEEKER_2BALL:	ballValue = 1;			break;
			case BALL_TYPE.NUCLEAR:				ballValue = 20;			break;
			}
			break;
		}// end switch case.

		// With NuclearLevelUp set, a hit counts only outside a blink; with it clear, the next
		// branch counts every hit, including hits during a blink.
		if( false == Squatch_Anim.isBlinking &&  GameController.NuclearLevelUp)
		{
			PlayerPrefs.SetInt("MonsterHit_" + this.MonsterId, PlayerPrefs.GetInt("MonsterHit_" + this.MonsterId)+ballValue);
			// The sound plays only below the total; the hit that reaches it is silent, and the
			// object is removed when BlinkWait ends.
			if(PlayerPrefs.GetInt("MonsterHit_" + this.MonsterId) < MonsterHealth.totalHits)
			{
				switch(MonsterId)
				{
				case 1:	MySound.playSound(MySound.SOUND_CLIP.MONKEY_ANGRY, transform.audio);	break;
				case 2: MySound.playSound(MySound.SOUND_CLIP.BEAR_ANGRY   , transform.audio);	break;
				case 3: MySound.playSound(MySound.SOUND_CLIP.SCORPIO_ANGRY, transform.audio);	break;
				case 4: MySound.playSound(MySound.SOUND_CLIP.OCTOPUS_ANGRY, transform.audio);	break;
				case 5: MySound.playSound(MySound.SOUND_CLIP.DRAGON_ANGRY , transform.audio);	break;
				}
			}	
		}
		else if(!GameController.NuclearLevelUp)
		{
			PlayerPrefs.SetInt("MonsterHit_" + this.MonsterId, PlayerPrefs.GetInt("MonsterHit_" + this.MonsterId)+ballValue);
			
			if(PlayerPrefs.GetInt("MonsterHit_" + this.MonsterId) < MonsterHealth.totalHits)
			{
				switch(MonsterId)
				{
				case 1: MySound.playSound(MySound.SOUND_CLIP.MONKEY_ANGRY, transform.audio);	break;
				case 2: MySound.playSound(MySound.SOUND_CLIP.BEAR_ANGRY   , transform.audio);	break;
				case 3: MySound.playSound(MySound.SOUND_CLIP.SCORPIO_ANGRY, transform.audio);	break;
				case 4: MySound.playSound(MySound.SOUND_CLIP.OCTOPUS_ANGRY, transform.audio);	break;
				case 5: MySound.playSound(MySound.SOUND_CLIP.DRAGON_ANGRY , transform.audio);	break;
				}
			}	
		}

		// A new blink starts only when none is running, because isBlinking is a static flag shared
		// across monsters.
		if( false == Squatch_Anim.isBlinking )
		{	if(!GameController.NuclearLevelUp)
				GameController.setBallIndicatorTextures();

			StartCoroutine( BlinkWait() );
		}
	}// End OnMonsterHit.

	public void OnCollisionEnter( Collision collision) 
	{
		if(collision.transform.CompareTag("fireball"))
		{
			if(HitEffect != null)
			{
				Instantiate(HitEffect,collision.transform.position,collision.transform.rotation);
			}
			// The fireball must carry a fireBallScript, whose ball type sets the damage.
			OnMonsterHit(collision.transform.GetComponent<fireBallScript>().bALL_TYPE);
		}
	}

	/// <summary>
	/// Holds the ANGRY state for two seconds, then restores NORMAL, shows the parent renderer again
	/// and checks the saved hits against MonsterHealth.totalHits.
	/// </summary>
	IEnumerator BlinkWait()
	{
		isBlink = true;
		Squatch_Anim.isBlinking = true;	
		transform.parent.GetComponent<Squatch_Anim>().setCurrentMonsterStateTo(MONSTER_STATE.ANGRY);

		yield return new WaitForSeconds(2);
		isBlink = false;
		Squatch_Anim.isBlinking = false;
		transform.parent.GetComponent<Squatch_Anim>().setCurrentMonsterStateTo(MONSTER_STATE.NORMAL);
		transform.parent.renderer.enabled = true;
		if(PlayerPrefs.GetInt("MonsterHit_" + this.MonsterId) >= MonsterHealth.totalHits)
		{
			Destroy(transform.gameObject);
		}
	}

	void OnDestroy()
	{
		// Clears the shared flag so that destroying this object mid-blink does not block blinks on
		// other monsters.
		Squatch_Anim.isBlinking = false;	
	}

}// End class.
