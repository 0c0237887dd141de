/*
 * Holds the game's shared constants and lookup tables: scene and popup identifiers with matching
 * name arrays, popup animation tuning, ad and shop values, level limits, housing layout positions
 * and prices, and achievement targets with their coin rewards. Each enum that pairs with a string
 * array depends on its values starting at 0 in the same order as the array, with NONE at -1
 * outside the range and NUM equal to the entry count. Most values are static fields rather than
 * const, so any code can reassign them at runtime and every reader sees the new value.
 */
using UnityEngine;

namespace ELNOVO
{
    namespace Global
    {
        public class DEFINE
        {
            /// <summary>
            /// Only these two keys are const. Almost every other value in this class is a mutable
            /// static field.
            /// </summary>
            public const string PREF_KEY_BGM = "prefkeybgm";
            public const string PREF_KEY_SFX = "prefkeysfx";

            /// <summary>
            /// Values double as indexes into SCENE_NAME: FIRST (0) maps to "FirstScene" and
            /// TRIPEAKS (4) maps to "TripeaksSolitaire". NONE (-1) has no name, and NUM (5) equals
            /// the array length. A new scene needs an entry in both places, at the same position.
            /// </summary>
            public enum SCENE
            {
                NONE = -1,
                FIRST = 0,
                LOBBY,

                KLONDIKE,
                SPIDER,
                TRIPEAKS,

                NUM,
            };
            public static readonly string[] SCENE_NAME =
            {
                "FirstScene",
                "LobbyScene",
	
		        "KlondikeSolitaire",
                "SpiderSolitaire",
		        "TripeaksSolitaire",
            };

            /// <summary>
            /// Parallel to POPUP_NAME by index. The 19 entries run from POPUP_LEVEL (0) to
            /// POPUP_RETURN_HOME (18), and NUM (19) is the count; for example, POPUP_DAILY_GAME
            /// (16) resolves to "Popup_Daily". Inserting a value without inserting a name at the
            /// same spot shifts every later lookup by one.
            /// </summary>
            public enum POPUP
            {
                NONE = -1,
                POPUP_LEVEL = 0,
                POPUP_GAME,
                POPUP_ACHIEVEMENT,
                POPUP_SHOP,
                POPUP_HOUSING,
                POPUP_CONFIG,
                POPUP_NEDDCOIN,
                POPUP_QUIT,

                SLIDE_LEVEL_CLEAR,
                SLIDE_LEVEL_FAIL,
                SLIDE_LEVEL,
                SLIDE_OUTOFMOVES,
                POPUP_GETITEM,
                SLIDE_QUITTHEGAME,
                SLIDE_RETRY,
		        POPUP_DIFFICULTY,
                POPUP_DAILY_GAME,
                POPUP_NEW_GAME,
                POPUP_RETURN_HOME,

                NUM,
            };
            public static readonly string[] POPUP_NAME =
            {
                "Popup_Level",
                "Popup_Game",
                "Popup_Achievement",
                "Popup_Shop",
                "Popup_Housing",
                "Popup_Config",
                "Popup_NeddCoin",
                "Popup_Quit",
                
                "Slide_Level_Clear",
                "Slide_Level_Fail",
                "Slide_Level",
                "Slide_OutofMoves",
                "Popup_GetItem",
                "Slide_QuitTheGame",
                "Slide_Retry",
		        "Popup_Difficulty",
                "Popup_Daily",
                "Popup_New_Game",
                "Popup_Return_Home",
            };
            public static float POPUP_SCALE_MIN = 0.01f;
            public static float POPUP_SCALE_MAX = 1f;
            public static float POPUP_PUNCH_SCALE = 0.15f;
            public static float POPUP_ANI_TIME = 0.1f;
            public static float POPUP_ANI_TIME2 = 0.1f;

            public static Vector3 STARTPOS = new Vector3(0, 40, 0);
            public static Vector3 POPUP_STARTPOS = new Vector3(0, 0, 0);

            public static int APP_VERSION_IOS = 908;
            public static int APP_VERSION_ANDROID = 908;

            public static string APP_VERSION_IOS_S = "Ver 0.9.0";
            public static string APP_VERSION_ANDROID_S = "Ver 0.9.0";

            public enum VERSION
            {
                NONE = -1,
                ANDROID = 0,
                IOS = 1,
                NUM = 2,
            };
            /// <summary>
            /// Starts as ANDROID and is an ordinary static field, so nothing in this class changes
            /// it for other platforms.
            /// </summary>
            public static VERSION PLATFORM = VERSION.ANDROID;

            public static int AD_COOLTIME = 300; // 60 * 5
            public static int AD_SHOP_COIN = 300;

