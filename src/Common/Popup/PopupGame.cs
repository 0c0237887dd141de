/*
 * Game selection popup for normal, non-daily play. On show it fills six labels with games played
 * and won per mode from GLOBAL.Records. TouchGoLevel maps a button index to a game type on both
 * GLOBAL and GameManager, clears the daily flag, starts loading the play scene and closes the
 * popup. TouchClose only closes it. Both handlers clear GLOBAL.bTouch, so a second tap that
 * reaches them is ignored.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;
using Common.Lobby;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using static ELNOVO.Global.DEFINE;

namespace Common.Popup {     
    public class PopupGame : BasePopup
    {
		/// <summary>
		/// Words placed before the counts by string.Format; 12 Klondike wins shows as "Wins 12".
		/// </summary>
		private const string GAMES = "Games";
		private const string WINS = "Wins";

		[SerializeField] private UnityEngine.UI.Text klondikeGamesText;
		[SerializeField] private UnityEngine.UI.Text klondikeWinsText;
		[SerializeField] private UnityEngine.UI.Text spiderGamesText;
		[SerializeField] private UnityEngine.UI.Text spiderWinsText;
		[SerializeField] private UnityEngine.UI.Text tripeaksGamesText;
		[SerializeField] private UnityEngine.UI.Text tripeaksWinsText;
	
        /// <summary>
        /// Called when show popup
        /// </summary>
        /// <param name="callback"></param>
        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
			klondikeGamesText.text = string.Format("{0} {1}", GAMES, GLOBAL.Records.KlondikeGamesPlayed);
			klondikeWinsText.text = string.Format("{0} {1}", WINS, GLOBAL.Records.KlondikeGamesWon);
			spiderGamesText.text = string.Format("{0} {1}", GAMES, GLOBAL.Records.SpiderGamesPlayed);
			spiderWinsText.text = string.Format("{0} {1}", WINS, GLOBAL.Records.SpiderGamesWon);
			tripeaksGamesText.text = string.Format("{0} {1}", GAMES, GLOBAL.Records.TripeaksGamesPlayed);
			tripeaksWinsText.text = string.Format("{0} {1}", WINS, GLOBAL.Records.TripeaksGamesWon);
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

		public void TouchGoLevel(int _idx)
		{
			Debug.Log("TouchGoLevel");
			if (!GLOBAL.bTouch)
			{
				return;
			}
			GLOBAL.bTouch = false;
			// _idx is cast to GAMETYPE, so buttons must pass the KLONDIKE, SPIDER or TRIPEAK
			// value. Any other value leaves GameManager.GameType unchanged, and the scene below is
			// then chosen from that earlier type.
			GLOBAL.gameType = (DEFINE.GAMETYPE)_idx;
            Debug.Log(GLOBAL.gameType);

            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
			switch(GLOBAL.gameType)
			{
				case GAMETYPE.KLONDIKE:
					Singleton<GameManager>.Instance.GameType = Enums.GameScenes.Klondike;
					break;
				case GAMETYPE.SPIDER:
					Singleton<GameManager>.Instance.GameType = Enums.GameScenes.Spider;
					break;
				case GAMETYPE.TRIPEAK:
					Singleton<GameManager>.Instance.GameType = Enums.GameScenes.Tripeaks;
					break;
			}

			// 일일미션 표시
			GLOBAL.IsDaily = false;
			
			// Scene comes from Enums._GameScene indexed by the type set in the switch above, so
			// that switch must run first.
			Contains.GamePlayScene = Enums._GameScene[(int)Singleton<GameManager>.Instance.GameType];
			Singleton<LoadingBehaviour>.Instance.ShowLoading(Contains.GamePlayScene, true, true, string.Empty);

			PopupMgr.Inst.HidePopup(false);
		}

	}
}
