/*
 * Drives civilian characters (a civilian EnemyScript with a PrisonerBehaviour, a NavMeshAgent and
 * an Animator child) through the stub player loop, and checks how they walk, sit, panic, shoot,
 * steal and attack. Every point lies on the z axis, so progress is read as the z position.
 * Alongside it the tests read the Animator's integer "State" and the agent's speed and offset.
 * Each test builds its scene with At and Character, starts the level with Begin, and then steps
 * time with PlayerLoop.Run, Frame or Until.
 */
using UnityEngine;
using Xunit;

public class CharacterTests : SceneTest
{
	readonly Mission mission;

	public CharacterTests ()
	{
		mission = new Mission (1);
		SoundManager sounds = Make<SoundManager> ("Sounds");
		sounds.sounds = new[] { sounds.gameObject.AddComponent<AudioSource> () };
	}

	/// <summary>
	/// Builds a path point at z with its stay in seconds, the transition the character walks to it
	/// with, and the animation played there.
	/// </summary>
	static Point At (float z, float stay, Point.Transition arrive = Point.Transition.IDLE, Point.Anim anim = Point.Anim.IDLE)
	{
		Point point = Make<Point> ("Point");
		point.transform.position = new Vector3 (0, 0, z);
		point.stayTime = stay;
		point.ArrivePointAnim = arrive;
		point.PlayAnimation = anim;
		return point;
	}

	/// <summary>A civilian as the editor sets it up, with its path of points under TargetGO.</summary>
	static PrisonerBehaviour Character (float z, params Point[] path)
	{
		EnemyScript body = Make<EnemyScript> ("Character");
		body.isCivilian = true;
		body.transform.position = new Vector3 (0, 0, z);
		body.gameObject.AddComponent<NavMeshAgent> ();
		Make<Animator> ("Body", body.transform);
		PrisonerBehaviour character = body.gameObject.AddComponent<PrisonerBehaviour> ();
		// Points are reparented under the path in argument order, which is the order they are
		// walked; the parent setter keeps each point's world z.
		character.TargetGO = Node ("Path").gameObject;
		foreach (Point point in path)
			point.transform.parent = character.TargetGO.transform;
		return character;
	}

	// The level begins after the scene's first frame.
	void Begin ()
	{
		PlayerLoop.Frame ();
		mission.hud.OnBeginPressed ();
	}

	static int State (Component character)
	{
		return character.GetComponentInChildren<Animator> ().GetInteger ("State");
	}

