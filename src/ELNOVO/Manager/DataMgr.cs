/*
 * Loads all saved progress from PlayerPrefs into the static fields of GLOBAL when the component
 * wakes, and writes parts of it back through the Save methods, each of which ends with
 * PlayerPrefs.Save. Lists of ints are kept as comma-joined strings: SaveList writes them and
 * LoadList reads them back at a fixed length, so a save that is shorter or longer than the code
 * expects is padded or cut. Settings, tutorial and housing each have their own save method.
 * SaveData covers stars, coins, levels, records and the daily decks, and SceneMgr.ChangeScene
 * calls it on every scene change. ClearGame only changes GLOBAL, so its changes last once a later
 * SaveData runs.
 */
using System.Collections.Generic;
using UnityEngine;
using ELNOVO.Global;

namespace ELNOVO.Manager
{
    public class DataMgr : MonoBehaviour
    {
        /// <summary>
        /// Set by the latest Awake. It is null until a DataMgr has woken.
        /// </summary>
        public static DataMgr Inst;

        private const string KEY_STAR = "star";
        private const string KEY_COIN = "coin";
        private const string KEY_TUTO = "tuto";
        private const string KEY_TUTO_IDX = "tutoidx";
        private const string KEY_GAME_LEVEL = "gamelevel";
        private const string KEY_GAMES_PLAYED = "gamesplayed";
        private const string KEY_GAMES_WON = "gameswon";
        private const string KEY_BEST_TIME = "besttime";
        private const string KEY_BEST_SCORE = "bestscore";
        private const string KEY_BEST_MOVES = "bestmoves";
        private const string KEY_DAILY_DATE = "dailydate";
        private const string KEY_DAILY_DECK = "dailydeck";     // + game index
        private const string KEY_KLONDIKE_DONE = "klondikedone";
        private const string KEY_SPIDER_DONE = "spiderdone";
        private const string KEY_TRIPEAKS_DONE = "tripeaksdone";
        private const string KEY_HOUSING_HAVE = "housinghave";
        private const string KEY_HOUSING_LEVEL = "housinglevel";
        private const string KEY_PET_LEVEL = "petlevel";
        private const string KEY_FURNITURE_LEVEL = "furniturelevel";
        private const string KEY_ROOM_IDX = "roomidx";
        private const string KEY_PET_IDX = "petidx";
        private const string KEY_FURNITURE_IDX = "furnitureidx";

        void Awake()
        {
            Inst = this;
            // The manager lives through scene loads, so SceneMgr.ChangeScene can still reach it
            // and save before it swaps scenes.
            DontDestroyOnLoad(gameObject);
            // Loading here in Awake fills GLOBAL before any Start in the scene reads it.
            LoadData();
        }

