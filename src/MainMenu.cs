using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
	public AnimateTweenUsingPositionArray RateUsDialog;

	bool ignoreInput;

	void Start ()
	{
		// Asks for a rating once the player has completed a level.
		if (PreferenceManager.getLevelNumber () > 0 && !PreferenceManager.HasRatedUs) {
			SetIgnoreInput (true);
			RateUsDialog.MoveToPostion (0, false);
		}
	}

	public void SetIgnoreInput (bool ignore)
	{
		ignoreInput = ignore;
	}

	void OnPlayButtonPressed ()
	{
		if (!ignoreInput)
			SceneManager.LoadScene ("GamePlay");
	}
}
