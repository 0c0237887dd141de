using UnityEngine;
using UnityEngine.SceneManagement;
using ELNOVO.Global;
using Common.Popup;

namespace ELNOVO.Manager
{
    public class SceneMgr : MonoBehaviour
    {
        public static SceneMgr Inst;

        void Awake()
        {
            Inst = this;
            DontDestroyOnLoad(gameObject);
        }

        void Update()
        {
            // the back key (Android): in the lobby, with no popup open, ask to quit
            if (Input.GetKeyDown(KeyCode.Escape) && GLOBAL.CurrentSceneIdx == DEFINE.SCENE.LOBBY && !GLOBAL.bPopupShow)
            {
                PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_QUIT);
            }
        }

        public void ChangeScene(DEFINE.SCENE scene)
        {
            // what the scene being left changed is kept
            DataMgr.Inst.SaveData();

            GLOBAL.PreviousSceneIdx = GLOBAL.CurrentSceneIdx;
            GLOBAL.CurrentSceneIdx = scene;
            GLOBAL.CurrentSceneName = DEFINE.SCENE_NAME[(int)scene];

            // the popups of the scene left go with it
            GLOBAL.bPopupShow = false;
            GLOBAL.bTouch = true;

            Debug.Log("ChangeScene : " + GLOBAL.CurrentSceneName);
            SceneManager.LoadScene(GLOBAL.CurrentSceneName);

            // the new scene's music, as PopupConfig.TouchBgm chooses it
            SoundMgr.Inst.PlayBGM(scene == DEFINE.SCENE.KLONDIKE ? SOUND.BGM_GAME1
                : scene == DEFINE.SCENE.SPIDER ? SOUND.BGM_GAME2
                : scene == DEFINE.SCENE.TRIPEAKS ? SOUND.BGM_GAME3
                : SOUND.BGM_LOBBY);
        }
    }
}
