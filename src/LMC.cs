/// <summary>
/// Shared level state: enemies left, whether play is over, and the current level.
/// </summary>
public static class LMC
{
	public static int g_enemyUnitsRemaining;
	public static bool gameplayOver;
	public static LevelData currentLevelData;
}
