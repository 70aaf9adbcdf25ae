/*
 * Holds the names under which level progress is stored, as plain static strings that callers pass
 * as keys. There is one key for the unlocked count, one for purchases, and a pair for each level's
 * best time.
 */
using UnityEngine;

/// <summary>
/// PlayerPrefs keys of the level progress, beside GameEnums.
/// </summary>
public static class gameEnum
{
	public static string LevelsUnlocked = "LevelsUnlocked";
	public static string LevelsPurchased = "LevelsPurchased";
	/// <summary>
	/// Each level's best time is kept as two keys, this minutes key and a matching seconds key.
	/// Levels 1 to 12 match the twelve Level scenes the scene table registers.
	/// </summary>
	public static string bestLevel1Min = "bestLevel1Min";
	public static string bestLevel2Min = "bestLevel2Min";
	public static string bestLevel3Min = "bestLevel3Min";
	public static string bestLevel4Min = "bestLevel4Min";
	public static string bestLevel5Min = "bestLevel5Min";
	public static string bestLevel6Min = "bestLevel6Min";
	public static string bestLevel7Min = "bestLevel7Min";
	public static string bestLevel8Min = "bestLevel8Min";
	public static string bestLevel9Min = "bestLevel9Min";
	public static string bestLevel10Min = "bestLevel10Min";
	public static string bestLevel11Min = "bestLevel11Min";
	public static string bestLevel12Min = "bestLevel12Min";
	/// <summary>
	/// The seconds half of each best time, paired by level number with the minutes keys above.
	/// </summary>
	public static string bestLevel1Sec = "bestLevel1Sec";
	public static string bestLevel2Sec = "bestLevel2Sec";
	public static string bestLevel3Sec = "bestLevel3Sec";
	public static string bestLevel4Sec = "bestLevel4Sec";
	public static string bestLevel5Sec = "bestLevel5Sec";
	public static string bestLevel6Sec = "bestLevel6Sec";
	public static string bestLevel7Sec = "bestLevel7Sec";
	public static string bestLevel8Sec = "bestLevel8Sec";
	public static string bestLevel9Sec = "bestLevel9Sec";
	public static string bestLevel10Sec = "bestLevel10Sec";
	public static string bestLevel11Sec = "bestLevel11Sec";
	public static string bestLevel12Sec = "bestLevel12Sec";
}