	static float Z (Component character)
	{
		return character.transform.position.z;
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void WalksItsPathWaitingAtEachPointAndLoopsOrStops (bool loop)
	{
		PrisonerBehaviour walker = Character (0, At (20, 1, Point.Transition.MALERUN, Point.Anim.WAVE), At (40, 1, Point.Transition.SNEAK));
		walker.loop = loop;
		NavMeshAgent agent = walker.GetComponent<NavMeshAgent> ();
		// Nothing moves during the second before Begin.
		PlayerLoop.Run (1);
		Assert.Equal (0f, Z (walker));

		// Worked path: running to 20 (State 7, speed 5), waving there (State 10) for the 1 s stay,
		// sneaking on (State 6, speed 1.75) and idling (State 1) near 33 to 34; 0.9 s into the
		// wave it still waves, and by 1.1 s it sneaks.
		Begin ();
		PlayerLoop.Frame ();
		Assert.Equal (7, State (walker));
		Assert.Equal (5f, agent.speed);
		Assert.True (Until (() => State (walker) == 10, 5));
		Assert.InRange (Z (walker), 13f, 14f);
		PlayerLoop.Run (0.9f);
		Assert.Equal (10, State (walker));
		Assert.True (Until (() => State (walker) == 6, 0.2f));
		Assert.Equal (1.75f, agent.speed);

		Assert.True (Until (() => State (walker) == 1, 10));
		float arrived = Z (walker);
		Assert.InRange (arrived, 33f, 34f);
		// Two seconds cover the 1 s stay: looping sends it back toward 20 (z drops, State 7), and
		// otherwise it stays idle where it arrived.
		PlayerLoop.Run (2);
		Assert.Equal (loop, Z (walker) < arrived);
		Assert.Equal (loop ? 7 : 1, State (walker));
	}

	[Fact]
	public void WalksToASeatAndSitsLower ()
	{
		PrisonerBehaviour walker = Character (0, At (10, 2, Point.Transition.IDLE, Point.Anim.SIT), At (30, 1));
		walker.AdjustOffsetWhileSitting = true;
		walker.offsetValue = -0.4f;
		NavMeshAgent agent = walker.GetComponent<NavMeshAgent> ();
		agent.baseOffset = 0.1f;
		Begin ();
		PlayerLoop.Run (0.1f);
		Assert.Equal (2, State (walker));
		Assert.Equal (3.5f, agent.speed);

		// Seated (State 4), the agent's base offset becomes offsetValue, -0.4; walking on (State
		// 2) restores the 0.1 set before.
		Assert.True (Until (() => State (walker) == 4, 3));
		Assert.Equal (-0.4f, agent.baseOffset);
		Assert.True (Until (() => State (walker) == 2, 3));
		Assert.Equal (0.1f, agent.baseOffset);
	}

	[Fact]
	public void AShotSendsEachCharacterOnceToItsNearestPanicPointAndBringsReinforcements ()
	{
		PrisonerBehaviour walker = Character (0, At (30, 1));
		walker.PanicPoint = Node ("Panic Points").gameObject;
		At (60, 1, Point.Transition.FREAKOUT).transform.parent = walker.PanicPoint.transform;
		At (-15, 1, Point.Transition.FREAKOUT).transform.parent = walker.PanicPoint.transform;
		PrisonerBehaviour calm = Character (0, At (30, 1));
		calm.PanicPoint = walker.PanicPoint;
		calm.DontPanic = true;
		enemies_enabler enabler = Make<enemies_enabler> ("Reinforcements");
		enabler.enemies = new[] { Hidden ("Enemy 1"), Hidden ("Enemy 2") };
		Begin ();
		PlayerLoop.Run (1);
		Assert.True (Z (walker) > 0);

		mission.scope.Fire (null);
		Assert.True (Constants.enable_enemies);
		// The walker stands a few units past 0, so it is nearer the panic point at -15 than the
		// one at 60, and it runs there in FREAKOUT (State 19); calm has DontPanic set and keeps
		// walking.
		PlayerLoop.Run (1.1f);
		Assert.Equal (19, State (walker));
		Assert.True (Z (walker) < 0);
		Assert.True (Z (calm) > 3);
		// Reinforcements appear one per second: the first within 1.1 s of the shot and the second
		// by 2.1 s; by 3.2 s the enemy flag is lowered again.
		Assert.True (enabler.enemies [0].activeSelf);
		Assert.False (enabler.enemies [1].activeSelf);
		PlayerLoop.Run (1);
		Assert.True (enabler.enemies [1].activeSelf);
		PlayerLoop.Run (1.1f);
		Assert.False (Constants.enable_enemies);
	}

	[Fact]
	public void TriggerPanicPanicsEveryoneThatLongAfterBegin ()
	{
		PrisonerBehaviour walker = Character (0, At (0, 100));
		walker.PanicPoint = Node ("Panic Points").gameObject;
		At (-20, 1).transform.parent = walker.PanicPoint.transform;
		// Panic comes 2 s after Begin: it has not happened at 1.9 s and has happened by 2.2 s.
		walker.TriggerPanic = 2;
		Begin ();
		PlayerLoop.Run (1.9f);
		Assert.False (Constants.enable_enemies);
		PlayerLoop.Run (0.3f);
		Assert.True (Constants.enable_enemies);
	}

	[Fact]
	public void AShooterGoesToItsShootPointAndFiresEverySecondUntilThePlayerIsDead ()
	{
		PrisonerBehaviour shooter = Character (0, At (0, 100));
		shooter.canShoot = true;
		shooter.ShootPoint = At (20, 100);
		shooter.MuzzleFlash = Hidden ("Muzzle", shooter.transform);
		shooter.fireSound = shooter.gameObject.AddComponent<AudioSource> ();
		mission.player.playerCurrentHealth = 3;
		Begin ();
		PlayerLoop.Run (1);
		Assert.Equal (0f, Z (shooter));

		// Only the shot sends it to the ShootPoint. It fires from 13 to 14, one hit a second at 1
		// health each, so after the first hit another 2.6 s bring two more, 3 to 0, which fails
		// the mission and ends the shooting.
		mission.scope.Fire (null);
		Assert.True (Until (() => mission.player.playerCurrentHealth < 3, 5));
		Assert.InRange (Z (shooter), 13f, 14f);
		Assert.True (shooter.MuzzleFlash.activeSelf);
		Assert.True (shooter.fireSound.isPlaying);
		PlayerLoop.Run (0.6f);
		Assert.False (shooter.MuzzleFlash.activeSelf);
		Assert.Equal (2f, mission.player.playerCurrentHealth);
		PlayerLoop.Run (2);
		Assert.Equal (0f, mission.player.playerCurrentHealth);
		Assert.True (mission.hud.failedPanel.activeSelf);
		Assert.False (shooter.isShooting);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void AShooterWithATargetStopsWhenTheTargetOrTheShooterIsDead (bool shooterKilled)
	{
		PrisonerBehaviour shooter = Character (0, At (0, 100));
		shooter.canShoot = true;
		shooter.ShootPoint = At (5, 100);
		shooter.ShootingTarget = Make<EnemyScript> ("Target").transform;
		shooter.ShootingTarget.GetComponent<EnemyScript> ().currentHealth = 2;
		Begin ();
		PlayerLoop.Frame ();
		mission.scope.Fire (null);
		PlayerLoop.Run (0.5f);
		Assert.True (shooter.isShooting);
		Assert.Equal (1f, shooter.ShootingTarget.GetComponent<EnemyScript> ().currentHealth);
		if (shooterKilled) {
			EnemyScript body = shooter.GetComponent<EnemyScript> ();
			body.isCivilian = false;
			body.setDamage (body.currentHealth, shooter.transform.position);
		}
		// If the shooter dies after its first hit, the target keeps 1 health; otherwise the next
		// hit a second later takes it to 0 and shooting stops. The player is never hit.
		PlayerLoop.Run (1);
		Assert.Equal (shooterKilled ? 1f : 0f, shooter.ShootingTarget.GetComponent<EnemyScript> ().currentHealth);
		if (!shooterKilled)
			Assert.False (shooter.isShooting);
		Assert.Equal (100f, mission.player.playerCurrentHealth);
	}

	[Fact]
	public void AVehicleEnemyFiresOnceASecondFromAShotOfThePlayer ()
	{
		// Built hidden, with no agent or path, and shown only once its components are in place.
		GameObject go = Hidden ("Vehicle");
		go.AddComponent<EnemyScript> ();
		Make<Animator> ("Body", go.transform);
		PrisonerBehaviour vehicle = go.AddComponent<PrisonerBehaviour> ();
		vehicle.IsVehicleEnemy = vehicle.canShoot = true;
		go.SetActive (true);
		Begin ();
		PlayerLoop.Run (1);
		Assert.Equal (100f, mission.player.playerCurrentHealth);

		// It answers the shot at once (100 to 99); a second shot straight after adds no hit, and
		// 1.1 s later the next hit lands (98).
		mission.scope.Fire (null);
		Assert.Equal (99f, mission.player.playerCurrentHealth);
		mission.scope.Fire (null);
		Assert.Equal (99f, mission.player.playerCurrentHealth);
		Assert.Equal (27, State (vehicle));
		PlayerLoop.Run (1.1f);
		Assert.Equal (98f, mission.player.playerCurrentHealth);
	}

	[Fact]
	public void AThiefSnatchesThePurseAndTheVictimThenChasesIt ()
	{
		PrisonerBehaviour victim = Character (20, At (20, 100));
		victim.gameObject.AddComponent<Point> ().PlayAnimation = Point.Anim.SNACKPURSE;
		victim.CarryItem = Node ("Purse", victim.transform).gameObject;
		PrisonerBehaviour thief = Character (0, At (0, 100));
		thief.gameObject.AddComponent<Point> ();
		thief.isThief = true;
		thief.enemyTarget = victim.transform;
		thief.AttackAfterTime = 1;
		thief.stolenItem = Hidden ("Stolen Purse", thief.transform);
		thief.PanicPoint = Node ("Getaway").gameObject;
		At (-30, 1, Point.Transition.MALERUN).transform.parent = thief.PanicPoint.transform;
		Begin ();
		PlayerLoop.Run (1);
		Assert.Equal (0f, Z (thief));

		// After AttackAfterTime the thief snatches the purse near 13 to 14: the purse moves to the
		// thief and the victim halts (State 19, speed 0). The victim stays put for 1.9 s while the
		// thief flees below 10, then takes the thief as thiefTarget and chases it.
		Assert.True (Until (() => thief.stolenItem.activeSelf, 5));
		Assert.InRange (Z (thief), 13f, 14f);
		Assert.False (victim.CarryItem.activeSelf);
		Assert.Equal (19, State (victim));
		Assert.Equal (0f, victim.GetComponent<NavMeshAgent> ().speed);
		PlayerLoop.Run (1.9f);
		Assert.Equal (20f, Z (victim));
		Assert.True (Z (thief) < 10);
		PlayerLoop.Run (1);
		Assert.Same (thief.gameObject, victim.thiefTarget);
		Assert.True (Z (victim) < 19);
	}

	[Fact]
	public void AnAttackerFreezesItsVictimAndHitsItUntilTheFinalBlow ()
	{
		PrisonerBehaviour victim = Character (20, At (20, 100));
		victim.gameObject.AddComponent<Point> ();
		PrisonerBehaviour attacker = Character (0, At (0, 100));
		attacker.enemyTarget = victim.transform;
		attacker.AttackAfterTime = 1;
		attacker.HitEnemyTime = 1;
		Begin ();
		// AttackAfterTime is 1 s: the attacker is still at 0 after 0.9 s, and by 1.1 s the victim
		// is frozen (State 26, speed 0).
		PlayerLoop.Run (0.9f);
		Assert.Equal (0f, Z (attacker));
		PlayerLoop.Run (0.2f);
		Assert.Equal (26, State (victim));
		Assert.Equal (0f, victim.GetComponent<NavMeshAgent> ().speed);

		Assert.True (Until (() => State (attacker) >= 14, 5));
		Assert.InRange (Z (attacker), 13f, 14f);
		Assert.Contains (State (attacker), new[] { 14, 15, 17 });
		// The victim stands at the higher z and faces the attacker along -z, which is a yaw near
		// 180 degrees.
		Assert.InRange (victim.transform.rotation.eulerAngles.y, 170f, 190f);
		PlayerLoop.Run (1.2f);
		int finalBlow = State (attacker);
		// The angle set by hand is read back through eulerAngles, because the float round trip
		// need not give exactly 90. That it stays the same shows the victim is no longer turned,
		// while the final blow's state is held.
		victim.transform.rotation = Quaternion.Euler (0, 90, 0);
		float turned = victim.transform.rotation.eulerAngles.y;
		PlayerLoop.Run (0.2f);
		Assert.Equal (turned, victim.transform.rotation.eulerAngles.y);
		PlayerLoop.Run (1);
		Assert.Equal (finalBlow, State (attacker));
	}
}