        // everything GLOBAL keeps; a new player's values where nothing is saved
        private void LoadData()
        {
            GLOBAL.bBGM = PlayerPrefs.GetInt(DEFINE.PREF_KEY_BGM, 1) == 1;
            GLOBAL.bSFX = PlayerPrefs.GetInt(DEFINE.PREF_KEY_SFX, 1) == 1;
            // With nothing saved, the tutorial is on at step 0, which is what
            // Start_LoadsSaveAndReachesLobby expects of a fresh save.
            GLOBAL.bTuto = PlayerPrefs.GetInt(KEY_TUTO, 1) == 1;
            GLOBAL.iTutoIdx = PlayerPrefs.GetInt(KEY_TUTO_IDX, 0);

            GLOBAL.iStar = PlayerPrefs.GetInt(KEY_STAR, 0);
            // Coins are a long, which PlayerPrefs.SetInt cannot hold, so they are saved as a
            // decimal string. long.Parse throws if that string is not a number.
            GLOBAL.iCoin = long.Parse(PlayerPrefs.GetString(KEY_COIN, "0"));
            // One level entry per game type. The length is always GAMETYPE.NUM, whatever the save
            // holds.
            GLOBAL.iGameLevel = LoadList(KEY_GAME_LEVEL, (int)DEFINE.GAMETYPE.NUM, 0).ToArray();

            GameRecords records = new GameRecords();
            // Each record array keeps the length that GameRecords' constructor gave it. LoadList
            // pads missing entries with 0 and drops extra ones.
            records.iGamesPlayed = LoadList(KEY_GAMES_PLAYED, records.iGamesPlayed.Length, 0).ToArray();
            records.iGamesWon = LoadList(KEY_GAMES_WON, records.iGamesWon.Length, 0).ToArray();
            records.iBestTime = LoadList(KEY_BEST_TIME, records.iBestTime.Length, 0).ToArray();
            records.iBestScore = LoadList(KEY_BEST_SCORE, records.iBestScore.Length, 0).ToArray();
            records.iBestMoves = LoadList(KEY_BEST_MOVES, records.iBestMoves.Length, 0).ToArray();
            GLOBAL.Records = records;

            DailyDeckInfo daily = new DailyDeckInfo();
            daily.DailyDate = new System.DateTime(long.Parse(PlayerPrefs.GetString(KEY_DAILY_DATE, "0")));     // 0 ticks: DateTime.MinValue
            for (int i = 0; i < daily.Decks.Length; i++)
            {
                // With no key, the deck that DailyDeckInfo's constructor built stays. LoadList
                // would fill that slot with zeros instead.
                if (PlayerPrefs.HasKey(KEY_DAILY_DECK + i))
                {
                    // The deck already in the slot gives the length to read.
                    daily.Decks[i] = LoadList(KEY_DAILY_DECK + i, daily.Decks[i].Length, 0).ToArray();
                }
            }
            daily.IsKlondikeDone = PlayerPrefs.GetInt(KEY_KLONDIKE_DONE, 0) == 1;
            daily.IsSpiderDone = PlayerPrefs.GetInt(KEY_SPIDER_DONE, 0) == 1;
            daily.IsTripeaksDone = PlayerPrefs.GetInt(KEY_TRIPEAKS_DONE, 0) == 1;
            GLOBAL.DailyInfo = daily;

            GLOBAL.iHousingHave = LoadList(KEY_HOUSING_HAVE, (int)DEFINE.HOUSING_TYPE.NUM, 0).ToArray();
            GLOBAL.iHousingLevel = PlayerPrefs.GetInt(KEY_HOUSING_LEVEL, 0);
            GLOBAL.iPetLevel = PlayerPrefs.GetInt(KEY_PET_LEVEL, 0);
            GLOBAL.iFurnutureLevel = PlayerPrefs.GetInt(KEY_FURNITURE_LEVEL, 0);
            // These are Lists, not arrays, one entry longer than the MAX constant, with -1 where
            // nothing is saved.
            GLOBAL.iRoomIdx = LoadList(KEY_ROOM_IDX, DEFINE.MAX_HOUSING_CNT + 1, -1);
            GLOBAL.iPetIdx = LoadList(KEY_PET_IDX, DEFINE.MAX_PET_CNT + 1, -1);
            GLOBAL.iFurnitureIdx = LoadList(KEY_FURNITURE_IDX, DEFINE.MAX_FURNITYRE_CNT + 1, -1);

            Debug.Log("DataMgr LoadData : star " + GLOBAL.iStar + ", coin " + GLOBAL.iCoin + ", tuto " + GLOBAL.bTuto + " " + GLOBAL.iTutoIdx);
        }

        public void SaveOption()
        {
            PlayerPrefs.SetInt(DEFINE.PREF_KEY_BGM, GLOBAL.bBGM ? 1 : 0);
            PlayerPrefs.SetInt(DEFINE.PREF_KEY_SFX, GLOBAL.bSFX ? 1 : 0);
            PlayerPrefs.Save();
        }

        public void SaveTuto()
        {
            PlayerPrefs.SetInt(KEY_TUTO, GLOBAL.bTuto ? 1 : 0);
            PlayerPrefs.SetInt(KEY_TUTO_IDX, GLOBAL.iTutoIdx);
            PlayerPrefs.Save();
        }

