/*
 * Moves its object to one of its preset positions, either at once or by a tween lasting time
 * seconds.
 */
using UnityEngine;

public class AnimateTweenUsingPositionArray : MonoBehaviour
{
	public Vector3[] positions;
	public float time = 0.5f;

	public void MoveToPostion (int index, bool instant)
	{
		if (instant)
			transform.position = positions [index];
		else
			LeanTween.move (gameObject, positions [index], time);
	}
}
