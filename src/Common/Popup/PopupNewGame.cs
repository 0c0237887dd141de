/*
 * A yes/no popup built on BasePopup. On setup it registers its show and hide callbacks, moves
 * itself to DEFINE.STARTPOS and deactivates, and every hide puts it back in that parked state.
 * Confirming resets the game state, stops GamePlay timing if a GamePlay instance exists, and
 * starts a loading transition to the gameplay scene before closing. Both buttons are gated by the
 * shared GLOBAL.bTouch flag and clear it.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using UnityEngine;

namespace Common.Popup
{
    public class PopupNewGame : Common.Popup.BasePopup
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
            // Both delegates must be assigned here, because the hide callback is what returns the
            // popup to its parked state after every close.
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

        public void OnClickYes()
        {
            Debug.Log("TouchClose");
            if (GLOBAL.bTouch)
            {
                // Clearing the shared flag first stops double taps, and any other handler that
                // checks it, from running again until it is set true.
                GLOBAL.bTouch = false;

                GameManager.Instance.UpdateState(Enums.StateGame.None);
                // ReferenceEquals checks the reference itself, so an overloaded == on the type is
                // not used.
                if (!ReferenceEquals(GamePlay.Instance, null))
                {
                    GamePlay.Instance.StopTimingHandle();
                }
                // The loading transition starts before the popup is hidden.
                LoadingBehaviour.Instance.ShowLoading(Contains.GamePlayScene, true, true, string.Empty);

                SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
                PopupMgr.Inst.HidePopup();
            }
        }

        public void OnClickNo()
        {
            Debug.Log("TouchClose");
            if (GLOBAL.bTouch)
            {
                GLOBAL.bTouch = false;
                SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
                PopupMgr.Inst.HidePopup();
            }
        }
    }
}
