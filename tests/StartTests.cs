/*
 * Boots the whole program and checks three things. The splash leaves both consents stored, with
 * the game scenes and contexts loaded. Typed commands can play the first level through to the
 * next. A typed nickname is stored and shown.
 */
using System.IO;
using CalsaLio.Core;
using CalsaLio.Development.Context;
using CalsaLio.GameplayUI.Context;
using CalsaLio.GDPR.API;
using CalsaLio.Loader;
using CalsaLio.Strange;
using CalsaLio.Windows.Context;
using Planes.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Planes.Tests
{
	public class StartTests : TestPrefs
	{
		[Fact]
		public void SplashStoresBothConsentsAndBootsToAPlayableLevel()
		{
			Host.Program.Boot();

			Assert.True(PlayerConsents.HasGDPRConsent());
			Assert.True(PlayerConsents.HasAdsConsent());
			// After boot the consent scene is not present, while the three game scenes are all
			// loaded.
			Assert.False(SceneManager.GetSceneByName(SceneName.GDPR_SCENE).IsValid());
			foreach (string scene in new[] { SceneName.CORE, SceneName.GAMEPLAY_UI, SceneName.GAMEPLAY })
			{
				Assert.True(SceneManager.GetSceneByName(scene).isLoaded, scene);
			}
			Assert.NotNull(HContext.GetContext<CoreContext>());
			Assert.NotNull(HContext.GetContext<WindowContext>());
			Assert.NotNull(HContext.GetContext<DevelopmentContext>());
			Assert.NotNull(HContext.GetContext<GameplayUIContext>());
			Assert.NotNull(GameObject.Find("StartGameButton"));
		}

		[Fact]
		public void TypedCommandsPlayTheFirstLevelToTheNext()
		{
			Host.Program.Boot();
			var commands = new Host.Commands(TextWriter.Null);

			// Each command must report success; the two drags run from opposite lower positions to
			// the same end point, and twelve seconds of waiting lets the level finish.
			foreach (string line in new[]
			{
				"tap StartGameButton",
				"drag 253 1533 325 1294 397 1055 469 815 520 640 540 600 540 576",
				"drag 827 1533 755 1294 683 1055 611 815 560 640 540 600 540 576",
				"wait 12"
			})
			{
				Assert.True(commands.Execute(line));
			}
			var finished = Object.FindObjectOfType<LevelFinishedView>();
			Assert.NotNull(finished);
			Assert.Contains(finished.GetComponentsInChildren<Text>(), t => t.text == "Level 1");

			commands.Execute("tap NextLevelButton");
			commands.Execute("wait 1");
			Assert.Null(Object.FindObjectOfType<LevelFinishedView>());
		}

		[Fact]
		public void TypedNicknameIsSavedAndShownInTheOwnRow()
		{
			Host.Program.Boot();
			var commands = new Host.Commands(TextWriter.Null);

			commands.Execute("tap LeaderboardButton");
			commands.Execute("type Nickname Ace Pilot");

			// The nickname is checked in the preference stored under its key and in the on-screen
			// text object named Nickname.
			Assert.Equal("Ace Pilot", PlayerPrefs.GetString("CalsaLio.Profile.Nickname"));
			Assert.Contains(Object.FindObjectsOfType<Text>(), t => t.name == "Nickname" && t.text == "Ace Pilot");
		}
	}
}
