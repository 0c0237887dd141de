/*
 * Changes scenes by name through SceneMgr and marks GLOBAL.bLoading until Unity reports the load.
 * After the load it shows one interstitial if Contains.IsReadyShowAds was set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ELNOVO.Global;
using ELNOVO.Platform;

namespace ELNOVO.Manager
{
    public class LoadingBehaviour : Singleton<LoadingBehaviour>
    {
        protected override void Awake()
        {
            base.Awake();
            DontDestroyOnLoad(gameObject);
            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        protected override void OnDestroy()
        {
            // Unsubscribing keeps a destroyed instance from receiving later sceneLoaded calls.
            SceneManager.sceneLoaded -= OnSceneLoaded;
            base.OnDestroy();
        }

        // bShowLoadingUI, bFade and sTip were for the loading screen; no loading screen here
        public void ShowLoading(string sceneName, bool bShowLoadingUI, bool bFade, string sTip)
        {
            GLOBAL.bLoading = true;
            int iScene = System.Array.IndexOf(DEFINE.SCENE_NAME, sceneName);
            SceneMgr.Inst.ChangeScene((DEFINE.SCENE)iScene);
        }

        void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            GLOBAL.bLoading = false;
            if (Contains.IsReadyShowAds)
            {
                // The flag is cleared before the ad, so each setting of it yields one
                // interstitial.
                Contains.IsReadyShowAds = false;
                AdmobMgr.showInterstitial();
            }
        }
    }
}
