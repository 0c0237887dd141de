/*
 * Shows one housing slot row. SetSlot picks which slot-state object is visible from the housing
 * kind and the player progress in GLOBAL, and the touch handlers pass that kind on to HousingMgr.
 * SetSlot turns every state object on, may change slotType while filling texts and buttons, then
 * turns off all but the final slotType. It sets HousingMgr.Inst.bNoti when something can be
 * unlocked or bought, and never clears it.
 */
using UnityEngine;
using UnityEngine.UI;

using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;

using Common.Lobby;
using Common.Tuto;

namespace Common.Popup
{
	public class PopupHousingSlot : MonoBehaviour 
	{
		public DEFINE.HOUSING_TYPE housingType;
		public DEFINE.SLOT_TYPE slotType;

		/// <summary>
		/// Indexed by SLOT_TYPE value, so it needs at least SLOT_TYPE.NUM entries because SetSlot
		/// walks that many.
		/// </summary>
		public GameObject[] slots;

		public Text tUnlockLv;

		public GameObject gLvBtn;

		public Text[] tCoin;

		public GameObject gLvupBtn;
		public Text[] tLvupCoin;

		public void SetSlot(DEFINE.HOUSING_TYPE _housingType, DEFINE.SLOT_TYPE _slotType)
		{
			housingType = _housingType;
			slotType = _slotType;

			for(int i=0; i<(int)DEFINE.SLOT_TYPE.NUM; i++)
			{
				slots[i].SetActive(true);
			}

			switch(_slotType)
			{
			case DEFINE.SLOT_TYPE.SLOT_LOCK:
				switch(_housingType)
				{
				case DEFINE.HOUSING_TYPE.HOUSING_ROOM:
					// A room unlocks once stars reach the requirement for the current housing
					// level; otherwise it stays locked and shows the stars needed.
					if(GLOBAL.iStar >= DEFINE.ROOM_UNLOCK_LEVEL(GLOBAL.iHousingLevel))
					{
						slotType = DEFINE.SLOT_TYPE.SLOT_UNLOCK;
						HousingMgr.Inst.bNoti = true;
					}
					else
					{
						tUnlockLv.text = DEFINE.ROOM_UNLOCK_LEVEL(GLOBAL.iHousingLevel).ToString();
					}
					break;
				case DEFINE.HOUSING_TYPE.HOUSING_PET:
					// With housing level 3 and pet level 2 the slot unlocks at price PET_PRICE[2];
					// equal levels keep it locked.
					if(GLOBAL.iHousingLevel > GLOBAL.iPetLevel)
					{
						slotType = DEFINE.SLOT_TYPE.SLOT_UNLOCK;

						tCoin[0].text = DEFINE.PET_PRICE[GLOBAL.iPetLevel].ToString();
						tCoin[1].text = DEFINE.PET_PRICE[GLOBAL.iPetLevel].ToString();

						// The price shows either way, but the buy button appears only when coins
						// cover it.
						if(GLOBAL.iCoin >= DEFINE.PET_PRICE[GLOBAL.iPetLevel])
						{
							gLvBtn.SetActive(true);
							HousingMgr.Inst.bNoti = true;
						}
						else
						{
							gLvBtn.SetActive(false);
						}
					}
					else
					{
						slotType = DEFINE.SLOT_TYPE.SLOT_LOCK;
					}
					break;
				case DEFINE.HOUSING_TYPE.HOUSING_FURNITURE:
					if(GLOBAL.iHousingLevel > GLOBAL.iFurnutureLevel)
					{
						slotType = DEFINE.SLOT_TYPE.SLOT_UNLOCK;

						tCoin[0].text = DEFINE.FURNITURE_PRICE[GLOBAL.iFurnutureLevel].ToString();
						tCoin[1].text = DEFINE.FURNITURE_PRICE[GLOBAL.iFurnutureLevel].ToString();

						if(GLOBAL.iCoin >= DEFINE.FURNITURE_PRICE[GLOBAL.iFurnutureLevel])
						{
							gLvBtn.SetActive(true);
							HousingMgr.Inst.bNoti = true;
						}
						else
						{
							gLvBtn.SetActive(false);
						}
					}
					else
					{
						slotType = DEFINE.SLOT_TYPE.SLOT_LOCK;
					}
					break;
				}
				break;
			case DEFINE.SLOT_TYPE.SLOT_NORMAL:
				switch(_housingType)
				{
				case DEFINE.HOUSING_TYPE.HOUSING_ROOM:
					break;
				case DEFINE.HOUSING_TYPE.HOUSING_PET:
					break;
				case DEFINE.HOUSING_TYPE.HOUSING_FURNITURE:
					break;
				}
				break;
			}

			// Uses the possibly updated slotType, so a locked room with enough stars ends up in
			// the unlock state.
			for(int i=0; i<(int)DEFINE.SLOT_TYPE.NUM; i++)
			{
				if(i != (int)slotType)
				{
					slots[i].SetActive(false);
				}
			}
		}
		/// <summary>
		/// Clears the touch flag first so one tap places one object; the tutorial advances only at
		/// step 6 for a room or step 10 for a pet.
		/// </summary>
		public void TouchActive()
		{
			Debug.Log("TouchActive");
			if(GLOBAL.bTouch)
			{
				GLOBAL.bTouch = false;
				Debug.Log("3");
				HousingMgr.Inst.MakeObj(housingType, null, int.MinValue);

				SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

				if(GLOBAL.bTuto)
				{
					if(GLOBAL.iTutoIdx == 6)
					{
						if(housingType == DEFINE.HOUSING_TYPE.HOUSING_ROOM)
						{
							TutoMgr.Inst.NextTuto();
						}
					}
					if(GLOBAL.iTutoIdx == 10)
					{
						if(housingType == DEFINE.HOUSING_TYPE.HOUSING_PET)
						{
							TutoMgr.Inst.NextTuto();
						}
					}
				}
			}
		}
		/// <summary>
		/// Unlike TouchActive, this leaves GLOBAL.bTouch set.
		/// </summary>
		public void TouchLevelup()
		{
			Debug.Log("TouchLevelup");
			if(GLOBAL.bTouch)
			{
				HousingMgr.Inst.LvupObj(housingType);

				SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
			}
		}

	}
}
