/*
 * A quit confirmation popup on BasePopup, parked at DEFINE.STARTPOS and inactive after setup and
 * after every hide. Close clears GLOBAL.bTouch, plays the button sound and hides the popup. Quit
 * calls Application.Quit when bTouch is set, without clearing it or playing a sound.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using GoogleMobileAds.Api;
using UnityEngine;

namespace Common.Popup
{
    public class PopupQuit : Common.Popup.BasePopup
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

        //창 닫기
        public void TouchClose()
        {
            Debug.Log("TouchClose");
            // Only a set bTouch lets the close run, and it is cleared right away so repeated taps
            // do nothing.
            if (GLOBAL.bTouch)
            {
                GLOBAL.bTouch = false;
                SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
                PopupMgr.Inst.HidePopup();
            }
        }

        public void TouchQuit()
        {
            Debug.Log("TouchMoreGame");
            if (GLOBAL.bTouch)
            {
                // Application.Quit does nothing in the Unity editor, so this button only has an
                // effect in a built player.
                Application.Quit();
            }
        }
    }
}
