/*
 * Drives the lobby screen. Awake enables multi-touch, fills the coin and star labels, rolls the
 * daily decks over and may jump the tutorial ahead; the Touch methods open popups through
 * PopupMgr. Each Touch handler returns early while GLOBAL.bPopupShow is set, which BasePopup sets
 * on show and clears on hide, so lobby buttons do nothing while a popup is open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using ELNOVO;
using ELNOVO.Global;
using ELNOVO.Platform;
using ELNOVO.Manager;
using Common.Popup;
using Common.Tuto;

namespace Common.Lobby
{
    public class LobbyMgr : MonoBehaviour
    {
        public static LobbyMgr Inst;

        public Text tStar = null;
        public Text tCoin = null;
        public GameObject coinEff = null;
        public GameObject gShareTooltip = null;
        public GameObject gAchievementNoti = null;
        public GameObject gDailyAlert = null;
        void Awake()
        {
            Inst = this;
            
            // The housing view's two-finger pinch gestures depend on multi-touch being enabled
            // here.
            Input.multiTouchEnabled = true;
            SetCoin();
            SetStar();

            SetDailyDecks();

            // A tutorial player who already has stars at step 2 skips ahead: the index is set to 4
            // before NextTuto runs.
            if (GLOBAL.bTuto && GLOBAL.iStar > 0 && GLOBAL.iTutoIdx == 2)
            {
                GLOBAL.iTutoIdx = 4;
                Common.Tuto.TutoMgr.Inst.NextTuto();
            }
        }

        private void CheckIfTutorialNeeded()
        {
        }

        void SetDailyDecks()
        {
            // TimeSpan.Days counts whole days, so with DailyDate saved as today's midnight, the
            // reset fires from the next calendar day: Monday 23:59 gives 0 days, Tuesday 00:30
            // gives 1.
            var difference = DateTime.Now.Subtract(GLOBAL.DailyInfo.DailyDate);
            if (difference.Days > 0)
            {
                // Stored as Today (midnight) rather than Now, so the next rollover lines up with
                // the day boundary.
                GLOBAL.DailyInfo.DailyDate = System.DateTime.Today;
                GLOBAL.DailyInfo.ShuffleDeck(Enums.GameScenes.Klondike);
                GLOBAL.DailyInfo.ShuffleDeck(Enums.GameScenes.Spider);
                GLOBAL.DailyInfo.ShuffleDeck(Enums.GameScenes.Tripeaks);
                GLOBAL.DailyInfo.IsKlondikeDone = false;
                GLOBAL.DailyInfo.IsSpiderDone = false;
                GLOBAL.DailyInfo.IsTripeaksDone = false;
            }

            // Re-evaluated even without a rollover; the alert shows until all three daily games
            // are done.
            gDailyAlert.SetActive(!GLOBAL.DailyInfo.AreAllGamesDone);
        }

        public void SetCoin()
        {
            tCoin.text = GLOBAL.iCoin.ToString();
        }

        public void SetStar()
        {
            tStar.text = GLOBAL.iStar.ToString();
        }

        public void CoinEff()
        {
            coinEff.SetActive(true);
            SoundMgr.Inst.PlaySFX(SOUND.SFX_COIN);

            coinEff.GetComponent<Animator>().Play("Eff_Coin");
            // Hides the effect after 2 seconds so the next CoinEff can restart it.
            StartCoroutine("StartCoinEff");
        }

        IEnumerator StartCoinEff()
        {
		    yield return new WaitForSeconds(2.0f);
		    coinEff.SetActive(false);
        }

        public void SetAchievementNoti(bool bActive)
        {
        }

        public void TouchShop()
        {
            if (GLOBAL.bPopupShow)
            {
                return;
            }

            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_SHOP);
        }

        public void TouchLike()
        {
            if (GLOBAL.bPopupShow)
            {
                return;
            }

            Application.OpenURL(URLs.FACEBOOK);
        }

        public void TouchDaily()
        {
            if (GLOBAL.bPopupShow)
            {
                return;
            }

            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_DAILY_GAME);
        }

        public void TouchAchive()
        {
            if (GLOBAL.bPopupShow)
            {
                return;
            }

            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_ACHIEVEMENT);
        }

        public void TouchConfig()
        {
            if (GLOBAL.bPopupShow)
            {
                return;
            }

            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_CONFIG);
        }

        public void TouchHousing()
        {
            if (GLOBAL.bPopupShow)
            {
                return;
            }

            if (GLOBAL.bTuto)
            {
                // Tutorial steps 5 and 8 advance on the housing button, before its popup opens.
                if (GLOBAL.iTutoIdx == 5 || GLOBAL.iTutoIdx == 8)
                {
                    TutoMgr.Inst.NextTuto();
                }
            }

            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_HOUSING);
        }

        public void TouchGame()
        {
            if (GLOBAL.bPopupShow)
            {
                return;
            }

            if (GLOBAL.bTuto)
            {
                if (GLOBAL.iTutoIdx == 1)
                {
                    TutoMgr.Inst.NextTuto();
                }
            }

            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_GAME);
        }

        public void TouchShareOnOff()
        {
            if (GLOBAL.bPopupShow)
            {
                return;
            }

            gShareTooltip.SetActive(!gShareTooltip.activeSelf);
        }

        public void TouchShare(int _iIdx)
        {
            if (GLOBAL.bPopupShow)
            {
                return;
            }

            SocialMgr.Inst.Share(_iIdx);


            // Toggling after sharing closes the tooltip when it was open.
            TouchShareOnOff();
        }
    }
}
