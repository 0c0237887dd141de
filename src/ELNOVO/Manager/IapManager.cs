/*
 * Buys coin packs through AppStore. On success it adds the pack's coins, saves, and refreshes the
 * lobby's coin count with its effect.
 */
using UnityEngine;
using ELNOVO.Global;
using Common.Lobby;
using Services;

namespace ELNOVO.Manager
{
    public class IapManager : MonoBehaviour
    {
        public static IapManager Inst;

        void Awake()
        {
            Inst = this;
            DontDestroyOnLoad(gameObject);
        }

        // coin pack index of DEFINE.SHOP_COIN
        public void BuyConsumable(int index)
        {
            // Pack 2 is bought as "coin_pack_2" and, if the purchase succeeds, credits
            // DEFINE.SHOP_COIN[2]. A failure is only logged.
            AppStore.Purchase("coin_pack_" + index, (productId) => OnPurchased(index), OnPurchaseFailed);
        }

        private void OnPurchased(int index)
        {
            GLOBAL.iCoin += DEFINE.SHOP_COIN[index];
            DataMgr.Inst.SaveData();
            LobbyMgr.Inst.SetCoin();
            LobbyMgr.Inst.CoinEff();
        }

        private void OnPurchaseFailed(string productId, string reason)
        {
            Debug.Log("Purchase failed : " + productId + " : " + reason);
        }
    }
}
