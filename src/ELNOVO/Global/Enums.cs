/*
 * Names the three card games, their scene names followed by the lobby, three difficulty levels and
 * the run state. GameScenes values index _GameScene, DailyDeckInfo.Decks and the GameRecords
 * arrays.
 */
namespace ELNOVO
{
    namespace Global
    {
        public static class Enums
        {
            // same order as DEFINE.GAMETYPE
            public enum GameScenes
            {
                Klondike,
                Spider,
                Tripeaks,
            }

            // the three game scenes, then the lobby at index 3
            public static readonly string[] _GameScene =
            {
                DEFINE.SCENE_NAME[(int)DEFINE.SCENE.KLONDIKE],
                DEFINE.SCENE_NAME[(int)DEFINE.SCENE.SPIDER],
                DEFINE.SCENE_NAME[(int)DEFINE.SCENE.TRIPEAKS],
                DEFINE.SCENE_NAME[(int)DEFINE.SCENE.LOBBY],
            };

            // one per difficulty button
            public enum ModeGame
            {
                Easy,
                Medium,
                Hard,
            }

            public enum StateGame
            {
                /// <summary>
                /// UpdateState with Start begins GamePlay's timing; None does not.
                /// </summary>
                None,
                Start,
            }
        }
    }
}