        public void SaveRoom()
        {
            SaveList(KEY_HOUSING_HAVE, GLOBAL.iHousingHave);
            PlayerPrefs.SetInt(KEY_HOUSING_LEVEL, GLOBAL.iHousingLevel);
            PlayerPrefs.SetInt(KEY_PET_LEVEL, GLOBAL.iPetLevel);
            PlayerPrefs.SetInt(KEY_FURNITURE_LEVEL, GLOBAL.iFurnutureLevel);
            SaveList(KEY_ROOM_IDX, GLOBAL.iRoomIdx);
            SaveList(KEY_PET_IDX, GLOBAL.iPetIdx);
            SaveList(KEY_FURNITURE_IDX, GLOBAL.iFurnitureIdx);
            PlayerPrefs.SetString(KEY_COIN, GLOBAL.iCoin.ToString());     // a pet or furniture has just been paid
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Options, tutorial and housing are left out here, because SaveOption, SaveTuto and
        /// SaveRoom write them.
        /// </summary>
        public void SaveData()
        {
            PlayerPrefs.SetInt(KEY_STAR, GLOBAL.iStar);
            PlayerPrefs.SetString(KEY_COIN, GLOBAL.iCoin.ToString());
            SaveList(KEY_GAME_LEVEL, GLOBAL.iGameLevel);

            SaveList(KEY_GAMES_PLAYED, GLOBAL.Records.iGamesPlayed);
            SaveList(KEY_GAMES_WON, GLOBAL.Records.iGamesWon);
            SaveList(KEY_BEST_TIME, GLOBAL.Records.iBestTime);
            SaveList(KEY_BEST_SCORE, GLOBAL.Records.iBestScore);
            SaveList(KEY_BEST_MOVES, GLOBAL.Records.iBestMoves);

            // The date is saved as a tick count, which LoadData reads back with long.Parse and new
            // DateTime(ticks), so it round-trips to the tick.
            PlayerPrefs.SetString(KEY_DAILY_DATE, GLOBAL.DailyInfo.DailyDate.Ticks.ToString());
            for (int i = 0; i < GLOBAL.DailyInfo.Decks.Length; i++)
            {
                // Every deck is written, so the next LoadData finds each dailydeck key and keeps
                // these decks.
                SaveList(KEY_DAILY_DECK + i, GLOBAL.DailyInfo.Decks[i]);
            }
            PlayerPrefs.SetInt(KEY_KLONDIKE_DONE, GLOBAL.DailyInfo.IsKlondikeDone ? 1 : 0);
            PlayerPrefs.SetInt(KEY_SPIDER_DONE, GLOBAL.DailyInfo.IsSpiderDone ? 1 : 0);
            PlayerPrefs.SetInt(KEY_TRIPEAKS_DONE, GLOBAL.DailyInfo.IsTripeaksDone ? 1 : 0);
            PlayerPrefs.Save();
        }

        // after a win: level progress and the win count of GLOBAL.gameType
        public void ClearGame()
        {
            // The level only ever rises. With iGameLevel[g] = 2, clearing level 0 gives 1, which
            // is not greater than 2, so it stays 2. Clearing level 2 gives 3.
            int iGame = (int)GLOBAL.gameType;
            if (GLOBAL.iSelectLevel + 1 > GLOBAL.iGameLevel[iGame])
            {
                GLOBAL.iGameLevel[iGame] = GLOBAL.iSelectLevel + 1;
            }
            GLOBAL.Records.AddGameWinCount(iGame);
        }

        // comma-separated ints; iDefault where nothing is saved
        private List<int> LoadList(string key, int count, int iDefault)
        {
            // A missing key gives an empty string, which Split turns into one empty entry, so the
            // whole list is iDefault. For example, "3,,7" read with count 4 and default 0 gives
            // [3, 0, 7, 0]. An entry that is not a number makes int.Parse throw.
            string[] s = PlayerPrefs.GetString(key, string.Empty).Split(',');
            List<int> list = new List<int>();
            for (int i = 0; i < count; i++)
            {
                list.Add(i < s.Length && s[i].Length > 0 ? int.Parse(s[i]) : iDefault);
            }
            return list;
        }

        private void SaveList(string key, IEnumerable<int> values)
        {
            // For example, [1, 0, 2] is saved as "1,0,2", and an empty list as an empty string,
            // which LoadList reads back as all defaults.
            PlayerPrefs.SetString(key, string.Join(",", values));
        }
    }
}
