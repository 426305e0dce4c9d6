/*
 * Keeps the last awoken instance statically, so other code can reach the environment root through
 * GetInstance.
 */
using UnityEngine;

public class EnvironmentLoadingManager : MonoBehaviour
{
	public Transform _Environment;

	static EnvironmentLoadingManager instance;

	void Awake ()
	{
		instance = this;
	}

	public static EnvironmentLoadingManager GetInstance ()
	{
		return instance;
	}
}
