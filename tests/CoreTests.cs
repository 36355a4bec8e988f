/*
 * Tests config loading, sign-in, custom saves and game end inside a small Strange context whose
 * bindings each test supplies through PartsContext.Map. Adding the context view to a throwaway
 * scene starts the context, which then runs the bound commands. Two test configs are registered as
 * resources, one remote and one not, and one test writes a temporary file that
 * FirebaseRemoteConfig reads its values from. The constructor loads the empty scene; Dispose
 * deletes that file, clears its path and unloads the scene, so each test starts with no context
 * and no remote data. The game end test builds an InjectionBinder by hand instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using CalsaLio.Auth;
using CalsaLio.Config;
using CalsaLio.Core.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Firebase;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Init;
using CalsaLio.Leaderboards;
using CalsaLio.Save;
using CalsaLio.Strange;
using CalsaLio.Utils;
using Firebase.RemoteConfig;
using strange.extensions.injector.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Xunit;

namespace Planes.Tests
{
	/// <summary>
	/// Config, sign-in, custom save and game end, started by the bind, init and sign-in commands in
	/// CoreContext's order inside a context that holds only those parts.
	/// </summary>
	public class CoreTests : TestPrefs, IDisposable
	{
		private const string SCENE = "CoreTests";

		static CoreTests()
		{
			// Config a is marked remote and b is not, and both start at level 1; the config test
			// relies on this to show that file values reach only a.
			Resources.Register("CoreTests/A", () => TestConfig.Make("a", true));
			Resources.Register("CoreTests/B", () => TestConfig.Make("b", false));
		}

		public CoreTests()
		{
			// The scene is built empty; each test creates its own context inside it through Start.
			SceneManager.RegisterBuilder(SCENE, () => { });
			SceneManager.LoadScene(SCENE);
			EngineLoop.Step();
		}

		public new void Dispose()
		{
			// Only the config test sets a file path, hence the null check before deleting.
			if (FirebaseRemoteConfig.FilePath != null) File.Delete(FirebaseRemoteConfig.FilePath);
			FirebaseRemoteConfig.FilePath = null;
			SceneManager.UnloadSceneAsync(SCENE);
			EngineLoop.Step();
			base.Dispose();
		}

		/// <summary>
		/// Map must be set before the view is created, because mapBindings reads that static field
		/// when the context starts. A tenth of a second of engine time then lets the bound commands
		/// run before the context is fetched.
		/// </summary>
		private static PartsContext Start(Action<PartsContext> map)
		{
			PartsContext.Map = map;
			new GameObject("Context", typeof(PartsContextView));
			EngineLoop.Run(0.1f);
			return HContext.GetContext<PartsContext>();
		}

		[Fact]
		public void ConfigsComeByTypeOrIdWithRemoteValuesOverRemoteOnesOnly()
		{
			FirebaseRemoteConfig.FilePath = Path.GetTempFileName();
			// Both configs get level 5 in the file, yet only a, the remote one, takes that value.
			File.WriteAllText(FirebaseRemoteConfig.FilePath, "{\"a\": {\"level\": 5}, \"b\": {\"level\": 5}}");
			PartsContext context = Start(c =>
			{
				c.commandBinder.Bind<HMapContextBindingsSignal>().To<BindConfigCommand>();
				c.commandBinder.Bind<HPostContextBindingsSignal>().To<InitConfigCommand>();
			});
			IConfigService configs = context.injectionBinder.GetInstance<IConfigService>();
			int changes = 0;
			configs.OnChanged.AddListener(() => changes++);
			TestConfig a = configs.GetConfig<TestConfig>("a");
			Assert.Equal(1, a.level);

			// Two seconds of engine time let the fetch finish. The config service's OnChanged
			// fires once, and the last fetch time is set.
			EngineLoop.Run(2f);
			// GetConfig with no id returns the same instance as the lookup by id a, and an unknown
			// id gives null.
			Assert.Same(a, configs.GetConfig<TestConfig>());
			Assert.Equal(5, a.level);
			Assert.Equal(1, configs.GetConfig<TestConfig>("b").level);
			Assert.Null(configs.GetConfig<TestConfig>("c"));
			Assert.Equal(1, changes);
			Assert.NotEmpty(context.injectionBinder.GetInstance<ILastConfigFetchTime>().Value);
		}

		[Fact]
		public void ResetConfigsDropsEveryConfigListener()
		{
			PartsContext context = Start(c =>
			{
				c.commandBinder.Bind<HMapContextBindingsSignal>().To<BindConfigCommand>();
				c.commandBinder.Bind<HPostContextBindingsSignal>().To<InitConfigCommand>();
			});
			IConfigService configs = context.injectionBinder.GetInstance<IConfigService>();
			TestConfig a = configs.GetConfig<TestConfig>("a");
			bool heard = false;
			a.OnChanged += c => heard = true;

			// After ResetConfigs, a change applied directly to the config no longer reaches a
			// listener added before the reset.
			configs.ResetConfigs();
			a.ApplyJson("{\"level\": 2}");

			Assert.False(heard);
		}

		[Fact]
		public void SignInGivesTheUserIdToTheLeaderboardOnceAndFailureFallsBackToOffline()
		{
			// The auth singleton is reset so that sign-in starts without a user left over from an
			// earlier test.
			HFirebaseAuth.Reset();
			var leaderboard = new LeaderboardSpy();
			PartsContext context = Start(c => MapSignIn(c, leaderboard));
			IAuthService auth = context.injectionBinder.GetInstance<IAuthService>();

			Assert.NotEqual(string.Empty, auth.UserID);
			Assert.NotEqual(AuthData.OFFLINE_UID, auth.UserID);
			Assert.Equal("anonymous", PlayerPrefs.GetString("CalsaLio.Auth.authProvider"));
			// The leaderboard spy records every uid passed to Init. Signing in again as the same
			// user adds nothing.
			Assert.Equal(new[] { auth.UserID }, leaderboard.Inits);

			auth.SignIn();
			EngineLoop.Step();
			Assert.Single(leaderboard.Inits);

			// Signed out with the sign-in failing: the offline id stands until the retry succeeds.
			string uid = auth.UserID;
			HFirebaseAuth.Instance.SignOut();
			var provider = new FailingOnceProvider();
			// Host.Prefabs.Set replaces the auth service's anonProvider field with the failing
			// provider, so the next SignIn falls back to the offline id and provider.
			Host.Prefabs.Set(auth, "anonProvider", provider);
			auth.SignIn();
			Assert.Equal(AuthData.OFFLINE_UID, auth.UserID);
			Assert.Equal("offline", auth.CurrentAuthProvider);

			// Retry runs one frame later through a coroutine, after SignIn has returned. The new
			// anonymous user then replaces the offline id, so the leaderboard sees three inits:
			// the first user, the offline id and the new user.
			CoroutineManager.StartCoroutine(NextFrame(provider.Retry));
			EngineLoop.Run(0.1f);
			Assert.NotEqual(AuthData.OFFLINE_UID, auth.UserID);
			Assert.NotEqual(uid, auth.UserID);
			Assert.Equal(new[] { uid, AuthData.OFFLINE_UID, auth.UserID }, leaderboard.Inits);
		}

		private static IEnumerator NextFrame(Action action)
		{
			yield return null;
			action();
		}

		/// <summary>
		/// Config and auth are bound in sequence at map time. Config init, app creation, auth init
		/// and sign-in then run in that order after the bindings are made. OnAuthenticateSignal is
		/// what initialises the leaderboard with the user id.
		/// </summary>
		private static void MapSignIn(PartsContext c, LeaderboardSpy leaderboard)
		{
			c.injectionBinder.Bind<ILeaderboardModel>().ToValue(leaderboard);
			c.commandBinder.Bind<HMapContextBindingsSignal>().To<BindConfigCommand>().To<BindAuthCommand>().InSequence();
			c.commandBinder.Bind<OnAuthenticateSignal>().To<InitializeLeaderboardsCommand>();
			c.commandBinder.Bind<HPostContextBindingsSignal>()
				.To<InitConfigCommand>()
				.To<CreateFirebaseAppCommand>()
				.To<InitAuthCommand>()
				.To<SignInAuthCommand>()
				.InSequence();
		}

		[Fact]
		public void CustomSaveKeepsAnySaveTypeAndGivesANewOneWhenNoneIsStored()
		{
			// With nothing stored, GetCustom returns a new TestSave whose level has the default
			// value 0.
			ICustomSaveModel save = new CustomSaveModel();
			Assert.Equal(0, save.GetCustom<TestSave>().level);

			save.SetCustom(new TestSave { level = 3, names = new List<string> { "x" } });

			// A second CustomSaveModel reads what the first wrote, under a player prefs key built
			// from the type name.
			TestSave loaded = new CustomSaveModel().GetCustom<TestSave>();
			Assert.Equal(3, loaded.level);
			Assert.Equal(new[] { "x" }, loaded.names);
			Assert.True(PlayerPrefs.HasKey("CalsaLio.CustomSave.TestSave"));
		}

		/// <summary>
		/// When the continue timer starts, only GameLostSignal is raised. When it refuses,
		/// GameEndSignal follows. Either way the timer is asked once and the death is recorded.
		/// </summary>
		[Theory]
		[InlineData(true, new[] { "lost" })]
		[InlineData(false, new[] { "lost", "end" })]
		public void LosingOffersTheContinueTimerOrEndsTheGame(bool timerStarts, string[] expected)
		{
			var binder = new InjectionBinder();
			var timer = new ContinueTimerSpy { Starts = timerStarts };
			binder.Bind<GameLostSignal>().ToSingleton();
			binder.Bind<GameEndSignal>().ToSingleton();
			binder.Bind<IContinueTimerModel>().ToValue(timer);
			binder.Bind<IGameEndModel>().To<GameEndModel>().ToSingleton();
			var heard = new List<string>();
			binder.GetInstance<GameLostSignal>().AddListener(() => heard.Add("lost"));
			binder.GetInstance<GameEndSignal>().AddListener(() => heard.Add("end"));
			IGameEndModel model = binder.GetInstance<IGameEndModel>();

			model.TryEndGame("crash");

			Assert.Equal(expected, heard);
			Assert.Equal("crash", model.DeathReason);
			Assert.Equal(1, model.DeathsDuringGameplayCount);
			Assert.Equal(1, timer.Tries);
		}

		/// <summary>A context whose bindings the test gives.</summary>
		public class PartsContext : HContext
		{
			/// <summary>
			/// Set by the test before the context view is created; mapBindings calls it with the
			/// new context.
			/// </summary>
			public static Action<PartsContext> Map;

			public PartsContext(MonoBehaviour view) : base(view)
			{
			}

			protected override void mapBindings()
			{
				Map(this);
			}
		}

		public class PartsContextView : HContextView<PartsContext>
		{
		}

		public class TestConfig : AbstractConfig
		{
			public int level;

			public static TestConfig Make(string id, bool remote)
			{
				var config = ScriptableObject.CreateInstance<TestConfig>();
				// JsonUtility overwrites configID, isRemote and level from hand-built JSON.
				// bool.ToString gives True or False, so the value is lowercased to make valid
				// JSON.
				JsonUtility.FromJsonOverwrite($"{{\"configID\": \"{id}\", \"isRemote\": {remote.ToString().ToLowerInvariant()}, \"level\": 1}}", config);
				return config;
			}
		}

		[Serializable]
		public class TestSave
		{
			public int level;
			public List<string> names;
		}

		/// <summary>Fails the first sign-in; Retry then signs in through the anonymous route.</summary>
		private class FailingOnceProvider : IAuthProviderService
		{
			/// <summary>
			/// The callbacks from the failed call are kept so that Retry can finish that same
			/// sign-in later.
			/// </summary>
			private UnityAction<Firebase.Auth.FirebaseUser> onSuccess;
			private UnityAction onError;

			public void SignIn(UnityAction<Firebase.Auth.FirebaseUser> onSuccess, UnityAction onError)
			{
				this.onSuccess = onSuccess;
				this.onError = onError;
				onError();
			}

			public void Retry() => new AnonymousAuthProviderService().SignIn(onSuccess, onError);
		}

		private class LeaderboardSpy : ILeaderboardModel
		{
			/// <summary>
			/// Every uid passed to Init, in call order.
			/// </summary>
			public readonly List<string> Inits = new List<string>();

			public List<LeaderboardNodeData> LeaderboardData => null;
			public OnLeaderboardChangeSignal OnLeaderboardChange => null;

			public void Init(string uid) => Inits.Add(uid);

			public void SetMyBestScore(int score, string nickname, int avatar)
			{
			}

			public void SetMyNickname(string nickname)
			{
			}

			public void SetMyAvatar(int avatar)
			{
			}
		}

		private class ContinueTimerSpy : IContinueTimerModel
		{
			/// <summary>
			/// Starts is what TryStartTimer returns, and Tries counts its calls.
			/// </summary>
			public bool Starts;
			public int Tries;

			public OnContinueStartSignal OnStart => null;
			public OnContinueUpdateSignal OnUpdate => null;
			public OnContinueCompleteSignal OnComplete => null;
			public bool IsOn => false;

			public void Init()
			{
			}

			public bool TryStartTimer()
			{
				Tries++;
				return Starts;
			}

			public void StopTimer()
			{
			}

			public void Continue()
			{
			}

			public void Skip()
			{
			}

			public void Reset()
			{
			}
		}
	}
}
