/*
 * Settings popup that toggles background music and sound effects and opens the rating and
 * more-games URLs. On show, SetBgm and SetSfx match each on/off icon pair to GLOBAL.bBGM and
 * GLOBAL.bSFX. Each toggle flips its flag, refreshes its icons and saves through
 * DataMgr.Inst.SaveOption. OnSetPopupData wires the hide callback, which parks the popup at
 * DEFINE.STARTPOS and deactivates it; OnSetPopupData leaves the popup in that same parked,
 * inactive state.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using Common.Lobby;
using Common.Popup;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using static ELNOVO.Global.DEFINE;

namespace Common.Popup {
    public class PopupConfig : BasePopup
    {
        public GameObject[] gBgm;
        public GameObject[] gSfx;

        /// <summary>
        /// Called when show popup
        /// </summary>
        /// <param name="callback"></param>
        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
            SetBgm();
            SetSfx();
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
            // Registers the show and hide callbacks with BasePopup; the hide callback restores the
            // same position and inactive state set just below.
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

        /// <summary>
        /// Clears GLOBAL.bTouch before hiding, so any later handler that checks the flag returns
        /// early until the flag is true again.
        /// </summary>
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

        /// <summary>
        /// The flag flips before the icon refresh and the music choice, so both read the new value.
        /// When music turns on, the track follows GLOBAL.CurrentSceneIdx. Klondike, Spider and
        /// Tripeaks each get their own game track, and any other scene gets the lobby track.
        /// </summary>
        public void TouchBgm()
        {
            Debug.Log("TouchBgm");
            GLOBAL.bBGM = !GLOBAL.bBGM;
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
            SetBgm();
            if (GLOBAL.bBGM)
            {
                if (GLOBAL.CurrentSceneIdx == DEFINE.SCENE.KLONDIKE)
                {
                    SoundMgr.Inst.PlayBGM(SOUND.BGM_GAME1);
                }
                else if (GLOBAL.CurrentSceneIdx == DEFINE.SCENE.SPIDER)
                {
                    SoundMgr.Inst.PlayBGM(SOUND.BGM_GAME2);
                }
                else if (GLOBAL.CurrentSceneIdx == DEFINE.SCENE.TRIPEAKS)
                {
                    SoundMgr.Inst.PlayBGM(SOUND.BGM_GAME3);
                }
                else
                {
                    SoundMgr.Inst.PlayBGM(SOUND.BGM_LOBBY);
                }
            }
            else
            {
                SoundMgr.Inst.StopBGM();
            }
            DataMgr.Inst.SaveOption();
        }

        public void TouchSfx()
        {
            Debug.Log("TouchSfx");
            GLOBAL.bSFX = !GLOBAL.bSFX;
	        SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
            SetSfx();
            DataMgr.Inst.SaveOption();
        }

        public void TouchRate()
        {
            Debug.Log("TouchRate");
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
            ELNOVO.Platform.Analytics.Inst.onAppRatingAccessed();
            // Logs the rating access with analytics before opening the URL held in URLs.RATE_AND.
            Application.OpenURL(URLs.RATE_AND);
        }

        public void TouchMoregame()
        {
            Debug.Log("TouchRate");
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
            Application.OpenURL(URLs.MORE_GAME_AND);
        }

        /// <summary>
        /// gBgm holds an off object at index 0 and an on object at index 1, and exactly one is
        /// active; with music on, gBgm[1] shows and gBgm[0] hides. SetSfx treats gSfx the same way.
        /// </summary>
        void SetBgm()
        {
            gBgm[GLOBAL.bBGM ? 1 : 0].SetActive(true);
            gBgm[GLOBAL.bBGM ? 0 : 1].SetActive(false);
        }
        void SetSfx()
        {
            gSfx[GLOBAL.bSFX ? 1 : 0].SetActive(true);
            gSfx[GLOBAL.bSFX ? 0 : 1].SetActive(false);
        }
    }
}
