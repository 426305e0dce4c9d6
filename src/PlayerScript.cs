/*
 * The player's health: enemy shots lower it through DamageHealth, and the first drop to zero or
 * below sets the game-over flag and shows the failed panel of the first active HudScript.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
	public float playerCurrentHealth = 100f;
	public GameObject[] guns;
	public MouseLook controlScript;

	public void DamageHealth (float amount)
	{
		playerCurrentHealth -= amount;
		// The player dies only once.
		if (playerCurrentHealth <= 0 && !Constants.isGameOver) {
			Constants.isGameOver = true;
			FindObjectOfType<HudScript> ().lvlFailed ();
		}
	}

	public void setDamage (int amount)
	{
		DamageHealth (amount);
	}

	public void hideGuns ()
	{
		foreach (GameObject gun in guns)
			gun.SetActive (false);
	}
}
