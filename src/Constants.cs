/*
 * Game state shared across scenes as static fields, so values carry over from the menu into the
 * mission. Helpers keep coins and XP in PlayerPrefs and send analytics events to the log.
 */
using UnityEngine;

public static class Constants
{
	public static bool BeginPressed;
	public static bool enable_enemies;
	public static bool isGameOver;
	public static bool IsKilledByPlayer;
	public static bool CivillianWasCop;
	public static bool CurrentLevelRequiresSniper;

	public static int killBonus;
	public static int kill_count_soldier;
	public static int Selected_Level;
	public static int CashReward;
	public static int Level_XP;
	public static int CURRENT_EPISODE;

	public static string LevelType = "";
	public static string Level_Message = "";
	public static string EventFlowString2 = "";

	// There is no analytics service here, so the event goes to the log.
	public static void LogGAEvent (string gaEvent)
	{
		Debug.Log ("GA: " + gaEvent);
	}

	/// <summary>
	/// Smallest angle between two headings in degrees: a = 350, b = 10 gives 340 % 360 = 340, and
	/// 360 - 340 = 20.
	/// </summary>
	public static float AngleDiff (float a, float b)
	{
		float diff = System.Math.Abs (a - b) % 360f;
		return diff > 180f ? 360f - diff : diff;
	}

	public static void incrementPlayerCoins (int coins)
	{
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + coins);
	}

	public static int getPlayerXp ()
	{
		return PlayerPrefs.GetInt ("XP");
	}

	/// <summary>
	/// flow "A", part "B", action "C" logs "ABC" and leaves flow "AB"; a second call logs "ABC"
	/// again.
	/// </summary>
	public static void AppendIfContainsAndLog (ref string flow, string part, string action)
	{
		if (!flow.Contains (part))
			flow += part;
		LogGAEvent (flow + action);
	}
}
