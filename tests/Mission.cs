/*
 * Builds a mission scene in code. The field initializers create the environment, HUD, player and
 * enemy-handler objects, and the constructor wires them together. Both end panels start hidden,
 * and the handler gets the enemy count and failure message that the mission tests check.
 */
using UnityEngine;

/// <summary>
/// The objects of a mission scene: environment, HUD, the player with its scope, and the enemy
/// handler whose children are the enemies.
/// </summary>
public class Mission
{
	public readonly GameObject environment = new GameObject ("Environment");
	public readonly HudScript hud = new GameObject ("HUD").AddComponent<HudScript> ();
	public readonly PlayerScript player = new GameObject ("Player").AddComponent<PlayerScript> ();
	public readonly Sniper3DEnemyHandler handler = new GameObject ("Enemies").AddComponent<Sniper3DEnemyHandler> ();
	public readonly MouseLook scope;

	public Mission (int totalEnemies)
	{
		new GameObject ("Loader").AddComponent<EnvironmentLoadingManager> ()._Environment = environment.transform;
		hud.hudItems = new GameObject ("HUD Items");
		hud.completePanel = new GameObject ("Complete");
		hud.failedPanel = new GameObject ("Failed");
		hud.completePanel.SetActive (false);
		hud.failedPanel.SetActive (false);
		hud.failReasonText = hud.gameObject.AddComponent<TextMesh> ();
		player.guns = new[] { new GameObject ("Gun") };
		scope = player.controlScript = player.gameObject.AddComponent<MouseLook> ();
		handler.player = player;
		handler.hud = hud;
		handler.totalEnemies = totalEnemies;
		handler.FailureMessage = "The target escaped";
	}

	public T Add<T> (string name) where T : Component, new()
	{
		GameObject go = new GameObject (name);
		// Parenting under the handler puts the new component among the handler's children, unlike
		// objects made with Make.
		go.transform.parent = handler.transform;
		return go.AddComponent<T> ();
	}
}
