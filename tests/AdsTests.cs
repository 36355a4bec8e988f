using System;
using System.Reflection;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.ContextBinding;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Analytics.Commands;
using CalsaLio.Audio.API;
using CalsaLio.Audio.Commands;
using CalsaLio.Challenges.ContextBinding;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Config;
using CalsaLio.Core.Commands;
using CalsaLio.Core.Signals;
using CalsaLio.Economy;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.GameplayUI.Continue.Commands;
using CalsaLio.Leaderboards;
using CalsaLio.LetterCollection.ContextBinding;
using CalsaLio.Profile;
using CalsaLio.Profile.Avatars;
using CalsaLio.Purchases.Commands;
using CalsaLio.Score;
using CalsaLio.Settings.ClearData;
using CalsaLio.Statistics.API;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using strange.extensions.command.api;
using Object = UnityEngine.Object;

namespace Planes.Tests
{
	/// <summary>
	/// The ads and analytics part of the core context: its bind commands in the core's order, then
	/// the config, continue, audio, analytics, ads and letters inits; clear data keeps the ads flag.
	/// </summary>
	public class AdsContext : HContext
	{
		public AdsContext(MonoBehaviour view) : base(view) { }

		protected override void mapBindings()
		{
			injectionBinder.Bind<IProfileModel>().To<ProfileModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<AvatarsFactory>().ToValue(null).CrossContext();
			injectionBinder.Bind<ClearDataSignal>().ToSingleton();
			commandBinder.Bind<ClearDataSignal>().To<ClearPrefsCommand>();
			commandBinder.Bind<HMapContextBindingsSignal>()
				.To<BindAudioCommand>()
				.To<BindStatisticsCommand>()
				.To<BindConfigCommand>()
				.To<BindCoreLeaderboardsCommand>()
				.To<BindScoreCommand>()
				.To<BindContinueCommand>()
				.To<BindAdsCommand>()
				.To<BindGameSignalsCommand>()
				.To<BindCoreEconomyCommand>()
				.To<BindCoreAnalyticsCommand>()
				.To<BindPurchasesCommand>()
				.To<BindLettersCommand>()
				.To<BindChallengesWindowCommand>()
				.InSequence();
			commandBinder.Bind<HPostContextBindingsSignal>()
				.To<InitConfigCommand>()
				.To<InitContinueTimerCommand>()
				.To<InitAudioCommand>()
				.To<InitAnalyticsCommand>()
				.To<InitAdsCommand>()
				.To<InitLettersCommand>()
				.InSequence();
		}
	}

	public class AdsContextView : HContextView<AdsContext> { }

	/// <summary>Starts an AdsContext, lets the ad SDK stand-in load its ads, and tears it down.</summary>
	public abstract class AdsContextTest : TestPrefs, IDisposable
	{
		private readonly GameObject contextObject;

		protected AdsContextTest()
		{
			contextObject = StartContext("AdsContext");
		}

		public new void Dispose()
		{
			StopContext(contextObject);
			base.Dispose();
		}

		protected static GameObject StartContext(string name)
		{
			var go = new GameObject(name);
			go.AddComponent<AdsContextView>();
			Frames(4);
			return go;
		}

		/// <summary>The ad models let go of the shared providers, as clear data does before a restart.</summary>
		protected static void StopContext(GameObject go)
		{
			Get<IFullscreenAdsModel>(go).ResetCallbacks();
			Get<IBannerAdsModel>(go).ResetCallbacks();
			Object.Destroy(go);
			EngineLoop.Step();
		}

		protected GameObject ContextObject => contextObject;

		protected T Get<T>() => Get<T>(contextObject);

		protected static T Get<T>(GameObject go) => ((HContext)go.GetComponent<AdsContextView>().context).injectionBinder.GetInstance<T>();

		protected static void Frames(int count)
		{
			for (int i = 0; i < count; i++) EngineLoop.Step();
		}
	}

	public class AdsTests : AdsContextTest
	{
		[Fact]
		public void RewardedContinueAdMutesMusicAndContinuesTheGame()
		{
			var timer = Get<IContinueTimerModel>();
			var audio = Get<IAudioSettingsModel>();
			bool continued = false;
			Get<GameContinueSignal>().AddListener(() => continued = true);
			AdResultData result = null;
			Get<OnAdCompleteSignal>().AddListener(r => result = r);
			Assert.True(Get<IFullscreenAdsModel>().IsAdReady(AdPlacement.Continue));
			Assert.True(timer.TryStartTimer());

			Assert.True(Get<IFullscreenAdsModel>().TryShowAd(AdPlacement.Continue));
			Assert.False(audio.MusicEnabled);
			Frames(2);

			Assert.Equal(AdPlacement.Continue, result.placement);
			Assert.Equal(AdResult.Finished, result.result);
			Assert.True(continued);
			Assert.False(timer.IsOn);
			Assert.Equal(1, Get<ILifetimeStatistics>().AdsDisplayedCount);
		}

