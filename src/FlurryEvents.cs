/// <summary>
/// Analytics event names, logged by index. Entries 0 to 10 follow the ACHIEVEMENTS values, since
/// Achievement.UnLock logs events[(int)achievementId]; GameManager's menu events also log 4 to 9, so
/// those share the achievement names. Unused indexes keep a placeholder name.
/// </summary>
public class FlurryEvents
{
	public static string[] events = new string[] {
		"ACHIEVEMENT_PERFECTO",						// 0
		"ACHIEVEMENT_COLLECTION_AXE",				// 1
		"ACHIEVEMENT_COLLECTION_CRYSTAL",			// 2
		"ACHIEVEMENT_COLLECTION_SKULL",				// 3
		"ACHIEVEMENT_COLLECTION_PEARL",				// 4, also the settings button
		"ACHIEVEMENT_COLLECTION_GONG",				// 5, also the invert toggle
		"ACHIEVEMENT_MONSTER_MONKEY_SKIN",			// 6, also the tap toggle
		"ACHIEVEMENT_MONSTER_BEAR_SKIN",			// 7, also the credits button
		"ACHIEVEMENT_MONSTER_SCORPION_SKIN",		// 8, also the vault button
		"ACHIEVEMENT_MONSTER_OCTOPUS_SKIN",			// 9, also the spin master button
		"ACHIEVEMENT_MONSTER_DRAGON_SKIN",			// 10
		"UNUSED_EVENT_11",
		"UNUSED_EVENT_12",
		"UNUSED_EVENT_13",
		"SPIN_MASTER_SPIN",							// 14
		"SPIN_MASTER_RESULT_CLOSED",				// 15
		"SPIN_MASTER_SPIN_AGAIN",					// 16
		"SPIN_MASTER_SPIN_NOT_ENOUGH_COINS",		// 17
		"SPIN_MASTER_SPIN_AGAIN_NOT_ENOUGH_COINS",	// 18
		"UNUSED_EVENT_19",
		"UNUSED_EVENT_20",
		"UNUSED_EVENT_21",
		"UNUSED_EVENT_22",
		"UNUSED_EVENT_23",
		"UNUSED_EVENT_24",
		"UNUSED_EVENT_25",
		"IN_GAME_PAUSE_OR_BALL_SELECTION",			// 26
		"CUBE_CHANGED_IN_PAUSE",					// 27
		"GAME_RESUMED",								// 28
		"UNUSED_EVENT_29",
		"UNUSED_EVENT_30",
		"UNUSED_EVENT_31",
		"UNUSED_EVENT_32",
		"UNUSED_EVENT_33",
		"LEVEL_RESTARTED",							// 34
		"UNUSED_EVENT_35",
		"UNUSED_EVENT_36",
		"UNUSED_EVENT_37",
		"PLAYED_15_MINUTES",						// 38
		"PLAYED_30_MINUTES",						// 39
		"PLAYED_1_HOUR",							// 40
		"PLAYED_2_HOURS",							// 41
		"PLAYED_4_HOURS",							// 42
		"PLAYED_8_HOURS",							// 43
		"PLAYED_16_HOURS",							// 44
		"PLAYED_32_HOURS",							// 45
		"PLAYED_64_HOURS",							// 46
		"PLAYED_128_HOURS"							// 47
	};
}
