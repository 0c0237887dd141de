using ELNOVO.Global;
using Common.Popup;

namespace ELNOVO.Manager
{
    public class UIBehaviours : Singleton<UIBehaviours>
    {
        void Start()
        {
            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_DIFFICULTY);
        }

        // bReplay: same deal again; there is no deal here, so the game scene is simply loaded again
        public void DoNewGame(bool bReplay)
        {
            GameManager.Instance.UpdateState(Enums.StateGame.None);
            if (!ReferenceEquals(GamePlay.Instance, null))
            {
                GamePlay.Instance.StopTimingHandle();
            }
            LoadingBehaviour.Instance.ShowLoading(Contains.GamePlayScene, true, true, string.Empty);
        }
    }
}