            public static int INTERSTITIAL_SHOW_PROBABILITY = 20;
            public static string[] COIN_TIER = { "0", "US$ 0.99", "US$ 1.99", "US$ 2.99" };                // 코인 팩 가격(상위티어)

            /// <summary>
            /// Channels are written as 0–255 values divided by 255 to fit Unity's 0–1 Color range.
            /// For example, 179/255 ≈ 0.70 gives the gray _0 front, and 124/255, 181/255, 70/255 ≈
            /// 0.49, 0.71, 0.27 gives the green _1 front. All four colors are fully opaque.
            /// </summary>
            public static Color BTN_COLOR_FRONT_0 = new Color(179f / 255f, 179f / 255f, 179f / 255f, 1f);
            public static Color BTN_COLOR_FRONT_1 = new Color(124f / 255f, 181f / 255f, 70f / 255f, 1f);
            /// <summary>
            /// Each shadow is darker than its matching front: gray 128 against 179, and green 81,
            /// 116, 47 against 124, 181, 70.
            /// </summary>
            public static Color BTN_COLOR_SHADOW_0 = new Color(128f / 255f, 128f / 255f, 128f / 255f, 1f);
            public static Color BTN_COLOR_SHADOW_1 = new Color(81f / 255f, 116f / 255f, 47f / 255f, 1f);

            public enum MODE
            {
                NONE = -1,
                CLASSIC = 0,
                MOVE,
                MODE3,
                NUM,
            };

            /// <summary>
            /// KLONDIKE is 0 because NONE takes -1 explicitly, so the three games are 0, 1 and 2,
            /// and NUM is 3.
            /// </summary>
            public enum GAMETYPE
            {
                NONE = -1,
                KLONDIKE,
                SPIDER,
                TRIPEAK,
                NUM,
            };

            /// <summary>
            /// This array and MAX_LEVEL each hold three entries, one for each GAMETYPE value below
            /// NUM. The third position holds 4 pages and 125 levels.
            /// </summary>
            public static int[] MAX_LEVEL_PAGE =
            {
                2,
                2,
                4
            };
            public static int[] MAX_LEVEL =
            {
                75, 75, 125
            };
            public static int MAX_LEVEL_ZONE = 3;
            public static int MAX_LEVEL_KG = 25;

            ////////////////////////////

            public static int ROOM_UNLOCK_LEVEL(int index)
            {
                // Index 0, index 1 and any negative index require level 1. From index 2 the
                // requirement grows by 3 per step: index 2 gives 3, index 5 gives 12 and index 48
                // gives 141.
                if(index <= 1)
                {
                    return 1;
                }
                else
                {
                    return (index - 1) * 3;
                }
            }

