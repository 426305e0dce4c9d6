/*
 * Runs one sniper level's outcome. Start shows or hides the shared environment depending on
 * training mode and resets the shared counters in LMC and Constants. It then waits for
 * Constants.BeginPressed and starts the behaviour coroutine of each direct child that has an
 * EnemyScript. Update counts levelDuration down and, in timed levels, forces a loss when it
 * reaches zero. Handlers subscribed to static events in OnEnable react to kills, dummy hits and
 * civilian deaths. LMC.gameplayOver works as a shared latch so that only the first win or loss
 * takes effect.
 */
using UnityEngine;
using System.Collections;

public class Sniper3DEnemyHandler : MonoBehaviour
{
	public PlayerScript player;
	public int totalEnemies = 1;
	public HudScript hud;
	public float levelDuration = 60f;
	public bool isTimed;
	public string FailureMessage;
	public bool IsTrainingMode;
	IEnumerator Start()
	{
		if (IsTrainingMode) {
			EnvironmentLoadingManager.GetInstance()._Environment.gameObject.SetActive(false);
		}
		else{
			EnvironmentLoadingManager.GetInstance()._Environment.gameObject.SetActive(true);
		}
		LMC.g_enemyUnitsRemaining = totalEnemies;
		Constants.BeginPressed = false;
		LMC.gameplayOver = Constants.isGameOver = false;
		Constants.killBonus = Constants.kill_count_soldier = 0;
		// Enemies stay idle until begin is pressed; yielding null re-checks the flag once per
		// frame.
		while (!Constants.BeginPressed) {
			yield return null;
		}
		int max = transform.childCount;
		for (int i = 0; i < max; i++) {
			EnemyScript _enemy = transform.GetChild(i).GetComponent<EnemyScript>();
			if (_enemy) {
				StartCoroutine(_enemy.StartBehaviour());
			}
		}
	}

	void Update()
	{
		if (Constants.BeginPressed) {
			if (LMC.gameplayOver)
				return;
			levelDuration -= Time.deltaTime;
			if (levelDuration <= 0 && isTimed) {
				ForceGameOver ();
				hud.SetFailReasonText (FailureMessage);
			}
		}
	}

	void OnEnable()
	{
		EnemyScript.OnEnemyExit += enemySuccessed;
		EnemyScript.OnEnemyKilled += enemyKilled;
		FiringRangeDummy.OnDummyHit += OnDummyHit;
		EnemyScript.OnCivilianKilled += civilianKilled;
	}

	void OnDisable()
	{
		EnemyScript.OnEnemyExit -= enemySuccessed;
		EnemyScript.OnEnemyKilled -= enemyKilled;
		FiringRangeDummy.OnDummyHit -= OnDummyHit;
		EnemyScript.OnCivilianKilled -= civilianKilled;
	}

	void enemySuccessed()
	{
	}

	void civilianKilled()
	{
		if (LMC.gameplayOver)
			return;
		if (Constants.IsKilledByPlayer) {
			if(!Constants.CivillianWasCop)
				hud.SetFailReasonText ("You killed a Civillian");
			else
				hud.SetFailReasonText ("You killed a Cop");
		}
		else {
			hud.SetFailReasonText (FailureMessage);
		}
        // Reset so that a later civilian death is not reported as the player's doing by default.
        Constants.IsKilledByPlayer = false;
		Invoke ("ForceGameOver", 1f);
	}

	public void GameOverExternalInterface(){
		hud.SetFailReasonText (FailureMessage);
		Invoke ("ForceGameOver", 1f);
	}

	void ForceGameOver()
	{
		// The loss goes through the player's damage path with a very large value. gameplayOver is
		// then latched so that Update and later events stop acting.
		player.setDamage (999999);
		LMC.gameplayOver = true;
	}

	void enemyKilled()
	{
		// A win needs the shared remaining-unit count to be zero or below. The latch is set at
		// once, so kills during the 3 second delay cannot schedule OnLevelComplete again.
		if (!LMC.gameplayOver && LMC.g_enemyUnitsRemaining <= 0)
		{
			Invoke("OnLevelComplete", 3.0f);
			LMC.gameplayOver = true;
		}
	}

	void OnDummyHit()
	{
		enemyKilled();
	}

	public void OnLevelComplete()
	{
		player.hideGuns();
		player.controlScript.enabled = false;
		hud.lvlComplete ();
	}
}
