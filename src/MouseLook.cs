using UnityEngine;

/// <summary>
/// The scope the player aims and shoots with.
/// </summary>
public class MouseLook : MonoBehaviour
{
	public static event System.Action PlayerFire;

	public float shotDamage = 100f;
	public float impactForce = 500f;

	// Every character hears the shot.
	public void TriggerPanic ()
	{
		if (PlayerFire != null)
			PlayerFire ();
	}

	/// <summary>
	/// The player's shot at what is under the crosshair.
	/// </summary>
	public void Fire (GameObject target)
	{
		if (!enabled)
			return;
		TriggerPanic ();
		if (!target)
			return;
		EnemyScript enemy = target.transform.GetComponentInParent<EnemyScript> ();
		FiringRangeDummy dummy = target.transform.GetComponentInParent<FiringRangeDummy> ();
		if (enemy) {
			Constants.IsKilledByPlayer = true;
			enemy.setDamage (shotDamage, enemy.transform.position);
			Constants.IsKilledByPlayer = false;
		} else if (dummy) {
			dummy.Hit ();
		}
	}

	// The shot's impact pushes the body along the view.
	public void PerformRaycast (GameObject body)
	{
		foreach (Rigidbody part in body.GetComponentsInChildren<Rigidbody> ())
			part.AddForce (transform.forward * impactForce);
	}
}
