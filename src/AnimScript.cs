/*
 * Plays a named Animator state on this object's Animator.
 */
using UnityEngine;

public class AnimScript : MonoBehaviour
{
	public Animator getAnimator {
		get { return GetComponent<Animator> (); }
	}

	public void playAnim (string state)
	{
		getAnimator.Play (state);
	}
}
