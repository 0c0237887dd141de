/*
 * Shows a housing item just received and offers a rewarded-ad reroll. On show it displays only the
 * image slot for GLOBAL.showHousingType and loads the sprite for GLOBAL.iShowHousingIdx from
 * Resources. It then shows either the ad-available or the unavailable button set. TouchRetry draws
 * a random index absent from the owned list and loads its sprite. After the ad reward it builds
 * that prefab, passes it to HousingMgr.MakeObj and swaps the displayed sprite. TouchClose plays
 * the get effect, closes the popup, advances the tutorial at two steps and reports the owned count
 * to analytics.
 */
using System.Collections.Generic;
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.Platform;
using ELNOVO.util;
using Common.Lobby;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Common.Popup {     
    public class PopupGetItem : BasePopup
    {
        [SerializeField]
        private GameObject fillAvailableButtonSet;
        [SerializeField]
        private GameObject fillUnavailableButtonSet;

        /// <summary>
        /// One image object per housing type, indexed by DEFINE.HOUSING_TYPE, so it needs at least
        /// HOUSING_TYPE.NUM entries.
        /// </summary>
        public GameObject[] gObjImg;

        /// <summary>
        /// Called when show popup
        /// </summary>
        /// <param name="callback"></param>
        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);

            string sPath = string.Empty;
            // Hides every type's image first, so after the next line only the current type's image
            // is active.
            for (int i = 0; i < (int)DEFINE.HOUSING_TYPE.NUM; i++)
            {
                gObjImg[i].SetActive(false);
            }
            gObjImg[(int)GLOBAL.showHousingType].SetActive(true);
            switch (GLOBAL.showHousingType)
            {
                case DEFINE.HOUSING_TYPE.HOUSING_ROOM:
                    // Each type has its own folder and one-letter prefix, followed by
                    // GLOBAL.iShowHousingIdx passed through Utils.formatNumber4; TouchRetry builds
                    // paths the same way.
                    sPath = "Housing/Img/Img_Room/r" + Utils.formatNumber4(GLOBAL.iShowHousingIdx);
                    break;
                case DEFINE.HOUSING_TYPE.HOUSING_PET:
                    sPath = "Housing/Img/Img_Pet/c" + Utils.formatNumber4(GLOBAL.iShowHousingIdx);
                    break;
                case DEFINE.HOUSING_TYPE.HOUSING_FURNITURE:
                    sPath = "Housing/Img/Img_Furniture/f" + Utils.formatNumber4(GLOBAL.iShowHousingIdx);
                    break;
            }
            // Resources.Load returns null when nothing exists at the path, and the cast then
            // leaves the Image without a sprite.
            gObjImg[(int)GLOBAL.showHousingType].GetComponent<Image>().sprite = (Sprite)Resources.Load(sPath, typeof(Sprite));

			// Exactly one button set is active: the available set when a rewarded ad can be shown,
			// otherwise the unavailable set.
			if(AdmobMgr.Inst.canShowRewardAd())
            {
                fillAvailableButtonSet.SetActive(true);
                fillUnavailableButtonSet.SetActive(false);
            }
            else
            {
                fillAvailableButtonSet.SetActive(false);
                fillUnavailableButtonSet.SetActive(true);
            }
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
        /// Hands the freshly built prefab and its index to HousingMgr for the current
        /// GLOBAL.showHousingType.
        /// </summary>
        public void RetryForReward(GameObject newItem, int iIdx)
        {
            Debug.Log("RetryForReward");
            HousingMgr.Inst.MakeObj(GLOBAL.showHousingType, newItem, iIdx);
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
            // The get effect runs before the popup hides; the tutorial and analytics steps after
            // it still read the same GLOBAL.showHousingType.
            HousingMgr.Inst.GetEff(GLOBAL.showHousingType);
            PopupMgr.Inst.HidePopup(false);
            // Step 7 advances only when a room was received, and step 11 only when a pet was; any
            // other step or type leaves the tutorial where it is.
            if (GLOBAL.bTuto)
            {
                if (GLOBAL.iTutoIdx == 7 && GLOBAL.showHousingType == DEFINE.HOUSING_TYPE.HOUSING_ROOM)
                {
                    Common.Tuto.TutoMgr.Inst.NextTuto();
                }
                if (GLOBAL.iTutoIdx == 11 && GLOBAL.showHousingType == DEFINE.HOUSING_TYPE.HOUSING_PET)
                {
                    Common.Tuto.TutoMgr.Inst.NextTuto();
                }

            }

            // Sends the type and that type's entry in GLOBAL.iHousingHave; a pet, for example,
            // reports HOUSING_PET with iHousingHave[HOUSING_PET].
            switch (GLOBAL.showHousingType)
            {
                case DEFINE.HOUSING_TYPE.HOUSING_ROOM:
                    Analytics.Inst.onMakeRoom((int)DEFINE.HOUSING_TYPE.HOUSING_ROOM, GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_ROOM]);
                    break;
                case DEFINE.HOUSING_TYPE.HOUSING_PET:
                    Analytics.Inst.onMakeRoom((int)DEFINE.HOUSING_TYPE.HOUSING_PET, GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_PET]);
                    break;
                case DEFINE.HOUSING_TYPE.HOUSING_FURNITURE:
                    Analytics.Inst.onMakeRoom((int)DEFINE.HOUSING_TYPE.HOUSING_FURNITURE, GLOBAL.iHousingHave[(int)DEFINE.HOUSING_TYPE.HOUSING_FURNITURE]);
                    break;
            }
        }

        /// <summary>
        /// Checks GLOBAL.bTouch but, unlike TouchClose, leaves it set, so the popup stays open for
        /// further rerolls.
        /// </summary>
        public void TouchRetry()
        {
            Debug.Log("TouchRoom");
            if (!GLOBAL.bTouch)
            {
                return;
            }
			if(AdmobMgr.Inst.canShowRewardAd())
            {
                // work random
                int cnt = 0;
                string sPath = string.Empty;
                List<int> iHaveIdx = null;
                // Picks the resource path prefix, the upper bound for the random draw and the
                // owned-index list that matches the current type.
                switch (GLOBAL.showHousingType)
                {
                    case DEFINE.HOUSING_TYPE.HOUSING_ROOM:
                        sPath = "Housing/Img/Img_Room/r";
                        cnt = DEFINE.MAX_HOUSING_CNT;
                        iHaveIdx = GLOBAL.iRoomIdx;
                        break;
                    case DEFINE.HOUSING_TYPE.HOUSING_PET:
                        sPath = "Housing/Img/Img_Pet/c";
                        cnt = DEFINE.MAX_PET_CNT;
                        iHaveIdx = GLOBAL.iPetIdx;
                        break;
                    case DEFINE.HOUSING_TYPE.HOUSING_FURNITURE:
                        sPath = "Housing/Img/Img_Furniture/f";
                        cnt = DEFINE.MAX_FURNITYRE_CNT;
                        iHaveIdx = GLOBAL.iFurnitureIdx;
                        break;
                }
                // Draws with Utils.RandomRange(0, cnt) and draws again while the result is already
                // owned. With owned {0, 2}, a draw of 2 is rejected and drawing repeats until an
                // index missing from the list comes up.
                int iIdx = Utils.RandomRange(0, cnt);
                while (iHaveIdx.Contains(iIdx))
                {
                    iIdx = Utils.RandomRange(0, cnt);
                }
                // The sprite is loaded before the ad, so the reward callback only needs to assign
                // it.
                Sprite sprite = (Sprite)Resources.Load(sPath + Utils.formatNumber4(iIdx), typeof(Sprite));

				// All changes wait for the reward callback. It builds the prefab for the chosen
				// index, moves it to Vector3.left * 100 and registers it through RetryForReward.
				// It then swaps the shown image to the sprite loaded above.
				AdmobMgr.showReward(() => {
                    GameObject newItem = Utils.LoadHousingPrefab(GLOBAL.showHousingType, iIdx);
                    newItem.transform.position = Vector3.left * 100;
					RetryForReward(newItem, iIdx);
					gObjImg[(int)GLOBAL.showHousingType].GetComponent<Image>().sprite = sprite;

                    // Ad availability is checked again after the reward, so the button sets show
                    // whether another reroll can be offered.
                    if(AdmobMgr.Inst.canShowRewardAd())
                    {
                        fillAvailableButtonSet.SetActive(true);
                        fillUnavailableButtonSet.SetActive(false);
                    }
                    else
                    {
                        fillAvailableButtonSet.SetActive(false);
                        fillUnavailableButtonSet.SetActive(true);
                    }
				});
            }
            else
            {
                // No ad is available at touch time, so the unavailable set is shown and no reroll
                // takes place.
                fillAvailableButtonSet.SetActive(false);
                fillUnavailableButtonSet.SetActive(true);
            }
        }

    }

}
