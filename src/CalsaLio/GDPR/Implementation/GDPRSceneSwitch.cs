/*
 * Leaves the consent scene by unloading it and starting an asynchronous load of the core scene.
 */
using CalsaLio.Loader;
using UnityEngine.SceneManagement;

namespace CalsaLio.GDPR.Implementation
{
    public static class GDPRSceneSwitch
    {
        public static void LoadCoreScene()
        {
            SceneManager.UnloadSceneAsync(SceneName.GDPR_SCENE);
            SceneManager.LoadSceneAsync(SceneName.CORE);
        }
    }
}
