// Stand-in for UnityEngine.SceneManagement.SceneManager: a load takes effect at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// An unknown name logs scene -1 here, whereas Unity's error names the missing scene.
        /// </summary>
        public static void LoadScene(string sceneName) => LoadScene(StandIn.scenes.FindIndex(s => s.name == sceneName));

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= StandIn.scenes.Count)
                Debug.LogError("Scene " + sceneBuildIndex + " is not in the build");
            else
                StandIn.pendingScene = sceneBuildIndex;
        }

        public static Scene GetActiveScene() => new Scene { name = StandIn.activeScene };
    }
}
