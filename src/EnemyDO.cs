/// <summary>
/// Spawn data for an enemy: the health that onSpawn assigns.
/// </summary>
[System.Serializable]
public class EnemyDO
{
	public float health;
}
