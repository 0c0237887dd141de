/*
 * Sends named analytics events through AnalyticsService, one method per event. Each method packs
 * its arguments into a dictionary keyed by parameter name. The instance survives scene loads and
 * is reached through Inst.
 */
using System.Collections.Generic;
using UnityEngine;
using Services;

namespace ELNOVO.Platform
{
    public class Analytics : MonoBehaviour
    {
        public static Analytics Inst;

        void Awake()
        {
            Inst = this;
            DontDestroyOnLoad(gameObject);
        }

        public void onTuto(int step)
        {
            AnalyticsService.LogEvent("onTuto", new Dictionary<string, object> { { "step", step } });
        }

        public void onAppRatingAccessed()
        {
            // An event with no parameters still sends an empty dictionary.
            AnalyticsService.LogEvent("onAppRatingAccessed", new Dictionary<string, object>());
        }

        // game: Enums.GameScenes, difficulty: Enums.ModeGame
        public void onGameStart(int game, int difficulty, bool daily)
        {
            AnalyticsService.LogEvent("onGameStart", new Dictionary<string, object> { { "game", game }, { "difficulty", difficulty }, { "daily", daily } });
        }

        public void onGameClear(int game, int mode, bool daily)
        {
            // Sends the same fields as onGameStart, except that the key is mode instead of
            // difficulty.
            AnalyticsService.LogEvent("onGameClear", new Dictionary<string, object> { { "game", game }, { "mode", mode }, { "daily", daily } });
        }

        // gameType: DEFINE.GAMETYPE, level: from 1
        public void onGameOver(int gameType, int level)
        {
            AnalyticsService.LogEvent("onGameOver", new Dictionary<string, object> { { "gameType", gameType }, { "level", level } });
        }

        // type: DEFINE.HOUSING_TYPE, count: how many of that kind the player has
        public void onMakeRoom(int type, int count)
        {
            // count is sent as given; nothing here counts the player's items.
            AnalyticsService.LogEvent("onMakeRoom", new Dictionary<string, object> { { "type", type }, { "count", count } });
        }
    }
}
