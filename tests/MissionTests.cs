/*
 * Plays whole missions built with Mission: Begin is pressed through the HUD, targets are shot
 * through the scope, and PlayerLoop advances time until an end panel shows. The checks cover the
 * end delays, fail reasons, timers, rewards and saved progress.
 */
using UnityEngine;
using Xunit;

public class MissionTests : SceneTest
{
	[Fact]
	public void KillingTheLastEnemyCompletesTheLevelThreeSecondsLater ()
	{
		Mission mission = new Mission (2);
		EnemyScript first = mission.Add<EnemyScript> ("Enemy 1");
		EnemyScript second = mission.Add<EnemyScript> ("Enemy 2");
		Constants.Selected_Level = 3;
		Constants.CashReward = 100;

		// Three seconds before Begin leave the player at full health; 2.5 s after Begin the health
		// is down to 90.
		PlayerLoop.Run (3);
		Assert.True (mission.environment.activeSelf);
		Assert.Equal (100f, mission.player.playerCurrentHealth);

		mission.hud.OnBeginPressed ();
		PlayerLoop.Run (2.5f);
		Assert.Equal (90f, mission.player.playerCurrentHealth);

		mission.scope.Fire (first.gameObject);
		mission.scope.Fire (second.gameObject);
		// Completion comes between 2.9 s and 3.1 s after the last kill. It hides the gun, disables
		// the scope, pays the CashReward of 100 as coins and saves Selected_Level 3 as the level
		// number.
		PlayerLoop.Run (2.9f);
		Assert.False (mission.hud.completePanel.activeSelf);
		PlayerLoop.Run (0.2f);
		Assert.True (mission.hud.completePanel.activeSelf);
		Assert.False (mission.player.guns [0].activeSelf);
		Assert.False (mission.scope.enabled);
		Assert.Equal (100, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (3, PreferenceManager.getLevelNumber ());
		Assert.False (mission.hud.failedPanel.activeSelf);
	}

	[Theory]
	[InlineData (true, false, "You killed a Civillian")]
	[InlineData (true, true, "You killed a Cop")]
	[InlineData (false, false, "The target escaped")]
	public void ACivilianKilledFailsTheLevelOneSecondLater (bool byPlayer, bool cop, string reason)
	{
		Mission mission = new Mission (1);
		// Made with Make rather than Add, so the civilian is not a child of the handler.
		EnemyScript civilian = Make<EnemyScript> ("Civilian");
		civilian.isCivilian = true;
		civilian.isCop = cop;
		PlayerLoop.Frame ();
		mission.hud.OnBeginPressed ();

		if (byPlayer)
			mission.scope.Fire (civilian.gameObject);
		else {
			// The shot hits an enemy with 1000 health, and the civilian is then damaged directly.
			// The reason shown is then the handler's FailureMessage, not the civilian or cop text.
			EnemyScript wounded = Make<EnemyScript> ("Wounded");
			wounded.currentHealth = 1000f;
			mission.scope.Fire (wounded.gameObject);
			civilian.setDamage (150f, civilian.transform.position);
		}
		Assert.Equal (reason, mission.hud.failReasonText.text);
		Assert.Equal (1, LMC.g_enemyUnitsRemaining);
		PlayerLoop.Run (0.9f);
		Assert.False (mission.hud.failedPanel.activeSelf);
		PlayerLoop.Run (0.2f);
		Assert.True (mission.hud.failedPanel.activeSelf);
		Assert.True (Constants.isGameOver);
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void OnlyATimedLevelFailsWhenItsTimeRunsOut (bool timed)
	{
		Mission mission = new Mission (1);
		mission.handler.isTimed = timed;
		mission.handler.levelDuration = 2f;
		// The 3 s before Begin do not count against the 2 s duration; the fail comes between 1.9 s
		// and 2.1 s after Begin.
		PlayerLoop.Run (3f);
		mission.hud.OnBeginPressed ();
		PlayerLoop.Run (1.9f);
		Assert.False (mission.hud.failedPanel.activeSelf);
		PlayerLoop.Run (0.2f);
		Assert.Equal (timed, mission.hud.failedPanel.activeSelf);
		Assert.Equal (timed ? "The target escaped" : "", mission.hud.failReasonText.text);
	}

	[Fact]
	public void GameOverFromOutsideFailsOneSecondLaterAndANextMissionCanStillBeWon ()
	{
		Mission mission = new Mission (1);
		PlayerLoop.Frame ();
		mission.handler.GameOverExternalInterface ();
		Assert.Equal ("The target escaped", mission.hud.failReasonText.text);
		PlayerLoop.Run (1.1f);
		Assert.True (mission.hud.failedPanel.activeSelf);

		// Only the PlayerLoop is cleared here, not the values SceneTest resets, so the second
		// mission starts right after the first one's failure.
		PlayerLoop.Clear ();
		mission = new Mission (1);
		EnemyScript enemy = mission.Add<EnemyScript> ("Enemy");
		PlayerLoop.Frame ();
		mission.hud.OnBeginPressed ();
		mission.scope.Fire (enemy.gameObject);
		PlayerLoop.Run (3.1f);
		Assert.True (mission.hud.completePanel.activeSelf);
	}

	[Fact]
	public void TrainingHidesTheEnvironmentAndHittingEveryDummyCompletesIt ()
	{
		Constants.LevelType = "TrainingLevel";
		ServerPreference.SetTP (2);
		Mission mission = new Mission (2);
		mission.handler.IsTrainingMode = true;
		FiringRangeDummy first = Make<FiringRangeDummy> ("Dummy 1");
		FiringRangeDummy second = Make<FiringRangeDummy> ("Dummy 2");
		PlayerLoop.Frame ();
		Assert.False (mission.environment.activeSelf);
		mission.hud.OnBeginPressed ();

		mission.scope.Fire (first.gameObject);
		// A second shot at the same dummy does not complete the training; it completes once each
		// dummy is hit, and GetTP then rises from 2 to 3.
		mission.scope.Fire (first.gameObject);
		PlayerLoop.Run (3.1f);
		Assert.False (mission.hud.completePanel.activeSelf);
		mission.scope.Fire (second.gameObject);
		PlayerLoop.Run (3.1f);
		Assert.True (mission.hud.completePanel.activeSelf);
		Assert.Equal (3, ServerPreference.GetTP ());
	}
}
