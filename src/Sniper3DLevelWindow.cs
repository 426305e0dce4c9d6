/*
 * Sets the lock icon and selected frame from the level info handed to SetWindow, with LevelID
 * indexing its _LevelData. SetWindow must run before OnClick, which reads that stored info, saves
 * the ID of an unlocked level in Constants.Selected_Level and tells the parent
 * Sniper3DLevelManager.
 */
using UnityEngine;

/// <summary>
/// One level's window on the selection screen, with its lock icon and selected frame.
/// </summary>
public class Sniper3DLevelWindow : MonoBehaviour
{
	public enum LevelType { Level, TrainingLevel, Survival }

	public int LevelID;
	public LevelType Type;
	public GameObject LockIcon;
	public GameObject SelectedFrame;

	Sniper3DLevelInfo info;

	public void SetWindow (Sniper3DLevelInfo levelInfo)
	{
		info = levelInfo;
		LockIcon.SetActive (info._LevelData [LevelID].IsLocked);
		SelectedFrame.SetActive (info._LevelData [LevelID].IsSelected);
	}

	void OnClick ()
	{
		if (info._LevelData [LevelID].IsLocked)
			return;
		Constants.Selected_Level = LevelID;
		Sniper3DLevelManager manager = GetComponentInParent<Sniper3DLevelManager> ();
		// Any type but Level, Survival included, goes to OnTrainingLevelClicked.
		if (Type == LevelType.Level)
			manager.OnLevelWindowClicked ();
		else
			manager.OnTrainingLevelClicked ();
	}
}
