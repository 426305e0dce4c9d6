using UnityEngine;

/// <summary>
/// Lets the blocks of the model fall apart under gravity.
/// </summary>
public class BlockyDeath : MonoBehaviour
{
	public void AnimateDeath ()
	{
		foreach (Rigidbody block in GetComponentsInChildren<Rigidbody> ()) {
			block.isKinematic = false;
			block.useGravity = true;
		}
	}
}
