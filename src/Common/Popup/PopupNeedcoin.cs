/*
 * Popup with no content logic of its own. It follows the shared BasePopup show and hide flow,
 * parks itself at DEFINE.STARTPOS and deactivates when set up or hidden, and its only action is
 * closing.
 */
using UnityEngine;
using UnityEngine.UI;

using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;

namespace Common.Popup
{
	public class PopupNeedcoin : BasePopup 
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
			ShowDelegate = OnShowCallBack;
			HideDelegate = OnHideCallBack;
			this.m_Trans.localPosition = DEFINE.STARTPOS;
			this.gameObject.SetActive(false);
		}

		public override void OnSetPopupButton()
		{
			base.OnSetPopupButton();
		}

		void OnShowCallBack()
		{
		}
		void OnHideCallBack()
		{
			this.m_Trans.localPosition = DEFINE.STARTPOS;
			this.gameObject.SetActive(false);
		}

		public void TouchClose()
		{
			Debug.Log("TouchClose");
			if(GLOBAL.bTouch)
			{
				// Clearing the flag first makes further taps do nothing until GLOBAL.bTouch is set
				// again elsewhere.
				GLOBAL.bTouch = false;

				SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

				PopupMgr.Inst.HidePopup();
			}
		}
	}
}
