/// <summary>
/// A single shared loader that builds a LevelData from an episode and a level.
/// </summary>
public class LevelDataLoader
{
	public static readonly LevelDataLoader Instance = new LevelDataLoader ();

	public LevelData getLevelData (int episode, int level)
	{
		return new LevelData { Episode = episode, Level = level };
	}
}