            /// <summary>
            /// Holds 49 positions on the X–Z plane, arranged in square rings around the origin.
            /// Index 0 is the center, 1–8 form the ring at distance 4, 9–24 the ring at distance 8,
            /// and 25–48 the ring at distance 12. Each ring starts at its (-x, -z) corner and runs
            /// through -x, then +z, +x and -z.
            /// </summary>
            public static Vector3[] ROOM_POSITION = new Vector3[]
            {
                new Vector3(0,0,0),
                new Vector3(-4,0,-4),
                new Vector3(-4,0,0),
                new Vector3(-4,0,4),
                new Vector3(0,0,4),
                new Vector3(4,0,4),
                new Vector3(4,0,0),
                new Vector3(4,0,-4),
                new Vector3(0,0,-4),
                new Vector3(-8,0,-8),
                new Vector3(-8,0,-4),
                new Vector3(-8,0,0),
                new Vector3(-8,0,4),
                new Vector3(-8,0,8),
                new Vector3(-4,0,8),
                new Vector3(0,0,8),
                new Vector3(4,0,8),
                new Vector3(8,0,8),
                new Vector3(8,0,4),
                new Vector3(8,0,0),
                new Vector3(8,0,-4),
                new Vector3(8,0,-8),
                new Vector3(4,0,-8),
                new Vector3(0,0,-8),
                new Vector3(-4,0,-8),
                new Vector3(-12,0,-12),
                new Vector3(-12,0,-8),
                new Vector3(-12,0,-4),
                new Vector3(-12,0,0),
                new Vector3(-12,0,4),
                new Vector3(-12,0,8),
                new Vector3(-12,0,12),
                new Vector3(-8,0,12),
                new Vector3(-4,0,12),
                new Vector3(0,0,12),
                new Vector3(4,0,12),
                new Vector3(8,0,12),
                new Vector3(12,0,12),
                new Vector3(12,0,8),
                new Vector3(12,0,4),
                new Vector3(12,0,0),
                new Vector3(12,0,-4),
                new Vector3(12,0,-8),
                new Vector3(12,0,-12),
                new Vector3(8,0,-12),
                new Vector3(4,0,-12),
                new Vector3(0,0,-12),
                new Vector3(-4,0,-12),
                new Vector3(-8,0,-12),
            };
            /// <summary>
            /// Also holds 49 entries with the same ring sizes (1, 8, 16, 24), laid out on the X–Y
            /// plane as diamonds. Ring k has its tips at (0, ±4.6k) and (±5.65k, 0), with
            /// neighbouring points 2.825 apart in x and 2.3 apart in y.
            /// </summary>
            public static Vector3[] ROOM_EFF_POSITION = new Vector3[]
            {
                new Vector3(0,0,0),
                new Vector3(0,-4.6f,0),
                new Vector3(-2.825f,-2.3f,0),
                new Vector3(-5.65f,0f,0),
                new Vector3(-2.825f,2.3f,0),
                new Vector3(0,4.6f,0),
                new Vector3(2.825f,2.3f,0),
                new Vector3(5.65f,0f,0),
                new Vector3(2.825f,-2.3f,0),
                new Vector3(0,-9.2f,0),
                new Vector3(-2.825f,-6.9f,0),
                new Vector3(-5.65f,-4.6f,0),
                new Vector3(-8.475f,-2.3f,0),
                new Vector3(-11.3f,0,0),
                new Vector3(-8.475f,2.3f,0),
                new Vector3(-5.65f,4.6f,0),
                new Vector3(-2.825f,6.9f,0),
                new Vector3(0,9.2f,0),
                new Vector3(2.825f,6.9f,0),
                new Vector3(5.65f,4.6f,0),
                new Vector3(8.475f,2.3f,0),
                new Vector3(11.3f,0,0),
                new Vector3(8.475f,-2.3f,0),
                new Vector3(5.65f,-4.6f,0),
                new Vector3(2.825f,-6.9f,0),
                new Vector3(0,-13.8f,0),
                new Vector3(-2.825f,-11.5f,0),
                new Vector3(-5.65f,-9.2f,0),
                new Vector3(-8.475f,-6.9f,0),
                new Vector3(-11.3f,-4.6f,0),
                new Vector3(-14.125f,-2.3f,0),
                new Vector3(-16.95f,0,0),
                new Vector3(-14.125f,2.3f,0),
                new Vector3(-11.3f,4.6f,0),
                new Vector3(-8.475f,6.9f,0),
                new Vector3(-5.65f,9.2f,0),
                new Vector3(-2.825f,11.5f,0),
                new Vector3(0,13.8f,0),
                new Vector3(2.825f,11.5f,0),
                new Vector3(5.65f,9.2f,0),
                new Vector3(8.475f,6.9f,0),
                new Vector3(11.3f,4.6f,0),
                new Vector3(14.125f,2.3f,0),
                new Vector3(16.95f,0,0),
                new Vector3(14.125f,-2.3f,0),
                new Vector3(11.3f,-4.6f,0),
                new Vector3(8.475f,-6.9f,0),
                new Vector3(5.65f,-9.2f,0),
                new Vector3(2.825f,-11.5f,0),
            };
            /// <summary>
            /// Holds 50 prices: index 0 is free and index 1 costs 1. The rest rise in bands of 10
            /// ×4, 12 ×4, 15 ×5, 20 ×5, then 30, 40 and 50 ×10 each. FURNITURE_PRICE holds
            /// identical values.
            /// </summary>
            public static long[] PET_PRICE = new long[]
            {
                0, 
                1,10,10,10,10,12,12,12,12, 
                15,15,15,15,15,20,20,20,20,20,
                30, 30, 30, 30, 30, 30, 30, 30, 30, 30,
                40,40,40,40,40,40,40,40,40,40,
                50,50,50,50,50,50,50,50,50,50,
            };
            public static long[] FURNITURE_PRICE = new long[]
            {
                0, 
                1,10,10,10,10,12,12,12,12, 
                15,15,15,15,15,20,20,20,20,20,
                30, 30, 30, 30, 30, 30, 30, 30, 30, 30,
                40,40,40,40,40,40,40,40,40,40,
                50,50,50,50,50,50,50,50,50,50,
            };
            public static int MAX_HOUSING_CNT = 29;
            public static int MAX_PET_CNT = 70;
            /// <summary>
            /// Evaluates to 48.
            /// </summary>
            public static int MAX_FURNITYRE_CNT = 70 - 22;

            public static int[] SHOP_COIN = { 1000, 5500, 12000, 25000, 53000, 150000 };

            public enum SLOT_TYPE
            {
                NONE = -1,
                SLOT_NORMAL = 0,
                SLOT_UNLOCK,
                SLOT_LOCK,
                NUM,
            };

