/*
 * Holds the level data array that the level selection reads.
 */
using UnityEngine;

public class Sniper3DLevelInfo : MonoBehaviour
{
	public Sniper3DLevelData[] _LevelData;
}
