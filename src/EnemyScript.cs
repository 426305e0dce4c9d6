using UnityEngine;
using System.Collections;

/// <summary>
/// A character that can be shot: enemies fire at the player once the level begins, civilians only
/// walk. Its death is reported through the static events.
/// </summary>
public class EnemyScript : MonoBehaviour
{
	public float currentHealth = 100f;
	public bool IsDead;
	public bool isCivilian;
	public bool isVehical;
	public bool isCop;
	public AnimScript animScript;
	public float fireInterval = 2f;
	public float damage = 5f;

	public static event System.Action OnEnemyExit;
	public static event System.Action OnEnemyKilled;
	public static event System.Action OnCivilianKilled;

	public bool IsAlive {
		get { return currentHealth > 0; }
	}

	public void setDamage (float amount, Vector3 hitPoint)
	{
		if (!IsAlive)
			return;
		currentHealth -= amount;
		if (IsAlive)
			return;
		playDeathAnimation ();
		if (isCivilian) {
			Constants.CivillianWasCop = isCop;
			if (OnCivilianKilled != null)
				OnCivilianKilled ();
		} else {
			LMC.g_enemyUnitsRemaining--;
			if (OnEnemyKilled != null)
				OnEnemyKilled ();
		}
	}

	public virtual void playDeathAnimation ()
	{
		NavMeshAgent agent = GetComponent<NavMeshAgent> ();
		if (agent)
			agent.enabled = false;
	}

	public virtual void OnStartingFire ()
	{
	}

	public virtual void OnGunFired ()
	{
		FindObjectOfType<PlayerScript> ().DamageHealth (damage);
	}

	/// <summary>
	/// Started by Sniper3DEnemyHandler once Begin is pressed: an enemy fires every fireInterval
	/// seconds while it lives and the game goes on.
	/// </summary>
	public IEnumerator StartBehaviour ()
	{
		if (isCivilian)
			yield break;
		OnStartingFire ();
		while (true) {
			yield return new WaitForSeconds (fireInterval);
			if (!IsAlive || Constants.isGameOver)
				yield break;
			OnGunFired ();
		}
	}

	public void onSpawn (EnemyDO data, Transform at)
	{
		currentHealth = data.health;
		if (at)
			transform.position = at.position;
		gameObject.SetActive (true);
	}
}
