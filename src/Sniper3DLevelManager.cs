/*
 * Sets up the level-select screen for campaign or training levels. Start marks entries in the
 * shared level-info assets as locked or selected, pushes the assets to every child
 * Sniper3DLevelWindow, and hides the tutorial window once the tutorial is done. Clicks read
 * Constants.Selected_Level into CurrentLevel. LevelSelected then copies that level's reward,
 * message and XP into Constants and loads LMC.currentLevelData. The play button picks campaign or
 * training data by the GameObject's name and forwards to MainMenu through SendMessage. Campaign
 * entries are indexed by CurrentLevel, training entries by CurrentLevel-1.
 */
using UnityEngine;

public class Sniper3DLevelManager : MonoBehaviour {
	public Sniper3DLevelInfo _LevelInfo;
	public Sniper3DLevelInfo _TrainingLevelInfo;
	public bool isCampaign;
	[Header("Purchase screen")]
	public Transform LockScreen;
	public TextMesh Title;
	public TextMesh EnergyCost;
	public TextMesh CashCost;
	public TextMesh Message1;
	public TextMesh Message2;

	public MainMenu MenuScript;
	public AnimateTweenUsingPositionArray IAPScreen;
	public Transform StartDisabled, StartActive;
	public Transform StartPanel;
	[Header("Gun Blind Items")]
	public Transform[] RecommendedSniperModels;
	public Transform[] SelectedSniperModels; 
	public Transform GunsModelCamera;
	public Transform PromoTag;
	public TextMesh RecommendedTitle;
	public TextMesh RecommendedDamage;
	public TextMesh RecommendedStability;
	public TextMesh RecommendedZoom;
	public TextMesh RecommendedClipSize;
	public Transform RecommendedGoldIcon,RecommendedCashIcon;
	public TextMesh RecommendedPrice;
	public Transform RecommendedGunAsset;
	public Transform RecommendedBuyPanel;
	public Transform RecommendedEquippedTag;
	public Transform RecommendedEquipButton;
	public TextMesh EquippedTitle;
	public TextMesh EquippedDamage;
	public TextMesh EquippedStability;
	public TextMesh EquippedZoom;
	public TextMesh EquippedClipSize;
	public Transform EquippedGunAsset;
	public Transform EquippedBuyPanel;
	public Transform EquippedEquippedTag;
	public Transform EquippedEquipButton;
	public Transform NextButton;
	public Transform PreviousButton;
	private int SelectedGunID,OtherGunID;

	int CurrentLevel;
	bool IsStart;

