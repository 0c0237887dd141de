/*
 * A BasePopup shown when the player is out of moves. It parks itself at DEFINE.STARTPOS and
 * deactivates on setup and on every hide. Home plays a sound, requests the SLIDE_LEVEL_FAIL popup
 * and then calls HidePopup. Retry requests rewarded ad 0. RetryForReward closes the popup without
 * checking GLOBAL.bTouch.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.Platform;
using UnityEngine;
using UnityEngine.UI;

namespace Common.Popup
{
    public class PopupOutofMoves : Common.Popup.BasePopup
    {
        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);

        }

        public override void OnHidePopup(bool callback)
        {
            base.OnHidePopup(callback);
        }

        public override void OnHidePopupNow(bool callback)
        {
            base.OnHidePopupNow(callback);
        }

        public override void OnUpdatePopup()
        {
            base.OnUpdatePopup();
        }

        public override void OnSetPopupData()
        {
            base.OnSetPopupData();
            ShowDelegate = new OnDelegateShowCallBack(OnShowCallBack);
            HideDelegate = new OnDelegateShowCallBack(OnHideCallBack);
            this.m_Trans.localPosition = DEFINE.STARTPOS;
            this.gameObject.SetActive(false);
        }

        public override void OnSetPopupButton()
        {
            base.OnSetPopupButton();
        }

        private void OnShowCallBack()
        {

        }

        private void OnHideCallBack()
        {
            this.m_Trans.localPosition = DEFINE.STARTPOS;
            this.gameObject.SetActive(false);
        }

        public void RetryForReward()
        {
            Debug.Log("RetryForReward");
            PopupMgr.Inst.HidePopup();
        }

        public void TouchHome()
        {
            Debug.Log("TouchHome");
            if (GLOBAL.bTouch)
            {
                GLOBAL.bTouch = false;
                SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
                // The fail popup is requested before HidePopup is called, and this order is kept.
                PopupMgr.Inst.ShowPopup(DEFINE.POPUP.SLIDE_LEVEL_FAIL);
                PopupMgr.Inst.HidePopup();
            }
        }

        public void TouchRetry()
        {
            Debug.Log("TouchRetry");
            if (GLOBAL.bTouch)
            {
                // bTouch is checked here but not cleared, and no sound is played; only the
                // rewarded-ad request is made.
                AdmobMgr.Inst.ShowRewardedVideoAd(0);

            }
        }

        void SystemCallback()
        {
            Debug.Log("SystemCallback");

        }
    }
}
