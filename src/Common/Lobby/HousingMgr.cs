/*
 * Builds and runs the lobby's housing scene. Rooms, pets and furniture are loaded from the counts
 * and index arrays in GLOBAL: rooms go under gRoom, and each pet or furniture piece goes under the
 * room with the same ordinal. Swipes pan gRoom, and pinches scale it between 0.2 and 1. MakeObj
 * adds or replaces an item through MakeRoom, MakeCha or MakeFuniture, which update GLOBAL, save
 * through DataMgr and may open the get-item popup. CheckNoti then refreshes the upgrade badge.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using HedgehogTeam.EasyTouch;
using ELNOVO.Global;
using ELNOVO.util;

namespace Common.Lobby
{
    public class HousingMgr : MonoBehaviour
    {

        public static HousingMgr Inst;

        //wallpaper
        public GameObject gRoom;
        public Camera camera;

        // room
        public List<GameObject> RoomList;

        // character
        public List<GameObject> ChaList;

        // funiture
        public List<GameObject> FunitureList;

        /// <summary>
        /// World point of the previous swipe sample, so each On_Swipe moves gRoom by only the
        /// latest increment.
        /// </summary>
        Vector3 lastTouchPosition;
        int fingerIndex = 0;
        private bool bMin;

        /// <summary>
        /// Result of the last CheckNoti: true when any room, pet or furniture upgrade can currently
        /// be taken.
        /// </summary>
        public bool bNoti;
        public GameObject gHousingNoti;
        
        /// <summary>
        /// Resets the badge flag before Init, whose closing CheckNoti recomputes it from saved
        /// progress.
        /// </summary>
        void Awake()
        {
            Inst = this;
            bNoti = false;
            Init();
        }

        /// <summary>
        /// For each type, iHousingHave gives how many items are owned, and the matching index array
        /// gives which prefab each ordinal uses.
        /// </summary>
        void Init()
        {
            RoomList = new List<GameObject>();
            ChaList = new List<GameObject>();
            FunitureList = new List<GameObject>();

            Debug.Log("GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_ROOM] : "+GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_ROOM]);
            // Room i takes its spot from ROOM_POSITION[i], so the owned room count must stay
            // within that table.
            for (int i = 0; i < GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_ROOM]; i++)
            {
                RoomList.Add(Utils.LoadHousingPrefab(DEFINE.HOUSING_TYPE.HOUSING_ROOM, GLOBAL.iRoomIdx[i]));
                RoomList[i].transform.parent = gRoom.transform;
                RoomList[i].transform.localPosition = GetRoomPosition(i);
            }

            Debug.Log("GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_PET] : "+GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_PET]);
            // Pet i is parented under room i, so this needs at least as many rooms as pets; the
            // offset and rotation match MakeCha.
            for (int i = 0; i < GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_PET]; i++)
            {
                ChaList.Add(Utils.LoadHousingPrefab(DEFINE.HOUSING_TYPE.HOUSING_PET, GLOBAL.iPetIdx[i]));
                ChaList[i].transform.parent = RoomList[i].transform;
                ChaList[i].transform.localPosition = new Vector3(-11, 2f, -4f);
                ChaList[i].transform.rotation = new Quaternion(0, 0, 0, 0);
            }

            Debug.Log("GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_FURNITURE] : "+GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_FURNITURE]);
            // Furniture i likewise needs room i to exist and uses the same offset as MakeFuniture.
            for (int i = 0; i < GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_FURNITURE]; i++)
            {
                FunitureList.Add(Utils.LoadHousingPrefab(DEFINE.HOUSING_TYPE.HOUSING_FURNITURE, GLOBAL.iFurnitureIdx[i]));
                FunitureList[i].transform.parent = RoomList[i].transform;
                FunitureList[i].transform.localPosition = new Vector3(11, 2f, 5f);
            }

            StartCoroutine("StartAnimalEff");

            CheckNoti();
        }

        void OnEnable()
        {
            Debug.Log("OnEnable");
            // Handlers are attached on each enable and detached in OnDisable, so gestures reach
            // this manager only while it is active.
            EasyTouch.On_Swipe += On_Swipe;
            EasyTouch.On_SwipeStart += On_SwipeStart;
            EasyTouch.On_SwipeEnd += On_SwipeEnd;
            EasyTouch.On_TouchStart2Fingers += On_TouchStart2Fingers;
            EasyTouch.On_PinchIn += On_PinchIn;
            EasyTouch.On_PinchOut += On_PinchOut;
            EasyTouch.On_PinchEnd += On_PinchEnd;
        }

        void OnDisable()
        {
            UnsubscribeEvent();
        }

        void OnDestroy()
        {
            Debug.Log("OnDestroy");
            UnsubscribeEvent();
        }

        // Unsubscribe all to events
        void UnsubscribeEvent()
        {
            EasyTouch.On_Swipe -= On_Swipe;
            EasyTouch.On_SwipeStart -= On_SwipeStart;
            EasyTouch.On_SwipeEnd -= On_SwipeEnd;
            EasyTouch.On_TouchStart2Fingers -= On_TouchStart2Fingers;
            EasyTouch.On_PinchIn -= On_PinchIn;
            EasyTouch.On_PinchOut -= On_PinchOut;
            EasyTouch.On_PinchEnd -= On_PinchEnd;
        }

        // swipe event
        void On_Swipe(Gesture gesture)
        {
            // Touch is projected to world space at depth 5, the same depth used at swipe start, so
            // successive samples are comparable.
            Vector3 v3pos = gesture.GetTouchToWorldPoint(5);

            // Only x and y follow the finger; z is kept, so panning never moves the room toward or
            // away from the camera.
            gRoom.transform.position = new Vector3(gRoom.transform.position.x + (v3pos - lastTouchPosition).x,
                gRoom.transform.position.y + (v3pos - lastTouchPosition).y,
                gRoom.transform.position.z);
            lastTouchPosition = v3pos;
        }

        // On Swipe start event
        void On_SwipeStart(Gesture gesture)
        {
            lastTouchPosition = gesture.GetTouchToWorldPoint(5);
        }

        // On Swipe end event
        void On_SwipeEnd(Gesture gesture)
        {
        }

        // Touch 2 fingers
        void On_TouchStart2Fingers(Gesture gesture)
        {
            // Pinch is switched on, and twist off, only when the two-finger touch starts on this
            // manager's own GameObject.
            if (gesture.pickedObject == this.gameObject)
            {
                EasyTouch.SetEnableTwist(false);
                EasyTouch.SetEnablePinch(true);
            }
        }

        // Pinch in event
        void On_PinchIn(Gesture gesture)
        {
            // Pinching amount
            float fPinch = Time.deltaTime * gesture.deltaPinch / 10;
            // Scale before the change, kept to rescale the position by the same ratio below.
            float fScale = gRoom.transform.localScale.x;

            // Doing the scale operation
            Vector3 v3Scale = new Vector3((gRoom.transform.localScale.x - fPinch),
                (gRoom.transform.localScale.y - fPinch),
                (gRoom.transform.localScale.z - fPinch));

            // Only x is tested because all three axes change together; a result under 0.2 snaps
            // the whole scale to the 0.2 zoom-out limit.
            if(v3Scale.x < 0.2f)
            {
                v3Scale.x = 0.2f;
                v3Scale.y = 0.2f;
                v3Scale.z = 0.2f;
            }

            gRoom.transform.localScale = v3Scale;

            // Multiplying x and y by newScale/oldScale scales the room about the world origin.
            // With scale 1.0, x = 4 and a new scale of 0.5, x becomes 2.
            gRoom.transform.position = new Vector3(gRoom.transform.position.x * v3Scale.x / fScale,
                gRoom.transform.position.y * v3Scale.y / fScale,
                gRoom.transform.position.z);
        }

        // Pinch out event
        void On_PinchOut(Gesture gesture)
        {
            // Pinching amount
            float fPinch = -(Time.deltaTime * gesture.deltaPinch / 10);
            // Negating the amount lets the same subtraction below enlarge the scale instead of
            // shrinking it.
            float fScale = gRoom.transform.localScale.x;

            // Doing the scale operation
            Vector3 v3Scale = new Vector3((gRoom.transform.localScale.x - fPinch),
                (gRoom.transform.localScale.y - fPinch),
                (gRoom.transform.localScale.z - fPinch));

            // Zoom-in is capped at 1, the scale the Make methods reset to.
            if(v3Scale.x > 1f)
            {
                v3Scale.x = 1f;
                v3Scale.y = 1f;
                v3Scale.z = 1f;
            }

            gRoom.transform.localScale = v3Scale;

            gRoom.transform.position = new Vector3(gRoom.transform.position.x * v3Scale.x / fScale,
                gRoom.transform.position.y * v3Scale.y / fScale,
                gRoom.transform.position.z);
        }

        void On_PinchEnd(Gesture gesture)
        {
        }

        /// <summary>
        /// Each check can only set bNoti to true, so a later check never clears an earlier hit.
        /// </summary>
        public void CheckNoti()
        {
            bNoti = false;
            // A room is available once stars reach the unlock requirement for the current housing
            // level.
            if (GLOBAL.iStar >= DEFINE.ROOM_UNLOCK_LEVEL(GLOBAL.iHousingLevel))
            {
                bNoti = true;
            }

            // A pet needs its level to be behind the housing level and enough coins for the
            // current pet level's price; && skips the price lookup when the level check fails.
            if (GLOBAL.iHousingLevel > GLOBAL.iPetLevel && GLOBAL.iCoin >= DEFINE.PET_PRICE[GLOBAL.iPetLevel])
            {
                bNoti = true;
            }

            if (GLOBAL.iHousingLevel > GLOBAL.iFurnutureLevel && GLOBAL.iCoin >= DEFINE.FURNITURE_PRICE[GLOBAL.iFurnutureLevel])
            {
                bNoti = true;
            }

            SetHousingNoti(bNoti);
        }

        public void SetHousingNoti(bool bActive)
        {
            gHousingNoti.SetActive(bActive);
        }

        IEnumerator StartAnimalEff()
        {
            if (ChaList.Count != 0)
            {
                int iIdx = Utils.RandomRange(0, ChaList.Count - 1);
                int iWait = Utils.RandomRange(10, 49);
            }

            
		    // Restarts itself by name every 2 seconds, so it keeps looping until the GameObject is
		    // deactivated or destroyed.
		    yield return new WaitForSeconds(2.0f);
		    StartCoroutine("StartAnimalEff");
        }

        public void LvupObj(DEFINE.HOUSING_TYPE type)
        {
        }

        /// <summary>
        /// Plays the effect for the newest item of a type. gRoom jumps to the effect position for
        /// that ordinal, and the effect spawns on the room of the same ordinal. Any type other than
        /// room or pet takes the furniture branch.
        /// </summary>
        public void GetEff(DEFINE.HOUSING_TYPE _type)
        {
            GameObject newEff;
            switch (_type)
            {
                case DEFINE.HOUSING_TYPE.HOUSING_ROOM:
                    // Reads the last list entry, so this must be called after the matching MakeObj
                    // has added the item.
                    gRoom.transform.position = GetRoomEffPosition(RoomList.Count - 1);
                    newEff = Utils.LoadHousingEffPrefab(_type, RoomList[RoomList.Count - 1]);
                    break;
                case DEFINE.HOUSING_TYPE.HOUSING_PET:
                    gRoom.transform.position = GetRoomEffPosition(ChaList.Count - 1);
                    newEff = Utils.LoadHousingEffPrefab(_type, RoomList[ChaList.Count - 1]);
                    break;
                default:
                    gRoom.transform.position = GetRoomEffPosition(FunitureList.Count - 1);
                    newEff = Utils.LoadHousingEffPrefab(_type, RoomList[FunitureList.Count - 1]);
                    break;
            }

            // The effect object is destroyed 1.55 seconds later by EndEff.
            StartCoroutine(EndEff(newEff));
        }

        IEnumerator EndEff(GameObject _go)
        {
            yield return new WaitForSeconds(1.55f);
            Destroy(_go);
        }

        /// <summary>
        /// A null newItem buys a fresh random item; a non-null newItem with its iIdx replaces the
        /// most recent item of that type. An unknown type adds nothing, but the badge is still
        /// recomputed.
        /// </summary>
        public void MakeObj(DEFINE.HOUSING_TYPE type, GameObject newItem = null, int iIdx = int.MinValue)
        {
            switch (type)
            {
                case DEFINE.HOUSING_TYPE.HOUSING_ROOM:
                    MakeRoom(newItem, iIdx);
                    break;
                case DEFINE.HOUSING_TYPE.HOUSING_PET:
                    MakeCha(newItem, iIdx);
                    break;
                case DEFINE.HOUSING_TYPE.HOUSING_FURNITURE:
                    MakeFuniture(newItem, iIdx);
                    break;
                default:
                    break;
            }
            CheckNoti();
        }

        Vector3 GetRoomEffPosition(int _idx)
        {
            return DEFINE.ROOM_EFF_POSITION[_idx];
        }

        Vector3 GetRoomPosition(int _idx)
        {
            return DEFINE.ROOM_POSITION[_idx];
        }


        /// <summary>
        /// With newItem set, the last room's count, index slot, GameObject and housing level are
        /// stepped back before newItem is added with the given iIdx. That iIdx must be real,
        /// because int.MinValue is overwritten only when buying. No coins are charged.
        /// </summary>
        public void MakeRoom(GameObject newItem = null, int iIdx = int.MinValue)
        {
            bool bShowPopup = true;
            if (newItem != null)
            {
                bShowPopup = false;
                GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_ROOM] -= 1;
                GLOBAL.iRoomIdx[GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_ROOM]] = -1;
                Destroy(RoomList[RoomList.Count - 1]);
                RoomList.RemoveAt(RoomList.Count - 1);
                GLOBAL.iHousingLevel--;
            }

            // Zoom is reset to full size; the position is not rescaled with it.
            gRoom.transform.localScale = new Vector3(1f, 1f, 1f);

            bMin = false;

            if (newItem == null)
            {
                // Draws until an index unused by any owned room comes up, so the loop ends only
                // while at least one index is free.
                iIdx = Utils.RandomRange(0, DEFINE.MAX_HOUSING_CNT);
                while (GLOBAL.iRoomIdx.Contains(iIdx))
                {
                    iIdx = Utils.RandomRange(0, DEFINE.MAX_HOUSING_CNT);
                }
            }

            // The slot is the current count, and then the count grows: with 2 rooms, the index
            // goes into iRoomIdx[2] and the count becomes 3.
            GLOBAL.iRoomIdx[GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_ROOM]] = iIdx;
            GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_ROOM] += 1;

            if (newItem == null)
            {
                RoomList.Add(Utils.LoadHousingPrefab(DEFINE.HOUSING_TYPE.HOUSING_ROOM, iIdx));
            }
            else
            {
                RoomList.Add(newItem);
            }
            RoomList[RoomList.Count - 1].transform.parent = gRoom.transform;
            // Uses iHousingLevel before its increment, so level 2 places the room at
            // ROOM_POSITION[2]. A replacement lands where the removed room was, because the level
            // was stepped back first.
            RoomList[RoomList.Count - 1].transform.localPosition = GetRoomPosition(GLOBAL.iHousingLevel);

            GLOBAL.iHousingLevel++;
            GLOBAL.showHousingType = DEFINE.HOUSING_TYPE.HOUSING_ROOM;
            GLOBAL.iShowHousingIdx = iIdx;

            ELNOVO.Manager.DataMgr.Inst.SaveRoom();
            // Only purchases show the get-item popup, after hiding the open one; replacements stay
            // silent.
            if (bShowPopup)
            {
                Popup.PopupMgr.Inst.HidePopup();
                Popup.PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_GETITEM);
            }
        }

        /// <summary>
        /// Same two paths as MakeRoom, but buying also charges the pet price, and the pet is
        /// parented under the room of its own ordinal.
        /// </summary>
        public void MakeCha(GameObject newItem = null, int iIdx = int.MinValue)
        {
            bool bShowPopup = true;
            if (newItem == null)
            {
                // The price is read at the pet level before the increment below, the same level
                // CheckNoti tested.
                GLOBAL.iCoin -= DEFINE.PET_PRICE[GLOBAL.iPetLevel];
                LobbyMgr.Inst.SetCoin();
            }
            else
            {
                bShowPopup = false;
                // On replace, the count, slot, GameObject and pet level are stepped back; the slot
                // stays -1 only until it is refilled below.
                GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_PET] -= 1;
                GLOBAL.iPetIdx[GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_PET]] = -1;
                Destroy(ChaList[ChaList.Count - 1]);
                ChaList.RemoveAt(ChaList.Count - 1);
                GLOBAL.iPetLevel--;
            }

            gRoom.transform.localScale = new Vector3(1f, 1f, 1f);

            bMin = false;

            if (newItem == null)
            {
                iIdx = Utils.RandomRange(0, DEFINE.MAX_PET_CNT);
                while (GLOBAL.iPetIdx.Contains(iIdx))
                {
                    iIdx = Utils.RandomRange(0, DEFINE.MAX_PET_CNT);
                }
            }
            GLOBAL.iPetIdx[GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_PET]] = iIdx;
            GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_PET] += 1;

            if (newItem == null)
            {
                ChaList.Add(Utils.LoadHousingPrefab(DEFINE.HOUSING_TYPE.HOUSING_PET, iIdx));
            }
            else
            {
                ChaList.Add(newItem);
            }
            GLOBAL.iPetLevel++;
            GLOBAL.showHousingType = DEFINE.HOUSING_TYPE.HOUSING_PET;
            GLOBAL.iShowHousingIdx = iIdx;

            ELNOVO.Manager.DataMgr.Inst.SaveRoom();

            // Pet n goes under room n with the offset and rotation Init uses, so room n must
            // exist.
            ChaList[ChaList.Count - 1].transform.parent = RoomList[ChaList.Count - 1].transform;
            ChaList[ChaList.Count - 1].transform.localPosition = new Vector3(-11, 2f, -4f);
            ChaList[ChaList.Count - 1].transform.rotation = new Quaternion(0, 0, 0, 0);

            if (bShowPopup)
            {
                Popup.PopupMgr.Inst.HidePopup();
                Popup.PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_GETITEM);
            }

        }
        /// <summary>
        /// Mirrors MakeCha for furniture, with its own price table, index array, level and offset.
        /// </summary>
        public void MakeFuniture(GameObject newItem = null, int iIdx = int.MinValue)
        {
            bool bShowPopup = true;
            if (newItem == null)
            {
                GLOBAL.iCoin -= DEFINE.FURNITURE_PRICE[GLOBAL.iFurnutureLevel];
                LobbyMgr.Inst.SetCoin();
            }
            else
            {
                bShowPopup = false;
                GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_FURNITURE] -= 1;
                GLOBAL.iFurnitureIdx[GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_FURNITURE]] = -1;
                Destroy(FunitureList[FunitureList.Count - 1]);
                FunitureList.RemoveAt(FunitureList.Count - 1);
                GLOBAL.iFurnutureLevel--;
            }

            gRoom.transform.localScale = new Vector3(1f, 1f, 1f);

            bMin = false;

            if (newItem == null)
            {
                iIdx = Utils.RandomRange(0, DEFINE.MAX_FURNITYRE_CNT);
                while (GLOBAL.iFurnitureIdx.Contains(iIdx))
                {
                    iIdx = Utils.RandomRange(0, DEFINE.MAX_FURNITYRE_CNT);
                }
            }
            GLOBAL.iFurnitureIdx[GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_FURNITURE]] = iIdx;
            GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_FURNITURE] += 1;

            if (newItem == null)
            {
                FunitureList.Add(Utils.LoadHousingPrefab(DEFINE.HOUSING_TYPE.HOUSING_FURNITURE, iIdx));
            }
            else
            {
                FunitureList.Add(newItem);
            }
            GLOBAL.iFurnutureLevel++;

            GLOBAL.showHousingType = DEFINE.HOUSING_TYPE.HOUSING_FURNITURE;
            GLOBAL.iShowHousingIdx = iIdx;
            ELNOVO.Manager.DataMgr.Inst.SaveRoom();

            FunitureList[FunitureList.Count - 1].transform.parent = RoomList[FunitureList.Count - 1].transform;
            FunitureList[FunitureList.Count - 1].transform.localPosition = new Vector3(11, 2f, 5f);

            if (bShowPopup)
            {
                Popup.PopupMgr.Inst.HidePopup();
                Popup.PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_GETITEM);
            }
        }
    }
}
