using UnityEngine;

/// <summary>
/// The game's sounds: one clip per SOUND_CLIP, loaded once from Resources/Sounds and cached.
/// Lives on the "GameManager" object; the flags follow the settings screen.
/// </summary>
public class MySound : MonoBehaviour
{
	public enum SOUND_CLIP
	{
		ADD_SCORE,
		AXE,
		backButtonClicked,
		backgroundMusic,
		BEAR_ANGRY,
		BELL,
		Bg_Ingame_sound,
		BLACK_CUBE_IMPACT_1,
		BLACK_CUBE_IMPACT_2,
		BLACK_CUBE_IMPACT_3,
		BtnClick,
		BUTTON,
		BUTTON_CLICK_EFFECT,
		BUTTON_PRESS,
		CLICK,
		COCONUTTREE,
		COIN_COUNTER,
		CRAZY_CUBE_LOST,
		CRAZY_CUBE_WIN,
		DESTROY_MONSTER_DRAGON,
		DESTROY_MONSTER_MATAL,
		DESTROY_MONSTER_OCTAPUS,
		DESTROY_MONSTER_SEA,
		DESTROY_MONSTER_SNOW,
		DRAGON_ANGRY,
		FOREST_ROCK,
		GAME_OVER,
		GET_POINTS,
		GOAL_CUBE_IMPACT_1,
		GOAL_CUBE_IMPACT_2,
		GOAL_CUBE_IMPACT_3,
		GROUND,
		GROUND_AND_GOAL_CUBE_IMPACT_1,
		GROUND_AND_GOAL_CUBE_IMPACT_2,
		GROUND_AND_GOAL_CUBE_IMPACT_3,
		HILLS,
		ICECUBE,
		LaserFire,
		LEVEL_BUTTON_CLICK,
		LEVEL_SCENE,
		MainCubeChange,
		MENUBUTTON,
		MONKEY_ANGRY,
		MUSHROOM,
		NukeFire,
		OCTOPUS_ANGRY,
		PALMTREE,
		PENGUIN,
		PlayerHit,
		POLE,
		SCORERING,
		SCORPIO_ANGRY,
		SKULL,
		SNOWMAN,
		SNOWTREE,
		SPIN_MACHINE,
		SPIN_MACHINE_DONE,
		SPIN_MACHINE_WON,
		STAR_SOUND,
		SWING_CLICK_03,
		TNT,
		TOTAL_SCORE,
		TREE,
		WALL_GLASS,
		WALL_WEAK,
		WIN_MUSIC,
		WOODWALL
	}

	public static bool soundON = true;
	public static bool musicON = true;
	public static int totalSounds = System.Enum.GetValues(typeof(SOUND_CLIP)).Length;
	public static AudioClip[] SoundClip = new AudioClip[totalSounds];

	/// <summary>
	/// The clip, from the cache or loaded into it. It loads while sound is off too, since callers
	/// wait for its length.
	/// </summary>
	public static AudioClip getClip(SOUND_CLIP clip)
	{
		if (SoundClip == null || SoundClip.Length < totalSounds)
			SoundClip = new AudioClip[totalSounds];
		if (SoundClip[(int)clip] == null)
			SoundClip[(int)clip] = (AudioClip)Resources.Load("Sounds/" + clip, typeof(AudioClip));
		return SoundClip[(int)clip];
	}

	/// <summary>
	/// Plays the clip on the source while sound is on. The same clip still playing there is left
	/// to run, since some callers ask on every GUI pass.
	/// </summary>
	public static void playSound(SOUND_CLIP clip, AudioSource source)
	{
		if (!soundON || source == null)
			return;
		AudioClip audioClip = getClip(clip);
		if (source.clip == audioClip && source.isPlaying)
			return;
		source.clip = audioClip;
		source.Play();
	}

	/// <summary>Fills the cache for the level about to be played.</summary>
	public void LoadSounClip()
	{
		for (int i = 0; i < totalSounds; i++)
			getClip((SOUND_CLIP)i);
	}
}
