// The host: builds in code the objects that the menu and mission scenes would hold, with the field
// values the editor would set, plays them through the player loop and passes the player's input
// as the engine would. All the game's behaviour is in src/.
using UnityEngine;

static class Program
{
	/// <summary>
	/// Creates a GameObject, puts it under parent (at the root when parent is null) and sets
	/// whether it is active, so a hidden panel can be built in one call.
	/// </summary>
	static GameObject Obj (string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		go.SetActive (active);
		return go;
	}

	static void Step (string text)
	{
		System.Console.WriteLine ("== " + text);
	}

	static void Main ()
	{
		// The menu and the mission are built and played in turn, with PlayerLoop.Clear called
		// between them; the last step reads back the coins and saved level that
		// HudScript.lvlComplete may have raised.
		Menu ();
		Step ("MainMenu loads scene " + PlayerLoop.SceneToLoad);
		PlayerLoop.Clear ();
		Mission ();
		Step ("Coins: " + PlayerPrefs.GetInt ("Coins") + ", saved level: " + PreferenceManager.getLevelNumber ());
	}

	static void Menu ()
	{
		Step ("Menu");
		GameObject dialog = Obj ("RateUs");
		// The dialog starts at positions[1], (0, 20, 0); MainMenu.Start tweens it to positions[0]
		// only when a level number has been saved and no rating is recorded, so with no saved
		// progress it stays where it is.
		dialog.transform.position = new Vector3 (0, 20, 0);
		AnimateTweenUsingPositionArray rateUsTween = dialog.AddComponent<AnimateTweenUsingPositionArray> ();
		rateUsTween.positions = new[] { Vector3.zero, new Vector3 (0, 20, 0) };
		dialog.AddComponent<RateUsScript> ().self = rateUsTween;
		MainMenu menu = Obj ("MainMenu").AddComponent<MainMenu> ();
		menu.RateUsDialog = rateUsTween;

		Sniper3DLevelManager levels = Obj ("LevelsMain").AddComponent<Sniper3DLevelManager> ();
		levels.isCampaign = true;
		levels.MenuScript = menu;
		levels.ContentWindow = Obj ("Content").transform;
		levels._LevelInfo = levels.gameObject.AddComponent<Sniper3DLevelInfo> ();
		levels._LevelInfo._LevelData = new Sniper3DLevelData[3];
		for (int i = 0; i < 3; i++) {
			// For i = 0, 1, 2 this gives MinimumXP -1, 0, 1, CashCost 100, 200, 300 and Message1
			// "Mission 0" to "Mission 2".
			levels._LevelInfo._LevelData [i] = new Sniper3DLevelData { MinimumXP = i - 1, CashCost = 100 * (i + 1), Message1 = "Mission " + i };
			// Each window is made as child i of LevelsMain with LevelID i, so its place among the
			// children matches its index in _LevelData; Content sits at the root and does not
			// shift that order.
			Sniper3DLevelWindow window = Obj ("Window " + i, levels.transform).AddComponent<Sniper3DLevelWindow> ();
			window.LevelID = i;
			window.LockIcon = Obj ("Lock", window.transform);
			window.SelectedFrame = Obj ("Selected", window.transform);
		}
		PlayerLoop.Run (1);
		System.Console.WriteLine ("Rate-us dialog at " + dialog.transform.position + " (off screen); window 2 locked: " + levels._LevelInfo._LevelData [2].IsLocked);

		Step ("The player clicks the second window and presses Play");
		// Child 1 is Window 1, because Lock and Selected are children of the windows and not of
		// LevelsMain; SendMessage finds each method by name on every MonoBehaviour of the object,
		// as a UI event would.
		levels.transform.GetChild (1).SendMessage ("OnClick");
		levels.SendMessage ("OnPlayButtonPressed");
		PlayerLoop.Run (0.5f);
		System.Console.WriteLine ("Level chosen: " + Constants.Selected_Level + " (" + Constants.Level_Message + ", reward " + Constants.CashReward + ")");
	}

	static EnemySoldierScript Soldier (string name, Transform handler, Vector3 at)
	{
		GameObject go = Obj (name, handler);
		go.transform.position = at;
		EnemySoldierScript soldier = go.AddComponent<EnemySoldierScript> ();
		// Two sources sit on the same object, and GetComponent<AudioSource> would return only the
		// first, so each field is given its own source here.
		soldier.fireSound = go.AddComponent<AudioSource> ();
		soldier.stepsSound = go.AddComponent<AudioSource> ();
		soldier.gunObject = Obj ("Gun", go.transform);
		soldier.HeadArea = Obj ("Head", go.transform);
		soldier.OriginalModel = Obj ("Model", go.transform);
		// BlockyDeath.AnimateDeath makes every Rigidbody under the model non-kinematic with
		// gravity, so this kinematic spine body is what falls when the soldier dies.
		Obj ("Character1_Spine2", soldier.OriginalModel.transform).AddComponent<Rigidbody> ().isKinematic = true;
		soldier.blocky_death = soldier.OriginalModel.AddComponent<BlockyDeath> ();
		bloodSpillScript blood = go.AddComponent<bloodSpillScript> ();
		blood.bloodSpill = Obj ("Blood", go.transform);
		blood.bloodSpill.AddComponent<tk2dSprite> ();
		return soldier;
	}

