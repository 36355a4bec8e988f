/*
 * Tests the GDPR consent flow by booting the whole program and working its windows as a player
 * would. Each test may store consents first, then boots, clicks window buttons or presses the back
 * key, and checks three things: which GDPR windows are open, what PlayerConsents holds, and which
 * scene is loaded. The constructor switches GDPR on in the launch config. xUnit builds a fresh
 * instance for every test, so each test starts with the flag set.
 */
using System.Linq;
using CalsaLio.GDPR.API;
using CalsaLio.GDPR.API.Windows;
using CalsaLio.Loader;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Planes.Tests
{
	/// <summary>Job 30: the consent flow of the GDPRScene, from Splash with GDPR on to Core.</summary>
	public class GDPRTests : TestPrefs
	{
		private readonly Host.Commands input = new Host.Commands(System.IO.TextWriter.Null);

		public GDPRTests()
		{
			Resources.Load<LaunchDataConfig>("LaunchDataConfig").ApplyJson("{\"enabledGDPR\": true}");
		}


		/// <summary>
		/// Only windows whose object is active in the hierarchy count, so a window that is hidden
		/// but still in the scene reads as closed.
		/// </summary>
		private static T[] Open<T>() where T : GDPRWindow => Object.FindObjectsOfType<T>().Where(w => w.gameObject.activeInHierarchy).ToArray();

		/// <summary>Clicks the window's button labelled so, as a tap does, and lets it close.</summary>
		private static void Click<T>(string label) where T : GDPRWindow
		{
			// Single throws unless exactly one such window is open and exactly one of its buttons
			// carries the label, so a duplicate window or label fails the test here.
			Button button = Open<T>().Single().GetComponentsInChildren<GDPRButton>()
				.Single(b => b.GetComponentInChildren<Text>().text == label).MyButton;
			button.OnPointerClick(new PointerEventData(EventSystem.current));
			EngineLoop.Run(1f);
		}

		private static bool Loaded(string scene) => SceneManager.GetSceneByName(scene).isLoaded;

		[Fact]
		public void AgreeingToTermsAndAdsStoresBothConsentsAndLoadsCore()
		{
			Host.Program.Boot();
			Assert.True(Loaded(SceneName.GDPR_SCENE));
			Assert.Single(Open<TermsUpdateWindow>());
			Assert.Equal(Resources.Load<RoboRyanTron.Unite2017.Variables.StringVariable>("GDPR/TermsText").Value,
				Open<TermsUpdateWindow>()[0].GetComponentInChildren<TMPro.TMP_Text>().text);

			Click<TermsUpdateWindow>("Agree");
			Assert.True(PlayerConsents.GetGDPRConsent());
			// Has reports whether any ads answer is stored, and Get reports its value; before the
			// ads window is answered, nothing is stored.
			Assert.False(PlayerConsents.HasAdsConsent());
			Assert.Empty(Open<TermsUpdateWindow>());
			Assert.Single(Open<AdsPolicyWindow>());

			Click<AdsPolicyWindow>("Agree");
			Assert.True(PlayerConsents.GetAdsConsent());
			Assert.True(Loaded(SceneName.CORE));
			Assert.False(Loaded(SceneName.GDPR_SCENE));
		}

		[Fact]
		public void DecliningPersonalisedAdsStillLoadsCore()
		{
			// This is set before Boot so the start reads it and skips the terms window.
			PlayerConsents.SetGDPRConsent();
			Host.Program.Boot();
			Assert.Empty(Open<TermsUpdateWindow>());

			Click<AdsPolicyWindow>("Disagree");
			// Disagree still stores an answer: Has is true while the value is false, and that
			// answer alone is enough to move on to Core.
			Assert.True(PlayerConsents.HasAdsConsent());
			Assert.False(PlayerConsents.GetAdsConsent());
			Assert.True(Loaded(SceneName.CORE));
		}

		[Fact]
		public void PlayerWithBothConsentsGoesStraightToCore()
		{
			PlayerConsents.SetGDPRConsent();
			// A stored false counts as an answer, so no ads window appears either.
			PlayerConsents.SetAdsConsent(false);
			Host.Program.Boot();

			Assert.True(Loaded(SceneName.CORE));
			Assert.False(Loaded(SceneName.GDPR_SCENE));
			Assert.False(PlayerConsents.GetAdsConsent());
		}

		[Fact]
		public void DecliningTermsLoopsBackToThemOneWindowAtATime()
		{
			Host.Program.Boot();

			Click<TermsUpdateWindow>("Disagree");
			Assert.Empty(Open<TermsUpdateWindow>());
			Assert.Single(Open<ConsentWindow>());
			Click<ConsentWindow>("OK");
			Assert.Single(Open<TermsUpdateWindow>());
			Assert.Empty(Open<ConsentWindow>());

			// The back key does the same, and each press acts on the one open window only.
			input.Key(KeyCode.Escape);
			EngineLoop.Run(1f);
			Assert.Empty(Open<TermsUpdateWindow>());
			Assert.Single(Open<ConsentWindow>());
			input.Key(KeyCode.Escape);
			EngineLoop.Run(1f);
			Assert.Single(Open<TermsUpdateWindow>());
			Assert.Empty(Open<ConsentWindow>());
			// Neither the buttons nor the back key store the terms consent or leave the GDPR
			// scene.
			Assert.False(PlayerConsents.HasGDPRConsent());
			Assert.False(Loaded(SceneName.CORE));
		}
	}
}
