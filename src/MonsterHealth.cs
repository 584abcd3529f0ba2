/*
 * Runs a chapter monster's health bar and reward. The bar's x scale shrinks with the hit count
 * saved in PlayerPrefs for this MonsterId, which Start picks from the scene index. Once hits reach
 * totalHits, the monster blinks, its skin popup is enabled, and the skin is saved and unlocked.
 * The monster is then destroyed after its destruction sound plays.
 */
using UnityEngine;
using System.Collections;
using static MySound;

public class MonsterHealth : MonoBehaviour {
	public static int totalHits = 100;
	private float hits;
	private float healthPercent;
	private float xPos;
	private float totalScaleLength;
	public int MonsterId;
	public bool isDestroy;
	void Start () {
		xPos = transform.localPosition.x;
		totalScaleLength = transform.localScale.x;

		// Scene indices are grouped in twelves; above 60, MonsterId keeps its Inspector value.
		if(Application.loadedLevel <= 12) {		// for chapter 1
			MonsterId = 1;
		} else if(Application.loadedLevel <= 24) {		// for chapter 2
			MonsterId = 2;
		} else if(Application.loadedLevel <= 36) {		// for chapter 3
			MonsterId = 3;
		} else if(Application.loadedLevel <= 48) {		// for chapter 4
			MonsterId = 4;
		} else if(Application.loadedLevel <= 60) {		// for chapter 5
			MonsterId = 5;
		}
		setProgressBarScale();
	}

	void FixedUpdate () {
		// In the second half of each 0.1 s window, the parent renderer toggles every fixed step,
		// which makes the monster blink.
		if(hits >= totalHits && Time.time % 0.1f >= 0.05f)
			transform.parent.renderer.enabled =! transform.parent.renderer.enabled;
		// The bar is refreshed only while Squatch_Anim.isBlinking is set, and each refresh
		// re-reads the saved hit count.
		if(Squatch_Anim.isBlinking)
			setProgressBarScale();
		// The achievement is MONSTER_MONKEY_SKIN plus MonsterId - 1, so chapter 3 uses the entry
		// two after the first. DestroyMonster sets isDestroy before its first yield, so this block
		// runs only once.
		if(!isDestroy && hits >= totalHits && !Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.MONSTER_MONKEY_SKIN + MonsterId - 1)) {
			switch(MonsterId) {
			case 1:
				GameObject.Find("popup - Monkey").GetComponent<ChestPopup_Bear>().enabled = true;
				break;
			case 2:
				GameObject.Find("popup - SnowHunter").GetComponent<ChestPopup_Bear>().enabled = true;
				break;
			case 3:
				GameObject.Find("popup - Scorpion").GetComponent<ChestPopup_Bear>().enabled = true;
				break;
			case 4:
				GameObject.Find("popup - Octopus").GetComponent<ChestPopup_Bear>().enabled = true;
				break;
			case 5:
				GameObject.Find("popup - DragonSlayer").GetComponent<ChestPopup_Bear>().enabled = true;
				break;
			}
			PlayerPrefs.SetInt("MonsterSkin_"+MonsterId, 1);
			Achievement.SharedInstance.UnLock(ACHIEVEMENTS.MONSTER_MONKEY_SKIN + MonsterId - 1);
			StartCoroutine(DestroyMonster());
		}
	}
	IEnumerator DestroyMonster() {
		isDestroy = true;
		// The added AudioSource gives transform.audio a source to play the clip on.
		transform.gameObject.AddComponent<AudioSource>();
		float sec = 0;
		switch(MonsterId) {
		case 1:
			sec = MySound.getClip(SOUND_CLIP.DESTROY_MONSTER_MATAL).length;
			MySound.playSound(SOUND_CLIP.DESTROY_MONSTER_MATAL, transform.audio);
			break;
		case 2:
			sec = MySound.getClip(SOUND_CLIP.DESTROY_MONSTER_SNOW).length;
			MySound.playSound(SOUND_CLIP.DESTROY_MONSTER_SNOW, transform.audio);
			break;
		case 3:
			sec = MySound.getClip(SOUND_CLIP.DESTROY_MONSTER_SEA).length;
			MySound.playSound(SOUND_CLIP.DESTROY_MONSTER_SEA, transform.audio);
			break;
		case 4:
			sec = MySound.getClip(SOUND_CLIP.DESTROY_MONSTER_OCTAPUS).length;
			MySound.playSound(SOUND_CLIP.DESTROY_MONSTER_OCTAPUS, transform.audio);
			break;
		case 5:
			sec = MySound.getClip(SOUND_CLIP.DESTROY_MONSTER_DRAGON).length;
			MySound.playSound(SOUND_CLIP.DESTROY_MONSTER_DRAGON, transform.audio);
			break;
		}
		// Waits twice the clip length, then removes the parent object with the whole monster.
		yield return new WaitForSeconds (sec * 2f);
		GameObject.Destroy(transform.parent.gameObject);
	}
	void setProgressBarScale () {
		hits = PlayerPrefs.GetInt ("MonsterHit_"+MonsterId);
		if(hits <= totalHits) {
			// hits is a float, so the division keeps fractions. With 25 hits of 100 and a full
			// width of 2, the bar becomes 1.5 wide and is placed at xPos - 0.75. Counts above
			// totalHits leave the bar unchanged.
			healthPercent = ((totalHits - hits)/totalHits) * 100;		
			transform.localScale = new Vector3(totalScaleLength * healthPercent *0.01f , transform.localScale.y, transform.localScale.z);
			transform.localPosition = new Vector3(xPos - (totalScaleLength * healthPercent*0.01f)/2, transform.localPosition.y, transform.localPosition.z);
		}
	}
}
