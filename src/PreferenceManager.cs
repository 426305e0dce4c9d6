/*
 * Saved progress in PlayerPrefs: the highest level reached and whether the player has rated;
 * missing keys read as 0, which means false.
 */
using UnityEngine;

public static class PreferenceManager
{
	public static int getLevelNumber ()
	{
		return PlayerPrefs.GetInt ("LevelNumber");
	}

	public static void setLevelNumber (int level)
	{
		PlayerPrefs.SetInt ("LevelNumber", level);
	}

	public static bool HasRatedUs {
		get { return PlayerPrefs.GetInt ("HasRatedUs") == 1; }
		set { PlayerPrefs.SetInt ("HasRatedUs", value ? 1 : 0); }
	}
}
