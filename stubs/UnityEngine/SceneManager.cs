// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run; not Unity's code.
// Scene loads complete at the start of the next frame; the host builds the loaded scene's objects (shared/STANDIN.md).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
        public static void LoadSceneAsync(string sceneName) { Engine.pendingScene = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
