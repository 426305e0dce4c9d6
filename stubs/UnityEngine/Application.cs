// Stand-in for Unity's Application: the host may set the platform; OpenURL prints the address.
namespace UnityEngine
{
    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }
}
