/*
 * Builds a level-selection screen in code, with four level-data entries and one window per level.
 * Each test plays a frame so the windows read the saved progress, sends clicks to windows as
 * messages, then presses Play. The checks read the Constants, LMC and PlayerLoop.SceneToLoad
 * values the screen writes, in campaign, training and survival modes.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests : SceneTest
{
	/// <summary>A selection screen with its level data and one window a level, as the editor sets it up.</summary>
	static Sniper3DLevelManager Screen (string name, bool campaign, int firstWindow)
	{
		// Marked as rated before the main menu is made; the menu tests show that an unrated player
		// at level 1 gets the rate-us dialog, and Play loads no scene while it is up.
		PreferenceManager.HasRatedUs = true;
		Make<MainMenu> ("MainMenu");
		Sniper3DLevelManager manager = Make<Sniper3DLevelManager> (name);
		manager.isCampaign = campaign;
		manager.ContentWindow = Node ("Content");
		Sniper3DLevelInfo info = manager.gameObject.AddComponent<Sniper3DLevelInfo> ();
		info._LevelData = new Sniper3DLevelData[4];
		// Campaign and training both read this one info object, so either mode sees the same four
		// entries.
		manager._LevelInfo = manager._TrainingLevelInfo = info;
		for (int i = 0; i < 4; i++) {
			info._LevelData [i] = new Sniper3DLevelData { MinimumXP = i, CashCost = 100 * i, Message1 = "Level " + i };
			// Data always holds four entries, but windows start at firstWindow; the training
			// screen passes 1, so it has windows 1 to 3 and none for level 0.
			if (i < firstWindow)
				continue;
			Sniper3DLevelWindow window = Make<Sniper3DLevelWindow> ("Window " + i, manager.transform);
			window.LevelID = i;
			window.Type = campaign ? Sniper3DLevelWindow.LevelType.Level : Sniper3DLevelWindow.LevelType.TrainingLevel;
			window.LockIcon = Node ("Lock", window.transform).gameObject;
			window.SelectedFrame = Node ("Frame", window.transform).gameObject;
		}
		return manager;
	}

	static Sniper3DLevelWindow Window (Sniper3DLevelManager manager, int levelID)
	{
		// Yields null when no window has that id, as for level 0 on the training screen.
		return System.Array.Find (manager.GetComponentsInChildren<Sniper3DLevelWindow> (), w => w.LevelID == levelID);
	}

	[Fact]
	public void CampaignWindowsFollowTheSavedLevelAndPlayOpensTheChosenMission ()
	{
		PreferenceManager.setLevelNumber (1);
		Sniper3DLevelManager manager = Screen ("LevelsMain", true, 0);
		PlayerLoop.Frame ();
		Assert.False (Window (manager, 1).LockIcon.activeSelf);
		Assert.True (Window (manager, 2).LockIcon.activeSelf);
		Assert.True (Window (manager, 1).SelectedFrame.activeSelf);
		Assert.False (Window (manager, 0).SelectedFrame.activeSelf);

		// Clicking locked window 3 leaves the selection on window 1; clicking open window 0 then
		// moves the frame, message and current data to level 0.
		Window (manager, 3).SendMessage ("OnClick");
		Assert.True (Window (manager, 1).SelectedFrame.activeSelf);
		Window (manager, 0).SendMessage ("OnClick");
		Assert.True (Window (manager, 0).SelectedFrame.activeSelf);
		Assert.False (Window (manager, 1).SelectedFrame.activeSelf);
		Assert.Equal ("Level 0", Constants.Level_Message);
		Assert.Equal (0, LMC.currentLevelData.Level);

		manager.SendMessage ("OnPlayButtonPressed");
		Assert.Equal (0, Constants.Selected_Level);
		Assert.Equal ("Level", Constants.LevelType);
		Assert.Equal ("GamePlay", PlayerLoop.SceneToLoad);
	}

	[Fact]
	public void TrainingWindowsLockFromTheTrainingsPlayedAndPlayTheirData ()
	{
		ServerPreference.SetTP (3);
		Sniper3DLevelManager manager = Screen ("LevelsTraning", false, 1);
		PlayerLoop.Frame ();
		Assert.False (Window (manager, 2).LockIcon.activeSelf);
		Assert.True (Window (manager, 3).LockIcon.activeSelf);

		// Window 2 maps to data entry 1: the reward of 100 is that entry's CashCost of 100 * 1,
		// and the message after Play is "Level 1", while Selected_Level keeps the window id 2.
		Window (manager, 2).SendMessage ("OnClick");
		Assert.Equal (100, Constants.CashReward);
		manager.SendMessage ("OnPlayButtonPressed");
		Assert.Equal (2, Constants.Selected_Level);
		Assert.Equal ("TrainingLevel", Constants.LevelType);
		Assert.Equal ("Level 1", Constants.Level_Message);
		Assert.Equal ("GamePlay", PlayerLoop.SceneToLoad);
	}

	[Fact]
	public void SurvivalOpensTheMissionBeforeTheCurrentLevel ()
	{
		PreferenceManager.setLevelNumber (2);
		Sniper3DLevelManager manager = Screen ("LevelsMain", true, 0);
		PlayerLoop.Frame ();
		manager.OpenSurvivalLevel ();
		Assert.Equal ("Survival", Constants.LevelType);
		// Saved level 2 gives survival data for level 1, the one before it.
		Assert.Equal (1, LMC.currentLevelData.Level);
		Assert.Equal ("GamePlay", PlayerLoop.SceneToLoad);
	}

	[Fact]
	public void ContentScrollsToTheCurrentLevelAndPastTheTutorialOnceItIsDone ()
	{
		PreferenceManager.setLevelNumber (5);
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial (true);
		Sniper3DLevelManager manager = Screen ("LevelsMain", true, 0);
		PlayerLoop.Frame ();
		Assert.False (Window (manager, 0).gameObject.activeSelf);
		// At saved level 5 with the tutorial done, window 0 is hidden and the content sits at -250
		// after the first frame; ScrollToCurrent moves it on to -550.
		Assert.Equal (-250f, manager.ContentWindow.localPosition.x);
		manager.ScrollToCurrent ();
		Assert.Equal (-550f, manager.ContentWindow.localPosition.x);
	}

	[Fact]
	public void TheLevelShownNeverPassesTheNextUnplayedOne ()
	{
		PreferenceManager.setLevelNumber (1);
		Sniper3DLevelManager manager = Screen ("LevelsMain", true, 0);
		PlayerLoop.Frame ();
		Assert.Equal (1, manager.GetLatestLevel ());
		// Selecting level 3 when the latest level is 1 is pulled back by AvoidLockedLevelShow, so
		// the level reported is 1 and the log names Missions1.
		Constants.Selected_Level = 3;
		manager.OnLevelWindowClicked ();
		manager.AvoidLockedLevelShow ();
		Assert.Equal (1, manager.ReturnLevelForGA ());
		Assert.Contains (":Missions1:Play", Log.ToString ());

		Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial (true);
		PlayerPrefs.SetInt ("XP", 2);
		Assert.Equal (3, manager.GetLatestLevel ());
		PreferenceManager.setLevelNumber (2);
		manager.SetLatestLevel ();
		Assert.Equal (2, manager.ReturnLevelForGA ());
	}
}
