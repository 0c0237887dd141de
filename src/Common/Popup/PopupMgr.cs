/*
 * Singleton that shows one popup at a time and queues the rest. ShowPopup loads the prefab under
 * goParent, turns on the input blocker and records the popup as active, but only while
 * GLOBAL.bPopupShow is false. Otherwise the request joins the wait list, and Update shows one
 * waiting entry per frame once the flag clears. This class never sets GLOBAL.bPopupShow back to
 * false.
 */
using System;
using System.Collections.Generic;
using ELNOVO.Global;
using ELNOVO.util;
using ELNOVO.Manager;
using UnityEngine;

namespace Common.Popup
{
	public class PopupMgr : MonoBehaviour 
	{
		public static PopupMgr Inst;

		public delegate void OnDelegateShowCallBack();

		public GameObject goParent;
		public GameObject gBlocker;

		/// <summary>
		/// Holds only the most recently loaded popup; every hide acts on this object, whatever
		/// index it is given.
		/// </summary>
		private GameObject Popup;

		[HideInInspector] public int m_iPopupCount;
		[HideInInspector] public int m_iSlideCount;
		[HideInInspector] public bool m_bisWaiting;
		[HideInInspector] public bool m_bisWaitingSlide;

		public OnDelegateShowCallBack ShowDelegate;
		public OnDelegateShowCallBack HideDelegate;

		public DEFINE.POPUP curIdx;
		
		/// <summary>
		/// Requests waiting for the current popup to close, shown front first.
		/// </summary>
		private List<DEFINE.POPUP>  m_RevPopupList = new List<DEFINE.POPUP>();
		/// <summary>
		/// Indices of shown popups; the parameterless hides remove from the front.
		/// </summary>
		private List<DEFINE.POPUP>  m_ActivePopup = new List<DEFINE.POPUP>();

		void Awake() 
		{
			Debug.Log("PopupMgr Init");

			gBlocker.SetActive(false);
			// Inst is set in Awake, so other scripts can use it only after this object has awoken.
			Inst = this;

			m_iPopupCount = 0;
		}

		void Update()
		{
			ShowWaitPopup();
		}
			

		public void ShowPopup(DEFINE.POPUP popupIdx, bool callback = false)
		{
			string path = DEFINE.POPUP_NAME[(int)popupIdx];

			if(GLOBAL.bPopupShow == false)
			{
				GLOBAL.bPopupShow = true;
				gBlocker.SetActive(true);

				this.m_iPopupCount++;

				SoundMgr.Inst.PlaySFX(SOUND.SFX_POPUP0);
				this.Popup = Utils.LoadPopupPrefab(goParent, path);
				this.Popup.GetComponent<BasePopup>().OnShowPopup(false);

				this.m_ActivePopup.Add(popupIdx);
				curIdx = popupIdx;

				// Removes a matching queued entry so a popup shown directly is not shown again
				// from the queue.
				if(this.m_RevPopupList.Contains(popupIdx))
				{
					this.m_RevPopupList.Remove(popupIdx);
				}
			} 
			else
			{
				AddWaitPopup(popupIdx);
			}
		}
		public void HidePopup(DEFINE.POPUP popupIdx, bool callback = false)
		{
			Debug.Log("Hiding popup 0");
			if(m_ActivePopup.Contains(popupIdx))
			{
				this.m_iPopupCount--;
				this.Popup.GetComponent<BasePopup>().OnHidePopup(callback);
				this.m_ActivePopup.Remove(popupIdx);
				gBlocker.SetActive(false);
			} 
			else
			{
			}
		}
		public void HidePopup(bool callback = false)
		{
			if(this.m_ActivePopup.Count > 0)
			{
				// Removes the first active index, while the hide call goes to the last loaded
				// Popup.
				DEFINE.POPUP curIdx = m_ActivePopup[0];

				this.m_iPopupCount--;
				// A NullReferenceException from the hide is only logged, so the list and blocker
				// are still updated.
				try
				{
					this.Popup.GetComponent<BasePopup>().OnHidePopup(callback);
				}catch(NullReferenceException ex)
				{
					Debug.Log(string.Concat("BasePopup not found : ", ex));
				}
				this.m_ActivePopup.Remove(curIdx);
				gBlocker.SetActive(false);
			} 
			else
			{
			}
		}
		public void HidePopupNow(bool callback = false)
		{
			Debug.Log("Hiding popup 2");
			if(this.m_ActivePopup.Count > 0)
			{
				DEFINE.POPUP curIdx = m_ActivePopup[0];

				this.m_iPopupCount--;
				this.Popup.GetComponent<BasePopup>().OnHidePopupNow(callback);
				this.m_ActivePopup.Remove(curIdx);
				gBlocker.SetActive(false);
			} 
			else
			{
			}
		}
		public void AddWaitPopup(DEFINE.POPUP popupIdx)
		{
			// Duplicates are ignored here, while InsertWaitPopup skips this check and puts its
			// entry first.
			if(this.m_RevPopupList.Contains(popupIdx))
			{
				return;
			}

			if(this.m_ActivePopup.Count > 0)
			{
				m_bisWaiting = true;
			} 
			else
			{
				m_bisWaiting = false;
			}
			this.m_RevPopupList.Add(popupIdx);
		}
		public void InsertWaitPopup(DEFINE.POPUP popupIdx)
		{
			if(this.m_ActivePopup.Count > 0)
			{
				m_bisWaiting = true;
			} 
			else
			{
				m_bisWaiting = false;
			}
			this.m_RevPopupList.Insert(0, popupIdx);
		}
		public void ShowWaitPopup()
		{
			if(this.m_RevPopupList.Count > 0 && GLOBAL.bPopupShow == false)
			{
				m_bisWaiting = true;

				DEFINE.POPUP popupIdx = m_RevPopupList[0];

				// ShowPopup already removes one matching queued entry; the Remove below removes a
				// second one if the queue held a duplicate.
				ShowPopup(popupIdx, true);
				this.m_RevPopupList.Remove(popupIdx);
			}
		}
	}
}
