using UnityEngine;

/// <summary>
/// Saved progress. Init loads each value from PlayerPrefs under its own name and SaveValues stores
/// them all and saves at once.
/// </summary>
public static class PlayerInfo
{
	public static int currentPlay;
	public static bool soundOn = true;
	// Levels run from Level000 to Level019 (Constants.LEVEL_COUNT); the first one is always open.
	public static int currentUnlockedLevel;

	public static void Init()
	{
		currentPlay = PlayerPrefs.GetInt("currentPlay", 0);
		soundOn = PlayerPrefs.GetInt("soundOn", 1) == 1;
		currentUnlockedLevel = PlayerPrefs.GetInt("currentUnlockedLevel", 0);
	}

	public static void SaveValues()
	{
		PlayerPrefs.SetInt("currentPlay", currentPlay);
		PlayerPrefs.SetInt("soundOn", soundOn ? 1 : 0);
		PlayerPrefs.SetInt("currentUnlockedLevel", currentUnlockedLevel);
		PlayerPrefs.Save();
	}
}
