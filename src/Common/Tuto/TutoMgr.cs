/*
 * Runs the step-by-step tutorial by showing one GameObject from gTuto at a time, chosen by
 * GLOBAL.iTutoIdx. Awake publishes the instance through the static Inst, then either shows the
 * current step or destroys itself when GLOBAL.bTuto is false. NextTuto hides the current step,
 * advances the index, reports it to Analytics, shows the next step for some indices, ends the
 * tutorial at 12, and always saves through DataMgr. ActiveTuto shows the current step on demand.
 */
using UnityEngine;
using ELNOVO.Manager;
using ELNOVO.Global;
using GoogleMobileAds.Api;
using ELNOVO.Platform;

namespace Common.Tuto
{
    public class TutoMgr : MonoBehaviour
    {
        public static TutoMgr Inst;

        [SerializeField]
        public GameObject[] gTuto;//튜토리얼들

        //Awake 단계
        void Awake()
        {
            Inst = this;
            // Step 2 is skipped here, so on a load at index 2 nothing is shown until ActiveTuto is
            // called.
            if (GLOBAL.bTuto)
            {
                if (GLOBAL.iTutoIdx != 2)
                {
                    ELNOVO.Platform.Analytics.Inst.onTuto(GLOBAL.iTutoIdx);
                    gTuto[GLOBAL.iTutoIdx].SetActive(true);
                }
            }
            else
            {
                DestroyObject(gameObject);
            }
        }

        //튜토리얼 실행
        public void ActiveTuto()
        {
            // gTuto needs an entry for the current index, or this throws.
            ELNOVO.Platform.Analytics.Inst.onTuto(GLOBAL.iTutoIdx);
            gTuto[GLOBAL.iTutoIdx].SetActive(true);
        }

        //튜토리얼 다음단계
        public void NextTuto()
        {
            Debug.Log(GLOBAL.iTutoIdx);
            // The current step is hidden before the index moves on, so only one step object is
            // shown at a time.
            gTuto[GLOBAL.iTutoIdx].SetActive(false);
            GLOBAL.iTutoIdx += 1;
            ELNOVO.Platform.Analytics.Inst.onTuto(GLOBAL.iTutoIdx);
            // Steps 1-3 and 6-11 show their objects, 4 and 5 show nothing, and 12 clears bTuto.
            // For example, at index 3 a call hides gTuto[3] and moves to 4 with nothing shown; the
            // next call hides gTuto[4] and moves to 5.
            switch (GLOBAL.iTutoIdx)
            {
                case 1:
                    gTuto[GLOBAL.iTutoIdx].SetActive(true);
                    break;
                case 2:
                    gTuto[GLOBAL.iTutoIdx].SetActive(true);
                    break;
                case 3:
                    gTuto[GLOBAL.iTutoIdx].SetActive(true);
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    gTuto[GLOBAL.iTutoIdx].SetActive(true);
                    break;
                case 7:
                    gTuto[GLOBAL.iTutoIdx].SetActive(true);
                    break;
                case 8:
                    gTuto[GLOBAL.iTutoIdx].SetActive(true);
                    break;
                case 9:
                    gTuto[GLOBAL.iTutoIdx].SetActive(true);
                    break;
                case 10:
                    gTuto[GLOBAL.iTutoIdx].SetActive(true);
                    break;
                case 11:
                    gTuto[GLOBAL.iTutoIdx].SetActive(true);
                    break;
                case 12:
                    GLOBAL.bTuto = false;
                    break;
            }
            // Saving runs for every step, including the step that ends the tutorial.
            DataMgr.Inst.SaveTuto();
        }
    }
}
