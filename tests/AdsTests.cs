/*
 * Checks the booted program's ads flow from end to end. Each test drives the program through UI
 * taps, HApi.Gameplay calls and signal dispatches, lets engine time pass through EngineLoop, and
 * then asserts on models resolved by Get and on flags set by signal listeners. Listeners are added
 * before the action they observe, so that its dispatch is captured. LoseAGame is the shared setup
 * that brings up the continue offer and its timer.
 */
using CalsaLio.API;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Audio.API;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Statistics.API;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Planes.Tests
{
	/// <summary>The ads of the booted program: the continue, restart and custom ads, the banner, removing ads and clearing the data.</summary>
	public class AdsTests : ProgramTests
	{
		/// <summary>Starts a game and loses it, which puts up the continue offer.</summary>
		private void LoseAGame()
		{
			Tap("StartGameButton");
			HApi.Gameplay.LoseGame();
			// One second of engine time passes before callers check the continue timer, which the
			// tests expect to be on by then.
			EngineLoop.Run(1f);
		}

		[Fact]
		public void RewardedContinueAdMutesMusicAndContinuesTheGame()
		{
			var timer = Get<IContinueTimerModel>();
			bool continued = false, muted = false;
			Get<GameContinueSignal>().AddListener(() => continued = true);
			// Reads the music setting at the moment the show signal fires, so the later assertion
			// checks the state during the ad rather than after it.
			Get<OnAdShowSignal>().AddListener(show => muted = !Get<IAudioSettingsModel>().MusicEnabled);
			AdResultData result = null;
			Get<OnAdCompleteSignal>().AddListener(r => result = r);
			Assert.True(Get<IFullscreenAdsModel>().IsAdReady(AdPlacement.Continue));
			LoseAGame();
			Assert.True(timer.IsOn);

			// No engine step runs after this tap, so the ad result, the continue and the
			// statistics update must all happen within it.
			Tap("ContinueButton");

			Assert.True(muted);
			Assert.Equal(AdPlacement.Continue, result.placement);
			Assert.Equal(AdResult.Finished, result.result);
			Assert.True(continued);
			Assert.False(timer.IsOn);
			Assert.Equal(1, Get<ILifetimeStatistics>().AdsDisplayedCount);
		}

		[Fact]
		public void SkippedOrOtherPlacementResultsDoNotContinue()
		{
			var timer = Get<IContinueTimerModel>();
			bool continued = false, ended = false;
			Get<GameContinueSignal>().AddListener(() => continued = true);
			Get<OnContinueCompleteSignal>().AddListener(() => ended = true);
			LoseAGame();

			// A Finished result for the Restart placement must be ignored by the continue offer,
			// so the timer keeps running.
			Get<OnAdCompleteSignal>().Dispatch(new AdResultData(AdPlacement.Restart, AdResult.Finished, "mopub"));
			Assert.True(timer.IsOn);

			// A Skipped continue result ends the offer: OnContinueCompleteSignal fires and the
			// timer stops, but the game does not continue.
			Get<OnAdCompleteSignal>().Dispatch(new AdResultData(AdPlacement.Continue, AdResult.Skipped, "mopub"));
			Assert.False(continued);
			Assert.True(ended);
			Assert.False(timer.IsOn);
		}

		[Fact]
		public void RestartInterstitialShowsOnlyWhenDueAndNotOnceAdsAreRemoved()
		{
			var session = Get<ISessionStatistics>();
			var config = Get<IConfigService>().GetConfig<InterstitialsConfig>();
			int shown = 0, done = 0;
			Get<OnAdShowSignal>().AddListener(data => shown++);
			// Letting the minimum time between ads pass first means only the deaths-and-levels
			// count decides the next two cases.
			EngineLoop.Run(config.secondsBetweenAds);

			// The count is one below the threshold, so no ad shows and the callback runs at once:
			// (shown, done) becomes (0, 1).
			session.DeathsAndLevelsCount = config.deathsAndLevelsBetweenAds - 1;
			HApi.Gameplay.NewLevel(() => done++);
			Assert.Equal((0, 1), (shown, done));

			// At the threshold the ad shows and the callback is held back; 0.1 s of engine time
			// later it has run, so done reaches 2.
			session.DeathsAndLevelsCount = config.deathsAndLevelsBetweenAds;
			HApi.Gameplay.NewLevel(() => done++);
			Assert.Equal((1, 1), (shown, done));
			EngineLoop.Run(0.1f);
			Assert.Equal(2, done);

			// Due again by deaths, but not by time since that ad.
			session.DeathsAndLevelsCount += config.deathsAndLevelsBetweenAds;
			HApi.Gameplay.NewLevel(() => done++);
			Assert.Equal((1, 3), (shown, done));

			// Time is due again here, but with ads removed NewLevel still skips the ad and calls
			// back at once, while the continue placement stays ready.
			EngineLoop.Run(config.secondsBetweenAds);
			Get<IAdsEnabledModel>().EnableAds(false);
			HApi.Gameplay.NewLevel(() => done++);
			Assert.Equal((1, 4), (shown, done));
			Assert.True(Get<IFullscreenAdsModel>().IsAdReady(AdPlacement.Continue));
		}

		[Fact]
		public void RemovedAdsStayRemovedAcrossClearDataAndTheRestartedAdsAnswerOnce()
		{
			Get<IAdsEnabledModel>().EnableAds(false);
			ClearData();

			Assert.False(Get<IAdsEnabledModel>().AreAdsEnabled);
			// A fresh AdsEnabledModel also reports ads off, so the removed state is not held only
			// by the bound instance and it survives ClearData.
			Assert.False(new AdsEnabledModel().AreAdsEnabled);
			int results = 0, continues = 0;
			Get<OnAdCompleteSignal>().AddListener(r => results++);
			Get<GameContinueSignal>().AddListener(() => continues++);
			LoseAGame();
			Tap("ContinueButton");
			// Exactly one result and one continue are expected, so the ad handling set up again
			// after ClearData must not answer twice.
			Assert.Equal((1, 1), (results, continues));
		}

		[Fact]
		public void BannerHeightReachesThePlaceholderAndItsDestroyHidesIt()
		{
			Tap("ChallengesButton");
			LayoutElement layout = Object.FindObjectOfType<BannerPlaceholder>().GetComponent<LayoutElement>();
			var banner = Get<IBannerAdsModel>();

			Tap("Create Banner");

			// The safe-area y offset plus 50 scaled by the display factor; for example, offset 0
			// and factor 2 give 100.
			float height = Screen.safeArea.y + 50f * DeviseDisplay.DeviceDisplay.ScaleFactor;
			Assert.True(banner.IsBannerShown);
			Assert.Equal(height, banner.LastShownBannerHeight);
			Assert.Equal(height, layout.minHeight);

			Tap("Destroy Banner");
			Assert.False(banner.IsBannerShown);
			// Destroying the banner sets minHeight to 0, not back to LayoutElement's default of
			// -1.
			Assert.Equal(0f, layout.minHeight);
		}

		[Fact]
		public void RemovingAdsTakesTheBannerDownAndKeepsItDown()
		{
			var banner = Get<IBannerAdsModel>();
			Tap("Create Banner");
			bool hidden = false;
			Get<BannerHideSignal>().AddListener(() => hidden = true);

			Get<IAdsEnabledModel>().EnableAds(false);
			// The hide signal is listened for before ads are removed, so the removal or this
			// second create may raise it; either way the banner must not come back.
			Tap("Create Banner");

			Assert.True(hidden);
			Assert.False(banner.IsBannerShown);
		}

		[Fact]
		public void CustomRewardAdAnswersItsCallerWithTheResult()
		{
			bool? watched = null;

			HApi.Utils.ShowCustomRewardAd(ok => watched = ok);
			// The callback is not called synchronously; one engine step delivers the result, which
			// is true here.
			Assert.Null(watched);
			EngineLoop.Step();

			Assert.True(watched);
		}
	}
}
