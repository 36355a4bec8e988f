/*
 * Leaves the consent scene by unloading it and starting an asynchronous load of the core scene.
 */
using UnityEngine.SceneManagement;

namespace CalsaLio.GDPR.Implementation
{
    public static class GDPRSceneSwitch
    {
        public static void LoadCoreScene()
        {
            SceneManager.UnloadSceneAsync("GDPRScene");
            SceneManager.LoadSceneAsync("Core");
        }
    }
}
