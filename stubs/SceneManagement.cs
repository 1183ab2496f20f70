// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): not Unity. A scene is built by the
// builder that the host registered for its name, when the frame that asked for it ends.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.sceneName };
        }
    }
}
