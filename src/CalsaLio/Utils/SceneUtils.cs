/*
 * Checks by name whether a scene is currently loaded, through SceneManager.
 */
using UnityEngine.SceneManagement;

namespace CalsaLio.Utils
{
    public static class SceneUtils
    {
        public static bool IsSceneLoaded(string sceneName)
        {
            return SceneManager.GetSceneByName(sceneName).isLoaded;
        }
    }
}
