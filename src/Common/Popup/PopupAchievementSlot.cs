/*
 * Drives one row of an achievement list. SetSlot lights the star icons, writes the progress text
 * and bar, and chooses which of two buttons to show. It also stores the row's type, which
 * TouchGetReward later hands to the PopupAchievement under the object named "Popup" so that popup
 * can rebuild its slots. SetSlot must therefore run before TouchGetReward.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;
using Common.Lobby;
using UnityEngine;
using UnityEngine.UI;
using static ELNOVO.Global.DEFINE;

namespace Common.Popup {
    public class PopupAchievementSlot : MonoBehaviour
    {
        public GameObject[] gStar;
        public GameObject[] gBtns;
        public Text tInfo;
        public Text tRewardText;
        public Image imgProgress;
        private int type;
        private int iStar;

        /// <summary>
        /// With five stars the row reads "clear" and hides both buttons. Below five, a true state
        /// shows gBtns[1] with the reward amount and a full bar. A false state shows gBtns[0] with
        /// the bar at info1/info2, so 3 and 4 give 0.75.
        /// </summary>
        public void SetSlot(bool state, int reward, int info1, int info2, int star, int _type)
        {
            type = _type;
            iStar = star;
            // Always walks exactly five star objects, so gStar needs at least five entries; star 2
            // lights gStar[0] and gStar[1] and hides the rest.
            for (int i = 0; i < 5; ++i)
            {
                if (i < star)
                {
                    gStar[i].SetActive(true);
                }
                else
                {
                    gStar[i].SetActive(false);
                }
            }

            if (star == 5)
            {
                tInfo.text = "clear";
                gBtns[0].SetActive(false);
                gBtns[1].SetActive(false);
                imgProgress.fillAmount = 1;
            }
            else
            {
                tInfo.text = info1 + "/" + info2;
                if (state)
                { // getButton
                    gBtns[0].SetActive(false);
                    gBtns[1].SetActive(true);
                    tRewardText.text = reward.ToString();
                    imgProgress.fillAmount = 1;
                }
                else
                {
                    gBtns[0].SetActive(true);
                    gBtns[1].SetActive(false);
                    imgProgress.fillAmount = (float)info1 / info2;
                }
            }
        }

        public void TouchGetReward()
        {
            Debug.Log("TouchClose");
            if (!GLOBAL.bTouch)
            {
                return;
            }

            GameObject.Find("Popup").GetComponentInChildren<PopupAchievement>().SetSlots(type);
        }

    }

}
