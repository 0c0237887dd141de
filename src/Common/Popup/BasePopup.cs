/*
 * Base for animated popups. OnShowPopup sets GLOBAL.bPopupShow and tweens the popup from
 * POPUP_SCALE_MIN up to POPUP_SCALE_MAX with a punch, and GLOBAL.bTouch is re-enabled only when
 * that tween completes. Both hide methods clear bPopupShow, destroy the GameObject and restore
 * bTouch.
 */
using UnityEngine;
using DG.Tweening;
using ELNOVO;
using ELNOVO.Global;

namespace Common.Popup
{
    public class BasePopup : MonoBehaviour
    {
        public delegate void OnDelegateShowCallBack();

        protected Transform m_Trans;
        public BasePopup.OnDelegateShowCallBack ShowDelegate;
        public BasePopup.OnDelegateShowCallBack HideDelegate;

        public DEFINE.POPUP type;
        bool ShowCallBack;
        bool HideCallBack;

        public virtual void OnSetPopupData()
        {
        }

        /// <summary>
        /// Caches the transform for subclasses, so it must run before anything uses m_Trans.
        /// </summary>
        public virtual void OnSetPopupButton()
        {
            m_Trans = base.transform;
        }

        public virtual void OnShowPopup(bool callback)
        {
            GLOBAL.bPopupShow = true;

            base.gameObject.transform.localPosition = DEFINE.POPUP_STARTPOS;
            base.gameObject.transform.localScale = new Vector3(DEFINE.POPUP_SCALE_MIN, DEFINE.POPUP_SCALE_MIN, DEFINE.POPUP_SCALE_MIN);

            // SetUpdate(true) runs the sequence on unscaled time, so it plays even while
            // Time.timeScale is 0.
            DOTween.Sequence()
                .Append(gameObject.transform.DOScale(DEFINE.POPUP_SCALE_MAX, DEFINE.POPUP_ANI_TIME))
                .Append(gameObject.transform.DOPunchScale(new Vector3(DEFINE.POPUP_PUNCH_SCALE, DEFINE.POPUP_PUNCH_SCALE, DEFINE.POPUP_PUNCH_SCALE), DEFINE.POPUP_ANI_TIME2))
                .SetUpdate(true)
                .OnComplete(EndShowPopup);
        }

        public virtual void EndShowPopup()
        {
            base.gameObject.transform.localScale = new Vector3(DEFINE.POPUP_SCALE_MAX, DEFINE.POPUP_SCALE_MAX, DEFINE.POPUP_SCALE_MAX);
            GLOBAL.bTouch = true;
        }

        public virtual void OnHidePopup(bool callback)
        {
            // bTouch is cleared first and set back by EndHidePopup once the object is queued for
            // destruction.
            GLOBAL.bTouch = false;
            EndHidePopup();
        }

        public virtual void OnHidePopupNow(bool callback)
        {
            GLOBAL.bPopupShow = false;
            Destroy(gameObject);
            GLOBAL.bTouch = true;
        }


        private void EndHidePopup()
        {
            GLOBAL.bPopupShow = false;
            Destroy(gameObject);
            GLOBAL.bTouch = true;

        }

        public virtual void OnUpdatePopup()
        {
        }
    }
}