	static void Mission ()
	{
		Step ("Mission");
		GameObject environment = Obj ("Environment");
		Obj ("Loader").AddComponent<EnvironmentLoadingManager> ()._Environment = environment.transform;
		SoundManager sounds = Obj ("Sounds").AddComponent<SoundManager> ();
		// One source, because Sound has a single value, SILLYLAUGH, which SoundManager.Play uses
		// as index 0.
		sounds.sounds = new[] { sounds.gameObject.AddComponent<AudioSource> () };

		HudScript hud = Obj ("HUD").AddComponent<HudScript> ();
		hud.hudItems = Obj ("HUD Items", hud.transform);
		// Both panels start hidden; lvlComplete and lvlFailed switch them on, and the frame loop
		// near the end waits for the complete panel.
		hud.completePanel = Obj ("Complete", hud.transform, false);
		hud.failedPanel = Obj ("Failed", hud.transform, false);
		hud.failReasonText = hud.gameObject.AddComponent<TextMesh> ();

		GameObject mainCamera = Obj ("Main Camera", Obj ("Player Rig").transform);
		// Tagged so that FindGameObjectWithTag("MainCamera") can find this active object.
		mainCamera.tag = "MainCamera";
		mainCamera.transform.position = new Vector3 (0, 10, -30);
		PlayerScript player = mainCamera.AddComponent<PlayerScript> ();
		player.guns = new[] { Obj ("Sniper", mainCamera.transform) };
		// The chained assignment makes scope and player.controlScript the same MouseLook, which
		// the later shots fire through.
		MouseLook scope = player.controlScript = mainCamera.AddComponent<MouseLook> ();

		GameObject introCamera = Obj ("Intro Camera");
		introCamera.transform.position = new Vector3 (40, 30, 40);
		introCamera.AddComponent<Camera> ().enabled = false;
		introCamera.AddComponent<CameraSelfDisable> ();

		Sniper3DEnemyHandler handler = Obj ("Enemies").AddComponent<Sniper3DEnemyHandler> ();
		handler.player = player;
		handler.hud = hud;
		// totalEnemies matches the two soldiers made below, the guard and the boss.
		handler.totalEnemies = 2;
		handler.FailureMessage = "The target escaped";
		EnemySoldierScript guard = Soldier ("Guard", handler.transform, new Vector3 (10, 0, 20));
		EnemySoldierScript boss = Soldier ("Boss", handler.transform, new Vector3 (-10, 0, 25));
		GameObject marker = Obj ("Boss Marker", Obj ("Marker Holder").transform);
		marker.AddComponent<tk2dSprite> ();
		// Created inactive; the printout at the end reads whether it has been switched on for the
		// boss.
		Obj ("Eliminated", marker.transform, false);
		marker.AddComponent<BossTarget> ().Enemy = boss;

		GameObject walker = Obj ("Civilian");
		// isCivilian makes EnemyScript.StartBehaviour end at once, so this character never fires,
		// and its death would raise OnCivilianKilled instead of lowering
		// LMC.g_enemyUnitsRemaining.
		walker.AddComponent<EnemyScript> ().isCivilian = true;
		walker.AddComponent<NavMeshAgent> ();
		Obj ("Body", walker.transform).AddComponent<Animator> ();
		PrisonerBehaviour civilian = walker.AddComponent<PrisonerBehaviour> ();
		civilian.TargetGO = Obj ("Path");
		civilian.PanicPoint = Obj ("Panic Points");
		for (int i = 0; i < 3; i++) {
			Point point = Obj ("Point " + i, civilian.TargetGO.transform).AddComponent<Point> ();
			// Three waypoints under Path at x = 0, 15 and 30, z = 10, each with a stayTime of 1.
			point.transform.position = new Vector3 (15 * i, 0, 10);
			point.stayTime = 1;
		}
		Obj ("Shelter", civilian.PanicPoint.transform).AddComponent<Point> ().transform.position = new Vector3 (-30, 0, 0);

		PlayerLoop.Run (1);
		Step ("The player presses Begin");
		// OnBeginPressed only sets Constants.BeginPressed; the printout after three seconds shows
		// the player's health and the civilian's position.
		hud.OnBeginPressed ();
		PlayerLoop.Run (3);
		System.Console.WriteLine ("Player health " + player.playerCurrentHealth + ", civilian at " + walker.transform.position);

		Step ("The player shoots the guard");
		// Fire raises PlayerFire for every listener before it looks at the target, then climbs
		// from Head through its parents for an EnemyScript and deals shotDamage, 100, which equals
		// the default currentHealth.
		scope.Fire (guard.HeadArea);
		PlayerLoop.Run (2);
		System.Console.WriteLine ("Civilian runs for the shelter, now at " + walker.transform.position);

		Step ("The player shoots the boss");
		scope.Fire (boss.HeadArea);
		// Runs one frame at a time until the complete panel shows, capped at 1000 frames so that a
		// level that never completes still lets the program end.
		for (int frame = 0; frame < 1000 && !hud.completePanel.activeSelf; frame++)
			PlayerLoop.Frame ();
		System.Console.WriteLine ("Boss marker shows Eliminated: " + marker.transform.FindChild ("Eliminated").gameObject.activeSelf
			+ "; intro camera " + (introCamera.activeSelf ? "on" : "off") + "; level complete: " + hud.completePanel.activeSelf);
		PlayerLoop.Run (3);
	}
}
