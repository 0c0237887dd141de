using UnityEngine;
using UnityEngine.SceneManagement;
using ELNOVO.Global;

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

        public void ChangeScene(DEFINE.SCENE scene)
        {
            GLOBAL.PreviousSceneIdx = GLOBAL.CurrentSceneIdx;
            GLOBAL.CurrentSceneIdx = scene;
            GLOBAL.CurrentSceneName = DEFINE.SCENE_NAME[(int)scene];

            // the popups of the scene left go with it
            GLOBAL.bPopupShow = false;
            GLOBAL.bTouch = true;

            Debug.Log("ChangeScene : " + GLOBAL.CurrentSceneName);
            SceneManager.LoadScene(GLOBAL.CurrentSceneName);
        }
    }
}
