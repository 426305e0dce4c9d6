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

		PlayerLoop.Run (3);
		Assert.True (mission.environment.activeSelf);
		Assert.Equal (100f, mission.player.playerCurrentHealth);

		mission.hud.OnBeginPressed ();
		PlayerLoop.Run (2.5f);
		Assert.Equal (90f, mission.player.playerCurrentHealth);

		mission.scope.Fire (first.gameObject);
		mission.scope.Fire (second.gameObject);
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
}
