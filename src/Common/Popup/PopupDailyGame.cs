/*
 * Daily-challenge popup for the three solitaire modes. On show it puts a check on each finished
 * daily game. It also covers a mode's shuffle button with a blocker when that game is done or no
 * rewarded ad can be shown. TouchShuffle plays a rewarded ad and reshuffles that mode's daily deck
 * in the reward callback. TouchGoLevel sets the game type on both GLOBAL and GameManager, marks
 * the run as daily, starts loading the play scene and closes the popup.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.Platform;
using Common.Lobby;
using Common.Popup;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using static ELNOVO.Global.DEFINE;

namespace Common.Popup {
    public class PopupDailyGame : BasePopup
    {
		[SerializeField] private GameObject klondikeDoneCheck;
		[SerializeField] private GameObject spiderDoneCheck;
        [SerializeField] private GameObject tripeaksDoneCheck;
        /// <summary>
        /// Indexed 0 Klondike, 1 Spider, 2 Tripeaks, matching the _idx values TouchShuffle switches
        /// on.
        /// </summary>
        [SerializeField]
        private GameObject[] shuffleBlockers;

        /// <summary>
        /// Called when show popup
        /// </summary>
        /// <param name="callback"></param>
        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
            // Ad availability is read once and shared by all three blockers. For example, with an
            // ad ready and only Spider done, the Spider check and blocker show while Klondike and
            // Tripeaks stay open.
            bool bCanShowAd = AdmobMgr.Inst.canShowRewardAd();
            klondikeDoneCheck.gameObject.SetActive(GLOBAL.DailyInfo.IsKlondikeDone);
            this.shuffleBlockers[0].SetActive(!bCanShowAd || GLOBAL.DailyInfo.IsKlondikeDone);
            this.spiderDoneCheck.gameObject.SetActive(GLOBAL.DailyInfo.IsSpiderDone);
            this.shuffleBlockers[1].SetActive(!bCanShowAd || GLOBAL.DailyInfo.IsSpiderDone);
            this.tripeaksDoneCheck.gameObject.SetActive(GLOBAL.DailyInfo.IsTripeaksDone);
            this.shuffleBlockers[2].SetActive(!bCanShowAd || GLOBAL.DailyInfo.IsTripeaksDone);
        }

        /// <summary>
        /// Called when hide popup
        /// </summary>
        /// <param name="callback"></param>
        public override void OnHidePopup(bool callback)
        {
            base.OnHidePopup(callback);
        }

        /// <summary>
        /// Called when hide popup right away
        /// </summary>
        /// <param name="callback"></param>
        public override void OnHidePopupNow(bool callback)
        {
            base.OnHidePopupNow(callback);
        }

        /// <summary>
        /// Called when update popup
        /// </summary>
        public override void OnUpdatePopup()
        {
            base.OnUpdatePopup();
        }

        /// <summary>
        /// Call when set popup data
        /// </summary>
        public override void OnSetPopupData()
        {
            base.OnSetPopupData();
            ShowDelegate = new BasePopup.OnDelegateShowCallBack(OnShowCallBack);
            HideDelegate = new BasePopup.OnDelegateShowCallBack(OnHideCallBack);
            m_Trans.localPosition = DEFINE.STARTPOS;

            gameObject.SetActive(false);
        }

        /// <summary>
        /// Called when set popup button
        /// </summary>
        public override void OnSetPopupButton()
        {
            base.OnSetPopupButton();
        }

        void OnShowCallBack()
        {
        }

        void OnHideCallBack()
        {
            m_Trans.localPosition = DEFINE.STARTPOS;
            gameObject.SetActive(false);
        }

        public void TouchClose()
        {
            Debug.Log("TouchClose");
            if (!GLOBAL.bTouch)
            {
                return;
            }
            GLOBAL.bTouch = false;
			SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
			PopupMgr.Inst.HidePopup(false);
        }

        public void TouchShuffle(int _idx)
        {
            Debug.Log("TouchShuffle");
            if (!GLOBAL.bTouch)
            {
                return;
            }
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

			// The deck is reshuffled inside the callback given to AdmobMgr.showReward, not at
			// touch time; an _idx outside 0 to 2 reshuffles nothing.
			AdmobMgr.showReward(() => {
				switch(_idx)
				{
					case 0:
						GLOBAL.DailyInfo.ShuffleDeck(Enums.GameScenes.Klondike);
						break;
					case 1:
						GLOBAL.DailyInfo.ShuffleDeck(Enums.GameScenes.Spider);
						break;
					case 2:
						GLOBAL.DailyInfo.ShuffleDeck(Enums.GameScenes.Tripeaks);
						break;
				}
			});
        }

		public void TouchGoLevel(int _idx)
		{
			Debug.Log("TouchGoLevel");
			if (!GLOBAL.bTouch)
			{
				return;
			}
			GLOBAL.bTouch = false;
			// _idx is cast straight to GAMETYPE, so button values must match KLONDIKE, SPIDER or
			// TRIPEAK. Any other value leaves GameManager.GameType as it was.
			GLOBAL.gameType = (DEFINE.GAMETYPE)_idx;
            Debug.Log(GLOBAL.gameType);

            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
			switch(GLOBAL.gameType)
			{
				case GAMETYPE.KLONDIKE:
					Singleton<GameManager>.Instance.GameType = Enums.GameScenes.Klondike;
					break;
				case GAMETYPE.SPIDER:
					Singleton<GameManager>.Instance.GameType = Enums.GameScenes.Spider;
					break;
				case GAMETYPE.TRIPEAK:
					Singleton<GameManager>.Instance.GameType = Enums.GameScenes.Tripeaks;
					break;
			}

			// 일일미션 표시
			GLOBAL.IsDaily = true;

			// The scene is looked up in Enums._GameScene by GameManager.GameType, so the switch
			// above must run first to pick the right scene.
			Contains.GamePlayScene = Enums._GameScene[(int)Singleton<GameManager>.Instance.GameType];
			Singleton<LoadingBehaviour>.Instance.ShowLoading(Contains.GamePlayScene, true, true, string.Empty);

			// GLOBAL.bTouch is left false here, which keeps every handler that checks it from
			// acting while loading starts.
			PopupMgr.Inst.HidePopup(false);
		}
	}
}
