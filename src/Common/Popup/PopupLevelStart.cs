/*
 * Level intro popup that shows "Level n" for the selected level and the art for the current game
 * type. A MEC coroutine closes it after 1.5 seconds unless the player closes it first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;

using MEC;

namespace Common.Popup
{
	public class PopupLevelStart : BasePopup 
	{
		[SerializeField] private Text tLevel;

		public GameObject[] gType;

		public Text tRtm;
		public Text tKg;

		public GameObject[] _gGoals;
		public GameObject[] _gText;
		public GameObject[] _gImage;

		/// <summary>
		/// Handle of the auto-close coroutine, kept so OnHidePopup can stop it.
		/// </summary>
		private CoroutineHandle closeHandle;

		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);

			// iSelectLevel is zero-based, so 0 shows "Level 1".
			tLevel.text = "Level "+ (GLOBAL.iSelectLevel + 1).ToString();

			closeHandle = Timing.RunCoroutine(Close());

			for(int i=0; i<(int)DEFINE.GAMETYPE.NUM; i++)
			{
				if((int)GLOBAL.gameType == i)
				{
					gType[i].SetActive(true);
				}
				else
				{
					gType[i].SetActive(false);
				}
			}
			Debug.Log("GLOBAL.gameType : "+ GLOBAL.gameType);
		}
		public override void OnHidePopup(bool callback)
		{
			// Killing the timer stops a manual close from being followed by a second HidePopup.
			Timing.KillCoroutines(closeHandle);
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
				GLOBAL.bTouch = false;

				SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

				PopupMgr.Inst.HidePopup();
			}
		}

		IEnumerator<float> Close()
		{
			// The auto-close goes through TouchClose, so it does nothing if GLOBAL.bTouch is false
			// at that moment.
			yield return Timing.WaitForSeconds(1.5f);
			TouchClose();
		}
	}
}
