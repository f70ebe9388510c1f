// Stand-in for UnityEngine.SceneManagement: loads the scenes that the host registered with Engine.RegisterScene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Destroys every object at the end of the frame and builds the named scene.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
    }
}
