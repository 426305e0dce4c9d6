// Stand-in for Unity's SceneManager: a scene load is recorded for the host, which builds that scene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { PlayerLoop.SceneToLoad = sceneName; }
    }
}
