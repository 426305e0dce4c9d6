/*
 * Tests smaller mission scripts one at a time: the boss marker, blood spill, bomb trigger, intro
 * camera and train follower. Each scene is built from the SceneTest helpers, time advances with
 * PlayerLoop.Run or Frame, and the tests check positions, scales and active flags at fixed
 * moments.
 */
using UnityEngine;
using Xunit;

public class MissionPartsTests : SceneTest
{
	[Fact]
	public void BossMarkerMovesUnderTheHudAndPulsesEliminatedOnceWhenTheBossDies ()
	{
		Mission mission = new Mission (2);
		EnemySoldierScript boss = Soldier (mission.handler.transform);
		Transform holder = new GameObject ("Marker Holder").transform;
		tk2dSprite marker = Make<tk2dSprite> ("Marker", holder);
		GameObject eliminated = Hidden ("Eliminated", marker.transform);
		marker.gameObject.AddComponent<BossTarget> ().Enemy = boss;
		PlayerLoop.Frame ();
		Assert.Equal (new Vector3 (0.8f, 0.8f, 0.8f), marker.scale);
		Assert.Same (mission.hud.hudItems.transform, holder.parent);

		mission.scope.Fire (boss.gameObject);
		// The Eliminated badge is still hidden 0.5 s after the shot and shows within the next 2 s.
		// Half a second later its scale is about 2, after 0.6 s more it is back to 1, and it stays
		// there.
		PlayerLoop.Run (0.5f);
		Assert.False (eliminated.activeSelf);
		Assert.True (Until (() => eliminated.activeSelf, 2));
		PlayerLoop.Run (0.5f);
		Assert.InRange (eliminated.transform.localScale.x, 1.9f, 2f);
		PlayerLoop.Run (0.6f);
		Assert.Equal (Vector3.one, eliminated.transform.localScale);
		PlayerLoop.Run (1f);
		Assert.Equal (Vector3.one, eliminated.transform.localScale);
	}

	[Theory]
	[InlineData (false, 0.4f, 0.8f, 0.02f)]
	[InlineData (true, 0.2f, 0.4f, 0.01f)]
	public void BloodGrowsAtTheSpotOutdoorAboutTwiceIndoor (bool indoor, float min, float max, float sprite)
	{
		Transform room = new GameObject ("Room").transform;
		bloodSpillScript spill = Make<bloodSpillScript> ("Victim", Node ("Group", room));
		spill.is_indoor_enemy = indoor;
		spill.bloodSpill = Make<tk2dSprite> ("Blood", spill.transform).gameObject;
		PlayerLoop.Frame ();
		Assert.Equal (Vector3.zero, spill.bloodSpill.transform.localScale);

		Transform spot = new GameObject ("Spine").transform;
		spot.position = new Vector3 (3, 1, 4);
		spill.spillBlood (spot);
		// The blood moves to the victim's grandparent, the room, not the victim's group; it lands
		// at the spot, turned 90 degrees about x.
		Assert.Same (room, spill.bloodSpill.transform.parent);
		Assert.Equal (spot.position, spill.bloodSpill.transform.position);
		Assert.InRange (spill.bloodSpill.transform.rotation.eulerAngles.x, 89.9f, 90.1f);
		// The sprite scale is 0.02 outdoors and 0.01 indoors; after 4.1 s the object scale lies in
		// 0.4 to 0.8 outdoors and in 0.2 to 0.4 indoors.
		Assert.Equal (sprite, spill.bloodSpill.GetComponent<tk2dSprite> ().scale.x);
		PlayerLoop.Run (4.1f);
		Vector3 size = spill.bloodSpill.transform.localScale;
		Assert.InRange (size.x, min, max);
		Assert.InRange (size.y, min, max);
		Assert.InRange (size.z, min, max);
	}

	[Fact]
	public void BombSoundsOnAnyContactAndHurtsOnlyEnemies ()
	{
		bombHit bomb = Make<AudioSource> ("Bomb").gameObject.AddComponent<bombHit> ();
		EnemySoldierScript soldier = Soldier (new GameObject ("Group").transform);
		soldier.tag = "enemy";
		Collider crate = Make<Collider> ("Crate");
		PlayerLoop.Frame ();

		bomb.SendMessage ("OnTriggerEnter", crate);
		Assert.True (bomb.GetComponent<AudioSource> ().isPlaying);
		// Contact with the crate plays the sound but leaves health at 100; the enemy-tagged
		// soldier then drops to -900, so one hit takes 1000.
		Assert.Equal (100f, soldier.currentHealth);
		bomb.SendMessage ("OnTriggerEnter", soldier.gameObject.AddComponent<Collider> ());
		Assert.Equal (-900f, soldier.currentHealth);
	}

	[Fact]
	public void IntroCameraFliesToTheMainCameraAfterBeginAndSwitchesOff ()
	{
		Transform rig = new GameObject ("Rig").transform;
		GameObject main = new GameObject ("Main Camera");
		main.tag = "MainCamera";
		main.transform.parent = rig;
		main.transform.position = new Vector3 (10, 5, 0);
		main.transform.rotation = Quaternion.Euler (0, 90, 0);
		Camera intro = Make<Camera> ("Intro Camera");
		intro.enabled = false;
		intro.gameObject.AddComponent<CameraSelfDisable> ();
		PlayerLoop.Run (1);
		Assert.False (intro.enabled);

		Constants.BeginPressed = true;
		// The camera stays off until BeginPressed and is on within 0.2 s. It is still at the
		// origin 3 s after Begin, and by 5.3 s it sits under the rig with the main camera's pose;
		// half a second later its object is off.
		PlayerLoop.Run (0.2f);
		Assert.True (intro.enabled);
		PlayerLoop.Run (2.8f);
		Assert.Equal (Vector3.zero, intro.transform.position);
		PlayerLoop.Run (2.3f);
		Assert.True (intro.gameObject.activeSelf);
		Assert.Same (rig, intro.transform.parent);
		Assert.True (Vector3.Distance (main.transform.position, intro.transform.position) < 0.01f);
		Assert.InRange (intro.transform.rotation.eulerAngles.y, 89.9f, 90.1f);
		PlayerLoop.Run (0.5f);
		Assert.False (intro.gameObject.activeSelf);
	}

	[Fact]
	public void FollowerKeepsTheTrainsPositionAndEasesTowardItsRotation ()
	{
		GameObject train = new GameObject ("Train");
		FollowTrain follower = Make<FollowTrain> ("Carriage");
		follower.Train = train;
		follower.speed = 5;
		train.transform.position = new Vector3 (1, 0, 2);
		train.transform.rotation = Quaternion.Euler (0, 90, 0);
		PlayerLoop.Frame ();
		Assert.Equal (train.transform.position, follower.transform.position);
		float turned = follower.transform.rotation.eulerAngles.y;
		// The position is copied in the same frame, but one frame of easing at speed 5 turns the
		// follower only 5 to 15 degrees toward the train's 90; after 2 s it has arrived.
		Assert.InRange (turned, 5f, 15f);

		train.transform.position = new Vector3 (5, 0, 2);
		PlayerLoop.Run (2);
		Assert.Equal (train.transform.position, follower.transform.position);
		Assert.InRange (follower.transform.rotation.eulerAngles.y, 89.9f, 90.1f);
	}
}