		[Fact]
		public void SkippedOrOtherPlacementResultsDoNotContinue()
		{
			// The game end that follows a skip opens windows, which this context has not: its
			// commands are left out here.
			Get<ICommandBinder>().Bind<GameEndSignal>();
			var timer = Get<IContinueTimerModel>();
			bool continued = false, ended = false;
			Get<GameContinueSignal>().AddListener(() => continued = true);
			Get<OnContinueCompleteSignal>().AddListener(() => ended = true);
			timer.TryStartTimer();

			Get<OnAdCompleteSignal>().Dispatch(new AdResultData(AdPlacement.Restart, AdResult.Finished, "mopub"));
			Assert.True(timer.IsOn);

			Get<OnAdCompleteSignal>().Dispatch(new AdResultData(AdPlacement.Continue, AdResult.Skipped, "mopub"));
			Assert.False(continued);
			Assert.True(ended);
			Assert.False(timer.IsOn);
		}

		[Fact]
		public void RestartInterstitialShowsOnlyWhenDueAndNotOnceAdsAreRemoved()
		{
			var interstitials = Get<InterstitialsDisplayModel>();
			var session = Get<ISessionStatistics>();
			var config = Get<IConfigService>().GetConfig<InterstitialsConfig>();
			int shown = 0, done = 0;
			Get<OnAdShowSignal>().AddListener(data => shown++);
			EngineLoop.Run(config.secondsBetweenAds);

			session.DeathsAndLevelsCount = config.deathsAndLevelsBetweenAds - 1;
			interstitials.TryShowAd(AdPlacement.Restart, () => done++);
			Assert.Equal((0, 1), (shown, done));

			session.DeathsAndLevelsCount = config.deathsAndLevelsBetweenAds;
			interstitials.TryShowAd(AdPlacement.Restart, () => done++);
			Assert.Equal((1, 1), (shown, done));
			Frames(2);
			Assert.Equal(2, done);

			// Due again by deaths, but not by time since that ad.
			session.DeathsAndLevelsCount += config.deathsAndLevelsBetweenAds;
			interstitials.TryShowAd(AdPlacement.Restart, () => done++);
			Assert.Equal((1, 3), (shown, done));

			EngineLoop.Run(config.secondsBetweenAds);
			Get<IAdsEnabledModel>().EnableAds(false);
			interstitials.TryShowAd(AdPlacement.Restart, () => done++);
			Assert.Equal((1, 4), (shown, done));
			Assert.True(Get<IFullscreenAdsModel>().IsAdReady(AdPlacement.Continue));
		}

		[Fact]
		public void RemovedAdsStayRemovedAcrossClearData()
		{
			Get<IAdsEnabledModel>().EnableAds(false);

			Get<ClearDataSignal>().Dispatch();

			Assert.False(Get<IAdsEnabledModel>().AreAdsEnabled);
			Assert.False(new AdsEnabledModel().AreAdsEnabled);
		}

		[Fact]
		public void BannerHeightReachesThePlaceholderAndItsDestroyHidesIt()
		{
			var placeholderObject = new GameObject("BannerPlaceholder");
			placeholderObject.transform.SetParent(ContextObject.transform);
			var layout = placeholderObject.AddComponent<LayoutElement>();
			var placeholder = placeholderObject.AddComponent<BannerPlaceholder>();
			typeof(BannerPlaceholder).GetField("layoutElement", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(placeholder, layout);
			EngineLoop.Step();
			var banner = Get<IBannerAdsModel>();

			banner.CreateBanner();
			Frames(2);

			float height = Screen.safeArea.y + 50f * DeviseDisplay.DeviceDisplay.ScaleFactor;
			Assert.True(banner.IsBannerShown);
			Assert.Equal(height, banner.LastShownBannerHeight);
			Assert.Equal(height, layout.minHeight);

			banner.DestroyBanner();
			Assert.False(banner.IsBannerShown);
			Assert.Equal(0f, layout.minHeight);
		}

		[Fact]
		public void RemovingAdsTakesTheBannerDownAndKeepsItDown()
		{
			var banner = Get<IBannerAdsModel>();
			banner.CreateBanner();
			Frames(2);
			bool hidden = false;
			Get<BannerHideSignal>().AddListener(() => hidden = true);

			Get<IAdsEnabledModel>().EnableAds(false);
			banner.CreateBanner();
			Frames(2);

			Assert.True(hidden);
			Assert.False(banner.IsBannerShown);
		}

		[Fact]
		public void CustomRewardAdAnswersItsCallerWithTheResult()
		{
			bool? watched = null;

			Get<ShowCustomAdSignal>().Dispatch(ok => watched = ok);
			Assert.Null(watched);
			Frames(2);

			Assert.True(watched);
		}

		[Fact]
		public void AfterTheAdsStartAgainAResultArrivesOnce()
		{
			// As after clear data: the old models let go, and a new core starts the ads again.
			Get<IFullscreenAdsModel>().ResetCallbacks();
			GameObject restarted = StartContext("RestartedAdsContext");
			int results = 0, continues = 0;
			Get<OnAdCompleteSignal>(restarted).AddListener(r => results++);
			Get<GameContinueSignal>(restarted).AddListener(() => continues++);
			Get<IContinueTimerModel>(restarted).TryStartTimer();

			Assert.True(Get<IFullscreenAdsModel>(restarted).TryShowAd(AdPlacement.Continue));
			Frames(2);

			Assert.Equal((1, 1), (results, continues));
			StopContext(restarted);
		}
	}
}
