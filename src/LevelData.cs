/// <summary>
/// Identifies a level by its episode and level number.
/// </summary>
public class LevelData
{
	public int Episode;
	public int Level;
}
