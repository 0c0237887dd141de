/*
 * Startup scene script: Start marks loading finished, and after 0.1 seconds GoMain asks SceneMgr
 * to switch to the lobby. If the flag is false at that point, GoMain restarts itself to poll
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ELNOVO.Logo
{
    
    public class Logo : MonoBehaviour
    {

        public float fSceneChangeTime;
        // Use this for initialization
        void Start()
        {
            Global.GLOBAL.bLoadEnd = true;
            StartCoroutine("GoMain");
        }

        private IEnumerator GoMain()
        {

            yield return new WaitForSeconds(0.1f);
            if(Global.GLOBAL.bLoadEnd)
            {
                Manager.SceneMgr.Inst.ChangeScene(Global.DEFINE.SCENE.LOBBY);
            }
            else
            {
                StartCoroutine("GoMain");
            }
        }
    }

}
