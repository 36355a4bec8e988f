// Stand-in for the MoPub Unity SDK (MoPubManager, MoPubBase, MoPubAndroid, MoPub): no network; every request loads and every
// show plays through, with the SDK's callbacks raised on the next frame as a native SDK would deliver them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class MoPubManager : MonoBehaviour
{
	/// <summary>
	/// OnAdFailedEvent, OnAdClickedEvent, OnAdExpandedEvent, OnAdCollapsedEvent,
	/// OnInterstitialClickedEvent, OnRewardedVideoFailedEvent and OnRewardedVideoClickedEvent are
	/// never raised here, because no user sees the ads and every load succeeds.
	/// </summary>
	public static event Action<string> OnSdkInitalizedEvent;
	public static event Action<string, float> OnAdLoadedEvent;
	public static event Action<string, string> OnAdFailedEvent;
	public static event Action<string> OnAdClickedEvent;
	public static event Action<string> OnAdExpandedEvent;
	public static event Action<string> OnAdCollapsedEvent;
	public static event Action<string> OnInterstitialLoadedEvent;
	public static event Action<string, string> OnInterstitialFailedEvent;
	public static event Action<string> OnInterstitialShownEvent;
	public static event Action<string> OnInterstitialDismissedEvent;
	public static event Action<string> OnInterstitialClickedEvent;
	public static event Action<string> OnRewardedVideoLoadedEvent;
	public static event Action<string, string> OnRewardedVideoFailedEvent;
	public static event Action<string, string> OnRewardedVideoFailedToPlayEvent;
	public static event Action<string> OnRewardedVideoShownEvent;
	public static event Action<string, string, float> OnRewardedVideoReceivedRewardEvent;
	public static event Action<string> OnRewardedVideoClosedEvent;
	public static event Action<string> OnRewardedVideoClickedEvent;

	private static readonly Queue<Action> pending = new Queue<Action>();
	private static MoPubManager instance;

	static MoPubManager()
	{
		EngineLoop.Resetting += () =>
		{
			pending.Clear();
			foreach (var field in typeof(MoPubManager).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
			{
				if (typeof(Delegate).IsAssignableFrom(field.FieldType)) field.SetValue(null, null);
			}
		};
	}

	// Runs the callback on the next frame, from a hidden object that lives as long as the app.
	private static void Post(Action callback)
	{
		if (instance == null)
		{
			var go = new GameObject("[MoPubManager]");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<MoPubManager>();
		}
		pending.Enqueue(callback);
	}

	private void Update()
	{
		for (var count = pending.Count; count > 0; count--)
		{
			pending.Dequeue()();
		}
	}

	internal static void SdkInitialized(string adUnitId)
	{
		Post(() =>
		{
			MoPubBase.IsSdkInitialized = true;
			OnSdkInitalizedEvent?.Invoke(adUnitId);
		});
	}

	internal static void BannerLoaded(string adUnitId, float height)
	{
		Post(() =>
		{
			if (MoPubBase.banners.Contains(adUnitId))
			{
				OnAdLoadedEvent?.Invoke(adUnitId, height);
			}
		});
	}

	internal static void InterstitialLoaded(string adUnitId)
	{
		Post(() =>
		{
			MoPubBase.interstitials.Add(adUnitId);
			OnInterstitialLoadedEvent?.Invoke(adUnitId);
		});
	}

	internal static void InterstitialShown(string adUnitId, bool ready)
	{
		Post(() =>
		{
			if (!ready)
			{
				OnInterstitialFailedEvent?.Invoke(adUnitId, "No interstitial loaded");
				return;
			}
			OnInterstitialShownEvent?.Invoke(adUnitId);
			// Dismissed follows shown in the same frame, whereas the SDK raises it only once the
			// user closes the ad.
			OnInterstitialDismissedEvent?.Invoke(adUnitId);
		});
	}

	internal static void RewardedVideoLoaded(string adUnitId)
	{
		Post(() =>
		{
			MoPubBase.rewardedVideos.Add(adUnitId);
			OnRewardedVideoLoadedEvent?.Invoke(adUnitId);
		});
	}

	internal static void RewardedVideoShown(string adUnitId, bool ready)
	{
		Post(() =>
		{
			if (!ready)
			{
				OnRewardedVideoFailedToPlayEvent?.Invoke(adUnitId, "No rewarded video loaded");
				return;
			}
			OnRewardedVideoShownEvent?.Invoke(adUnitId);
			// The reward has an empty label and a zero amount, where the SDK passes the reward set
			// for the ad unit.
			OnRewardedVideoReceivedRewardEvent?.Invoke(adUnitId, string.Empty, 0f);
			OnRewardedVideoClosedEvent?.Invoke(adUnitId);
		});
	}
}

public class MoPubBase
{
	public enum AdPosition
	{
		TopLeft,
		TopCenter,
		TopRight,
		Centered,
		BottomLeft,
		BottomCenter,
		BottomRight
	}

	// Height of the standard 320x50 banner, in density-independent pixels.
	private const float BANNER_HEIGHT = 50f;

	internal static readonly HashSet<string> banners = new HashSet<string>();
	internal static readonly HashSet<string> interstitials = new HashSet<string>();
	internal static readonly HashSet<string> rewardedVideos = new HashSet<string>();
	private static bool initializing;

	public static string SdkName => "MoPub stand-in (offline)";

	public static bool IsSdkInitialized { get; internal set; }

	public static void InitializeSdk(string anyAdUnitId)
	{
		if (!initializing)
		{
			initializing = true;
			MoPubManager.SdkInitialized(anyAdUnitId);
		}
	}

	// There are no native plugins to load: any ad unit can be requested.
	public static void LoadBannerPluginsForAdUnits(string[] adUnitIds)
	{
	}

	public static void LoadInterstitialPluginsForAdUnits(string[] adUnitIds)
	{
	}

	public static void LoadRewardedVideoPluginsForAdUnits(string[] adUnitIds)
	{
	}

	public static void CreateBanner(string adUnitId, AdPosition position)
	{
		banners.Add(adUnitId);
		MoPubManager.BannerLoaded(adUnitId, BANNER_HEIGHT);
	}

	public static void DestroyBanner(string adUnitId)
	{
		banners.Remove(adUnitId);
	}

	public static void RequestInterstitialAd(string adUnitId, string keywords, string userDataKeywords)
	{
		MoPubManager.InterstitialLoaded(adUnitId);
	}

	public static void ShowInterstitialAd(string adUnitId)
	{
		MoPubManager.InterstitialShown(adUnitId, interstitials.Remove(adUnitId));
	}

	public static void RequestRewardedVideo(string adUnitId)
	{
		MoPubManager.RewardedVideoLoaded(adUnitId);
	}

	public static bool HasRewardedVideo(string adUnitId)
	{
		return rewardedVideos.Contains(adUnitId);
	}

	public static void ShowRewardedVideo(string adUnitId)
	{
		MoPubManager.RewardedVideoShown(adUnitId, rewardedVideos.Remove(adUnitId));
	}
}

public class MoPubAndroid : MoPubBase
{
	public static class PartnerApi
	{
		// Consent goes to the ad networks, which the stand-in has none of.
		public static void GrantConsent()
		{
		}

		public static void RevokeConsent()
		{
		}
	}
}

public class MoPub : MoPubAndroid
{
}
