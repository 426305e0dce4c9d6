// Stand-in for Unity's RuntimePlatform: the platforms this project tells apart.
namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, Android }
}
