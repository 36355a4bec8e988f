// What each scene holds, built in code in place of the engine's scene files (art is left out:
// nothing is rendered). Scene names come from SceneName.
using System.Linq;
using CalsaLio.Core;
using CalsaLio.Profile.Avatars;
using CalsaLio.Windows;
using CalsaLio.Windows.Context;
using CalsaLio.Windows.Factory;
using UnityEngine.EventSystems;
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
			SceneManager.RegisterBuilder(SceneName.GDPR_SCENE, GameplayUIScenes.BuildGDPR);
			SceneManager.RegisterBuilder(SceneName.CORE, BuildCore);
			SceneManager.RegisterBuilder(SceneName.GAMEPLAY_UI, GameplayUIScenes.BuildGameplayUI);
			PlanesScene.Register();
			Prefabs.RegisterWindows();
			GameplayUIScenes.RegisterWindows();
			LettersChallengesPrefabs.Register();
			EconomyWindowsPrefabs.Register();
			SocialPrefabs.Register();
			DemoScenes.Register();
		}

		/// <summary>The Core context, and under the Window context the window factory and the
		/// canvas the windows open on, with its backdrop; the Development context; avatars.</summary>
		private static void BuildCore()
		{
			Prefabs.Make<EventSystem>("EventSystem");
			var core = Prefabs.Make<CoreContextView>("CoreContext");
			Prefabs.Make<AvatarsFactory>("AvatarsFactory", core.transform)
				.Set("avatars", Enumerable.Range(0, 8).Select(i => new Sprite { name = "Avatar" + i }).ToArray());
			WindowStack(Prefabs.Make<WindowContextView>("WindowContext").Set("autoStartContext", false).transform);
			GameplayUIScenes.BuildDevelopment(core.gameObject);
		}

		/// <summary>The window factory (its prefabs found in Resources), canvas and backdrop under a context.</summary>
		public static void WindowStack(Transform context)
		{
			Prefabs.Make<WindowFactory>("WindowFactory", context).Set("windowsList", ScriptableObject.CreateInstance<WindowsList>());
			var canvas = Prefabs.Make<WindowCanvas>("WindowCanvas", context);
			Prefabs.Make<WindowFade>("WindowFade", canvas.transform);
		}

		private static void BuildSplash()
		{
			new GameObject("LoadCalsaLio", typeof(LoadCalsaLio));
			var splash = new GameObject("SplashScreen", typeof(RectTransform), typeof(SplashScreen), typeof(Animator));
			splash.GetComponent<Animator>().behaviours.Add(ScriptableObject.CreateInstance<DestroyOnFinishState>());
		}
	}
}
