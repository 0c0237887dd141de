/*
 * Builds a share message and opens the share sheet with it and the rating link.
 */
using UnityEngine;
using ELNOVO.Global;
using Services;

namespace ELNOVO.Manager
{
    public class SocialMgr : MonoBehaviour
    {
        public static SocialMgr Inst;

        private static readonly string[] sHousingName = { "room", "pet", "furniture" };

        void Awake()
        {
            Inst = this;
            DontDestroyOnLoad(gameObject);
        }

        // type: DEFINE.SHARE
        public void Share(int type)
        {
            string sMsg;
            if (type == (int)DEFINE.SHARE.GATCHA)
            {
                // sHousingName is indexed by the housing type in the order room, pet, furniture.
                // Any other share type sends the star count instead.
                sMsg = "I got a new " + sHousingName[(int)GLOBAL.showHousingType] + " (No. " + GLOBAL.iShowHousingIdx + ") in Solitaire!";
            }
            else
            {
                sMsg = "I have " + GLOBAL.iStar + " stars in Solitaire!";
            }
            ShareSheet.Share(sMsg + " " + URLs.RATE_AND);
        }
    }
}
