/*
 * Boots the program and works the settings window through simulated clicks. It checks that the
 * sound, music and ad-consent toggles change their models and are kept across a reboot. It also
 * checks that clearing data restarts the core scene with fresh settings. When the endpoint rejects
 * the request or the device is offline, everything stays as it was.
 */
using System.Linq;
using CalsaLio.Ads.API.Models;
using CalsaLio.Audio.API;
using CalsaLio.GDPR.API;
using CalsaLio.GameplayUI.Context;
using CalsaLio.Loader;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Settings;
using CalsaLio.Settings.ClearData;
using CalsaLio.Strange;
using CalsaLio.Windows;
using CalsaLio.Windows.Windows;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Planes.Tests
{
	/// <summary>Job 29: the settings window opened from the HUD, its toggles and clearing the data.</summary>
	public class SettingsTests : TestPrefs
	{
		private readonly Host.Commands input = new Host.Commands(System.IO.TextWriter.Null);

		public SettingsTests()
		{
			Host.Program.Boot();
		}

		/// <summary>
		/// Looks up the gameplay UI context on each call, so after a reboot or a data clear it
		/// resolves from the newly made context.
		/// </summary>
		private static T Get<T>() => HContext.GetContext<GameplayUIContext>().injectionBinder.GetInstance<T>();

		/// <summary>
		/// Returns the one active instance of T, or null when none is active; SingleOrDefault
		/// throws if more than one is active.
		/// </summary>
		private static T Shown<T>() where T : Component => Object.FindObjectsOfType<T>().SingleOrDefault(c => c.gameObject.activeInHierarchy);

		/// <summary>
		/// Clicks through the Selectable's pointer-click handler instead of simulated input, then
		/// runs a second of engine time so windows can open or close.
		/// </summary>
		private static void Click(Component target)
		{
			((IPointerClickHandler)target.GetComponent<Selectable>()).OnPointerClick(new PointerEventData(EventSystem.current));
			EngineLoop.Run(1f);
		}

		private void OpenSettings()
		{
			input.Tap("SettingsButton");
			EngineLoop.Run(1f);
		}

		[Fact]
		public void TogglesSwitchSoundMusicAndAdsConsentAndAreKept()
		{
			OpenSettings();
			Assert.Same(Shown<SettingsWindow>(), Get<IWindowModel>().GetTop());
			Assert.Equal(new[] { "SOUND", "MUSIC", "Personalize Ads" },
				Object.FindObjectsOfType<ToggleOption>().Select(o => o.GetComponentsInChildren<Text>().Last().text));
			Assert.True(Shown<SfxToggle>().GetComponent<Toggle>().isOn);

			Click(Shown<SfxToggle>());
			Click(Shown<AdsConsentToggle>());
			Assert.False(Get<IAudioSettingsModel>().SfxEnabled);
			Assert.True(Get<IAudioSettingsModel>().MusicEnabled);
			Assert.False(PlayerConsents.GetAdsConsent());

			// Resetting the engine loop and booting again rebuilds the program from the stored
			// preferences, so the toggles must show what was saved and not in-memory state.
			EngineLoop.Reset();
			Host.Program.Boot();
			OpenSettings();
			Assert.False(Shown<SfxToggle>().GetComponent<Toggle>().isOn);
			Assert.True(Shown<MusicToggle>().GetComponent<Toggle>().isOn);
			Assert.False(Shown<AdsConsentToggle>().GetComponent<Toggle>().isOn);
		}

		[Fact]
		public void ClearMyDataErasesEverythingButTheAdsFlagAndRestarts()
		{
			// Ads are disabled first so the test can check that this flag outlives the data clear
			// while the sound toggle goes back to on.
			Get<IAdsEnabledModel>().EnableAds(false);
			OpenSettings();
			Click(Shown<SfxToggle>());
			Click(Shown<ClearDataButton>());
			Assert.Same(Shown<ClearDataWindow>(), Get<IWindowModel>().GetTop());
			Scene before = SceneManager.GetSceneByName(SceneName.CORE);

			Click(Shown<ConfirmClearDataButton>());
			// The clear counts as done once a different core scene exists and is loaded, which
			// shows the program restarted.
			RunUntil(() => SceneManager.GetSceneByName(SceneName.CORE) != before && SceneManager.GetSceneByName(SceneName.CORE).isLoaded);

			Assert.NotEqual(before, SceneManager.GetSceneByName(SceneName.CORE));
			Assert.True(SceneManager.GetSceneByName(SceneName.CORE).isLoaded);
			Assert.True(Get<IAudioSettingsModel>().SfxEnabled);
			Assert.False(Get<IAdsEnabledModel>().AreAdsEnabled);
			string failure = null;
			Get<OnPurchaseFailureSignal>().AddListener((product, message) => failure = message);
			Get<IPurchasesModel>().BuyProduct(ProductIdType.RemoveAds);
			Assert.Equal("PaymentDeclined", failure);
		}

		[Fact]
		public void ClearMyDataKeepsEverythingWhenTheEndpointFails()
		{
			var config = Resources.LoadAll<ClearDataConfig>(string.Empty).Single();
			// Keeps the endpoint's base URL but sets a wrong API key, so the request fails, the
			// info window reports a connection error and the sound setting stays off.
			config.ApplyJson("{\"devEndPointConfig\": {\"url\": \"" + config.EndpointUrl.Replace("/opengdpr-request", "") + "\", \"xApiKey\": \"wrong\"}}");
			OpenSettings();
			Click(Shown<SfxToggle>());
			Click(Shown<ClearDataButton>());

			Click(Shown<ConfirmClearDataButton>());
			RunUntil(() => Shown<InfoWindow>() != null);

			Assert.Equal("Connection Error", Shown<InfoWindow>().GetComponentsInChildren<Text>()[0].text);
			Assert.False(Get<IAudioSettingsModel>().SfxEnabled);
			Assert.True(SceneManager.GetSceneByName(SceneName.CORE).isLoaded);
		}

		[Fact]
		public void ClearDataWindowOfflineHidesConfirm()
		{
			Application.internetReachability = NetworkReachability.NotReachable;
			try
			{
				OpenSettings();
				Click(Shown<ClearDataButton>());
				Assert.Null(Shown<ConfirmClearDataButton>());
				Assert.Contains("You are offline.", Shown<ClearDataWindow>().GetComponentsInChildren<Text>().Select(t => t.text));
			}
			finally
			{
				Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			}
		}
	}
}
