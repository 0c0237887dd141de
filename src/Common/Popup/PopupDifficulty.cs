/*
 * Lets the player pick a difficulty and starts the game with it. A choice logs a game-start event
 * with GameManager's current type and GLOBAL.IsDaily, and adds one to the play count for that
 * type. It then sets GameManager's mode, moves GameManager into the Start state and closes the
 * popup. GameManager.GameType must already be set, as the game selection popups do.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.Platform;
using UnityEngine;
using UnityEngine.UI;
using static ELNOVO.Global.DEFINE;

namespace Common.Popup
{
    public class PopupDifficulty : BasePopup
    {

        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
            Debug.Log("OnShowPopup : " + GLOBAL.gameType);
            Debug.Log("GLOBAL.iSelectLevel : " + GLOBAL.iSelectLevel);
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
        /// difficulty is cast straight to Enums.ModeGame, so button values must match that enum.
        /// The mode is set before the state moves to Start, and both the analytics call and the
        /// play count read GameType first.
        /// </summary>
        public void TouchDifficulty(int difficulty)
        {
            Analytics.Inst.onGameStart((int)Singleton<GameManager>.Instance.GameType, difficulty, GLOBAL.IsDaily);
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

            // 게임 플레이 횟수 카운팅
            GLOBAL.Records.AddGamePlayCount((int)Singleton<GameManager>.Instance.GameType);

            Singleton<GameManager>.Instance.UpdateModeGame((Enums.ModeGame)difficulty);
            Singleton<GameManager>.Instance.UpdateState(Enums.StateGame.Start);
            PopupMgr.Inst.HidePopup(false);
        }




    }
}