	int TrainingLevelsPlayed;
	Sniper3DLevelWindow[] windows;
	public Transform ContentWindow;
	// Use this for initialization
	void Start () {

		IsStart = true;
		if (isCampaign) {
			CurrentLevel = PreferenceManager.getLevelNumber ();

			int PlayerXp = Constants.getPlayerXp ();
			for (int i = 0; i < _LevelInfo._LevelData.Length; i++) {
				// Unlocking compares the saved level number, not PlayerXp, against each entry's
				// MinimumXP; a saved level of 4 unlocks entries whose MinimumXP is at most 4.
				if (CurrentLevel >= _LevelInfo._LevelData [i].MinimumXP) {
					_LevelInfo._LevelData [i].IsLocked = false;
				} else {
					_LevelInfo._LevelData [i].IsLocked = true;
				}
				// Only the entry at index CurrentLevel is selected; a level past the array end
				// selects none.
				if(i == CurrentLevel)
				{
					_LevelInfo._LevelData[i].IsSelected=true;
				}else
				{
					_LevelInfo._LevelData[i].IsSelected=false;
				}
			}
			windows = GetComponentsInChildren<Sniper3DLevelWindow> ();
			foreach (Sniper3DLevelWindow w in windows) {
				w.SetWindow (_LevelInfo);
			}
			if(Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
			{
				DisableTutorial();
				
			}
		}
		else if(!isCampaign)
		{
			TrainingLevelsPlayed = ServerPreference.GetTP();
			windows = GetComponentsInChildren<Sniper3DLevelWindow> ();
			// Window n, counted from 1, maps to _LevelData[n], so the array needs one more entry
			// than there are windows. A window is locked once the counter reaches the played
			// count: with 3 played, windows 1 and 2 are open and window 3 onward is locked.
			int Counter =1;
			foreach (Sniper3DLevelWindow w in windows) {
				if(Counter >= TrainingLevelsPlayed)
				{
					_TrainingLevelInfo._LevelData [Counter].IsLocked = true;
					w.SetWindow (_TrainingLevelInfo);
				}
				else{
					_TrainingLevelInfo._LevelData [Counter].IsLocked = false;
					w.SetWindow (_TrainingLevelInfo);

				}
				Counter ++;
				
			}
			if(Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
			{
				DisableTutorial();
				
			}
			
			
		}



		}
	

	public void ScrollToCurrent()
	{
		if (CurrentLevel >= 3) {
			// Resetting x first keeps repeated calls from accumulating.
			ContentWindow.localPosition = new Vector3 (0f, ContentWindow.localPosition.y, ContentWindow.localPosition.z);
			// Level 3 shifts 50, level 5 shifts 2*250+50 = 550, and level 9 wraps back to 50
			// because (9-3)%6 is 0.
			ContentWindow.localPosition += Vector3.left*((CurrentLevel-3)%6*250f+50f);
		}
	}

	public void AvoidLockedLevelShow()
	{
		// Caps the selection at one past the saved level number.
		int Maxlevel = PreferenceManager.getLevelNumber ()+1;
		if (CurrentLevel > Maxlevel) {
			CurrentLevel = Maxlevel;
		}
		
		Constants.AppendIfContainsAndLog (ref Constants.EventFlowString2, ":Missions" + (CurrentLevel - 1), ":Play");
	}

	public int ReturnLevelForGA()
	{
		return CurrentLevel - 1;
	}
	// Update is called once per frame
	void Update () {
	}
	void OnPlayButtonPressed()
	{

		Constants.Selected_Level = CurrentLevel;
		// Names other than these two skip LevelSelected but still call Play.
		if (gameObject.name.Equals ("LevelsMain")) {
			Constants.LevelType = Sniper3DLevelWindow.LevelType.Level.ToString ();

			LevelSelected (_LevelInfo._LevelData [CurrentLevel]);

		} else if (gameObject.name.Equals ("LevelsTraning")) {
			Constants.LevelType = Sniper3DLevelWindow.LevelType.TrainingLevel.ToString ();
			LevelSelected (_TrainingLevelInfo._LevelData [CurrentLevel-1 ]);
		}
		Play ();
	}
	void Play()
	{

		FindObjectOfType<MainMenu> ().SendMessage ("OnPlayButtonPressed");
	}
	public void OnLevelWindowClicked()
	{
		CurrentLevel = Constants.Selected_Level;
		for(int i = 0; i < _LevelInfo._LevelData.Length; i++)
		{
			if(i == CurrentLevel)
			{
				_LevelInfo._LevelData[i].IsSelected=true;
			}else
			{
				_LevelInfo._LevelData[i].IsSelected=false;
			}
		}
		foreach (Sniper3DLevelWindow w in windows) {
			w.SetWindow (_LevelInfo);
		}
		LevelSelected (_LevelInfo._LevelData [CurrentLevel]);
		
		
	}
	public void OnTrainingLevelClicked()
	{

		CurrentLevel = Constants.Selected_Level;
		// The training list is read one below Selected_Level, matching OnPlayButtonPressed.
		LevelSelected (_TrainingLevelInfo._LevelData [CurrentLevel-1]);
		
		
	}
	public void LevelSelected (Sniper3DLevelData data)
	{
		Constants.CashReward = data.CashCost;
		Constants.Level_Message = data.Message1;
		Constants.Level_XP = data.MinimumXP;
		Constants.Selected_Level = CurrentLevel ;
		Constants.CurrentLevelRequiresSniper = true;
		
		// Only this overload loads LMC.currentLevelData. The int overload reads its data by index,
		// but both take Selected_Level from CurrentLevel.
		LMC.currentLevelData = LevelDataLoader.Instance.getLevelData(Constants.CURRENT_EPISODE,CurrentLevel);
      
	}

	public void OpenSurvivalLevel()
	{
		Constants.LevelType = Sniper3DLevelWindow.LevelType.Survival.ToString ();
		// Survival loads the data for CurrentLevel-1 and does not go through LevelSelected.
		LMC.currentLevelData = LevelDataLoader.Instance.getLevelData(Constants.CURRENT_EPISODE,CurrentLevel-1);
		FindObjectOfType<MainMenu> ().SendMessage ("OnPlayButtonPressed");
	}
	public void LevelSelected (int index)
	{
		Sniper3DLevelData data = _LevelInfo._LevelData [index];
		Constants.CashReward = data.CashCost;
		Constants.Level_Message = data.Message1;
		Constants.Level_XP = data.MinimumXP;
		Constants.Selected_Level = CurrentLevel ;
		Constants.CurrentLevelRequiresSniper = true;
	}

	public void SetLatestLevel()
	{
		CurrentLevel = PreferenceManager.getLevelNumber ()+1;

	}
	public int GetLatestLevel()
	{	
		// Before the tutorial is done, the first level is always returned.
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
		{
			return 1;
		}
		int PlayerXp = Constants.getPlayerXp ();
		int maxLevel = 0;
		// The loop never breaks, so the last qualifying entry wins. With thresholds 0, 100, 300
		// and 150 XP, the result is 2.
		for (int i = 0; i < _LevelInfo._LevelData.Length; i++) {
			if (PlayerXp >= _LevelInfo._LevelData [i].MinimumXP) {
				maxLevel = i+1;
			} 
		}
	
		return maxLevel;
	}
	void DisableTutorial()
	{
		foreach (Sniper3DLevelWindow w in windows) 
		{
			// Hides only the first window with LevelID 0 and shifts the content by one 250-unit
			// slot. It relies on windows having been filled in Start.
			if(w.LevelID == 0)
			{
				w.gameObject.SetActive(false);
				ContentWindow.localPosition += Vector3.left * 250f;
				break;
			}
		}
	}
}
