using System;
using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.ContextBinding;
using CalsaLio.Audio.Commands;
using CalsaLio.GameplayUI.Continue.Commands;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Economy;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.LetterCollection.ContextBinding;
using CalsaLio.LetterCollection.Implementation;
using CalsaLio.LetterCollection.Implementation.Game;
using CalsaLio.LetterCollection.Implementation.Signals;
using CalsaLio.LetterCollection.Implementation.View;
using CalsaLio.LetterCollection.Implementation.View.Buttons;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;
using CalsaLio.Utils;
using CalsaLio.Windows.Commands;
using CalsaLio.Windows.Factory;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Planes.Tests
{
	internal static class FeatureAssets
	{
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Register() => Host.LettersChallengesPrefabs.Register();
	}

	/// <summary>Job 23: the letter quest as the Core and Window contexts bind it, with its window and buttons.</summary>
	public class LetterQuestTests : TestPrefs, IDisposable
	{
		private class LettersContext : FeatureTestContext
		{
			public LettersContext(MonoBehaviour view) : base(view) { }

			protected override void MapFeature()
			{
				commandBinder.Bind<HMapContextBindingsSignal>()
					.To<BindAudioCommand>()
					.To<BindStatisticsCommand>()
					.To<BindConfigCommand>()
					.To<BindContinueCommand>()
					.To<BindAdsCommand>()
					.To<BindCoreEconomyCommand>()
					.To<BindLettersCommand>()
					.To<BindLettersWindowCommand>()
					.InSequence();
				commandBinder.Bind<HPostContextBindingsSignal>()
					.To<InitWindowModelCommand>()
					.To<InitConfigCommand>()
					.To<InitEconomyCommand>()
					.To<InitAudioCommand>()
					.To<InitLettersCommand>()
					.InSequence();
			}
		}

		private class LettersContextView : HContextView<LettersContext> { }

		/// <summary>The GameplayUI scene's context: the HUD widget and the letters button.</summary>
		private class LettersHudContext : HContext
		{
			public LettersHudContext(MonoBehaviour view) : base(view) { }

			protected override void mapBindings()
			{
				commandBinder.Bind<HMapContextBindingsSignal>().To<BindLettersUICommand>();
			}
		}

		private class LettersHudContextView : HContextView<LettersHudContext> { }

		private GameObject root;
		private HContext context;
		private readonly Host.Commands input = new Host.Commands(System.IO.TextWriter.Null);

		public LetterQuestTests()
		{
			Start();
		}

		private void Start()
		{
			context = FeatureScaffold.Start<LettersContextView>(out root);
		}

		private void Stop()
		{
			CoroutineManager.StopAllCoroutines();
			FeatureScaffold.Stop(context, root);
		}

		public new void Dispose()
		{
			Stop();
			base.Dispose();
		}

		private T Get<T>() => FeatureScaffold.Get<T>(context);

		private static LettersWindow Window() => FeatureScaffold.Shown<LettersWindow>().Single();

		private static string Label(string name) => Window().GetComponentsInChildren<Text>(true).First(t => t.name == name).text;

		private static string Tiles() => string.Concat(Window().GetComponentsInChildren<UILetter>()
			.Select(l => l.GetComponentsInChildren<Text>(true).First(t => t.name == "letterText").text));

		private void AdFinished(AdPlacement placement, AdResult result = AdResult.Finished)
		{
			Get<OnAdCompleteSignal>().Dispatch(new AdResultData(placement, result, "test"));
		}

		[Fact]
		public void LettersFillTheWordAdGivesOneClaimPaysAndTheNextWordFollowsTheTimer()
		{
			var quest = Get<ILetterQuestModel>();
			var economy = Get<IEconomyModel>();
			string word = quest.WordData.CurrentWord;
			Assert.Contains(word, new[] { "PLANE", "PILOT", "RUNWAY", "TOWER", "FLIGHT", "RADAR", "WINGS", "CLOUD" });
			Assert.False(quest.TryGetLetter(out _));

			EngineLoop.Run(41f);
			Assert.True(quest.TryGetLetterGameObject(out GameObject pickup));
			Assert.Equal(word[0], pickup.GetComponent<LetterGame2DAsset>().Letter);
			quest.CollectLetter(word[0]);
			Assert.Equal(word.Substring(0, 1), quest.WordData.CollectedString);

			Get<WindowFactory>().CreateWindow<LettersWindow>().Show();
			EngineLoop.Run(0.5f);
			Assert.Equal("Collect to unlock", Label("Header"));
			Assert.Equal("1 / " + word.Length, Label("Count"));
			Assert.Equal("100", Label("Reward"));
			Assert.Equal(word.Substring(0, 1) + new string(' ', word.Length - 1), Tiles());

			AdFinished(AdPlacement.FreeLetter);
			EngineLoop.Step();
			Assert.Equal(word.Substring(0, 2), quest.WordData.CollectedString);
			Assert.Equal(1, quest.LetterData.FreeLettersCount);
			Assert.Equal("2 / " + word.Length, Label("Count"));
			Assert.False(Window().GetComponentInChildren<FreeLetterButton>().MyButton.interactable);

			for (int i = 2; i < word.Length; i++)
			{
				Assert.True(quest.TryGetLetter(out char letter, true));
				quest.CollectLetter(letter);
			}
			EngineLoop.Step();
			Assert.Equal(word, Tiles());
			Assert.Equal("Word complete!", Label("Header"));
			Assert.False(Window().GetComponentsInChildren<RectTransform>(true).First(r => r.name == "Exit").gameObject.activeSelf);

			int currency = economy.SoftCurrency;
			input.Tap("ClaimReward");
			EngineLoop.Step();
			Assert.Equal(currency + 100, economy.SoftCurrency);
			Assert.False(quest.WordData.IsWordActive);
			Assert.Equal("Next word in", Label("Header"));
			Assert.InRange(quest.WordData.TimeUntil, 86390, 86400);

			AdFinished(AdPlacement.SpeedUpWordTimer);
			Assert.InRange(quest.WordData.TimeUntil, 64790, 64800);

			bool next = false;
			Get<OnNextWordAvailableSignal>().AddListener(() => next = true);
			((WordData)quest.WordData).TimeUntil = 0;
			EngineLoop.Run(1.1f);
			Assert.True(next);
			Assert.True(quest.WordData.IsWordActive);
			Assert.NotEqual(word, quest.WordData.CurrentWord);
			Assert.Equal("Collect to unlock", Label("Header"));
			Assert.Equal("0 / " + quest.WordData.CurrentWord.Length, Label("Count"));
		}

		[Fact]
		public void HudWidgetShowsEachCollectedLetterForAWhileAndItsButtonOpensTheWindow()
		{
			var quest = Get<ILetterQuestModel>();
			var hud = new GameObject("Hud");
			hud.SetActive(false);
			var widget = FeatureScaffold.Make<LettersWidget>("HudWidget", hud.transform);
			FeatureScaffold.Button<LettersButton>("LettersButton", hud.transform);
			var view = hud.AddComponent<LettersHudContextView>();
			hud.SetActive(true);
			EngineLoop.Run(1f);
			try
			{
				Assert.False(widget.gameObject.activeSelf);
				quest.CollectLetter(quest.WordData.CurrentWord[0]);
				Assert.True(widget.gameObject.activeSelf);
				UILetter[] tiles = widget.GetComponentsInChildren<UILetter>();
				Assert.Equal(quest.WordData.CurrentWord.Length, tiles.Length);
				Assert.Equal(quest.WordData.CurrentWord.Substring(0, 1), tiles[0].GetComponentsInChildren<Text>().First(t => t.name == "letterText").text);
				EngineLoop.Run(2.5f);
				Assert.False(widget.gameObject.activeSelf);

				input.Tap("LettersButton");
				EngineLoop.Run(0.5f);
				Assert.Equal("1 / " + quest.WordData.CurrentWord.Length, Label("Count"));
			}
			finally
			{
				FeatureScaffold.Stop((HContext)view.context, hud);
			}
		}

		[Fact]
		public void GameplayGivesLettersOnItsTimerUpToItsCapUntilTheNextGameStarts()
		{
			var quest = Get<ILetterQuestModel>();
			Get<GameStartSignal>().Dispatch();
			for (int i = 0; i < 2; i++)
			{
				EngineLoop.Run(61f);
				Assert.True(quest.TryGetLetter(out char letter));
				Assert.False(quest.TryGetLetter(out _));
				quest.CollectLetter(letter);
			}
			EngineLoop.Run(61f);
			Assert.False(quest.TryGetLetter(out _));

			Get<GameStartSignal>().Dispatch();
			Assert.False(quest.TryGetLetter(out _));
			EngineLoop.Run(41f);
			Assert.True(quest.TryGetLetter(out char third));
			Assert.Equal(quest.WordData.CurrentWord[2], third);
		}

		[Fact]
		public void AdsThatDidNotFinishOrWereForAnotherPlacementGiveNothing()
		{
			var quest = Get<ILetterQuestModel>();
			AdFinished(AdPlacement.FreeLetter, AdResult.Skipped);
			AdFinished(AdPlacement.FreeLetter, AdResult.Failed);
			AdFinished(AdPlacement.Continue);
			Assert.Equal(string.Empty, quest.WordData.CollectedString);
			Assert.Equal(0, quest.LetterData.FreeLettersCount);

			quest.CollectLetter(quest.WordData.CurrentWord[1]);
			Assert.Equal(string.Empty, quest.WordData.CollectedString);
		}

		[Fact]
		public void WhileTheFirstWordIsAwaitedTheWindowShowsTheTimer()
		{
			Stop();
			UnityEngine.PlayerPrefs.DeleteAll();
			UnityEngine.PlayerPrefs.SetString("CalsaLio.Development.Letters.WordData.nextWordTimestamp",
				(DateTime.Now.ToTimestamp() + 100).ToString());
			Start();

			var quest = Get<ILetterQuestModel>();
			Assert.False(quest.WordData.IsWordActive);
			Get<WindowFactory>().CreateWindow<LettersWindow>().Show();
			EngineLoop.Run(0.5f);
			Assert.Equal("Next word in", Label("Header"));
			Assert.Equal(LettersWindowState.Timer, Window().State);
		}
	}
}
