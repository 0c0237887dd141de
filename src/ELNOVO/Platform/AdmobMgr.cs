/*
 * Wraps the Google Mobile Ads plugin to load and show a bottom banner, interstitials and rewarded
 * videos from one object that persists across scenes. Start registers the singleton Inst, selects
 * the Android ad unit IDs, initializes the SDK and calls initialize, which requests each format
 * once. An interstitial is destroyed and rebuilt after every close or failed load. The shared
 * rewarded video reloads after each close or reward, and after a failed load it waits longer with
 * each attempt. Callers use the static showInterstitial, showReward and canShowReward, which
 * return false when there is no instance or no loaded ad.
 */
using System.Collections;
using System.Collections.Generic;
using System;         // EventArgs
using UnityEngine;
using GoogleMobileAds.Api;

namespace ELNOVO.Platform
{
    /// 구글 애드몹 광고
    /// 참고: https://github.com/googleads/googleads-mobile-unity/tree/master/samples/SimpleAndroidAppEx
    public class AdmobMgr : MonoBehaviour
    {

        /// <summary>
        /// Set in Start. Until then, the static helpers find it null and return false without
        /// showing anything.
        /// </summary>
        public static AdmobMgr Inst;

        public string appidEditor = "unused";
        public string appidIOS;
        public string appidAndroid;

        /// Enable or disable Adds during gameplay
        public bool bannedEnabled = true;
        public string bannerAdUnitEditor = "unused";
        public string bannerAdUnitIOS;
        public string bannerAdUnitAndroid;
        //
        public string interstitialAdUnitEditor = "unused";
        public string interstitialAdUnitIOS;
        public string interstitialAdUnitAndroid;
        //
        public string rewardAdUnitEditor = "unused";
        public string rewardAdUnitIOS;
        public string rewardAdUnitAndroid;

        [Tooltip("Search for \"AdRequest.Builder\" in device logs to find device ID")]
        public List<string> testDevices;
        /// When reload attempt is failed, wait (reload attempts * delay increment) seconds for next reload
        public float rewardReloadDelayIncrement = 5.0f;
        /// <summary>
        /// Once the failure counter passes this cap, reloadRewardAd stops requesting. A successful
        /// load resets the counter to 0.
        /// </summary>
        public int rewardReloadMaxAttempts = 10;

        /// <summary>
        /// These are copied from the platform fields in Start. A null or empty ID makes the
        /// matching prepare method do nothing.
        /// </summary>
        private string _currentBannerAdUnitID;
        private string _currentInterstitialAdUnitID;
        private string _currentRewardAdUnitID;
        private InterstitialAd _interstitialAd;
        private RewardBasedVideoAd _rewardAd;
        private BannerView _bannerAd;

        /// <summary>
        /// Keeps the reward handlers from being attached twice. prepareRewardVideo runs again after
        /// every ad, and the video object is shared.
        /// </summary>
        private bool _rewardAdEventListening = false;
        /// <summary>
        /// True while a reward load is outstanding. The loaded and failed handlers clear it, which
        /// tells showRewardAd whether it may start a new request.
        /// </summary>
        private bool _rewardAdLoadStarted = false;
        private int _rewardAdReloadAttempts = 0;
        /// <summary>
        /// Stores the value passed to ShowRewardedVideoAd. It is only ever written to log output.
        /// </summary>
        private int type = 0;
                

        public delegate void RewardVideoEvent();
        /// <summary>
        /// Holds the single callback for the current rewarded view. It is cleared after it runs and
        /// also when the ad closes, so each assignment fires at most once.
        /// </summary>
        public event RewardVideoEvent rewardVideoEnded;
        public event RewardVideoEvent feverRewardVideoEnded;
        #region MONO_BEHAVIOUR

        void Start()
        {
            Inst = this;
            // Keeps this object, its ad objects and its event subscriptions alive across scene
            // loads.
            DontDestroyOnLoad(gameObject);

            _currentInterstitialAdUnitID = interstitialAdUnitAndroid;
            _currentBannerAdUnitID = bannerAdUnitAndroid;
            _currentRewardAdUnitID = rewardAdUnitAndroid;

            MobileAds.Initialize(appidAndroid);

            initialize();

        }

        #endregion
        ////////////////////////////////////////////////////////////////////////////////////
        ///
        public void initialize()
        {

            prepareInterstitial();
            prepareRewardVideo();
            // The bottom banner is only created when bannedEnabled is true.
            if (bannedEnabled)
            {
                prepareBanner();
            }

            AdRequest request = new AdRequest.Builder().AddExtra("npa", "1").Build();
        }

