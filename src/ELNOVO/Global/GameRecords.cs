/*
 * Keeps per-game play and win counts, and per-game, per-mode bests for time, score and moves.
 * Counts are arrays by game index. Each best is one flat array covering three games by three
 * modes, read through GetTime, GetScore and GetMoveCounts.
 */
namespace ELNOVO
{
    namespace Global
    {
        public class GameRecords
        {
            public const int GAME_CNT = 3;
            public const int MODE_CNT = 3;

            /// <summary>
            /// Indexed by Enums.GameScenes as an int; the Klondike, Spider and Tripeaks properties
            /// read these.
            /// </summary>
            public int[] iGamesPlayed = new int[GAME_CNT];
            public int[] iGamesWon = new int[GAME_CNT];

            // bests by [game * MODE_CNT + mode]
            public int[] iBestTime = new int[GAME_CNT * MODE_CNT];      // seconds
            public int[] iBestScore = new int[GAME_CNT * MODE_CNT];
            public int[] iBestMoves = new int[GAME_CNT * MODE_CNT];

            // set by the card game on a new record; no card game here, so they stay false
            public bool HaveSetTimeRecord;
            public bool HaveSetScoreRecord;
            public bool HaveSetMoveCountRecord;

            public int KlondikeGamesPlayed { get { return iGamesPlayed[(int)Enums.GameScenes.Klondike]; } }
            public int KlondikeGamesWon { get { return iGamesWon[(int)Enums.GameScenes.Klondike]; } }
            public int SpiderGamesPlayed { get { return iGamesPlayed[(int)Enums.GameScenes.Spider]; } }
            public int SpiderGamesWon { get { return iGamesWon[(int)Enums.GameScenes.Spider]; } }
            public int TripeaksGamesPlayed { get { return iGamesPlayed[(int)Enums.GameScenes.Tripeaks]; } }
            public int TripeaksGamesWon { get { return iGamesWon[(int)Enums.GameScenes.Tripeaks]; } }

            public void AddGamePlayCount(int game)
            {
                // game must be 0 to GAME_CNT - 1; anything else throws IndexOutOfRangeException.
                iGamesPlayed[game]++;
            }

            public void AddGameWinCount(int game)
            {
                iGamesWon[game]++;
            }

            public int GetTime(int game, int mode)
            {
                // The array is row-major: Spider (1) on mode 2 reads index 1 * 3 + 2 = 5.
                return iBestTime[game * MODE_CNT + mode];
            }

            public int GetScore(int game, int mode)
            {
                return iBestScore[game * MODE_CNT + mode];
            }

            public int GetMoveCounts(int game, int mode)
            {
                return iBestMoves[game * MODE_CNT + mode];
            }
        }
    }
}
