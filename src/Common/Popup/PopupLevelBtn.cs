/*
 * One level button. SetBtn stores its level number and whether it is shown and playable, and tints
 * it with the cleared or uncleared colour pair. TouchGameStart launches that level's game scene.
 */
using UnityEngine;
using UnityEngine.UI;

using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;

namespace Common.Popup
{
	public class PopupLevelBtn : MonoBehaviour 
	{
		[SerializeField] private Text tLevel;
		[SerializeField] private Image[] img;

		private bool bShow;
		private bool bClear;
		private int iLv;

		public void SetBtn(bool _bShow, int _iLv, bool _bClear)
		{
			bClear = _bClear;
			bShow = _bShow;
			iLv = _iLv;
			tLevel.text = iLv.ToString();

			if(bClear)
			{
				img[0].color = DEFINE.BTN_COLOR_FRONT_1;
				img[1].color = DEFINE.BTN_COLOR_SHADOW_1;
			}
			else
			{
				img[0].color = DEFINE.BTN_COLOR_FRONT_0;
				img[1].color = DEFINE.BTN_COLOR_SHADOW_0;
			}

			// This only hides the button, so the caller must reactivate it before reuse.
			if(!_bShow)
			{
				this.gameObject.SetActive(false);
			}
		}
		public void TouchGameStart()
		{
			Debug.Log("TouchGameTest");
			// Taps on locked or hidden buttons are ignored.
			if(!GLOBAL.bTouch || !bClear || !bShow)
			{
				return;
			}

			GLOBAL.bTouch = false;

			SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

			PopupMgr.Inst.HidePopup();
			// Stored zero-based, so button 1 selects level 0.
			GLOBAL.iSelectLevel = iLv-1;
			// Any other game type keeps GameManager's previous GameType, and that value then picks
			// the scene name below.
			switch (GLOBAL.gameType)
			{
			case DEFINE.GAMETYPE.KLONDIKE:
				Singleton<GameManager>.Instance.GameType = Enums.GameScenes.Klondike;
				break;
			case DEFINE.GAMETYPE.SPIDER:
				Singleton<GameManager>.Instance.GameType = Enums.GameScenes.Spider;
				break;
			case DEFINE.GAMETYPE.TRIPEAK:
				Singleton<GameManager>.Instance.GameType = Enums.GameScenes.Tripeaks;
				break;

			}
			Contains.GamePlayScene = Enums._GameScene[(int)Singleton<GameManager>.Instance.GameType];

			Singleton<LoadingBehaviour>.Instance.ShowLoading(Contains.GamePlayScene, true, true, string.Empty);
		}
	}
}
