// Stand-in for Unity's Time: the player loop sets the frame's time and step.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }
}
