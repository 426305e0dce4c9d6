using UnityEngine;

/// <summary>
/// A waypoint: how a character arrives, how long it stays and what it plays there.
/// </summary>
public class Point : MonoBehaviour
{
	public enum Transition { IDLE, MALERUN, FEMALEWALK, FEMALERUN, FREAKOUT, BriefCaseWalk, SNEAK, CAUTIOUSWALK, CLIMBING, AIMWALK }

	public enum Anim { IDLE, WARNING, ANGRYMODE, WAVE, POINT, TALK, SHRUG, BriefCasePick, HandShake, DUCKDUEFEAR, DANCE, HITREACTION, HOSTAGE, HOSTAGEREACTION, DUCK, CONVERSATION, SCARED, GolfShot, SIT, BOMBPLANT, BRIEFCASE_EXCHANGE, SHOOT, SNACKPURSE }

	public float stayTime;
	public Transition ArrivePointAnim;
	public Anim PlayAnimation;
}
