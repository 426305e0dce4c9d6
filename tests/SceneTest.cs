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
		return Node (name, parent).gameObject.AddComponent<T> ();
	}

	protected static Transform Node (string name, Transform parent = null)
	{
		Transform node = new GameObject (name).transform;
		node.parent = parent;
		return node;
	}

	/// <summary>Plays frames until the condition holds or the time is up; tells whether it holds.</summary>
	protected static bool Until (System.Func<bool> condition, float seconds)
	{
		for (float t = 0; t < seconds && !condition (); t += 0.02f)
			PlayerLoop.Frame ();
		return condition ();
	}

	protected static GameObject Hidden (string name, Transform parent = null)
	{
		GameObject go = Node (name, parent).gameObject;
		go.SetActive (false);
		return go;
	}

	/// <summary>A blocky soldier as the editor sets it up, under the given parent.</summary>
	protected static EnemySoldierScript Soldier (Transform parent)
	{
		EnemySoldierScript soldier = Make<EnemySoldierScript> ("Soldier", parent);
		GameObject go = soldier.gameObject;
		soldier.fireSound = go.AddComponent<AudioSource> ();
		soldier.stepsSound = go.AddComponent<AudioSource> ();
		soldier.gunObject = Make<Rigidbody> ("Gun", go.transform).gameObject;
		soldier.gunObject.GetComponent<Rigidbody> ().isKinematic = true;
		soldier.HeadArea = Hidden ("Head", go.transform);
		soldier.OriginalModel = Make<BlockyDeath> ("Model", go.transform).gameObject;
		soldier.blocky_death = soldier.OriginalModel.GetComponent<BlockyDeath> ();
		Rigidbody spine = Make<Rigidbody> ("Character1_Spine2", soldier.OriginalModel.transform);
		spine.isKinematic = true;
		spine.transform.position = new Vector3 (0, 1.2f, 0);
		go.AddComponent<Animator> ();
		soldier.animScript = go.AddComponent<AnimScript> ();
		soldier.fireInterval = 1;
		bloodSpillScript blood = go.AddComponent<bloodSpillScript> ();
		blood.bloodSpill = Make<tk2dSprite> ("Blood", go.transform).gameObject;
		return soldier;
	}
}
