// Stand-in for UnityEngine.SceneManagement: a load takes effect at the end of the frame, as in Unity;
// the host (Engine) builds the named scene from its registry.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single,
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }

        internal static void Loaded(string sceneName)
        {
            Action<Scene, LoadSceneMode> handler = sceneLoaded;
            if (handler != null)
            {
                Engine.Call(() => handler(new Scene { name = sceneName }, LoadSceneMode.Single));
            }
        }
    }
}
