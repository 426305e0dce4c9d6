/*
 * Checks the rate-us dialog that the main menu slides in once a level is saved, and what each
 * answer does to the rated flag, the coins and the store link. It also checks the ad plugin's
 * connect callbacks on each platform, reading the console output captured in Log.
 */
using System.Collections.Generic;
using SampleClassLibrary;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	readonly MainMenu menu;
	readonly AnimateTweenUsingPositionArray dialog;

	public MenuTests ()
	{
		dialog = Make<AnimateTweenUsingPositionArray> ("RateUs");
		dialog.positions = new[] { Vector3.zero, new Vector3 (0, 20, 0) };
		// The dialog starts at its second position, the place it returns to after any answer;
		// position zero is where it shows.
		dialog.transform.position = dialog.positions [1];
		dialog.gameObject.AddComponent<RateUsScript> ().self = dialog;
		menu = Make<MainMenu> ("MainMenu");
		menu.RateUsDialog = dialog;
	}

	[Theory]
	[InlineData ("OnYes", true, 30)]
	[InlineData ("OnMayBe", false, 0)]
	[InlineData ("OnDontShow", true, 0)]
	public void RateUsOpensAfterALevelAndEachAnswerGivesTheMenuBack (string answer, bool rated, int coins)
	{
		PreferenceManager.setLevelNumber (1);
		PlayerLoop.Run (0.6f);
		Assert.Equal (Vector3.zero, dialog.transform.position);
		// While the dialog is up, Play loads no scene.
		menu.SendMessage ("OnPlayButtonPressed");
		Assert.Null (PlayerLoop.SceneToLoad);

		dialog.SendMessage (answer);
		PlayerLoop.Run (0.6f);
		Assert.Equal (dialog.positions [1], dialog.transform.position);
		Assert.Equal (rated, PreferenceManager.HasRatedUs);
		Assert.Equal (coins, PlayerPrefs.GetInt ("Coins"));
		// Only the OnYes row pays 30 coins, so only that row opens the store link.
		Assert.Equal (coins > 0, Log.ToString ().Contains ("OpenURL market://details?id="));
		menu.SendMessage ("OnPlayButtonPressed");
		Assert.Equal ("GamePlay", PlayerLoop.SceneToLoad);
	}

	[Fact]
	public void RateUsStaysAwayBeforeTheFirstLevel ()
	{
		PlayerLoop.Run (0.6f);
		Assert.Equal (dialog.positions [1], dialog.transform.position);
		menu.SendMessage ("OnPlayButtonPressed");
		Assert.Equal ("GamePlay", PlayerLoop.SceneToLoad);
	}

	[Theory]
	[InlineData (RuntimePlatform.Android, true)]
	[InlineData (RuntimePlatform.LinuxPlayer, false)]
	public void AdServiceConnectsOnAndroidOnly (RuntimePlatform platform, bool connects)
	{
		Application.platform = platform;
		CustomTapJoyScript ads = Make<CustomTapJoyScript> ("Ads");
		PlayerLoop.Frame ();
		Assert.Equal (connects, Log.ToString ().Contains ("C#: HandleTapjoyConnectSuccess"));
		Assert.Equal (connects, Log.ToString ().Contains ("Tapjoy action complete: YOUR_TAPJOY_ACTION_ID"));

		TapjoyPlugin.RequestTapjoyConnect ("", "", new Dictionary<string, object> ());
		Assert.Contains ("C#: HandleTapjoyConnectFailed", Log.ToString ());
		// With the ads object switched off, a later successful connect is not logged again, so the
		// success count stays at one on Android and zero elsewhere.
		ads.gameObject.SetActive (false);
		TapjoyPlugin.RequestTapjoyConnect ("app", "key", new Dictionary<string, object> ());
		Assert.Equal (connects ? 1 : 0, Log.ToString ().Split ("HandleTapjoyConnectSuccess").Length - 1);
	}
}
