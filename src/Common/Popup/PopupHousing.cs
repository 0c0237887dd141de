/*
 * Collection popup with three tabs, rooms, pets and furniture, indexed by DEFINE.HOUSING_TYPE.
 * SetView activates the chosen tab's view and button objects and deactivates the others. SetSlot
 * then puts that tab's first slot in the lock state and hides each item whose index is missing
 * from the owned list for that type. Showing the popup always opens the room tab. The tab handlers
 * switch views, and the pet tab also advances the tutorial at step 9.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;
using Common.Lobby;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Common.Popup {     
    public class PopupHousing : BasePopup
    {
        
        public GameObject[] gView;
        public GameObject[] gBtns;
        /// <summary>
        /// SetSlot uses only index 0 of each slot array.
        /// </summary>
        public PopupHousingSlot[] gRoomSlot;
        public PopupHousingSlot[] gPetSlot;
        public PopupHousingSlot[] gFurnitureSlot;

        /// <summary>
        /// Item objects by index; an entry is hidden when its index is missing from
        /// GLOBAL.iRoomIdx, iPetIdx or iFurnitureIdx for its type.
        /// </summary>
        public GameObject[] gRooms;
        public GameObject[] gPets;
        public GameObject[] gFurnitures;

        /// <summary>
        /// Called when show popup
        /// </summary>
        /// <param name="callback"></param>
        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
            SetView(0);
        }

        /// <summary>
        /// Called when hide popup
        /// </summary>
        /// <param name="callback"></param>
        public override void OnHidePopup(bool callback)
        {
            base.OnHidePopup(callback);
        }

        /// <summary>
        /// Called when hide popup right away
        /// </summary>
        /// <param name="callback"></param>
        public override void OnHidePopupNow(bool callback)
        {
            base.OnHidePopupNow(callback);
        }

        /// <summary>
        /// Called when update popup
        /// </summary>
        public override void OnUpdatePopup()
        {
            base.OnUpdatePopup();
        }

        /// <summary>
        /// Call when set popup data
        /// </summary>
        public override void OnSetPopupData()
        {
            base.OnSetPopupData();
            ShowDelegate = new BasePopup.OnDelegateShowCallBack(OnShowCallBack);
            HideDelegate = new BasePopup.OnDelegateShowCallBack(OnHideCallBack);
            m_Trans.localPosition = DEFINE.STARTPOS;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Called when set popup button
        /// </summary>
        public override void OnSetPopupButton()
        {
            base.OnSetPopupButton();
        }

        void OnShowCallBack()
        {
        }

        void OnHideCallBack()
        {
            m_Trans.localPosition = DEFINE.STARTPOS;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// _idx 0 is rooms, 1 pets and 2 furniture, the same values cast to HOUSING_TYPE for
        /// SetSlot. gView and gBtns need HOUSING_TYPE.NUM entries. SetView(1) activates gView[1]
        /// and gBtns[1] and deactivates index 0 and 2.
        /// </summary>
        void SetView(int _idx)
        {
            for(int i = 0; i < (int)DEFINE.HOUSING_TYPE.NUM; ++i)
            {
                if(i == _idx)
                {
                    gView[i].SetActive(true);
                    gBtns[i].SetActive(true);
                }
                else
                {
                    gView[i].SetActive(false);
                    gBtns[i].SetActive(false);
                }
            }
            SetSlot((DEFINE.HOUSING_TYPE)_idx);
        }

        /// <summary>
        /// This method only deactivates item objects and reactivates none. With owned rooms {0, 3}
        /// and four room objects, gRooms[1] and gRooms[2] are hidden while 0 and 3 keep their
        /// current state.
        /// </summary>
        void SetSlot(DEFINE.HOUSING_TYPE _type)
        {
            switch(_type)
            {
                case DEFINE.HOUSING_TYPE.HOUSING_ROOM:
                    gRoomSlot[0].SetSlot(DEFINE.HOUSING_TYPE.HOUSING_ROOM, DEFINE.SLOT_TYPE.SLOT_LOCK);
                    for (int i = 0; i < gRooms.Length; ++i)
                    {
                        if(!GLOBAL.iRoomIdx.Contains(i))
                        {
                            gRooms[i].SetActive(false);
                        }
                    }
                    break;
                case DEFINE.HOUSING_TYPE.HOUSING_PET:
                    gPetSlot[0].SetSlot(DEFINE.HOUSING_TYPE.HOUSING_PET, DEFINE.SLOT_TYPE.SLOT_LOCK);
                    for (int i = 0; i < gPets.Length; ++i)
                    {
                        if (!GLOBAL.iPetIdx.Contains(i))
                        {
                            gPets[i].SetActive(false);
                        }
                    }
                    break;
                case DEFINE.HOUSING_TYPE.HOUSING_FURNITURE:
                    gFurnitureSlot[0].SetSlot(DEFINE.HOUSING_TYPE.HOUSING_FURNITURE, DEFINE.SLOT_TYPE.SLOT_LOCK);
                    for (int i = 0; i < gFurnitures.Length; ++i)
                    {
                        if (!GLOBAL.iFurnitureIdx.Contains(i))
                        {
                            gFurnitures[i].SetActive(false);
                        }
                    }
                    break;
            }
        }

        public void TouchClose()
        {
            Debug.Log("TouchClose");
            if (!GLOBAL.bTouch)
            {
                return;
            }
            GLOBAL.bTouch = false;
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
            PopupMgr.Inst.HidePopup(false);
        }
        public void TouchRoom()
        {
            Debug.Log("TouchRoom");
            if (!GLOBAL.bTouch)
            {
                return;
            }
            // The tab handlers check GLOBAL.bTouch but leave it set, so tabs can be switched
            // repeatedly.
            SetView(0);
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
        }
        public void TouchPet()
        {
            Debug.Log("TouchPet");
            if (!GLOBAL.bTouch)
            {
                return;
            }
            SetView(1);
            // The tutorial moves on only at step 9 and only after the pet view is active.
            if (GLOBAL.bTuto && GLOBAL.iTutoIdx == 9)
            {
                Common.Tuto.TutoMgr.Inst.NextTuto();
            }
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
        }
        public void TouchFuniture()
        {
            Debug.Log("TouchFuniture");
            if (!GLOBAL.bTouch)
            {
                return;
            }
            SetView(2);
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
        }
    }
}
