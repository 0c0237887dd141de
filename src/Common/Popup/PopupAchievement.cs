/*
 * Achievement popup on BasePopup: showing it runs the base tween and then fills each entry of
 * slots by index, and the hide overrides only delegate to the base.
 */
using UnityEngine;
using UnityEngine.UI;
using ELNOVO;
using ELNOVO.Global;
using ELNOVO.Manager;

namespace Common.Popup
{
    public class PopupAchievement : BasePopup
    {
        public PopupAchievementSlot[] slots;

        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
            for (int i = 0; i < slots.Length; i++)
            {
                SetSlots(i);
            }
        }

        public override void OnHidePopup(bool callback)
        {
            base.OnHidePopup(callback);
        }
		
        public override void OnHidePopupNow (bool callback)
        {
            base.OnHidePopupNow(callback);
        }

        public override void OnUpdatePopup()
        {
            base.OnUpdatePopup();
        }

        /// <summary>
        /// Uses m_Trans, which OnSetPopupButton sets, so that must be called first; the popup is
        /// then parked at STARTPOS and deactivated until shown.
        /// </summary>
        public override void OnSetPopupData()
        {
            base.OnSetPopupData();

            ShowDelegate = new BasePopup.OnDelegateShowCallBack(OnShowCallBack);
            HideDelegate = new BasePopup.OnDelegateShowCallBack(OnHideCallBack);

            m_Trans.localPosition = DEFINE.STARTPOS;
            base.gameObject.SetActive(false);
        }

        public override void OnSetPopupButton()
        {
            base.OnSetPopupButton();
        }

        void OnShowCallBack()
        {
        }

        /// <summary>
        /// Parks and deactivates the popup the same way OnSetPopupData does.
        /// </summary>
        void OnHideCallBack()
        {
            m_Trans.localPosition = DEFINE.STARTPOS;
            base.gameObject.SetActive(false);
        }

        public void SetSlots(int i)
        {
        }

        public void TouchClose()
        {
            Debug.Log("TouchClose");
            // Ignores taps until the show tween has finished, and clearing bTouch drops repeated
            // taps before PopupMgr hides the popup.
            if (!GLOBAL.bTouch)
                return;
            GLOBAL.bTouch = false;
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

            PopupMgr.Inst.HidePopup();
        }
    }
}
