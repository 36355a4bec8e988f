/*
 * Exercises the debug tools of the booted program through the SRDebugger options service: the
 * action list and its categories, the fps counter toggle, the configs window and the dev console
 * clear command. Run invokes an action by name and steps the engine once so that its effects are
 * visible. Tests change Debug.isDebugBuild and the time scale, and Dispose puts both back.
 */
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Development.Context;
using CalsaLio.Development.Implementation.ConfigTabs;
using CalsaLio.Development.Implementation.FPS;
using CalsaLio.Development.Implementation.SRDebugger;
using CalsaLio.Settings.ClearData;
using CalsaLio.Strange;
using SRDebugger.Services;
using SRF.Service;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Planes.Tests
{
	/// <summary>
	/// Job 31: the debug tools, started by Core's TryStartDevContextCommand from the development
	/// context view of the Core scene.
	/// </summary>
	public class DevelopmentTests : ProgramTests, System.IDisposable
	{
		public new void Dispose()
		{
			// The clear data test sets the build flag to false, so it is restored here for the
			// tests that follow.
			Debug.isDebugBuild = true;
			Time.timeScale = 1;
			base.Dispose();
		}

		/// <summary>
		/// The cast requires the registered options service to be an HOptionsService.
		/// </summary>
		private static HOptionsService Options => (HOptionsService)SRServiceManager.GetService<IOptionsService>();

		private static void Run(string action)
		{
			Options.Actions[action].Action();
			EngineLoop.Step();
		}

		[Fact]
		public void DebugMenuHoldsTheActionsAndTheyDoTheirWork()
		{
			// The action names are compared in the order the menu holds them.
			Assert.Equal(new[] { "Create Banner", "Destroy Banner", "Toggle chromakey mode", "Toggle Top Bar Visibility",
				"Clear player prefs and quit", "Log configs", "Toggle fps counter", "Add soft currency" }, Options.Actions.Keys);
			Assert.Equal("Ads", Options.Actions["Create Banner"].Category);
			Assert.IsType<TimeScaleOptions>(Assert.Single(Options.Containers));

			Text fps = Object.FindObjectOfType<FPSCounterText>().GetComponentInChildren<Text>(true);
			Assert.False(fps.gameObject.activeSelf);
			Run("Toggle fps counter");
			// One second of engine time gives the counter its first reading; the toggle is also
			// saved to player prefs as 1.
			EngineLoop.Run(1f);
			Assert.True(fps.gameObject.activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("CalsaLio.Development.FPS.Text"));
			Assert.Equal("FPS: 60.00", fps.text);
		}

		[Fact]
		public void LogConfigsListsEveryConfigWithTheLastFetchAndItsFields()
		{
			Run("Log configs");

			ConfigsWindow window = Object.FindObjectOfType<ConfigsWindow>();
			Assert.True(window.gameObject.activeInHierarchy);
			Assert.Equal(Resources.LoadAll<AbstractConfig>(string.Empty).Select(c => c.ConfigID + " ▼"),
				window.GetComponentsInChildren<ConfigButton>().Select(b => b.GetComponentInChildren<Text>().text));
			// Config buttons are named from the config id and the arrow, and tapping the
			// RaterConfig one expands its JSON text.
			Tap("RaterConfig ▼ ConfigButton");
			string text = Assert.Single(Shown<Text>(), t => t.name == "ConfigText(Clone)").text;
			Assert.StartsWith("{\n  \"configID\": \"RaterConfig\",\n  \"isRemote\": false,", text);
			Assert.Contains("\"minOwnScorePercentReachedForNextShow\": 75", text);
			// Each config expands its own texts.
			foreach (ConfigButton button in window.GetComponentsInChildren<ConfigButton>().Where(b => b.name != "RaterConfig ▼ ConfigButton"))
				button.GetComponent<Button>().onClick.Invoke();
			// Once every button has been expanded, the texts joined in order equal the
			// pretty-printed JSON of all configs in resource order, so each button shows its own
			// config.
			Assert.Equal(string.Concat(Resources.LoadAll<AbstractConfig>(string.Empty).Select(c => JsonUtility.ToJson(c, true))),
				string.Concat(window.GetComponentsInChildren<Text>().Where(t => t.name == "ConfigText(Clone)").Select(t => t.text)));
			Assert.StartsWith("Last fetch: ", window.GetComponentsInChildren<Text>()[0].text);
		}

		[Fact]
		public void FpsStaysANumberWhileTimeIsStopped()
		{
			Run("Toggle fps counter");
			var options = (TimeScaleOptions)Options.Containers[0];
			// With the time scale at zero and the frame rate at 30, the counter must still report
			// 30 frames per second, so its reading cannot depend on scaled time.
			options.TimeScale = 0;
			Application.targetFrameRate = 30;
			EngineLoop.Run(1f);
			// A new reading while the time is stopped.
			Assert.Equal("FPS: 30.00", Object.FindObjectOfType<FPSCounterText>().GetComponentInChildren<Text>().text);
			Application.targetFrameRate = 60;
			options.TimeScale = 1;
			// After restoring both settings, 0.6 seconds is enough for the counter to read 60
			// again.
			EngineLoop.Run(0.6f);

			Assert.Equal("FPS: 60.00", Object.FindObjectOfType<FPSCounterText>().GetComponentInChildren<Text>().text);
		}

		[Fact]
		public void ClearDataEmptiesTheDebugMenuButOnlyWhereItExists()
		{
			// The command is built by hand with the development context's binder so that it can be
			// run twice under different build flags.
			var command = new ClearDevConsoleCommand { injectionBinder = HContext.GetContext<DevelopmentContext>().injectionBinder };
			Debug.isDebugBuild = false;
			// Outside a debug build the command leaves the actions in place.
			command.Execute();
			Assert.NotEmpty(Options.Actions);

			Debug.isDebugBuild = true;
			// The service is held before the second run because it is no longer registered
			// afterwards.
			HOptionsService options = Options;
			command.Execute();
			Assert.Empty(options.Actions);
			Assert.Empty(options.Containers);
			Assert.False(SRServiceManager.HasService<IOptionsService>());
		}
	}
}
