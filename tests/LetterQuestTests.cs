/*
 * Tests the letter quest in the booted program. Letters come from gameplay pickups, a free-letter
 * ad or direct model calls, and a finished word pays a reward and starts a countdown to the next
 * word, which speed-up ads shorten. Each test boots on its own, because one test stores a pref
 * that the boot must read. Get reads models and signals from CoreContext. Label and Tiles read the
 * single open LettersWindow, and AdFinished feeds ad results straight into the completion signal.
 */
using System;
using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.API;
using CalsaLio.Core;
using CalsaLio.Core.Signals;
using CalsaLio.Economy;
using CalsaLio.GameplayUI.Context;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.Implementation;
using CalsaLio.LetterCollection.Implementation.Game;
using CalsaLio.LetterCollection.Implementation.Signals;
using CalsaLio.LetterCollection.Implementation.View;
using CalsaLio.LetterCollection.Implementation.View.Buttons;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Planes.Tests
{
	/// <summary>Job 23: the letter quest in the running program, with its window and the HUD's button.</summary>
	public class LetterQuestTests : TestPrefs
	{
		private readonly Host.Commands input = new Host.Commands(System.IO.TextWriter.Null);


		private static T Get<T>() => HContext.GetContext<CoreContext>().injectionBinder.GetInstance<T>();

		/// <summary>
		/// Single throws unless exactly one LettersWindow exists.
		/// </summary>
		private static LettersWindow Window() => Object.FindObjectsOfType<LettersWindow>().Single();

		/// <summary>
		/// Inactive Text objects are included, and First takes the earliest match by name.
		/// </summary>
		private static string Label(string name) => Window().GetComponentsInChildren<Text>(true).First(t => t.name == name).text;

		/// <summary>
		/// Joins each tile's letter in order; an empty slot reads as a space, as the first window
		/// check shows.
		/// </summary>
		private static string Tiles() => string.Concat(Window().GetComponentsInChildren<UILetter>()
			.Select(l => l.GetComponentsInChildren<Text>(true).First(t => t.name == "letterText").text));

		private void OpenWindow()
		{
			input.Tap("LettersButton");
			EngineLoop.Run(0.5f);
		}

		private static void AdFinished(AdPlacement placement, AdResult result = AdResult.Finished)
		{
			// Dispatches an ad result directly, with Finished as the default outcome.
			Get<OnAdCompleteSignal>().Dispatch(new AdResultData(placement, result, "test"));
		}

		[Fact]
		public void LettersFillTheWordAdGivesOneClaimPaysAndTheNextWordFollowsTheTimer()
		{
			Host.Program.Boot();
			var quest = Get<ILetterQuestModel>();
			var economy = Get<IEconomyModel>();
			string word = quest.WordData.CurrentWord;
			Assert.Contains(word, new[] { "PLANE", "PILOT", "RUNWAY", "TOWER", "FLIGHT", "RADAR", "WINGS", "CLOUD" });
			// No letter is offered at 0 s.
			Assert.False(quest.TryGetLetter(out _));

			EngineLoop.Run(41f);
			// By 41 s a pickup exists for the word's first letter.
			Assert.True(HApi.Gameplay.TryGetLetter(out GameObject pickup, null));
			Assert.Equal(word[0], pickup.GetComponent<LetterGame2DAsset>().Letter);
			// A plain object with a 2D rigidbody and collider, placed on the pickup, collects it
			// within 0.1 s, and the pickup object is then gone.
			new GameObject("Aircraft", typeof(Rigidbody2D), typeof(CircleCollider2D)).transform.position = pickup.transform.position;
			EngineLoop.Run(0.1f);
			Assert.Equal(word.Substring(0, 1), quest.WordData.CollectedString);
			Assert.Null(Object.FindObjectOfType<LetterGame2DAsset>());

			OpenWindow();
			Assert.Equal("Collect to unlock", Label("Header"));
			Assert.Equal("1 / " + word.Length, Label("Count"));
			Assert.Equal("100", Label("Reward"));
			Assert.Equal(word.Substring(0, 1) + new string(' ', word.Length - 1), Tiles());

			AdFinished(AdPlacement.FreeLetter);
			EngineLoop.Step();
			// A finished FreeLetter ad adds the next letter after one step, counts one free letter
			// and disables the free-letter button.
			Assert.Equal(word.Substring(0, 2), quest.WordData.CollectedString);
			Assert.Equal(1, quest.LetterData.FreeLettersCount);
			Assert.Equal("2 / " + word.Length, Label("Count"));
			Assert.False(Window().GetComponentInChildren<FreeLetterButton>().MyButton.interactable);

			// Collects the letters from index 2 to the end through the model, each with
			// TryGetLetter's second argument set to true.
			for (int i = 2; i < word.Length; i++)
			{
				Assert.True(quest.TryGetLetter(out char letter, true));
				quest.CollectLetter(letter);
			}
			EngineLoop.Step();
			Assert.Equal(word, Tiles());
			Assert.Equal("Word complete!", Label("Header"));
			// The Exit object stays inactive while the reward is unclaimed.
			Assert.False(Window().GetComponentsInChildren<RectTransform>(true).First(r => r.name == "Exit").gameObject.activeSelf);

			int currency = economy.SoftCurrency;
			input.Tap("ClaimReward");
			EngineLoop.Step();
			Assert.Equal(currency + 100, economy.SoftCurrency);
			Assert.False(quest.WordData.IsWordActive);
			Assert.Equal("Next word in", Label("Header"));
			// Claiming pays 100 and starts a wait of 86400 s; the 10 s lower margin allows for
			// elapsed time.
			Assert.InRange(quest.WordData.TimeUntil, 86390, 86400);

			AdFinished(AdPlacement.SpeedUpWordTimer);
			// Each finished speed-up ad takes 21600 s off: 86400 becomes 64800, and after three
			// ads 21600.
			Assert.InRange(quest.WordData.TimeUntil, 64790, 64800);
			AdFinished(AdPlacement.SpeedUpWordTimer);
			AdFinished(AdPlacement.SpeedUpWordTimer);

			// A new start keeps the three speed-ups used: a fourth does nothing.
			EngineLoop.Reset();
			Host.Program.Boot();
			quest = Get<ILetterQuestModel>();
			AdFinished(AdPlacement.SpeedUpWordTimer);
			// The count of 3 survives the reboot, and the fourth ad leaves TimeUntil at 21600.
			Assert.Equal(3, quest.WordData.TimerBoostCount);
			Assert.InRange(quest.WordData.TimeUntil, 21590, 21600);
			OpenWindow();

			bool next = false;
			Get<OnNextWordAvailableSignal>().AddListener(() => next = true);
			((WordData)quest.WordData).TimeUntil = 0;
			EngineLoop.Run(1.1f);
			Assert.True(next);
			Assert.True(quest.WordData.IsWordActive);
			// The next word differs from the one just finished, and its count starts again at 0.
			Assert.NotEqual(word, quest.WordData.CurrentWord);
			Assert.Equal("Collect to unlock", Label("Header"));
			Assert.Equal("0 / " + quest.WordData.CurrentWord.Length, Label("Count"));
		}

		[Fact]
		public void HudWidgetShowsEachCollectedLetterForAWhileAndItsButtonOpensTheWindow()
		{
			Host.Program.Boot();
			var quest = Get<ILetterQuestModel>();
			GameObject widget = Object.FindObjectOfType<GameplayUIContextView>().transform.Find("LettersWidget").gameObject;

			Assert.False(widget.activeSelf);
			quest.CollectLetter(quest.WordData.CurrentWord[0]);
			// Collecting a letter shows the widget with one tile per letter of the word.
			Assert.True(widget.activeSelf);
			UILetter[] tiles = widget.GetComponentsInChildren<UILetter>();
			Assert.Equal(quest.WordData.CurrentWord.Length, tiles.Length);
			Assert.Equal(quest.WordData.CurrentWord.Substring(0, 1), tiles[0].GetComponentsInChildren<Text>().First(t => t.name == "letterText").text);
			EngineLoop.Run(2.5f);
			// 2.5 s later the widget has hidden again.
			Assert.False(widget.activeSelf);

			OpenWindow();
			Assert.Equal("1 / " + quest.WordData.CurrentWord.Length, Label("Count"));
		}

		[Fact]
		public void GameplayGivesLettersOnItsTimerUpToItsCapUntilTheNextGameStarts()
		{
			Host.Program.Boot();
			var quest = Get<ILetterQuestModel>();
			Get<GameStartSignal>().Dispatch();
			for (int i = 0; i < 2; i++)
			{
				EngineLoop.Run(61f);
				// After a game start, a letter is offered after each 61 s run, only one at a time:
				// a second try in the same round fails.
				Assert.True(quest.TryGetLetter(out char letter));
				Assert.False(quest.TryGetLetter(out _));
				quest.CollectLetter(letter);
			}
			EngineLoop.Run(61f);
			// After two letters, a third 61 s run gives none: this game's cap is reached.
			Assert.False(quest.TryGetLetter(out _));

			Get<GameStartSignal>().Dispatch();
			// A new game start resets the count, but gives no letter at once.
			Assert.False(quest.TryGetLetter(out _));
			EngineLoop.Run(41f);
			Assert.True(quest.TryGetLetter(out char third));
			// The first letter now comes at 41 s and is CurrentWord[2], the next uncollected one.
			Assert.Equal(quest.WordData.CurrentWord[2], third);
		}

		[Fact]
		public void AdsThatDidNotFinishOrWereForAnotherPlacementGiveNothing()
		{
			Host.Program.Boot();
			var quest = Get<ILetterQuestModel>();
			AdFinished(AdPlacement.FreeLetter, AdResult.Skipped);
			AdFinished(AdPlacement.FreeLetter, AdResult.Failed);
			AdFinished(AdPlacement.Continue);
			// Skipped and failed FreeLetter ads and a finished Continue ad leave the collected
			// string and free-letter count untouched.
			Assert.Equal(string.Empty, quest.WordData.CollectedString);
			Assert.Equal(0, quest.LetterData.FreeLettersCount);

			quest.CollectLetter(quest.WordData.CurrentWord[1]);
			// A letter out of order, index 1 while none is collected, is not taken.
			Assert.Equal(string.Empty, quest.WordData.CollectedString);
		}

		[Fact]
		public void PickingTheFirstWordLeavesTheSeededRandomAlone()
		{
			Host.Program.Boot();
			float first = UnityEngine.Random.value;
			PlayerPrefs.DeleteAll();
			EngineLoop.Reset();
			Host.Program.Boot();
			// Two boots from cleared prefs leave Unity's Random at the same next value, so
			// choosing the first word draws nothing from it.
			Assert.Equal(first, UnityEngine.Random.value);
		}

		[Fact]
		public void WhileTheFirstWordIsAwaitedTheWindowShowsTheTimer()
		{
			// Stores a next-word time 100 s past now in Unix seconds, so the boot starts with no
			// active word.
			PlayerPrefs.SetString("CalsaLio.Development.Letters.WordData.nextWordTimestamp",
				(DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 100).ToString());
			Host.Program.Boot();

			Assert.False(Get<ILetterQuestModel>().WordData.IsWordActive);
			OpenWindow();
			Assert.Equal("Next word in", Label("Header"));
			// The window opens straight into its Timer state.
			Assert.Equal(LettersWindowState.Timer, Window().State);
		}
	}
}
