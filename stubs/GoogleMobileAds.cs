// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): no ad is fetched or shown. An ad loads on the
// next frame, or fails to while MobileAds.FailLoads is set (for tests); a shown rewarded video is
// started, rewards and closes at once, or closes unwatched with no reward while MobileAds.SkipVideos
// is set (for tests); a shown interstitial closes at once.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static bool FailLoads;
        public static bool SkipVideos;
        private static readonly List<Action> loads = new List<Action>();

        /// <summary>
        /// Only prints the id. The plugin's Initialize starts the Mobile Ads SDK.
        /// </summary>
        public static void Initialize(string appId)
        {
            Engine.Print("[ad] initialized " + appId);
        }

        internal static void LoadNextFrame(Action load)
        {
            loads.Add(load);
        }

        internal static void Step()
        {
            List<Action> due = loads.ToList();
            loads.Clear();
            foreach (Action load in due)
            {
                Engine.Call(load);
            }
        }

        internal static void Reset()
        {
            FailLoads = false;
            SkipVideos = false;
            loads.Clear();
            RewardBasedVideoAd.instance = null;
        }
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";
        public List<string> TestDevices { get; } = new List<string>();

        public class Builder
        {
            /// <summary>
            /// The key and value are dropped, and Build returns a bare request. The plugin's
            /// Builder adds them to the request as extras.
            /// </summary>
            public Builder AddExtra(string key, string value)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom,
    }

    // What every ad format shares: a load answered on the next frame.
    public class Ad
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;
        internal string kind;
        internal bool loaded;
        private bool loading;
        private bool destroyed;

        internal void Load(string adUnitId)
        {
            if (loading || destroyed)
            {
                return;
            }
            loading = true;
            MobileAds.LoadNextFrame(() =>
            {
                loading = false;
                if (destroyed)
                {
                    return;
                }
                if (MobileAds.FailLoads)
                {
                    Engine.Print("[ad] " + kind + " " + adUnitId + " failed to load");
                    OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
                    return;
                }
                loaded = true;
                Engine.Print("[ad] " + kind + " " + adUnitId + " loaded");
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        internal void Close()
        {
            Engine.Print("[ad] " + kind + " closed");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// This only marks the ad so that a pending or later load does nothing. The plugin's
        /// Destroy also releases the native ad and removes a banner from the screen.
        /// </summary>
        public void Destroy()
        {
            destroyed = true;
            loaded = false;
        }
    }

    public class InterstitialAd : Ad
    {
        private readonly string adUnitId;

        public InterstitialAd(string adUnitId)
        {
            kind = "interstitial";
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Load(adUnitId);
        }

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Engine.Print("[ad] interstitial shown");
                Close();
            }
        }
    }

    public class BannerView : Ad
    {
        private readonly string adUnitId;

        /// <summary>
        /// adSize and position are ignored, and a loaded banner is never shown. The plugin places
        /// the banner on screen at that position.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            kind = "banner";
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Load(adUnitId);
        }
    }

    public class RewardBasedVideoAd : Ad
    {
        internal static RewardBasedVideoAd instance;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public static RewardBasedVideoAd Instance
        {
            get { return instance ?? (instance = new RewardBasedVideoAd { kind = "rewarded video" }); }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Load(adUnitId);
        }

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Engine.Print("[ad] rewarded video shown");
                OnAdStarted?.Invoke(this, EventArgs.Empty);
                if (!MobileAds.SkipVideos)
                {
                    OnAdRewarded?.Invoke(this, new Reward());
                }
                Close();
            }
        }
    }
}