        public void prepareInterstitial()
        {
            if (_currentInterstitialAdUnitID != null && _currentInterstitialAdUnitID.Length > 0)
            {
                Debug.Log("Preparing interstitial ad... ");
                // Builds a fresh InterstitialAd on each call. The close and failure handlers
                // destroy the previous one before calling this again.
                _interstitialAd = new InterstitialAd(_currentInterstitialAdUnitID);
                _interstitialAd.OnAdLoaded += onInterstitialAdLoaded;
                _interstitialAd.OnAdFailedToLoad += onInterstitialAdLoadFailed;
                // The "npa" extra set to "1" asks AdMob for non-personalized ads. Every request
                // built in this class carries it.
                AdRequest req = new AdRequest.Builder().AddExtra("npa", "1").Build();
                registerTestDevices(req);

                _interstitialAd.LoadAd(req);
                Debug.Log("Interstitial ad load requested");
            }
        }

        public void prepareBanner()
        {
            Debug.Log("prepareBanner");
            if (_currentBannerAdUnitID != null && _currentBannerAdUnitID.Length > 0)
            {
                Debug.Log("Preparing banner ad... ");

                _bannerAd = new BannerView(_currentBannerAdUnitID, AdSize.Banner, AdPosition.Bottom);
                AdRequest req = new AdRequest.Builder().AddExtra("npa", "1").Build();
                registerTestDevices(req);

                _bannerAd.LoadAd(req);
                Debug.Log("banner ad load requested");
            }
        }

        public void prepareRewardVideo()
        {
            if (_currentRewardAdUnitID != null && _currentRewardAdUnitID.Length > 0)
            {
                Debug.Log("Preparing reward ad... ");

                // RewardBasedVideoAd.Instance is the plugin's shared object, so every call here
                // works on the same video.
                _rewardAd = RewardBasedVideoAd.Instance;

                if (!_rewardAdEventListening)
                {
                    _rewardAd.OnAdLoaded += onRewardAdLoaded;
                    _rewardAd.OnAdFailedToLoad += onRewardAdLoadFailed;
                    _rewardAd.OnAdStarted += onRewardAdStarted;
                    _rewardAd.OnAdClosed += onRewardAdEnded;
                    _rewardAd.OnAdRewarded += onRewardAdRewarded;
                    _rewardAdEventListening = true;
                }

                AdRequest req = new AdRequest.Builder().AddExtra("npa", "1").Build();
                registerTestDevices(req);
                _rewardAd.LoadAd(req, _currentRewardAdUnitID);
                _rewardAdLoadStarted = true;

                Debug.Log("Reward ad load requested");

            }
        }

        private void registerTestDevices(AdRequest _req)
        {
            // The simulator is added to every request, followed by each ID in testDevices when
            // that list is set.
            _req.TestDevices.Add(AdRequest.TestDeviceSimulator);

            if (testDevices != null)
            {
                foreach (string device in testDevices)
                {
                    _req.TestDevices.Add(device);
                }
            }
        }

        public bool showInterstitialAd()
        {
            Debug.Log("Want to show an interstitial ad here");
            if (_interstitialAd != null && _interstitialAd.IsLoaded())
            {
                // The close handler is attached only at show time, and destroyInterstitialAd
                // removes it again when that ad is discarded.
                _interstitialAd.OnAdClosed += onInterstitialAdEnded;

                Debug.Log("Interstitial ad is about to shown");
                _interstitialAd.Show();
                return true;
            }
            Debug.Log("Interstitial ad is not ready");
            return false;
        }

        private void onInterstitialAdEnded(object _sender, EventArgs _args)
        {
            Debug.Log("An interstitial ad is ended");
            // A shown interstitial is not reused: it is destroyed and a new load starts at once
            // for the next call.
            destroyInterstitialAd();
            prepareInterstitial();
        }

        private void onInterstitialAdLoaded(object _sender, EventArgs _args)
        {
            Debug.Log("An interstitial ad is loaded");
        }

        private void onInterstitialAdLoadFailed(object _sender, AdFailedToLoadEventArgs _args)
        {
            Debug.Log("An interstitial ad is failed to load");
            Debug.Log(_args.Message);
            // The failed ad object is destroyed and a new load starts immediately with a fresh
            // object.
            destroyInterstitialAd();
            prepareInterstitial();
        }

