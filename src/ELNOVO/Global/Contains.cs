namespace ELNOVO
{
    namespace Global
    {
        public static class Contains
        {
            public static string GamePlayScene;             // scene of the chosen game
            public static bool IsReadyShowAds = false;      // show an interstitial after the next scene load
        }
    }
}
