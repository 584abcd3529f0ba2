/*
 * Declares enums for achievements, expressions, ball kinds, monster moods and frame-rate levels;
 * most end with NONE, which therefore takes the highest number.
 */
namespace UnityEngine{
public enum ACHIEVEMENTS {
	PERFECTO,
	COLLECTION_AXE,
	COLLECTION_CRYSTAL,
	COLLECTION_SKULL,
	COLLECTION_PEARL,
	COLLECTION_GONG,
	MONSTER_MONKEY_SKIN,
	MONSTER_BEAR_SKIN,
	MONSTER_SCORPION_SKIN,
	MONSTER_OCTOPUS_SKIN,
	MONSTER_DRAGON_SKIN
}
public enum PRINCE_EXPRESSION{
	NORMAL,
	ANGRY,
	SAD,
	HAPPY,
	NONE,
}

public enum BALL_TYPE {
		NORMAL,
		BOUNCY,
		EXPLOSIVE,
		NUCLEAR,
		LASER,
		HEAT_SEEKER_1BALL,
		HEAT_SEEKER_2BALL,
		RAPID_FIRE_2BALL,
		RAPID_FIRE_3BALL,
		STAR_POWER_2BALL,
		NONE,
	}
	public enum MONSTER_STATE {
		NORMAL,
		ANGRY,
		NONE,
	}
	public enum FPS {
        /// <summary>
        /// Explicit values give FPS_HIGH 0 and FPS_LOW 2, so a lower number means a higher frame
        /// rate.
        /// </summary>
        FPS_HIGH = 0,
        FPS_MEDIUM = 1,
        FPS_LOW = 2 
        }
}
