/*
 * Tests economy, score, purchases, profile and statistics in the fully booted program. Models are
 * reached through the Core context's injection binder and the HApi facades, and the UI is driven
 * by tapped buttons. Each tap is followed by one second of engine time so that windows and
 * commands finish before the checks. Dispose clears the leaderboard node stored under the game's
 * name, resets the engine loop and turns paid purchases off, so none of that state reaches the
 * next test.
 */
using System;
using System.IO;
using System.Linq;
using CalsaLio.Ads.API.Models;
using CalsaLio.API;
using CalsaLio.Core;
using CalsaLio.Core.Signals;
using CalsaLio.Database;
using CalsaLio.Economy;
using CalsaLio.Economy.BlockedItems.Api;
using CalsaLio.Economy.Customization;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.Leaderboards;
using CalsaLio.Profile;
using CalsaLio.Profile.Avatars;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.RemoveAds;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Score;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using CalsaLio.Utils;
using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Planes.Tests
{
	/// <summary>The economy, score, purchases, profile and statistics parts of the booted program, and the HApi facades over them.</summary>
	public class EconomyPurchasesProfileTests : TestPrefs, IDisposable
	{
		/// <summary>
		/// The command host's output is discarded into TextWriter.Null.
		/// </summary>
		private readonly Host.Commands input = new Host.Commands(TextWriter.Null);

		public EconomyPurchasesProfileTests()
		{
			Host.Program.Boot();
		}

		/// <summary>The best score went to the in-memory leaderboard, which outlives the test.</summary>
		public new void Dispose()
		{
			// Setting the node to null empties the leaderboard entries stored under this game's
			// name.
			DB.Root.Child("Leaderboards").Child(GameName.FromBundleID).SetValueAsync(null);
			EngineLoop.Reset();
			// Purchases stay unpaid unless a test sets this flag, as the remove ads test does.
			UnityPurchasing.PaidForTests = false;
			base.Dispose();
		}

		private static T Get<T>() => HContext.GetContext<CoreContext>().injectionBinder.GetInstance<T>();

		private void Tap(string name)
		{
			input.Tap(name);
			EngineLoop.Run(1f);
		}

		[Fact]
		public void BestScoreIsKeptOnlyWhenBeatenSentToTheLeaderboardAndCurrentScoreResets()
		{
			var score = Get<IScoreModel>();
			// The score of 120 is recorded at game end. The later score of 80 does not replace it
			// when the best score is updated, and this player's leaderboard node gets 120 with the
			// profile nickname.
			score.CurrentScore = 120;

			Get<GameEndSignal>().Dispatch();
			score.CurrentScore = 80;
			Get<UpdateBestScoreSignal>().Dispatch();
			EngineLoop.Run(1f);

			Assert.Equal(120, score.BestScore);
			Assert.Equal(120, UnityEngine.PlayerPrefs.GetInt("CalsaLio.Game.BestScore"));
			LeaderboardNodeData mine = Get<ILeaderboardModel>().LeaderboardData.Single(n => n.IsMyNode);
			Assert.Equal(120, mine.Score);
			Assert.Equal(Get<IProfileModel>().Nickname, mine.Nickname);

			// Replay resets the current score to 0 while the best score stays at 120.
			Tap("ReplayButton");
			Assert.Equal(0, score.CurrentScore);
		}

		[Fact]
		public void SoftCurrencyIsPersistedSpendingBeyondTheBalanceIsRefusedAndTotalsAreCounted()
		{
			HEconomy economy = HApi.Economy;

			economy.AddSoftCurrency(150);
			// Removing 200 from a balance of 150 fails and changes nothing. Removing 100 then
			// leaves 50, and the statistics count 150 added and 100 spent, leaving out the refused
			// attempt.
			Assert.False(economy.TryRemoveSoftCurrency(200));
			Assert.True(economy.TryRemoveSoftCurrency(100));

			Assert.Equal(50, economy.GetSoftCurrency());
			Assert.Equal(50, UnityEngine.PlayerPrefs.GetInt("CalsaLio.Economy.SoftCurrency"));
			var balance = Get<IEconomyStatistics>().SoftCurrencyBalance;
			Assert.Equal(150, balance.added);
			Assert.Equal(100, balance.spent);
		}

		[Fact]
		public void GameplayCurrencyIsCountedOnlyBetweenGameStartAndEnd()
		{
			var economy = Get<IEconomyModel>();
			economy.SoftCurrency += 5;
			// Only the 3 added between start and end are counted; the 5 added before and the 4
			// added after are ignored.
			Get<GameStartSignal>().Dispatch();
			economy.SoftCurrency += 3;
			Get<GameEndSignal>().Dispatch();
			economy.SoftCurrency += 4;

			Assert.Equal(3, Get<IGameplayStatistics>().SoftCurrency);
		}

		[Fact]
		public void CustomizationItemsUnlockOnceAndOnlyUnlockedOnesBecomeActive()
		{
			HEconomy economy = HApi.Economy;
			var activated = new System.Collections.Generic.List<CustomizationID>();
			var unlocks = 0;
			economy.OnCustomizationItemActivated += activated.Add;
			Get<IEconomyModel>().OnCustomizationUnlocked.AddListener(id => unlocks++);
			var hearts = new CustomizationID("Preset", "Hearts");

			Assert.Equal("Classic", economy.GetActiveCustomizationItemID("Preset"));
			Assert.True(economy.IsCustomizationItemUnlocked(new CustomizationID("Preset", "Classic")));
			Assert.False(economy.TrySetActiveCustomizationItem(hearts));
			economy.UnlockCustomizationItem(hearts);
			// Unlocking twice raises OnCustomizationUnlocked only once, and activating before the
			// unlock fails without raising anything.
			economy.UnlockCustomizationItem(hearts);
			Assert.True(economy.TrySetActiveCustomizationItem(hearts));

			Assert.Equal(1, unlocks);
			Assert.True(Assert.Single(activated).Equals(hearts));
			Assert.Equal("Hearts", economy.GetActiveCustomizationItemID("Preset"));
		}

		[Fact]
		public void CustomizationWindowBuysAnAffordableItemOnceSelectsItAndKeepsBonusItemsUnsold()
		{
			var economy = Get<IEconomyModel>();
			var hearts = new CustomizationID("Preset", "Hearts");
			Tap("CustomizationButton");
			CustomizationItemButton[] items = Object.FindObjectOfType<CustomizationWindow>().GetComponentsInChildren<CustomizationItemButton>();
			var failed = 0;
			economy.OnCustomizationUnlockFailed.AddListener(id => failed++);
			// The first item shows no price, and the other two show 100 and 200.
			Assert.Equal(new[] { "", "100", "200" }, items.Select(i => i.GetComponentInChildren<Text>().text));

			// The first tap fails for lack of currency. With 150, the second tap buys the 100 item
			// and leaves 50. The third only selects it, so the failure count stays at 1 and the
			// price text is cleared.
			Tap("Item1");
			economy.SoftCurrency = 150;
			Tap("Item1");
			Tap("Item1");

			Assert.Equal(1, failed);
			Assert.Equal(50, economy.SoftCurrency);
			Assert.True(economy.IsCustomizationItemUnlocked(hearts));
			Assert.Equal("Hearts", economy.GetActiveCustomizationItemID("Preset"));
			Assert.Equal("", items[1].GetComponentInChildren<Text>().text);
			Assert.False(items[2].MyButton.interactable);
		}

		[Fact]
		public void RetentionBonusIsCollectedWhenDueUnlockingItsItemCountingItAndStartingTheNextWait()
		{
			var retention = Get<IRetentionBonusModel>();
			var hexagon = new CustomizationID("Preset", "Hexagon");
			int? secondsShown = null;
			retention.OnTimerUpdate.AddListener(s => secondsShown = s);

			Assert.True(((ItemBonusData)retention.GetBonusData()).customizationID.Equals(hexagon));
			Assert.True(Get<IBlockedItemsModel>().IsItemBlocked(hexagon));
			// The first wait is 14400 seconds, and the range allows one second to pass before the
			// read. Collecting early does not unlock the item.
			Assert.InRange(retention.SecondsToCollect, 14399, 14400);
			retention.CollectItem();
			Assert.False(Get<IEconomyModel>().IsCustomizationItemUnlocked(hexagon));

			// Moving the stored start time back by 14400 seconds makes the bonus due. After just
			// over a second of engine time, the timer update reports 0.
			UnityEngine.PlayerPrefs.SetString("CalsaLio.Economy.RetentionBonus.Start",
				(DateTime.UtcNow.ToTimestamp() - 14400).ToString());
			EngineLoop.Run(1.1f);
			Assert.Equal(0, secondsShown);
			retention.CollectItem();

			var economy = Get<IEconomyModel>();
			Assert.True(economy.IsCustomizationItemUnlocked(hexagon));
			Assert.Equal("Hexagon", economy.GetActiveCustomizationItemID("Preset"));
			Assert.Equal(1, Get<IEconomyStatistics>().RetentionBonusesClaimed);
			// Once the item is collected, the next offer is the currency bonus and a new full wait
			// begins.
			Assert.Equal(SoftCurrencyBonusData.CURRENCY_BONUS_ID, retention.GetBonusData().ID);
			Assert.InRange(retention.SecondsToCollect, 14399, 14400);
		}

		[Fact]
		public void CurrencyBonusIsOfferedAfterEnoughGamesAndCollectedOnce()
		{
			var bonus = Get<ICurrencyBonusModel>();
			var gameEnd = Get<GameEndSignal>();
			for (var i = 0; i < 4; i++)
			{
				gameEnd.Dispatch();
			}
			// Four game ends offer nothing and the fifth offers 25. The second Collect adds
			// nothing because the amount is already back to 0.
			Assert.Equal(0, bonus.AmountToCollect);

			gameEnd.Dispatch();
			Assert.Equal(25, bonus.AmountToCollect);
			bonus.Collect();
			bonus.Collect();

			Assert.Equal(25, Get<IEconomyModel>().SoftCurrency);
			Assert.Equal(0, bonus.AmountToCollect);
		}

		[Fact]
		public void RemoveAdsButtonPurchaseAnsweredUnpaidLeavesAdsOnAndAPaidOneTurnsThemOffForGood()
		{
			Button button = Object.FindObjectOfType<RemoveAdsBottomButton>().MyButton;
			string failure = null;
			Get<OnPurchaseFailureSignal>().AddListener((product, message) => failure = message);
			// The button is checked only after five seconds of engine time have passed since boot.
			EngineLoop.Run(5f);
			Assert.True(button.interactable);

			Tap("RemoveAdsButton");
			// With PaidForTests off, the purchase fails with PaymentDeclined, and ads and the
			// restorable state stay as they were.
			Assert.Equal("PaymentDeclined", failure);
			Assert.True(button.interactable);
			Assert.True(Get<IAdsEnabledModel>().AreAdsEnabled);
			Assert.False(Get<IRestorablePurchasesStateModel>().AreAllRestorablesApplied());

			UnityPurchasing.PaidForTests = true;
			Tap("RemoveAdsButton");

			Assert.False(button.interactable);
			Assert.False(Get<IAdsEnabledModel>().AreAdsEnabled);
			Assert.True(Get<IRestorablePurchasesStateModel>().AreAllRestorablesApplied());
			Tap("CustomizationButton");
			// Once the purchase has gone through, the remove ads button in the customization
			// window is disabled as well.
			Assert.False(Object.FindObjectOfType<RemoveAdsButton>().MyButton.interactable);
		}

		[Fact]
		public void GamePurchaseEventsReachHApiOnlyForTheGamesOwnProducts()
		{
			var canceled = new System.Collections.Generic.List<string>();
			HApi.Purchases.OnPurchaseCanceled += canceled.Add;
			var custom = new CalsaLio.Purchases.Implementation.ProductInfo();
			JsonUtility.FromJsonOverwrite("{\"productId\": \"coins\", \"idType\": 0}", custom);
			var removeAds = new CalsaLio.Purchases.Implementation.ProductInfo();
			JsonUtility.FromJsonOverwrite("{\"productId\": \"remove_ads\", \"idType\": 1}", removeAds);

			// Only the product with idType 0 reaches OnPurchaseCanceled; the remove ads product,
			// with idType 1, is filtered out.
			Get<OnPurchaseCancelSignal>().Dispatch(custom);
			Get<OnPurchaseCancelSignal>().Dispatch(removeAds);

			Assert.Equal(new[] { "coins" }, canceled);
		}

		[Fact]
		public void NewPlayerGetsANicknameAndAvatarAndEditsAreTrimmedSavedAndSent()
		{
			var profile = Get<IProfileModel>();
			// A best score is sent first so that the leaderboard holds a node for this player,
			// which the later profile edits update.
			Get<ILeaderboardModel>().SetMyBestScore(10, profile.Nickname, profile.Avatar);

			Assert.Contains(profile.Nickname, Resources.Load<CalsaLio.Profile.Nicknames.NicknamesConfig>("NicknamesConfig").nicknames);
			// The assigned avatar index lies between 0 and 7.
			Assert.InRange(profile.Avatar, 0, 7);

			profile.Nickname = "  Ace  ";
			// A whitespace-only name is rejected, which leaves the trimmed Ace from the previous
			// line in place.
			profile.Nickname = "   ";
			profile.Avatar = 2;
			// One step lets the saves and the leaderboard update take place.
			EngineLoop.Step();

			Assert.Equal("Ace", UnityEngine.PlayerPrefs.GetString("CalsaLio.Profile.Nickname"));
			Assert.Equal(2, UnityEngine.PlayerPrefs.GetInt("CalsaLio.Profile.Avatar"));
			LeaderboardNodeData mine = Get<ILeaderboardModel>().LeaderboardData.Single(n => n.IsMyNode);
			Assert.Equal("Ace", mine.Nickname);
			Assert.Equal(2, mine.Avatar);
		}

		[Fact]
		public void AvatarsWindowShownAgainKeepsOneButtonAnAvatar()
		{
			input.Tap("LeaderboardButton");
			EngineLoop.Run(0.5f);
			input.Tap("AvatarsWindowButton");
			EngineLoop.Run(1f);
			var window = Object.FindObjectOfType<AvatarsWindow>();

			// Showing the already open window again must not add buttons: the avatar ids stay 0 up
			// to AvatarsCount minus 1, with one button each.
			Get<IWindowModel>().Show(window);
			EngineLoop.Run(1f);

			Assert.Equal(Enumerable.Range(0, window.AvatarsCount), window.GetComponentsInChildren<ChooseAvatarButton>().Select(b => b.AvatarId));
		}

		[Fact]
		public void LifetimeCountersArePersisted()
		{
			Get<GameEndSignal>().Dispatch();
			Get<CurrentLevelChangeSignal>().Dispatch(7);

			// A fresh LifetimeStatisticsModel reads the counters back from storage: one session,
			// one game and level 7.
			var stored = new CalsaLio.Statistics.Implementation.LifetimeStatisticsModel();
			Assert.Equal(1, stored.SessionsCount);
			Assert.Equal(1, stored.GamesPlayed);
			Assert.Equal(7, stored.CurrentLevel);
			Assert.Equal(1, Get<ISessionStatistics>().GamesPlayed);
		}

		[Fact]
		public void ApiCallsReachTheirModelsAndFrameworkEventsAreReRaised()
		{
			var paused = new System.Collections.Generic.List<bool>();
			HApi.Gameplay.OnGamePause += paused.Add;
			var core = HContext.GetContext<CalsaLio.Core.CoreContext>().injectionBinder;

			HApi.Economy.AddSoftCurrency(30);
			HApi.Gameplay.SetCurrentScore(40);
			HApi.Gameplay.UpdateBestScore();
			HApi.Gameplay.SetCustomSave(new CustomizationID("Preset", "Hearts"));
			// Pause and resume dispatched on the core signals reach HApi.Gameplay.OnGamePause as
			// true, then false.
			core.GetInstance<GamePauseSignal>().Dispatch();
			core.GetInstance<GameResumeSignal>().Dispatch();

			Assert.Equal(30, core.GetInstance<IEconomyModel>().SoftCurrency);
			Assert.Equal(40, HApi.Gameplay.GetBestScore());
			Assert.Equal("Hearts", HApi.Gameplay.GetCustomSave<CustomizationID>().itemID);
			Assert.True(HApi.Purchases.IsProductAvailable("remove_ads"));
			Assert.Equal(new[] { true, false }, paused);
		}
	}
}
