/*
 * Handles the rate prompt's three buttons; each one re-enables main-menu input and moves the panel
 * to position 1.
 */
using UnityEngine;

public class RateUsScript : MonoBehaviour
{
    public AnimateTweenUsingPositionArray self;

    MainMenu menu;

    void Start()
    {
        // The menu is looked up once here, so the button handlers depend on Start having run.
        menu = FindObjectOfType<MainMenu>();
    }

    public void OnYes()
    {
        menu.SetIgnoreInput(false);
        Application.OpenURL("market://details?id=com.example.blockycity.sniper");
        PreferenceManager.HasRatedUs = true;
        // Only the Yes path adds coins, 30 per call.
        Constants.incrementPlayerCoins(30);
        self.MoveToPostion(1, false);
    }

    public void OnMayBe()
    {
        menu.SetIgnoreInput(false);
        self.MoveToPostion(1, false);
    }

    public void OnDontShow()
    {
        menu.SetIgnoreInput(false);
        // Sets the same flag as Yes, but opens nothing and grants no coins.
        PreferenceManager.HasRatedUs = true;
        self.MoveToPostion(1, false);
    }
}
