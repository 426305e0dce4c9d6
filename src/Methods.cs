/*
 * Helpers: play a sound only if its source exists, and draw random integers.
 */
using UnityEngine;

public static class Methods
{
	public static void playSound (AudioSource sound)
	{
		if (sound)
			sound.Play ();
	}

	// Both ends are included.
	public static int getRandomNumber (int min, int max)
	{
		return Random.Range (min, max + 1);
	}
}
