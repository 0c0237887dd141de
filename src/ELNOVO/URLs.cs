/*
 * Holds outbound web addresses as mutable static strings: store rating and more-games pages with
 * separate iOS and Android entries, an Android-only cross-promotion link, and one social page.
 */
namespace ELNOVO
{
    namespace Global
    {
        public class URLs
        {
            public static string RATE_IOS ="https://apps.sample-studio.example/ios/card-game";
            public static  string RATE_AND = "https://apps.sample-studio.example/android/card-game";
            public static string MORE_GAME_IOS = "https://apps.sample-studio.example/ios/more-games";
            public static string MORE_GAME_AND = "https://apps.sample-studio.example/android/more-games";
            public static string CROSS_GAME_AND = "https://apps.sample-studio.example/android/block-game";
            public static string FACEBOOK = "https://social.sample-studio.example/page";
        }
    }
}
