/// <summary>
/// Animator state names for infantry firing and death animations.
/// </summary>
public static class ANIMSTATES
{
	public static class Infantry
	{
		public const string FIRE = "Fire";
		public const string DEATH = "Death";
	}
}
