using UnityEngine;

// The training levels played; a server would fill it, and there is none here.
public static class ServerPreference
{
	public static int GetTP ()
	{
		return PlayerPrefs.GetInt ("TP");
	}

	public static void SetTP (int trainingLevelsPlayed)
	{
		PlayerPrefs.SetInt ("TP", trainingLevelsPlayed);
	}
}
