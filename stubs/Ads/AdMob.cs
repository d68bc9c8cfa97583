// Stand-in for the AdMob service, GoogleMobileAds.Api (not a rebuild): no ad network answers, so loads fail.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public readonly List<string> TestDevices;
        AdRequest(List<string> testDevices) => TestDevices = testDevices;

        public class Builder
        {
            readonly List<string> testDevices = new List<string>();
            public Builder AddTestDevice(string deviceId) { testDevices.Add(deviceId); return this; }
            public AdRequest Build() => new AdRequest(new List<string>(testDevices));
        }
    }

    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        /// <summary>
        /// Every load fails at once with "No fill" and OnAdLoaded is never raised, unlike the
        /// Google Mobile Ads SDK, which requests a banner from the network and reports the outcome
        /// later.
        /// </summary>
        public void LoadAd(AdRequest request) =>
            OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });

        // The banner never loads, so there is nothing to show, hide or free.
        public void Show() { }
        public void Hide() { }
        public void Destroy() { }
    }

    public class InterstitialAd
    {
        static bool fill;
        static InterstitialAd() => UnityEngine.EngineHost.Resetting += () => fill = false;
        bool loaded, destroyed;
        public event EventHandler<EventArgs> OnAdClosed;

        // Test hook: only a test calls this; later LoadAd calls then succeed.
        public static void TestSetFill(bool hasFill) => fill = hasFill;

        public InterstitialAd(string adUnitId) { }

        /// <summary>
        /// No load or failure event exists here; the ad counts as loaded only after
        /// TestSetFill(true) and before Destroy.
        /// </summary>
        public void LoadAd(AdRequest request) => loaded = fill && !destroyed;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() { destroyed = true; loaded = false; }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        RewardBasedVideoAd() { }

        static RewardBasedVideoAd() => UnityEngine.EngineHost.Resetting += () =>
        {
            Instance.loaded = false;
            Instance.OnAdLoaded = null; Instance.OnAdFailedToLoad = null; Instance.OnAdStarted = null; Instance.OnAdRewarded = null; Instance.OnAdClosed = null;
        };

        // Test hook: only a test calls this; the video is loaded and the next Show pays its reward.
        public static void TestLoadAndReward()
        {
            Instance.loaded = true;
            Instance.OnAdLoaded?.Invoke(Instance, EventArgs.Empty);
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = false;
            OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
        }

        /// <summary>
        /// Nothing is displayed: the three events fire at once in order, with a fixed reward of
        /// type "reward" and amount 1, where the SDK pays the ad unit's configured reward after the
        /// player watches.
        /// </summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
