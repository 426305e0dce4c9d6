// Stand-in for Unity's Time: the player loop sets the frame's time and step.
namespace UnityEngine
{
    public static class Time
    {
        internal static float time { get; set; }
        public static float deltaTime { get; internal set; }
    }
}
