/*
 * Names audio clips as static strings: background music tracks, general sound effects, and
 * solitaire-specific clips. Two of the solitaire entries are three-element arrays, one of firework
 * explosion variants and one of background songs, so an index from 0 to 2 selects one clip. All
 * values are mutable static fields, not constants, so changing one at runtime affects every later
 * lookup.
 */
namespace ELNOVO
{
    namespace Global
    {
        public class SOUND
        {
            public static string BGM_LOBBY = "Tri_lobby";
            public static string BGM_GAME1 = "bgm";
            public static string BGM_GAME2 = "bgm2";
            public static string BGM_GAME3 = "Tri_lnplay";

            public static string SFX_BTN0 = "ui_click";
            public static string SFX_BTN1 = string.Empty;
            public static string SFX_POPUP0 = "5_Popup_Slide_In";
            public static string SFX_POPUP1 = "6_Popup_Slide_Out";
            public static string SFX_TRAP = "trap";
            public static string SFX_WARP = "warp";
            public static string SFX_STAR1 = "star1";
            public static string SFX_STAR2 = "star2";
            public static string SFX_STAR3 = "star3";
            public static string SFX_ADD = "add2";
            public static string SFX_MOVE = "move";
            public static string SFX_OVER = "over";
            public static string SFX_CLEAR = "clear";
            public static string SFX_COIN = "coin";

            // Solitaire Sounds.
            public static string SOLITAIRE_BUTTON = "Button";
            public static string SOLITAIRE_COMPLETED = "Completed";
            public static string SOLITAIRE_CORRECT_ANSWER_SOUND = "Correct_Answer_Sound";
            public static string SOLITAIRE_DEAL_CARD = "Deal_card";
            public static string SOLITAIRE_END_GAME = "EndGame";
            /// <summary>
            /// Three explosion variants, indexed 0–2.
            /// </summary>
            public static string[] SOLITAIRE_FIREWORKS = { "fc_sfx_firework_explode_1", "fc_sfx_firework_explode_2", "fc_sfx_firework_explode_3", };
            /// <summary>
            /// Three background tracks, indexed 0–2.
            /// </summary>
            public static string[] SOLITAIRE_BGM_SONGS = { "Five_Card_Shuffle", "Folk_Round", "Hand_Trolley",};
        }
    }
}
