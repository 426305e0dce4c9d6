/*
 * Checks an EnemySoldierScript made under mission 1's handler: it fires after Begin, dies from a
 * head shot, hands its pose to a ragdoll, drops its gun depending on the level, and has vehicle
 * kills counted and logged. Shots go through mission.scope.Fire with the object hit, and time
 * passes through the stub player loop.
 */
using UnityEngine;
using Xunit;

public class EnemySoldierTests : SceneTest
{
	readonly Mission mission;
	readonly EnemySoldierScript soldier;

	public EnemySoldierTests ()
	{
		mission = new Mission (1);
		soldier = Soldier (mission.handler.transform);
	}

	[Fact]
	public void FiresAtThePlayerAfterBeginAndFallsApartWhenShot ()
	{
		soldier.stepsSound.Play ();
		soldier.onSoldierSpawnSAD (new EnemyDO { health = 50 });
		Assert.Equal (50f, soldier.currentHealth);
		Assert.True (soldier.HeadArea.activeSelf);

		PlayerLoop.Run (0.5f);
		mission.hud.OnBeginPressed ();
		PlayerLoop.Frame ();
		Assert.False (soldier.stepsSound.isPlaying);
		Assert.Equal (ANIMSTATES.Infantry.FIRE, soldier.GetComponent<Animator> ().playedState);

		// Each shot costs the player 5; right after one the gun is squashed to about 0.7 by 1.3,
		// and it is back to 1 within 0.4 s.
		Assert.True (Until (() => mission.player.playerCurrentHealth < 100f, 2));
		Assert.Equal (95f, mission.player.playerCurrentHealth);
		Assert.True (soldier.fireSound.isPlaying);
		Assert.InRange (soldier.gunObject.transform.localScale.x, 0.7f, 0.75f);
		Assert.InRange (soldier.gunObject.transform.localScale.y, 1.25f, 1.3f);
		PlayerLoop.Run (0.4f);
		Assert.Equal (1f, soldier.gunObject.transform.localScale.x);

		// The head shot makes the spine (the model's first child) non-kinematic, hides the head
		// area and plays DEATH; IsDead turns true between 0.9 and 1.1 s later.
		mission.scope.Fire (soldier.HeadArea);
		Transform spine = soldier.OriginalModel.transform.GetChild (0);
		Assert.False (spine.GetComponent<Rigidbody> ().isKinematic);
		Assert.False (soldier.HeadArea.activeSelf);
		Assert.InRange (Constants.killBonus, 5, 7);
		Assert.Equal (ANIMSTATES.Infantry.DEATH, soldier.GetComponent<Animator> ().playedState);
		PlayerLoop.Run (0.9f);
		Assert.False (soldier.IsDead);
		PlayerLoop.Run (0.2f);
		Assert.True (soldier.IsDead);
		PlayerLoop.Run (2f);
		GameObject blood = soldier.GetComponent<bloodSpillScript> ().bloodSpill;
		Assert.Equal (spine.position, blood.transform.position);
		Assert.True (blood.transform.localScale.x > 0);
	}

	[Theory]
	[InlineData (3, true)]
	[InlineData (10, false)]
	public void RagdollTakesThePoseIsPushedAndDropsTheGunButOnLevels2_4And10 (int level, bool gunDropped)
	{
		Constants.Selected_Level = level;
		Transform bone = Node ("spine_middle", soldier.OriginalModel.transform);
		bone.position = new Vector3 (1, 1.3f, 0);
		soldier.RagdollModel = new GameObject ("Ragdoll");
		Make<Rigidbody> ("spine_middle", soldier.RagdollModel.transform);
		// One frame, so the soldier has run Start before the shot.
		PlayerLoop.Frame ();

		mission.scope.Fire (soldier.gameObject);
		Assert.False (soldier.OriginalModel.activeSelf);
		Transform ragdoll = soldier.transform.GetChild (soldier.transform.childCount - 1);
		Assert.Equal ("Ragdoll", ragdoll.name);
		Assert.Equal (bone.position, ragdoll.GetChild (0).position);
		// The stub Rigidbody adds a force straight to velocity, so the velocity equals a single
		// push of forward times impactForce.
		Assert.Equal (mission.scope.transform.forward * mission.scope.impactForce, ragdoll.GetComponentInChildren<Rigidbody> ().velocity);
		Assert.Equal (gunDropped, !soldier.gunObject.GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (gunDropped, soldier.gunObject.transform.parent == null);

		// The blood goes to the ragdoll bone within 3.1 s; the soldier is still there 79.9 s after
		// the shot and is destroyed by 80.1 s.
		PlayerLoop.Run (3.1f);
		Assert.Equal (ragdoll.GetChild (0).position, soldier.GetComponent<bloodSpillScript> ().bloodSpill.transform.position);
		PlayerLoop.Run (76.8f);
		Assert.True (soldier);
		PlayerLoop.Run (0.2f);
		Assert.False (soldier);
	}

	[Theory]
	[InlineData ("Level", true, "GA: Level:Mission3:EnemyKilled1")]
	[InlineData ("Survival", true, "GA: Survival:Mission:EnemyKilled1")]
	[InlineData ("Level", false, null)]
	public void KillsOfVehiclesAreCountedAndLogged (string levelType, bool vehicle, string gaEvent)
	{
		// Level 4 is logged as Mission3 in Level mode, and Survival as plain Mission; a
		// non-vehicle kill counts nothing and logs no GA line.
		Constants.LevelType = levelType;
		Constants.Selected_Level = 4;
		soldier.isVehical = vehicle;
		PlayerLoop.Frame ();

		mission.scope.Fire (soldier.gameObject);
		Assert.Equal (vehicle ? 1 : 0, Constants.kill_count_soldier);
		if (gaEvent != null)
			Assert.Contains (gaEvent, Log.ToString ());
		else
			Assert.DoesNotContain ("GA:", Log.ToString ());
	}
}
