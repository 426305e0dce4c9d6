/*
 * A scene-wide sound player, reached through GetInstance once Awake has run; each Sound value
 * plays or stops the AudioSource at its own index in sounds.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public enum Sound { SILLYLAUGH }

	// One source for each Sound, in its order.
	public AudioSource[] sounds;

	static SoundManager instance;

	void Awake ()
	{
		instance = this;
	}

	public static SoundManager GetInstance ()
	{
		return instance;
	}

	public void Play (Sound sound)
	{
		sounds [(int)sound].Play ();
	}

	public void StopSound (Sound sound)
	{
		sounds [(int)sound].Stop ();
	}
}
