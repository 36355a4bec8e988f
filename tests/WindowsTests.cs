using System;
using System.Collections.Generic;
using System.Reflection;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Analytics;
using CalsaLio.AsyncLoader;
using CalsaLio.Audio.API;
using CalsaLio.Back;
using CalsaLio.Core.Signals;
using CalsaLio.Loader;
using CalsaLio.Quit;
using CalsaLio.Strange;
using CalsaLio.Windows;
using CalsaLio.Windows.Audio;
using CalsaLio.Windows.Commands;
using CalsaLio.Windows.Context;
using CalsaLio.Windows.Factory;
using CalsaLio.Utils.Effects;
using CalsaLio.Windows.Windows;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Planes.Tests
{
	/// <summary>
	/// The window part of the Core scene (window context, canvas, backdrop, factory and the
	/// framework's window prefabs), started as StartWindowContextCommand starts it.
	/// </summary>
	public class WindowsTests : TestPrefs, IDisposable
	{
		private const string SCENE = "WindowsTests";

		private readonly SfxSpy audio = new SfxSpy();
		private WindowCanvas canvas;
		private WindowFade fade;

		public WindowsTests()
		{
			SceneManager.RegisterBuilder(SCENE, BuildScene);
			SceneManager.LoadScene(SCENE);
			EngineLoop.Step();
			// Core binds the audio player and analytics across contexts; here the window context gets spies.
			IInjectionBinder binder = HContext.GetContext<WindowContext>().injectionBinder;
			binder.Bind<IAudioPlayerModel>().ToValue(audio);
			binder.Bind<IAnalyticsService>().ToValue(new AnalyticsSpy());
			binder.Bind<AnalyticsEventFactory>().ToSingleton();
			new StartWindowContextCommand().Execute();
			EngineLoop.Step();
		}

		public new void Dispose()
		{
			SceneManager.UnloadSceneAsync(SCENE);
			EngineLoop.Run(0.5f);
			base.Dispose();
		}

		private static T Get<T>() => HContext.GetContext<WindowContext>().injectionBinder.GetInstance<T>();

		private IWindowModel Model => Get<IWindowModel>();

		private Image Backdrop => fade.GetComponent<Image>();

		private void BuildScene()
		{
			var root = new GameObject("WindowContext", typeof(WindowContextView));
			Set(root.GetComponent<WindowContextView>(), "autoStartContext", false);
			var canvasObject = new GameObject("WindowCanvas", typeof(RectTransform), typeof(Canvas), typeof(WindowCanvas));
			canvasObject.transform.SetParent(root.transform, false);
			canvas = canvasObject.GetComponent<WindowCanvas>();
			var fadeObject = new GameObject("WindowFade", typeof(RectTransform), typeof(Image), typeof(WindowFade));
			fadeObject.transform.SetParent(canvasObject.transform, false);
			fade = fadeObject.GetComponent<WindowFade>();
			var factory = new GameObject("WindowFactory", typeof(WindowFactory));
			factory.transform.SetParent(root.transform, false);
			var list = ScriptableObject.CreateInstance<WindowsList>();
			list.windows = new List<Window> { Prefabs.Info, Prefabs.Loader, Prefabs.Quit };
			Set(factory.GetComponent<WindowFactory>(), "windowsList", list);
		}

		[Fact]
		public void InfoWindowOpensOverTheBackdropAndClosesByItsButton()
		{
			WindowFactoryData<InfoWindow> data = Get<WindowFactory>().CreateWindow<InfoWindow>();
			data.Instance.InitWindow("Title", "Message");
			data.Show();
			EngineLoop.Run(0.5f);

			InfoWindow window = data.Instance;
			Assert.Same(canvas.transform, window.transform.parent);
			Assert.Same(window, Model.GetTop());
			Assert.Equal(new[] { "Title", "Message", "Ok" }, Array.ConvertAll(window.GetComponentsInChildren<Text>(), t => t.text));
			Assert.Equal(1f, window.CanvasGroup.alpha, 3);
			Assert.True(Backdrop.enabled && Backdrop.raycastTarget);
			Assert.Equal(0.5f, Backdrop.color.a, 3);
			Assert.True(fade.transform.GetSiblingIndex() < window.transform.GetSiblingIndex());

			window.GetComponentInChildren<CloseWindowButton>().MyButton.onClick.Invoke();
			EngineLoop.Run(0.5f);

			Assert.True(window == null);
			Assert.Null(Model.GetTop());
			Assert.False(Backdrop.enabled);
		}

		[Fact]
		public void BackdropStaysUnderTheTopWindowAndItsClickClosesOnlyAWindowThatAllowsIt()
		{
			WindowFactory factory = Get<WindowFactory>();
			InfoWindow first = factory.CreateWindow<InfoWindow>().Instance;
			Model.Show(first);
			QuitWindow second = factory.CreateWindow<QuitWindow>().Instance;
			second.hideOnFadeClick = true;
			second.fadeMode = WindowFadeMode.Full;
			Model.Show(second);
			EngineLoop.Run(0.5f);

			Assert.Equal(1, fade.transform.GetSiblingIndex());
			Assert.Equal(1f, Backdrop.color.a, 3);

			fade.OnPointerClick(null);
			EngineLoop.Run(0.5f);
			Assert.True(second == null);
			Assert.Same(first, Model.GetTop());
			Assert.Equal(0, fade.transform.GetSiblingIndex());
			Assert.Equal(0.5f, Backdrop.color.a, 3);

			fade.OnPointerClick(null);
			EngineLoop.Run(0.5f);
			Assert.Same(first, Model.GetTop());

			Model.Hide<InfoWindow>();
			EngineLoop.Run(0.5f);
			Assert.True(first == null);
			Assert.False(Backdrop.enabled);
		}

		[Fact]
		public void QuitWindowSoundsItsOpenAndCloseAndItsButtonQuits()
		{
			QuitWindow window = Get<WindowFactory>().CreateWindow<QuitWindow>().Instance;
			Model.Show(window);
			EngineLoop.Run(0.5f);
			window.GetComponentInChildren<CloseWindowButton>().MyButton.onClick.Invoke();
			EngineLoop.Run(0.5f);

			Assert.Equal(new[] { SfxType.OpenWindow, SfxType.CloseWindow, SfxType.Tap }, audio.Played);

			window = Get<WindowFactory>().CreateWindow<QuitWindow>().Instance;
			Model.Show(window);
			EngineLoop.Step();
			try
			{
				window.GetComponentInChildren<CloseApplicationButton>().MyButton.onClick.Invoke();
				Assert.True(Application.QuitRequested);
			}
			finally
			{
				typeof(Application).GetField("quitRequested", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
			}
		}

		[Fact]
		public void LoaderStaysWhileAnyShowIsOpenAndFollowsAds()
		{
			IAsyncLoaderModel loader = Get<IAsyncLoaderModel>();
			loader.TryShow();
			loader.TryShow();
			loader.TryHide();
			EngineLoop.Run(0.5f);
			Assert.IsType<AsyncLoaderWindow>(Model.GetTop());

			loader.TryHide();
			loader.TryHide();
			EngineLoop.Run(0.5f);
			Assert.Null(Model.GetTop());

			// The extra hide left the count at zero, so one ad's show and completion open and close it.
			Get<OnAdShowSignal>().Dispatch(new AdShowData(AdPlacement.Restart, "test"));
			EngineLoop.Run(0.5f);
			Assert.IsType<AsyncLoaderWindow>(Model.GetTop());
			Get<OnAdCompleteSignal>().Dispatch(new AdResultData(AdPlacement.Restart, AdResult.Skipped, "test"));
			EngineLoop.Run(0.5f);
			Assert.Null(Model.GetTop());
		}

		[Fact]
		public void LoaderHidesItselfWhenTheLastShowTimesOutAndFullFadeIsOpaque()
		{
			IAsyncLoaderModel loader = Get<IAsyncLoaderModel>();
			loader.TryShow(true);
			EngineLoop.Run(2f);
			Assert.Equal(1f, Backdrop.color.a, 3);

			loader.TryShow();
			EngineLoop.Run(2f);
			Assert.IsType<AsyncLoaderWindow>(Model.GetTop());

			EngineLoop.Run(1.5f);
			Assert.Null(Model.GetTop());
			Assert.False(Backdrop.enabled);
		}

		[Fact]
		public void GameplayReloadsBehindTheFullLoaderAndReportsWhenLoaded()
		{
			var builders = (Dictionary<string, Action>)typeof(SceneManager).GetField("builders", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			builders.TryGetValue(SceneName.GAMEPLAY, out Action hostBuilder);
			SceneManager.RegisterBuilder(SceneName.GAMEPLAY, () => new GameObject("Level"));
			try
			{
				// As Core binds the restart and loaded signals.
				WindowContext context = HContext.GetContext<WindowContext>();
				context.injectionBinder.Bind<GameSceneLoadedSignal>().ToSingleton();
				context.commandBinder.Bind<GameRestartSignal>().To<LoadGameplayCommand>();
				int loaded = 0;
				Get<GameSceneLoadedSignal>().AddListener(() => loaded++);

				Get<GameRestartSignal>().Dispatch();
				Assert.Equal(WindowFadeMode.Full, Assert.IsType<AsyncLoaderWindow>(Model.GetTop()).fadeMode);
				EngineLoop.Run(0.5f);
				GameObject level = GameObject.Find("Level");
				Assert.NotNull(level);
				Assert.Equal(SceneName.GAMEPLAY, SceneManager.GetActiveScene().name);
				Assert.Null(Model.GetTop());
				Assert.Equal(1, loaded);

				Get<GameRestartSignal>().Dispatch();
				EngineLoop.Run(0.5f);
				Assert.True(level == null);
				Assert.NotNull(GameObject.Find("Level"));
				Assert.Equal(2, loaded);
			}
			finally
			{
				SceneManager.UnloadSceneAsync(SceneName.GAMEPLAY);
				EngineLoop.Step();
				if (hostBuilder != null)
				{
					SceneManager.RegisterBuilder(SceneName.GAMEPLAY, hostBuilder);
				}
				else
				{
					builders.Remove(SceneName.GAMEPLAY);
				}
			}
		}

		[Fact]
		public void BackKeyClicksTheTopmostEnabledHandler()
		{
			var clicks = new List<string>();
			HButton low = BackButton("Low", 0, clicks);
			HButton high = BackButton("High", 1, clicks);
			HButton highLater = BackButton("HighLater", 1, clicks, high.transform.parent);

			PressEscape();
			highLater.gameObject.SetActive(false);
			PressEscape();
			high.transform.parent.gameObject.SetActive(false);
			PressEscape();

			Assert.Equal(new[] { "HighLater", "High", "Low" }, clicks);
		}

		[Fact]
		public void FadeLoopPlaysFromItsFirstEnableAndAgainAfterADisable()
		{
			var go = new GameObject("Loop", typeof(CanvasGroup));
			go.SetActive(false);
			UIAlphaFadeLoop loop = go.AddComponent<UIAlphaFadeLoop>();
			Set(loop, "max", 1f);
			Set(loop, "duration", 1f);
			CanvasGroup group = go.GetComponent<CanvasGroup>();

			go.SetActive(true);
			EngineLoop.Run(0.25f);
			Assert.InRange(group.alpha, 0.1f, 0.9f);

			go.SetActive(false);
			float paused = group.alpha;
			go.SetActive(true);
			EngineLoop.Run(0.1f);
			Assert.True(group.alpha < paused);
		}

		private static HButton BackButton(string name, int sortingOrder, List<string> clicks, Transform canvasTransform = null)
		{
			if (canvasTransform == null)
			{
				var canvasObject = new GameObject(name + "Canvas", typeof(RectTransform), typeof(Canvas));
				canvasObject.GetComponent<Canvas>().sortingOrder = sortingOrder;
				canvasTransform = canvasObject.transform;
			}

			var go = new GameObject(name, typeof(RectTransform), typeof(CanvasRenderer), typeof(Button), typeof(HButton), typeof(BackHandler));
			go.transform.SetParent(canvasTransform, false);
			HButton button = go.GetComponent<HButton>();
			button.OnClick += () => clicks.Add(name);
			return button;
		}

		private static void PressEscape()
		{
			InputFeed.PressKey(KeyCode.Escape);
			EngineLoop.Step();
			EngineLoop.Step();
		}

		internal static void Set(object target, string field, object value)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (info != null)
				{
					info.SetValue(target, value);
					return;
				}
			}

			throw new ArgumentException(field);
		}

		/// <summary>The framework's window prefabs, built once outside every scene.</summary>
		private static class Prefabs
		{
			public static readonly InfoWindow Info = SceneManager.BuildAsset(BuildInfo);
			public static readonly AsyncLoaderWindow Loader = SceneManager.BuildAsset(() => MakeWindow<AsyncLoaderWindow>("AsyncLoaderWindow"));
			public static readonly QuitWindow Quit = SceneManager.BuildAsset(BuildQuit);

			private static T MakeWindow<T>(string name) where T : Window
			{
				return new GameObject(name, typeof(RectTransform), typeof(CanvasGroup), typeof(T)).GetComponent<T>();
			}

			private static GameObject Child(Component parent, string name, params Type[] types)
			{
				var all = new List<Type> { typeof(RectTransform) };
				all.AddRange(types);
				var go = new GameObject(name, all.ToArray());
				go.transform.SetParent(parent.transform, false);
				return go;
			}

			private static InfoWindow BuildInfo()
			{
				InfoWindow window = MakeWindow<InfoWindow>("InfoWindow");
				Set(window, "titleText", Child(window, "Title", typeof(Text)).GetComponent<Text>());
				Set(window, "messageText", Child(window, "Message", typeof(Text)).GetComponent<Text>());
				GameObject close = Child(window, "Close", typeof(Button), typeof(CloseWindowButton));
				Set(window, "closingButtonText", Child(close.transform, "Label", typeof(Text)).GetComponent<Text>());
				return window;
			}

			private static QuitWindow BuildQuit()
			{
				QuitWindow window = MakeWindow<QuitWindow>("QuitWindow");
				window.gameObject.AddComponent<WindowSound>();
				Child(window, "Quit", typeof(Button), typeof(CloseApplicationButton));
				Child(window, "Close", typeof(Button), typeof(CloseWindowButton));
				return window;
			}
		}

		private class AnalyticsSpy : IAnalyticsService
		{
			public void LogEvent(AnalyticsEvent e)
			{
			}

			public void LogMonetizationEvent(MonetizationAnalyticsEvent e)
			{
			}
		}

		/// <summary>Records the sound effects asked for.</summary>
		private class SfxSpy : IAudioPlayerModel
		{
			public readonly List<SfxType> Played = new List<SfxType>();

			public AudioSource PlaySfx(AudioClip clip) => null;

			public AudioSource PlaySfx(SfxType sfxType)
			{
				Played.Add(sfxType);
				return null;
			}

			public AudioSource PlayMusic(AudioClip clip) => null;
		}
	}
}
