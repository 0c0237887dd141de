/*
 * Failure popup. When shown it turns on the gType object matching GLOBAL.gameType and reports the
 * failed level to analytics. It offers going home to the lobby scene or closing.
 */
using UnityEngine;
using UnityEngine.UI;

using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.Platform;
using ELNOVO.util;

namespace Common.Popup
{
	public class PopupLevelFail : BasePopup 
	{
		/// <summary>
		/// Indexed by GAMETYPE value, so it needs GAMETYPE.NUM entries.
		/// </summary>
		public GameObject[] gType;

		public Text[] tRtm;
		public Text[] tKg;

		public GameObject[] _gGoals;
		public GameObject[] _gText;
		public GameObject[] _gImage;
		public GameObject[] _gChk;

		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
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

			// Reported 1-based, since iSelectLevel is zero-based.
			Analytics.Inst.onGameOver((int)GLOBAL.gameType, GLOBAL.iSelectLevel + 1);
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
			// Parks the popup at DEFINE.STARTPOS and deactivates it until shown; OnHideCallBack
			// does the same after a hide.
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

        public void TouchHome()
        {
            Debug.Log("TouchHome");

            if (GLOBAL.bTouch)
            {
                GLOBAL.bTouch = false;

                SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

                PopupMgr.Inst.HidePopup();
                SceneMgr.Inst.ChangeScene(DEFINE.SCENE.LOBBY);
            }
        }
        /// <summary>
        /// Retry here only clears the touch flag and hides the popup.
        /// </summary>
        public void TouchRetry()
		{
			Debug.Log("TouchRetry");
			if(GLOBAL.bTouch)
			{
				GLOBAL.bTouch = false;

				SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

                PopupMgr.Inst.HidePopup();
            }

        }

	}
}
