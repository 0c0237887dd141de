/*
 * Win popup. When shown, it reads the records for the current scene and difficulty, grants the
 * reward, marks daily progress and saves. The player can then double the reward through a rewarded
 * ad, go home, or start the next level. The amounts in iStar and iCoin are already added to GLOBAL
 * when it opens, and TouchDouble builds on them. GLOBAL.IsDaily is read for analytics and for the
 * button choice before it is cleared further down, so that order matters.
 */
using UnityEngine;
using UnityEngine.UI;

using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.Platform;
using ELNOVO.util;

namespace Common.Popup
{
    public class PopupLevelClear : BasePopup
    {
        [SerializeField] private Text difficultyText;
        [SerializeField] private Text timeText;
        [SerializeField] private Text scoreText;
        [SerializeField] private Text moveText;
        [SerializeField] private GameObject recordTimeMark;
        [SerializeField] private GameObject recordScoreMark;
        [SerializeField] private GameObject recordMoveMark;

        public Text tStar;
        public Text tCoin;
        public Text tCnt;

        private int iStar;
        private int iCoin;
        /// <summary>
        /// Set only by the ad reward, and shown in tCnt.
        /// </summary>
        private int iMulti;

        /// <summary>
        /// Index 0 is the plain button set; index 1 offers the doubling ad.
        /// </summary>
        public GameObject[] gBtns;
        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
            Debug.Log("OnShowPopup : " + GLOBAL.gameType);
            Debug.Log("GLOBAL.iSelectLevel : " + GLOBAL.iSelectLevel);

            var modeGame = Singleton<GameManager>.Instance.GetModeGame();
            var gameScene = Singleton<GameManager>.Instance.GameType;

            Analytics.Inst.onGameClear((int)gameScene, (int)modeGame, GLOBAL.IsDaily);

            var indexModeGame = (int)modeGame;
            var indexGameType = (int)gameScene;

            var time = GLOBAL.Records.GetTime(indexGameType, indexModeGame);

            difficultyText.text = modeGame.ToString();
            // Splits seconds into minutes and seconds, so 125 shows as 02:05.
            timeText.text = string.Format("{0:00}:{1:00}", time / 60, time % 60);
            scoreText.text = GLOBAL.Records.GetScore(indexGameType, indexModeGame).ToString();
            moveText.text = GLOBAL.Records.GetMoveCounts(indexGameType, indexModeGame).ToString();

            //If this game has new record, then set visible;
            recordTimeMark.SetActive(GLOBAL.Records.HaveSetTimeRecord);
            recordScoreMark.SetActive(GLOBAL.Records.HaveSetScoreRecord);
            recordMoveMark.SetActive(GLOBAL.Records.HaveSetMoveCountRecord);

            // Daily games never offer doubling.
            if (AdmobMgr.canShowReward() && !GLOBAL.IsDaily)
            {
                gBtns[0].SetActive(false);
                gBtns[1].SetActive(true);
            }
            else
            {
                gBtns[0].SetActive(true);
                gBtns[1].SetActive(false);
            }
            if (GLOBAL.IsDaily)
            {
                // From here on a later clear counts as a normal game unless IsDaily is set again.
                GLOBAL.IsDaily = false;
                // A daily clear pays 2 stars and 20 coins; a normal clear pays 1 and 10.
                iStar = 2;
                iCoin = 20;
                if(Singleton<GameManager>.Instance.GameType == Enums.GameScenes.Klondike)
                {
                    GLOBAL.DailyInfo.IsKlondikeDone = true;
                }
                else if (Singleton<GameManager>.Instance.GameType == Enums.GameScenes.Spider)
                {
                    GLOBAL.DailyInfo.IsSpiderDone = true;
                }
                else if(Singleton<GameManager>.Instance.GameType == Enums.GameScenes.Tripeaks)
                {
                    GLOBAL.DailyInfo.IsTripeaksDone = true;
                }
            }
            else
            {
                iStar = 1;
                iCoin = 10;
            }
            tStar.text = iStar.ToString();
            tCoin.text = iCoin.ToString();

            // The reward is added before ClearGame and SaveData, so the saved totals include it.
            GLOBAL.iStar += iStar;
            GLOBAL.iCoin += iCoin;

            DataMgr.Inst.ClearGame();
            DataMgr.Inst.SaveData();

            if(GLOBAL.bTuto)
            {
                // Moves the tutorial from step 2 straight to step 5.
                if(GLOBAL.iTutoIdx == 2)
                {
                    GLOBAL.iTutoIdx = 5;
                }
            }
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

        public void TouchHome()
        {
            Debug.Log("TouchHome");

            if (GLOBAL.bTouch)
            {
                GLOBAL.bTouch = false;

                SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

                PopupMgr.Inst.HidePopup();
                Singleton<GameManager>.Instance.UpdateState(Enums.StateGame.None);
                // Stops GamePlay's timer only when that singleton reference is not null.
                if (!ReferenceEquals(Singleton<GamePlay>.Instance, null))
                    Singleton<GamePlay>.Instance.StopTimingHandle();

                // Index 3 of Enums._GameScene is the destination here.
                Singleton<LoadingBehaviour>.Instance.ShowLoading(Enums._GameScene[3], true, true, string.Empty);
                
                Contains.IsReadyShowAds = true;
                
            }
        }
        public void TouchDouble()
        {
            Debug.Log("Double");
            if (GLOBAL.bTouch)
            {
                SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

                if (AdmobMgr.canShowReward())
                {
                    // The callback adds the granted amounts again and then doubles the shown
                    // values. After a normal clear, GLOBAL gains 1 more star and 10 more coins,
                    // and the texts go from 1 and 10 to 2 and 20.
                    AdmobMgr.showReward(() =>
                    {
                        GLOBAL.iStar += iStar;
                        GLOBAL.iCoin += iCoin;
                        iStar *= 2;
                        iCoin *= 2;
                        tStar.text = iStar.ToString();
                        tCoin.text = iCoin.ToString();
                        iMulti = 2;
                        tCnt.text = iMulti.ToString();
                    });

                }
                // The buttons switch back whether or not an ad was available.
                gBtns[0].SetActive(true);
                gBtns[1].SetActive(false);
            }
        }
        public void TouchNext()
        {
            Debug.Log("TouchNext");
            if (GLOBAL.bTouch)
            {
                GLOBAL.bTouch = false;

                SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

                // Advances to the next level before starting the new game with it.
                GLOBAL.iSelectLevel++;

                PopupMgr.Inst.HidePopup();
                Singleton<UIBehaviours>.Instance.DoNewGame(false);
            }
        }
    }
}
