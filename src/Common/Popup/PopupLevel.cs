/*
 * Level select popup that shows 25 level buttons per page for GLOBAL.gameType and lets the player
 * page through them. Each button's state comes from comparing its level number with
 * DEFINE.MAX_LEVEL and the player's cleared level. The left and right arrows hide on the first and
 * last page.
 */
using UnityEngine;
using UnityEngine.UI;

using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;

namespace Common.Popup
{
	public class PopupLevel : BasePopup 
	{
		[SerializeField] private Text tTile;
		[SerializeField] private GameObject[] gBottomBtns;
		/// <summary>
		/// Needs 25 entries, since SetBtns fills one page of 25.
		/// </summary>
		[SerializeField] private PopupLevelBtn[] Btns;

		/// <summary>
		/// Zero-based page, reset to 0 each time the popup is shown.
		/// </summary>
		private int iPage;
		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);

			Debug.Log("GLOBAL.iGameLevel["+ GLOBAL.gameType +"] : "+ GLOBAL.iGameLevel[(int)GLOBAL.gameType]);

			iPage = 0;

			SetBtns();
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

		void SetBtns()
		{
			Debug.Log("SetBtns : "+ iPage);
			Debug.Log("GLOBAL.iGameLevel["+ GLOBAL.gameType +"] : "+ GLOBAL.iGameLevel[(int)GLOBAL.gameType]);
			for(int i=0; i<25; i++)
			{
				// Reactivated first because SetBtn can only hide a button.
				Btns[i].gameObject.SetActive(true);

				// The level number is 25*iPage+i+1. With iGameLevel 7 on page 0, levels 1 to 8 are
				// playable and 9 to 25 are shown but locked. Levels past MAX_LEVEL are hidden.
				if(25*iPage+(i+1) > DEFINE.MAX_LEVEL[(int)GLOBAL.gameType])
				{
					Btns[i].SetBtn(false, 25*iPage+(i+1), false);
				}
				else if(25*iPage+(i+1) > GLOBAL.iGameLevel[(int)GLOBAL.gameType] + 1)
				{
					Btns[i].SetBtn(true, 25*iPage+(i+1), false);
				}
				else
				{
					Btns[i].SetBtn(true, 25*iPage+(i+1), true);
				}
			}
			if(iPage == 0)
			{
				gBottomBtns[0].SetActive(false);
			}
			else
			{
				gBottomBtns[0].SetActive(true);
			}

			// MAX_LEVEL_PAGE is the index of the last page, so the check is inclusive.
			if(iPage == DEFINE.MAX_LEVEL_PAGE[(int)GLOBAL.gameType])
			{
				gBottomBtns[1].SetActive(false);
			}
			else
			{
				gBottomBtns[1].SetActive(true);
			}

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
		public void TouchBack()
		{
			Debug.Log("TouchBack");
			if(GLOBAL.bTouch)
			{
				GLOBAL.bTouch = false;

				SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

				PopupMgr.Inst.HidePopup();

				// If GLOBAL.bPopupShow is still set after the hide, PopupMgr.ShowPopup queues
				// POPUP_GAME instead of showing it.
				PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_GAME);
			}
		}
		public void TouchLeft()
		{
			Debug.Log("TouchLeft");
			if(GLOBAL.bTouch)
			{
				// Paging keeps GLOBAL.bTouch set and clamps the page, so it redraws even when the
				// page is unchanged.
				if(iPage > 0)
				{
					iPage--;
				}
				SetBtns();
			}
		}
		public void TouchRight()
		{
			Debug.Log("TouchRight");
			if(GLOBAL.bTouch)
			{
				if(iPage < DEFINE.MAX_LEVEL_PAGE[(int)GLOBAL.gameType])
				{
					iPage++;
				}
				SetBtns();
			}
		}
	}
}
