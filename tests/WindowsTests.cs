/*
 * Checks the window layer of the booted program. Each test boots the host, then drives windows
 * through the factory, the window model, the async loader and signals. Between actions it runs
 * engine frames, so that fades and animations settle before the asserts. The canvas and the
 * backdrop are looked up once in the constructor and shared by the tests. Get resolves services
 * from the window context, and Open creates a window and shows it through the model.
 */
using System;
using System.IO;
using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.AsyncLoader;
using CalsaLio.Audio.Implementation;
using CalsaLio.Back;
using CalsaLio.Core.Signals;
using CalsaLio.Loader;
using CalsaLio.Quit;
using CalsaLio.Strange;
using CalsaLio.Windows;
using CalsaLio.Windows.Context;
using CalsaLio.Windows.Factory;
using CalsaLio.Utils.Effects;
using CalsaLio.Windows.Windows;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Planes.Tests
{
	/// <summary>The window part of the Core scene (window context, canvas, backdrop, factory and the host's window prefabs), as the program boots it.</summary>
	public class WindowsTests : TestPrefs
	{
		private readonly Commands commands = new Commands(TextWriter.Null);
		private readonly WindowCanvas canvas;
		private readonly WindowFade fade;

		public WindowsTests()
		{
			Program.Boot();
			// A shared audio parent left outside every scene by an earlier test is dropped, so that a new one is made in Core.
			Object.Destroy(AudioSourceFactory.CreateSfxAudioSource().transform.parent.gameObject);
			// Object.Destroy takes effect at the end of a frame, so one step carries it out before
			// the canvas and backdrop are looked up.
			EngineLoop.Step();
			canvas = Object.FindObjectOfType<WindowCanvas>();
			fade = Object.FindObjectOfType<WindowFade>();
		}


		private static T Get<T>() => HContext.GetContext<WindowContext>().injectionBinder.GetInstance<T>();

		private IWindowModel Model => Get<IWindowModel>();

		/// <summary>
		/// The backdrop's Image carries the dimming: its enabled flag, raycast flag and alpha show
		/// whether it blocks input and how dark it is.
		/// </summary>
		private Image Backdrop => fade.GetComponent<Image>();

		private static T Open<T>() where T : Window
		{
			T window = Get<WindowFactory>().CreateWindow<T>().Instance;
			Get<IWindowModel>().Show(window);
			return window;
		}

		/// <summary>
		/// Lists the clip names of every AudioSource under the Core scene's roots that is playing
		/// at this moment, so sounds can be checked right after an action.
		/// </summary>
		private static string[] Playing() => SceneManager.GetSceneByName("Core").GetRootGameObjects()
			.SelectMany(o => o.GetComponentsInChildren<AudioSource>()).Where(s => s.isPlaying).Select(s => s.clip.name).ToArray();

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
			// The window's Text children, in hierarchy order, are the title, the message and the
			// button label.
			Assert.Equal(new[] { "Title", "Message", "Ok" }, Array.ConvertAll(window.GetComponentsInChildren<Text>(), t => t.text));
			Assert.Equal(1f, window.CanvasGroup.alpha, 3);
			Assert.True(Backdrop.enabled && Backdrop.raycastTarget);
			Assert.Equal(0.5f, Backdrop.color.a, 3);
			// The backdrop must sit under the open window among the canvas children, or it would
			// cover the window and take its clicks.
			Assert.True(fade.transform.GetSiblingIndex() < window.transform.GetSiblingIndex());

			commands.Tap("Close");
			EngineLoop.Run(0.5f);

			// A destroyed Unity object compares equal to null through Unity's overloaded ==, while
			// its C# reference stays non-null, so Assert.Null would fail here.
			Assert.True(window == null);
			Assert.Null(Model.GetTop());
			Assert.False(Backdrop.enabled);
		}

		[Fact]
		public void BackdropStaysUnderTheTopWindowAndItsClickClosesOnlyAWindowThatAllowsIt()
		{
			InfoWindow first = Open<InfoWindow>();
			QuitWindow second = Get<WindowFactory>().CreateWindow<QuitWindow>().Instance;
			second.hideOnFadeClick = true;
			second.fadeMode = WindowFadeMode.Full;
			Model.Show(second);
			EngineLoop.Run(0.5f);

			// With two windows open, the backdrop sits at index 1: the first window is below it
			// and the second window is above it.
			Assert.Equal(1, fade.transform.GetSiblingIndex());
			// Full fade mode makes the backdrop opaque, where the default mode gives 0.5.
			Assert.Equal(1f, Backdrop.color.a, 3);

			fade.OnPointerClick(null);
			EngineLoop.Run(0.5f);
			Assert.True(second == null);
			Assert.Same(first, Model.GetTop());
			Assert.Equal(0, fade.transform.GetSiblingIndex());
			Assert.Equal(0.5f, Backdrop.color.a, 3);

			// A second click leaves the InfoWindow open, because only the QuitWindow had
			// hideOnFadeClick set.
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
			Open<QuitWindow>();
			EngineLoop.Step();
			Assert.Contains("OpenWindow", Playing());
			EngineLoop.Run(0.5f);
			commands.Tap("CloseButton");
			// The close sound and the tap sound are both already playing at the moment of the tap,
			// before any frame runs.
			Assert.Equal(new[] { "CloseWindow", "Tap" }, Playing());
			EngineLoop.Run(0.5f);

			Open<QuitWindow>();
			EngineLoop.Step();
			// After the quit button is tapped, Execute is expected to answer false.
			Assert.False(commands.Execute("tap QuitGameButton"));
		}

		[Fact]
		public void LoaderStaysWhileAnyShowIsOpenAndFollowsAds()
		{
			IAsyncLoaderModel loader = Get<IAsyncLoaderModel>();
			// Two shows and one hide leave one show open, so the loader window must still be up.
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
			// TryShow(true) opens the loader over a full, opaque backdrop.
			EngineLoop.Run(2f);
			Assert.Equal(1f, Backdrop.color.a, 3);

			loader.TryShow();
			EngineLoop.Run(2f);
			// Two seconds after the last show, the loader is still up.
			Assert.IsType<AsyncLoaderWindow>(Model.GetTop());

			EngineLoop.Run(1.5f);
			// By 3.5 seconds after that show, it has closed itself with no hide call.
			Assert.Null(Model.GetTop());
			Assert.False(Backdrop.enabled);
		}

		[Fact]
		public void GameplayReloadsBehindTheFullLoaderAndReportsWhenLoaded()
		{
			int loaded = 0;
			Get<GameSceneLoadedSignal>().AddListener(() => loaded++);
			GameObject level = GameObject.Find("GameMaster");

			Get<GameRestartSignal>().Dispatch();
			// The restart opens the full-fade loader during the dispatch itself, before any frame
			// runs.
			Assert.Equal(WindowFadeMode.Full, Assert.IsType<AsyncLoaderWindow>(Model.GetTop()).fadeMode);
			EngineLoop.Run(0.5f);
			// The level object from before the restart is destroyed, and a new one has been loaded
			// in its place.
			Assert.True(level == null);
			level = GameObject.Find("GameMaster");
			Assert.NotNull(level);
			Assert.Equal(SceneName.GAMEPLAY, SceneManager.GetActiveScene().name);
			Assert.Null(Model.GetTop());
			Assert.Equal(1, loaded);

			Get<GameRestartSignal>().Dispatch();
			EngineLoop.Run(0.5f);
			Assert.True(level == null);
			Assert.NotNull(GameObject.Find("GameMaster"));
			Assert.Equal(2, loaded);
		}

		[Fact]
		public void BackKeyClicksTheTopmostEnabledHandler()
		{
			QuitWindow low = Open<QuitWindow>();
			QuitWindow high = Open<QuitWindow>();
			var canvasObject = new GameObject("TopCanvas", typeof(RectTransform), typeof(Canvas));
			// sortingOrder 1 draws this canvas above the window canvas, so its BackHandler is the
			// topmost one.
			canvasObject.GetComponent<Canvas>().sortingOrder = 1;
			var top = new GameObject("Top", typeof(RectTransform), typeof(CanvasRenderer), typeof(Button), typeof(HButton), typeof(BackHandler));
			top.transform.SetParent(canvasObject.transform, false);
			int clicks = 0;
			top.GetComponent<HButton>().OnClick += () => clicks++;
			EngineLoop.Run(0.5f);

			commands.Execute("key Escape");
			Assert.Equal(1, clicks);
			Assert.Same(high, Model.GetTop());
			top.SetActive(false);
			commands.Execute("key Escape");
			// The escape closes the top window at once, with no frame run before the check.
			Assert.Same(low, Model.GetTop());
			EngineLoop.Run(0.5f);
			commands.Execute("key Escape");
			Assert.Null(Model.GetTop());
		}

		[Fact]
		public void FadeLoopPlaysFromItsFirstEnableAndAgainAfterADisable()
		{
			var go = new GameObject("Loop", typeof(CanvasGroup));
			go.SetActive(false);
			// The loop is added while the object is inactive, so its first enable comes with the
			// SetActive below.
			go.AddComponent<UIAlphaFadeLoop>().Set("max", 1f).Set("duration", 1f);
			CanvasGroup group = go.GetComponent<CanvasGroup>();

			go.SetActive(true);
			EngineLoop.Run(0.25f);
			Assert.InRange(group.alpha, 0.1f, 0.9f);

			go.SetActive(false);
			float paused = group.alpha;
			go.SetActive(true);
			EngineLoop.Run(0.1f);
			// An alpha lower than the one at the disable shows that the loop starts over after it
			// is enabled again, instead of carrying on from where it stopped.
			Assert.True(group.alpha < paused);
		}
	}
}
