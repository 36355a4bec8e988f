// What each scene holds, built in code in place of the engine's scene files (art is left out:
// nothing is rendered). Scene names come from SceneName.
using System;
using CalsaLio.Loader;
using CalsaLio.Utils.Animators;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
	public static class Scenes
	{
		public static void Register()
		{
			SceneManager.RegisterBuilder(SceneName.SPLASH, BuildSplash);
			SceneManager.RegisterBuilder(SceneName.GDPR_SCENE, () => { });
			SceneManager.RegisterBuilder(SceneName.CORE, () => { });
			SceneManager.RegisterBuilder(SceneName.GAMEPLAY_UI, () => { });
			SceneManager.RegisterBuilder(SceneName.GAMEPLAY, () => { });
		}

		private static void BuildSplash()
		{
			new GameObject("LoadCalsaLio", typeof(LoadCalsaLio));
			var splash = new GameObject("SplashScreen", typeof(RectTransform), typeof(SplashScreen), typeof(Animator));
			splash.GetComponent<Animator>().behaviours.Add(ScriptableObject.CreateInstance<DestroyOnFinishState>());
		}
	}
}
