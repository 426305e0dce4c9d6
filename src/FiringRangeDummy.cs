/*
 * A practice target: its first hit lowers the shared enemy count and raises OnDummyHit.
 */
using UnityEngine;

public class FiringRangeDummy : MonoBehaviour
{
	public static event System.Action OnDummyHit;

	bool isHit;

	// Only the first hit counts.
	public void Hit ()
	{
		if (isHit)
			return;
		isHit = true;
		LMC.g_enemyUnitsRemaining--;
		if (OnDummyHit != null)
			OnDummyHit ();
	}
}
