using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a new scene: the last one is unloaded, saved values and the game's shared state
/// are cleared, and what the scripts log is kept in Log.
/// </summary>
public abstract class SceneTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter Log = new StringWriter ();

	protected SceneTest ()
	{
		PlayerLoop.Clear ();
		PlayerPrefs.DeleteAll ();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Constants.BeginPressed = Constants.isGameOver = Constants.enable_enemies = Constants.IsKilledByPlayer = false;
		Constants.killBonus = Constants.kill_count_soldier = 0;
		Constants.LevelType = "Level";
		Console.SetOut (Log);
	}

	public void Dispose ()
	{
		Console.SetOut (console);
	}

	protected static T Make<T> (string name, Transform parent = null) where T : Component, new()
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		return go.AddComponent<T> ();
	}

	protected static GameObject Hidden (string name, Transform parent = null)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		go.SetActive (false);
		return go;
	}
}
