/*
 * HUD panels for the end of a mission: Begin sets a shared flag, and completion or failure
 * switches on the matching panel. On completion, the cash reward plus the kill bonus go to the
 * saved coins, and saved progress is updated according to the level's type.
 */
using UnityEngine;

public class HudScript : MonoBehaviour
{
	public GameObject hudItems;
	public GameObject completePanel;
	public GameObject failedPanel;
	public TextMesh failReasonText;

	// The Begin button.
	public void OnBeginPressed ()
	{
		Constants.BeginPressed = true;
	}

	public void SetFailReasonText (string reason)
	{
		failReasonText.text = reason;
	}

	/// <summary>
	/// Shows the complete panel, pays the reward with the kill bonus and saves the progress.
	/// </summary>
	public void lvlComplete ()
	{
		completePanel.SetActive (true);
		Constants.incrementPlayerCoins (Constants.CashReward + Constants.killBonus);
		// LevelType holds an enum name as a string. The saved level only rises: completing level 1
		// with 3 saved leaves 3.
		if (Constants.LevelType == Sniper3DLevelWindow.LevelType.Level.ToString ()) {
			if (Constants.Selected_Level > PreferenceManager.getLevelNumber ())
				PreferenceManager.setLevelNumber (Constants.Selected_Level);
			if (Constants.Selected_Level == 0)
				Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial (true);
		} else if (Constants.LevelType == Sniper3DLevelWindow.LevelType.TrainingLevel.ToString ()) {
			ServerPreference.SetTP (ServerPreference.GetTP () + 1);
		}
	}

	public void lvlFailed ()
	{
		failedPanel.SetActive (true);
	}
}