        private void destroyInterstitialAd()
        {
            // Unsubscribes before Destroy so the discarded ad keeps no references to this
            // manager's handlers.
            _interstitialAd.OnAdClosed -= onInterstitialAdEnded;
            _interstitialAd.OnAdFailedToLoad -= onInterstitialAdLoadFailed;
            _interstitialAd.Destroy();
            Debug.Log("Interstitial ad is destroyed");
        }

        public void ShowRewardedVideoAd(int _type)
        {
            Debug.Log("ShowRewardedVideoAd");
            // Shows using whatever rewardVideoEnded already holds. This method sets no callback of
            // its own and ignores whether the show succeeded.
            type = _type;
            showRewardAd();
        }
        
        public bool showRewardAd()
        {
            Debug.Log("Want to show an reward ad here");
            if (_rewardAd != null && _rewardAd.IsLoaded())
            {
                Debug.Log("reward ad is about to shown");
                _rewardAd.Show();
                return true;
            }
            Debug.Log("reward ad is not ready");
            // Request a new reward ad if previous load has been failed and there is no pending operation
            if (!_rewardAdLoadStarted)
            {
                prepareRewardVideo();
            }

            return false;
        }

        public bool canShowRewardAd()
        {
            return _rewardAd != null && _rewardAd.IsLoaded();
        }

        private void onRewardAdLoaded(object _sender, EventArgs _args)
        {
            // Resets both values, so the next failure starts the backoff from the first delay and
            // showRewardAd won't issue a second request.
            _rewardAdLoadStarted = false;
            _rewardAdReloadAttempts = 0;
            Debug.Log("A reward ad is loaded");
        }

        private void onRewardAdStarted(object _sender, EventArgs _args)
        {
            Debug.Log("A reward ad is started");
        }

        private void onRewardAdEnded(object _sender, EventArgs _args)
        {
            Debug.Log("An reward ad is ended");
            if (rewardVideoEnded != null)
            {
                // Closing discards any callback the reward event has not already consumed. A view
                // closed without a reward calls nothing, and its callback cannot carry over to a
                // later view.
                rewardVideoEnded = null;
            }
            prepareRewardVideo();
        }

        private void onRewardAdLoadFailed(object _sender, AdFailedToLoadEventArgs _args)
        {
            _rewardAdLoadStarted = false;

            Debug.Log("An reward ad is failed to load");
            Debug.Log(_args.Message);
            // Started by name so the delayed retry runs as a coroutine on this object.
            StartCoroutine("reloadRewardAd");
        }

        private void onRewardAdRewarded(object _sender, Reward _args)
        {            
            Debug.Log("An reward ad is rewarded 0");
            if(rewardVideoEnded == null)
            {
                Debug.Log("An reward ad is rewarded NULL ");
            }
            // The callback runs once and is set to null immediately afterwards.
            if (rewardVideoEnded != null)
            {
                Debug.Log("An reward ad is rewarded 1 type : " +type);
                rewardVideoEnded();
                rewardVideoEnded = null;
                Debug.Log("An reward ad is rewarded 2");
            }            
            prepareRewardVideo();
        }

        private IEnumerator reloadRewardAd()
        {
            // Attempt n waits n × rewardReloadDelayIncrement real seconds, unaffected by
            // Time.timeScale. With the defaults, the first retry waits 5 s and the tenth waits 50
            // s. The eleventh waits 55 s, then finds 11 > 10 and stops. A later showRewardAd can
            // still start a load, because the failure cleared _rewardAdLoadStarted.
            _rewardAdReloadAttempts++;

            yield return new WaitForSecondsRealtime(_rewardAdReloadAttempts * rewardReloadDelayIncrement);
            if (_rewardAdReloadAttempts <= rewardReloadMaxAttempts)
            {
                prepareRewardVideo();
            }
        }

        #region PUBLIC_METHODS
        public static bool showInterstitial()
        {
            if (Inst != null)
            {
                return Inst.showInterstitialAd();
            }
            else
            {
                return false;
            }
        }

        public static bool showReward(RewardVideoEvent _callback)
        {
            if (Inst != null)
            {
                // Replaces any earlier callback before trying to show. If the ad is not ready and
                // this returns false, the callback stays stored until it is replaced, run by a
                // reward or cleared when an ad closes.
                Inst.rewardVideoEnded = _callback;
                return Inst.showRewardAd();
            }
            else
            {
                return false;
            }
        }

        public static bool canShowReward()
        {
            if (Inst != null)
            {
                return Inst.canShowRewardAd();
            }
            else
            {
                return false;
            }
        }
        #endregion
    }

}