            public enum HOUSING_TYPE
            {
                NONE = -1,
                HOUSING_ROOM = 0,
                HOUSING_PET,
                HOUSING_FURNITURE,

                NUM,
            };

            public enum VISITOR
            {
                NONE = -1,
                NORMAL = 0,
                ENEMY,
                FRIEND,
                NUM,
            };

            public enum SHARE
            {
                NONE = -1,
                SCORE = 0,
                GATCHA,
                NUM,
            };

            /// <summary>
            /// The explicit values 0–20 make each member a row index into ACHIEVEMENT_MAX, whose 21
            /// rows follow the same order; NUM (21) is the row count.
            /// </summary>
            public enum ACHIEVEMENT
            {
                NONE = -1,
                ROOM = 0,
                PET = 1,
                FURNITURE = 2,
                DUCK_CLEAR = 3,
                GOT_DUCK = 4,
                DUCK_GRINDER = 5,
                KGO_CLEAR = 6,
                KILL_ENEMY = 7,
                GO_SECRET_PASSAGE = 8,
                TRAP = 9,
                TA_CLEAR = 10,
                MADE_TA = 11,
                GOT_HORSE = 12,
                CLEAR_ROCK = 13,
                PRISON_BREAK = 14,
                EARN_MONEY = 15,
                SPEND_MONEY = 16,
                GOT_STAR = 17,
                SHARE = 18,
                PLAY = 19,
                ADS = 20,
                NUM = 21,
            };

            /// <summary>
            /// Indexed as [achievement, stage]. For example, [(int)ACHIEVEMENT.GOT_DUCK, 2] is 100
            /// and [(int)ACHIEVEMENT.SHARE, 0] is 1. Targets never fall as the stage rises.
            /// </summary>
            public static int[,] ACHIEVEMENT_MAX =    // 각 업적별 단계별 목표치, 6단계는 선언만
            {
                {5, 10,  20,  40,  60,  60},    // ACHIEVEMENT.ROOM
                {5, 10,  20,  40,  60,  60},    // ACHIEVEMENT.PET
                {5, 10,  20,  40,  60,  60},    // ACHIEVEMENT.FURNITURE
                {10, 20,  50,  100, 150, 150},  // ACHIEVEMENT.DUCK_CLEAR
                {20, 50, 100, 200, 500, 500},   // ACHIEVEMENT.GOT_DUCK
                {50, 100, 200, 500, 1000, 1000},// ACHIEVEMENT.DUCK_GRINDER
		        {10, 20,  50,  100, 150, 150},  // ACHIEVEMENT.KGO_CLEAR
		        {20, 40,  100, 200, 300, 300},  // ACHIEVEMENT.KILL_ENEMY
                {10, 20,  50,  100, 150, 150},  // ACHIEVEMENT.GO_SECRET_PASSAGE
                {10, 20,  50,  100, 150, 150},  // ACHIEVEMENT.TRAP
                {10, 20,  50,  100, 150, 150},  // ACHIEVEMENT.TA_CLEAR
                {50, 100, 200, 500, 1000, 1000},// ACHIEVEMENT.MADE_TA
		        {50, 100, 200, 500, 1000, 1000},// ACHIEVEMENT.GOT_HORSE
		        {50, 100, 200, 500, 1000, 1000},// ACHIEVEMENT.CLEAR_ROCK
		        {50, 100, 200, 500, 1000, 1000},// ACHIEVEMENT.PRISON_BREAK
		        {100, 500, 1000, 5000, 10000, 10000},       // ACHIEVEMENT.EARN_MONEY
		        {100, 500, 1000, 5000, 10000, 10000},       // ACHIEVEMENT.SPEND_MONEY
                {10, 20, 50, 100, 300, 300},    // ACHIEVEMENT.GOT_STAR
                {1, 5, 10, 20, 50, 50},         // ACHIEVEMENT.SHARE
                {10, 50, 100, 500, 1000, 1000}, // ACHIEVEMENT.PLAY
                {1, 10, 20, 50, 100, 100},      // ACHIEVEMENT.ADS
            };

            /// <summary>
            /// Holds one entry per stage, matching the six columns of ACHIEVEMENT_MAX: stage 0 maps
            /// to 10 coins and stage 4 to 1000.
            /// </summary>
            public static int[] ACHIEVEMENT_COIN =
            {
                10, 50, 100, 300, 1000, 0 // 사실 상 마지막 칸은 시트에서만 필요 -> 코인은 안 쓰임
            };

            public enum AD
            {
                NONE = -1,
                EXP = 0,
                CONTINUE = 1,
                NUM = 2,
            }

        }
    }
}
