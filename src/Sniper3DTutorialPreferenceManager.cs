/*
 * Saves whether the gameplay tutorial is done as 1 or 0 in PlayerPrefs; a missing key reads as
 * false.
 */
using UnityEngine;

public static class Sniper3DTutorialPreferenceManager
{
	public static bool GetHasBeenThroughGamePlayTutorial ()
	{
		return PlayerPrefs.GetInt ("GamePlayTutorial") == 1;
	}

	public static void SetHasBeenThroughGamePlayTutorial (bool done)
	{
		PlayerPrefs.SetInt ("GamePlayTutorial", done ? 1 : 0);
	}
}
