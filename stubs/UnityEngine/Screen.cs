// Stand-in for Unity's Screen: a fixed 800-pixel-wide screen.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 800; } }
    }
}
