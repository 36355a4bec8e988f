using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CalsaLio.API;
using CalsaLio.Audio.Commands;
using CalsaLio.Audio.Implementation;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Challenges.ContextBinding;
using CalsaLio.Challenges.Implementation.Models;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Challenges.Implementation.View.Popup.Complete;
using CalsaLio.Challenges.Implementation.View.Popup.Fail;
using CalsaLio.Challenges.Implementation.View.Popup.Pause;
using CalsaLio.Challenges.Implementation.View.Popup.Start;
using CalsaLio.Config;
using CalsaLio.Core;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using CalsaLio.Windows;
using CalsaLio.Windows.Commands;
using CalsaLio.Windows.Factory;
using strange.extensions.context.impl;
using strange.extensions.injector.impl;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Planes.Tests
{
	/// <summary>
	/// A test context holding what the Core and Window contexts bind for one feature: game signals,
	/// config, audio, the window stack with its factory; prefabs are registered as the host does.
	/// </summary>
	internal abstract class FeatureTestContext : HContext
	{
		protected FeatureTestContext(MonoBehaviour view) : base(view) { }

		protected override void mapBindings()
		{
			injectionBinder.Bind<GameStartSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameEndSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameRestartSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameSceneLoadedSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameContinueSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<IWindowModel>().To<WindowModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<WindowFactory>().ToValue(Object.FindObjectOfType<WindowFactory>()).CrossContext();
			// BindGameSignalsCommand binds the game end first; feature commands are added to it.
			commandBinder.Bind<GameEndSignal>();
			mediationBinder.BindView<CloseWindowButton>().ToMediator<CloseWindowButtonMediator>();
			MapFeature();
		}

		protected abstract void MapFeature();
	}

	internal static class FeatureScaffold
	{
		private const string SCENE = "FeatureTests";

		/// <summary>
		/// Loads an empty scene of its own (so no earlier test's canvas or factory is found), then
		/// starts the test context on the root with the window stack under it.
		/// </summary>
		public static HContext Start<TView>(out GameObject root, Action<GameObject> build = null) where TView : ContextView
		{
			Host.LettersChallengesPrefabs.Register();
			SceneManager.RegisterBuilder(SCENE, () => { });
			SceneManager.LoadScene(SCENE);
			EngineLoop.Step();
			EngineLoop.Step();
			root = new GameObject(typeof(TView).Name);
			root.SetActive(false);
			build?.Invoke(root);
			BuildWindows(root);
			var view = root.AddComponent<TView>();
			root.SetActive(true);
			EngineLoop.Step();
			return (HContext)view.context;
		}

		public static void Stop(HContext context, GameObject root)
		{
			if (context != null) Unshare(context);
			Object.Destroy(root);
			// Sounds made here found no "Core" scene for their parent: drop it, so later tests make their own.
			var audio = (Transform)typeof(AudioSourceFactory).GetField("audioParent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			if (audio != null && !audio.gameObject.scene.IsValid()) Object.Destroy(audio.gameObject);
			EngineLoop.Run(1f);
		}

		/// <summary>Builds the window canvas, backdrop and factory under the context object.</summary>
		public static void BuildWindows(GameObject root)
		{
			var canvas = new GameObject("WindowCanvas", typeof(RectTransform), typeof(WindowCanvas));
			canvas.transform.SetParent(root.transform);
			var fade = new GameObject("WindowFade", typeof(RectTransform), typeof(WindowFade));
			fade.transform.SetParent(canvas.transform);
			var factory = new GameObject("WindowFactory");
			factory.SetActive(false);
			factory.transform.SetParent(root.transform);
			var list = ScriptableObject.CreateInstance<WindowsList>();
			list.windows = new List<Window>();
			Set(factory.AddComponent<WindowFactory>(), "windowsList", list);
			factory.SetActive(true);
		}

		public static T Make<T>(string name, Transform parent) where T : Component
		{
			var go = new GameObject(name, typeof(RectTransform));
			go.transform.SetParent(parent);
			return go.AddComponent<T>();
		}

		public static TextMeshPro Text(string name, Transform parent) => Make<TextMeshPro>(name, parent);

		public static T Button<T>(string name, Transform parent, bool label = false) where T : HButton
		{
			var go = new GameObject(name, typeof(RectTransform), typeof(Button));
			go.transform.SetParent(parent);
			if (label) Text(name + "Label", go.transform);
			return go.AddComponent<T>();
		}

		public static void Set(object target, string field, object value)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null)
				{
					f.SetValue(target, value);
					return;
				}
			}
			throw new ArgumentException(field);
		}

		public static T Get<T>(HContext context) => context.injectionBinder.GetInstance<T>();

		/// <summary>Drops the cross-context bindings a test context made, so later tests get their own.</summary>
		public static void Unshare(HContext context)
		{
			var shared = (IDictionary)typeof(InjectionBinder).GetField("shared", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			foreach (IList list in shared.Values)
			{
				foreach (object binding in list.Cast<object>().ToList())
				{
					if (binding.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(binding) == context.injectionBinder)
					{
						list.Remove(binding);
					}
				}
			}
		}

		public static IEnumerable<T> Shown<T>() where T : Component => Object.FindObjectsOfType<T>().Where(c => c.gameObject.activeInHierarchy);
	}

	/// <summary>Job 22: challenges run through their window, popups and signals in the booted program.</summary>
	public class ChallengesTests : TestPrefs
	{
		private readonly Host.Commands input = new Host.Commands(System.IO.TextWriter.Null);

		public ChallengesTests()
		{
			Host.Program.Boot();
		}

		private static T Get<T>() => HContext.GetContext<CoreContext>().injectionBinder.GetInstance<T>();

		private void Tap(string name)
		{
			input.Tap(name);
			EngineLoop.Run(1f);
		}

		private static IEnumerable<T> Shown<T>() where T : Component => Object.FindObjectsOfType<T>().Where(c => c.gameObject.activeInHierarchy);

		private static ChallengePopup Popup() => Shown<ChallengePopup>().Single();

		private static string Description(ChallengePopup popup) => popup.GetComponentsInChildren<ChallengePopupContentContainer>().Single()
			.GetComponentsInChildren<TextMeshPro>().First(t => t.name == "Description").text;

		private static string Counter() => Shown<ChallengesWindow>().Single().GetComponentsInChildren<TextMeshPro>().First(t => t.name == "Counter").text;

		[Fact]
		public void ChallengeStartedFromItsPopupCompletesAndStaysCompleted()
		{
			int restarts = 0, ends = 0;
			Get<GameRestartSignal>().AddListener(() => restarts++);
			Get<GameEndSignal>().AddListener(() => ends++);

			Get<ShowChallengesWindowSignal>().Dispatch();
			EngineLoop.Run(0.5f);
			ChallengeItemButton[] items = Shown<ChallengesWindow>().Single().GetComponentsInChildren<ChallengeItemButton>();
			Assert.Equal(new[] { "1", "2", "3" }, items.Select(i => i.GetComponentInChildren<TextMeshPro>().text));
			Assert.Equal("0/3", Counter());

			Tap(items[0].name);
			Assert.Equal("Land every plane of the next level.", Description(Popup()));
			Tap(nameof(ChallengeStartButton));

			var model = Get<IChallengesModel>();
			Assert.Equal("first_shift", model.ActiveChallenge.ConfigData.Id);
			Assert.Empty(Shown<ChallengesWindow>());

			HApi.Gameplay.CompleteChallenge();
			EngineLoop.Step();
			ChallengePopup popup = Popup();
			Assert.Equal(ChallengePopupState.Complete, popup.ActiveState);
			Assert.Equal("Success!", Description(popup));
			Assert.False(popup.GetComponentInChildren<CloseWindowButton>(true).gameObject.activeSelf);
			Assert.Equal(1, ends);
			Assert.False(model.IsChallengeActive);

			Tap(nameof(ChallengeCompleteOkButton));
			Assert.Equal(1, restarts);
			Assert.Equal("1/3", Counter());

			var reloaded = new ChallengesModel();
			HContext.GetContext<CoreContext>().injectionBinder.injector.Inject(reloaded, false);
			reloaded.Init();
			Assert.True(reloaded.IsCompleted("first_shift"));
			Assert.False(reloaded.IsCompleted("busy_sky"));
			Assert.Equal(1, reloaded.CompletedChallengesCount);
		}

		[Fact]
		public void HudButtonHidesForTheGameComesBackOnRestartAndOpensTheList()
		{
			GameObject button = GameObject.Find("ChallengesButton");
			Assert.True(button.activeSelf);
			Tap("StartGameButton");
			Assert.False(button.activeSelf);
			Tap("PauseButton");
			Tap("RestartButton");
			Tap("ChallengesButton");
			Assert.Equal(3, Shown<ChallengesWindow>().Single().GetComponentsInChildren<ChallengeItemButton>().Length);
		}

		[Fact]
		public void GameEndFailsTheChallengeRetryStartsItAfterTheReloadAndExitCancels()
		{
			var model = Get<IChallengesModel>();
			string canceled = null;
			Get<OnChallengeCanceledSignal>().AddListener(id => canceled = id);

			Get<ChallengeStartSignal>().Dispatch("busy_sky");
			Get<GameEndSignal>().Dispatch();
			EngineLoop.Step();
			Assert.False(model.IsChallengeActive);
			Assert.Equal(ChallengePopupState.Fail, Popup().ActiveState);
			Assert.Equal("Fail!", Description(Popup()));

			input.Tap(nameof(ChallengeFailRetryButton));
			Assert.False(model.IsChallengeActive);
			EngineLoop.Run(1f);
			Assert.Equal("busy_sky", model.ActiveChallenge.ConfigData.Id);

			Tap("StartGameButton");
			Tap("PauseButton");
			Tap("RestartButton");
			Assert.Equal("Land every plane of the next level.", Description(Popup()));
			Tap(nameof(ChallengePauseCancelButton));
			Assert.Equal("busy_sky", canceled);
			Assert.False(model.IsChallengeActive);
			Assert.Single(Shown<ChallengesWindow>());
			Assert.False(model.IsCompleted("busy_sky"));
		}

		[Fact]
		public void FailMessageFromTheApiIsShownAndTheGameEndItCausesFailsNothingMore()
		{
			int failed = 0;
			Get<OnChallengeFailedSignal>().AddListener(id => failed++);

			Get<ChallengeStartSignal>().Dispatch("rush_hour");
			HApi.Gameplay.FailChallenge("Two planes crashed");
			EngineLoop.Step();

			Assert.Equal(1, failed);
			Assert.Equal("Two planes crashed", Description(Popup()));
			Get<GameEndSignal>().Dispatch();
			Assert.Equal(1, failed);
		}
	}
}
