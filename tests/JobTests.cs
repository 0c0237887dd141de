/*
 * Each test starts the program on its own empty temporary save through GameTest.Start. It then
 * drives the game with host commands such as "tap Class Method args", "wait seconds", "back",
 * "swipe" and "pinch", and checks GLOBAL, the components found and the lines printed. Many tests
 * call Start a second time on the same save, so a value that survives must have come from
 * PlayerPrefs and not from the statics in GLOBAL. Start clears Output, so assertions on Output
 * only see lines printed since the latest start. The service stubs decide several outcomes: ads
 * load on the next frame, a rewarded video rewards at once, and a purchase fails unless
 * PayNextPurchaseInTest was called.
 */
using System;
using System.Linq;
using Common.Lobby;
using Common.Popup;
using Common.Tuto;
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.Platform;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Xunit;

namespace Tests
{
    // One test a job the game does, each following that job's main path once.
    public class JobTests : GameTest
    {
        /// <summary>
        /// Looked up again on each use, so after a restart this is the new lobby's LobbyMgr.
        /// </summary>
        private LobbyMgr Lobby => Find<LobbyMgr>();

        // From the lobby into a game (0 Klondike, 1 Spider, 2 Tripeaks), past the Difficulty popup.
        private void Play(int game, int mode = 0) => Run("tap LobbyMgr TouchGame", "tap PopupGame TouchGoLevel " + game, "tap PopupDifficulty TouchDifficulty " + mode);

        [Fact]
        public void Start_LoadsSaveAndReachesLobby()
        {
            Start();
            // A fresh save has the tutorial on at step 0, as LoadData's defaults give.
            Assert.Equal("LobbyScene", Engine.SceneName);
            Assert.True(GLOBAL.bTuto);
            Assert.Equal(0, GLOBAL.iTutoIdx);
            (GLOBAL.iStar, GLOBAL.iCoin) = (3, 250);
            DataMgr.Inst.SaveData();
            (GLOBAL.iStar, GLOBAL.iCoin) = (0, 0);
            // The values are zeroed in memory after saving, so the restart can only show 3 and 250
            // if they were read from the save.
            Start();
            Assert.Equal(("3", "250"), (Lobby.tStar.text, Lobby.tCoin.text));
        }

        [Fact]
        public void DailyDecks_NewDayReshufflesAndClearsMarks()
        {
            Start();
            // The decks are copied because the arrays themselves may be reshuffled in place.
            int[][] decks = GLOBAL.DailyInfo.Decks.Select(d => (int[])d.Clone()).ToArray();
            // With yesterday's date and all three games marked done, the restart sees a new day.
            GLOBAL.DailyInfo.DailyDate = DateTime.Today.AddDays(-1);
            GLOBAL.DailyInfo.IsKlondikeDone = GLOBAL.DailyInfo.IsSpiderDone = GLOBAL.DailyInfo.IsTripeaksDone = true;
            // Saved so that the restart's LoadData reads yesterday's date and the done marks.
            DataMgr.Inst.SaveData();
            Start();
            Assert.Equal(DateTime.Today, GLOBAL.DailyInfo.DailyDate);
            Assert.All(Enumerable.Range(0, 3), i => Assert.NotEqual(decks[i], GLOBAL.DailyInfo.Decks[i]));
            Assert.False(GLOBAL.DailyInfo.IsKlondikeDone || GLOBAL.DailyInfo.IsSpiderDone || GLOBAL.DailyInfo.IsTripeaksDone);
            // After a new day, the lobby shows the daily alert.
            Assert.True(Lobby.gDailyAlert.activeSelf);
        }

        [Fact]
        public void Popups_ShowQueueAndHide()
        {
            Start();
            // The shop is requested while the config popup is still open, so it waits behind it.
            // It is only found once config closes.
            Run("tap LobbyMgr TouchConfig", "tap PopupMgr ShowPopup POPUP_SHOP");
            PopupMgr mgr = Find<PopupMgr>();
            Assert.True(mgr.gBlocker.activeSelf && Find<PopupConfig>() != null);
            Assert.Contains("[sound] play Sound/5_Popup_Slide_In", Output);
            Assert.Null(Find<PopupShop>());
            Run("tap PopupConfig TouchClose");
            Assert.NotNull(Find<PopupShop>());
            Run("tap PopupShop TouchClose");
            // A closed popup is destroyed, not just hidden: no object with PopupShop is left,
            // active or not.
            Assert.DoesNotContain(Engine.Objects, o => o.GetComponent<PopupShop>() != null);
            Assert.False(mgr.gBlocker.activeSelf);
            // With no popup left, the blocker is off and touch input is back.
            Assert.True(GLOBAL.bTouch && !GLOBAL.bPopupShow);
        }

        [Fact]
        public void Settings_TogglesSavedAndLinksOpen()
        {
            // bgmSource is private and is read through reflection.
            AudioClip Music() => Field<AudioSource>(SoundMgr.Inst, "bgmSource").clip;
            Start();
            Assert.Equal("Sound/" + SOUND.BGM_LOBBY, Music().name);
            // Music and sound effects are both toggled from on to off. Rate and More Games each
            // print a link.
            Run("tap LobbyMgr TouchConfig", "tap PopupConfig TouchBgm", "tap PopupConfig TouchSfx", "tap PopupConfig TouchRate", "tap PopupConfig TouchMoregame");
            PopupConfig config = Find<PopupConfig>();
            Assert.True(config.gBgm[0].activeSelf && !config.gBgm[1].activeSelf && config.gSfx[0].activeSelf && !config.gSfx[1].activeSelf);
            Assert.Contains(Output, l => l.StartsWith("[sound] stop"));
            Assert.Subset(Output.ToHashSet(), new[] { "[analytics] onAppRatingAccessed", "[link] " + URLs.RATE_AND, "[link] " + URLs.MORE_GAME_AND }.ToHashSet());
            // Set back to true in memory, so the false after the restart can only come from what
            // PopupConfig saved.
            GLOBAL.bBGM = GLOBAL.bSFX = true;
            Start();
            Assert.False(GLOBAL.bBGM || GLOBAL.bSFX);
            // With music saved off, the start plays no lobby music, so no clip is set.
            Assert.Null(Music());
            Run("tap LobbyMgr TouchConfig", "tap PopupConfig TouchBgm");
            // Turning music back on plays the lobby music in a loop.
            Assert.Contains("[sound] play Sound/" + SOUND.BGM_LOBBY + " (loop)", Output);
        }

        [Fact]
        public void GameSelect_ShowsRecordsAndLoadsGame()
        {
            Start();
            // Set in memory only, not saved. The popup reads GLOBAL.Records directly.
            GLOBAL.Records.iGamesPlayed = new[] { 3, 5, 7 };
            GLOBAL.Records.iGamesWon = new[] { 1, 2, 4 };
            Run("tap LobbyMgr TouchGame");
            PopupGame game = Find<PopupGame>();
            // Six texts, for Klondike, Spider and Tripeaks in that order, each a games line and
            // then a wins line.
            Assert.Equal(new[] { "Games 3", "Wins 1", "Games 5", "Wins 2", "Games 7", "Wins 4" },
                new[] { "klondike", "spider", "tripeaks" }.SelectMany(g => new[] { g + "GamesText", g + "WinsText" }).Select(t => Field<Text>(game, t).text));
            Run("tap PopupGame TouchGoLevel 2");
            // Index 2 picks Tripeaks, which loads its scene.
            Assert.Equal((DEFINE.GAMETYPE.TRIPEAK, Enums.GameScenes.Tripeaks, "TripeaksSolitaire"), (GLOBAL.gameType, GameManager.Instance.GameType, Engine.SceneName));
            // Choosing a difficulty counts a play, and going home goes through ChangeScene, which
            // saves.
            Run("tap PopupDifficulty TouchDifficulty 0", "tap PopupMgr ShowPopup POPUP_RETURN_HOME", "tap PopupReturnHome OnClickYes");
            Start();
            // 7 set in memory plus 1 play gives 8 after the restart, which shows the count was
            // saved on the way home.
            Assert.Equal(8, GLOBAL.Records.iGamesPlayed[2]);
        }

        [Fact]
        public void DailyChallenge_MarksShuffleAndGo()
        {
            Start();
            // Only Spider is marked done.
            GLOBAL.DailyInfo.IsSpiderDone = true;
            int[] deck = (int[])GLOBAL.DailyInfo.Decks[0].Clone();
            Run("tap LobbyMgr TouchDaily");
            PopupDailyGame daily = Find<PopupDailyGame>();
            GameObject[] blockers = Field<GameObject[]>(daily, "shuffleBlockers");
            Assert.True(Field<GameObject>(daily, "spiderDoneCheck").activeSelf);
            // Spider's shuffle blocker is on and Klondike's is off, which matches the done marks.
            Assert.True(blockers[1].activeSelf && !blockers[0].activeSelf);
            // A shuffle plays a rewarded video, and the stub rewards at once, so Klondike's deck
            // changes.
            Run("tap PopupDailyGame TouchShuffle 0");
            Assert.Contains("[ad] rewarded video shown", Output);
            Assert.NotEqual(deck, GLOBAL.DailyInfo.Decks[0]);
            Run("tap PopupDailyGame TouchGoLevel 0");
            // A daily game sets IsDaily and loads the scene of the chosen game.
            Assert.Equal((true, "KlondikeSolitaire"), (GLOBAL.IsDaily, Engine.SceneName));
        }

        [Fact]
        public void LevelSelect_ButtonsPagesBackAndStart()
        {
            Start();
            // Klondike has reached level 2.
            GLOBAL.iGameLevel[0] = 2;
            Run("tap PopupMgr ShowPopup POPUP_LEVEL");
            PopupLevelBtn[] btns = Field<PopupLevelBtn[]>(Find<PopupLevel>(), "Btns");
            // The button at the reached level and the one after it use different front colours.
            Assert.Equal(DEFINE.BTN_COLOR_FRONT_1, Field<Image[]>(btns[2], "img")[0].color);
            Assert.Equal(DEFINE.BTN_COLOR_FRONT_0, Field<Image[]>(btns[3], "img")[0].color);
            Run("tap PopupLevel TouchRight");
            // On the page after the first, the first button reads 26.
            Assert.Equal("26", Field<Text>(btns[0], "tLevel").text);
            Run("tap PopupLevel TouchBack");
            Assert.True(Find<PopupLevel>() == null && Find<PopupGame>() != null);
            // The third button on the first page, #2, starts level index 2 in Klondike.
            Run("tap PopupGame TouchClose", "tap PopupMgr ShowPopup POPUP_LEVEL", "tap PopupLevelBtn#2 TouchGameStart");
            Assert.Equal((2, "KlondikeSolitaire"), (GLOBAL.iSelectLevel, Engine.SceneName));
        }

        [Fact]
        public void Difficulty_CountsSetsModeAndStartsTimer()
        {
            Start();
            Run("tap LobbyMgr TouchGame", "tap PopupGame TouchGoLevel 1");
            Assert.NotNull(Find<PopupDifficulty>());
            // Spider on difficulty 2, then 3 seconds of play.
            Run("tap PopupDifficulty TouchDifficulty 2", "wait 3");
            Assert.Null(Find<PopupDifficulty>());
            // On a fresh save, Spider's play count goes from 0 to 1, and the mode is Hard.
            Assert.Equal((1, Enums.ModeGame.Hard), (GLOBAL.Records.iGamesPlayed[1], GameManager.Instance.GetModeGame()));
            // The range allows for frame timing around the 3-second wait.
            Assert.InRange(GamePlay.Instance.iPlayTime, 2, 4);
            Assert.Contains("[analytics] onGameStart game=1 difficulty=2 daily=False", Output);
            Run("tap PopupMgr ShowPopup POPUP_DIFFICULTY", "tap PopupDifficulty TouchDifficulty 2", "wait 3");     // a second game in the scene: one timer
            // If the first timer kept running beside the new one, 3 seconds would add about 6 and
            // the check would fail.
            Assert.InRange(GamePlay.Instance.iPlayTime, 2, 4);
        }

        [Fact]
        public void LevelClear_RewardsDoubleNextAndHome()
        {
            Start();
            // r is the same object as GLOBAL.Records, so the values set through it show in the
            // popup.
            GameRecords r = GLOBAL.Records;
            (r.iBestTime[1], r.iBestScore[1], r.iBestMoves[1], r.HaveSetTimeRecord) = (125, 900, 80, true);
            // Klondike on difficulty 1.
            Play(0, 1);
            Run("tap PopupMgr ShowPopup SLIDE_LEVEL_CLEAR");
            PopupLevelClear clear = Find<PopupLevelClear>();
            // 125 seconds shows as "02:05", which is 2 minutes and 5 seconds. A clear gives 1 star
            // and 10 coins.
            Assert.Equal(new[] { "Medium", "02:05", "900", "80", "1", "10" },
                new[] { "difficultyText", "timeText", "scoreText", "moveText", "tStar", "tCoin" }.Select(t => Field<Text>(clear, t).text));
            // HaveSetTimeRecord turns on the time record mark, and the score mark stays off.
            Assert.True(Field<GameObject>(clear, "recordTimeMark").activeSelf);
            Assert.False(Field<GameObject>(clear, "recordScoreMark").activeSelf);
            // The clear adds the reward to GLOBAL and runs the win bookkeeping. Klondike's level
            // becomes 0 + 1 = 1, and its win count becomes 1.
            Assert.Equal((1, 10L, 1, 1), (GLOBAL.iStar, GLOBAL.iCoin, GLOBAL.iGameLevel[0], r.iGamesWon[0]));
            Run("tap PopupLevelClear TouchDouble");
            // Doubling shows 2 stars and 20 coins, and raises the coins held from 10 to 20.
            Assert.Equal(("2", "20", 20L), (clear.tStar.text, clear.tCoin.text, GLOBAL.iCoin));
            // Next moves on to level index 1 and asks for a difficulty again.
            Run("tap PopupLevelClear TouchNext");
            Assert.Equal(1, GLOBAL.iSelectLevel);
            Assert.NotNull(Find<PopupDifficulty>());
            Run("tap PopupDifficulty TouchDifficulty 1", "tap PopupMgr ShowPopup SLIDE_LEVEL_CLEAR", "tap PopupLevelClear TouchHome");
            Assert.Equal("LobbyScene", Engine.SceneName);
            // Going home after a clear shows an interstitial, which the stub closes at once.
            Assert.Contains("[ad] interstitial shown", Output);
            Start();
            // After the restart: stars 2 + 1 = 3, coins 20 + 10 = 30, level 1 + 1 = 2 and wins 2,
            // all saved by the scene change to the lobby.
            Assert.Equal((3, 30L, 2, 2), (GLOBAL.iStar, GLOBAL.iCoin, GLOBAL.iGameLevel[0], GLOBAL.Records.iGamesWon[0]));
        }

        [Fact]
        public void FailAndRetry_SlidesCloseAndGoHome()
        {
            Start();
            Play(1);
            Run("tap PopupMgr ShowPopup SLIDE_LEVEL");
            // Level index 0 is shown as "Level 1".
            Assert.Equal("Level 1", Field<Text>(Find<PopupLevelStart>(), "tLevel").text);
            // After 1.5 seconds and the retry slide, the level start slide is gone.
            Run("wait 1.5", "tap PopupMgr ShowPopup SLIDE_RETRY");
            Assert.Null(Find<PopupLevelStart>());
            // Retrying from out of moves plays a rewarded video and closes the retry slide that
            // was open.
            Run("tap PopupRetry TouchClose", "tap PopupMgr ShowPopup SLIDE_OUTOFMOVES", "tap PopupOutofMoves TouchRetry");
            Assert.Null(Find<PopupRetry>());
            Assert.Contains("[ad] rewarded video shown", Output);
            Run("tap PopupOutofMoves TouchHome");
            PopupLevelFail fail = Find<PopupLevelFail>();
            // For Spider, game index 1, only the second fail type is shown.
            Assert.True(fail.gType[1].activeSelf && !fail.gType[0].activeSelf && !fail.gType[2].activeSelf);
            Assert.Contains("[analytics] onGameOver gameType=1 level=1", Output);
            Run("tap PopupLevelFail TouchHome");
            Assert.Equal("LobbyScene", Engine.SceneName);
        }

        [Fact]
        public void LeaveGame_NewGameReturnHomeQuitTheGame()
        {
            Start();
            Play(0);
            // Yes on New Game reloads the game scene through UIBehaviours.DoNewGame, and the
            // reloaded scene's UIBehaviours.Start opens the difficulty popup again.
            Run("tap PopupMgr ShowPopup POPUP_NEW_GAME", "tap PopupNewGame OnClickYes");
            Assert.NotNull(Find<PopupDifficulty>());
            // No only closes the return home popup, and the game stays.
            Run("tap PopupDifficulty TouchDifficulty 0", "tap PopupMgr ShowPopup POPUP_RETURN_HOME", "tap PopupReturnHome OnClickNo");
            Assert.Null(Find<PopupReturnHome>());
            Run("tap PopupMgr ShowPopup POPUP_RETURN_HOME", "tap PopupReturnHome OnClickYes");
            Assert.Equal("LobbyScene", Engine.SceneName);
            Play(0);
            // Closing the quit slide keeps the game. Quit goes to the lobby.
            Run("tap PopupMgr ShowPopup SLIDE_QUITTHEGAME", "tap PopupQuitthegame TouchClose");
            Assert.Null(Find<PopupQuitthegame>());
            Run("tap PopupMgr ShowPopup SLIDE_QUITTHEGAME", "tap PopupQuitthegame TouchQuit");
            Assert.Equal("LobbyScene", Engine.SceneName);
        }

        [Fact]
        public void Quit_BackKeyOpensQuitThatClosesApplication()
        {
            Start();
            // "back" is the Escape key. SceneMgr.Update opens POPUP_QUIT only in the lobby with no
            // popup showing.
            Run("back", "tap PopupQuit TouchQuit");
            Assert.True(Printed("[app] quit") && Engine.QuitRequested);
        }

        [Fact]
        public void Shop_PaidPackAddsCoinsAndSaves()
        {
            Start();
            // Without this, the stub store reports the purchase as unpaid and no coins are added.
            Services.AppStore.PayNextPurchaseInTest();
            Run("tap LobbyMgr TouchShop", "tap PopupShop TouchBuyCoin 1");
            // Pack 1 takes coins from 0 to 5500, shown in the lobby with the coin effect and
            // sound.
            Assert.Equal("5500", Lobby.tCoin.text);
            Assert.True(Lobby.coinEff.activeSelf);
            Assert.Contains("[sound] play Sound/coin", Output);
            Start();
            // The coins are still there after a restart, so the purchase was saved.
            Assert.Equal(5500L, GLOBAL.iCoin);
        }

        [Fact]
        public void Housing_BuyRoomAndPetWithBadge()
        {
            Start();
            // A fresh save shows no housing badge.
            Assert.False(HousingMgr.Inst.gHousingNoti.activeSelf);
            Run("tap LobbyMgr TouchHousing");
            // The first room slot unlocks at level 1 and is locked at the start.
            Assert.Equal("1", Find<PopupHousingSlot>().tUnlockLv.text);
            Assert.True(Find<PopupHousingSlot>().slots[(int)DEFINE.SLOT_TYPE.SLOT_LOCK].activeSelf);
            Run("tap PopupHousing TouchFuniture");
            Assert.True(!Find<PopupHousing>().gFurnitures[0].activeSelf && Find<PopupHousing>().gPets[0].activeSelf);
            Run("tap PopupHousing TouchClose");
            // A Klondike clear earns the star and level that the room slot needs.
            Play(0);
            Run("tap PopupMgr ShowPopup SLIDE_LEVEL_CLEAR", "tap PopupLevelClear TouchHome");
            Assert.True(HousingMgr.Inst.gHousingNoti.activeSelf);
            Run("tap LobbyMgr TouchHousing");
            Assert.True(Find<PopupHousingSlot>().slots[(int)DEFINE.SLOT_TYPE.SLOT_UNLOCK].activeSelf);
            Run("tap PopupHousingSlot TouchActive");
            // Housing type 0 now owns 1 room, and its object is placed under gRoom.
            Assert.Equal(1, GLOBAL.iHousingHave[0]);
            Assert.Same(HousingMgr.Inst.gRoom.transform, HousingMgr.Inst.RoomList[0].transform.parent);
            Assert.NotNull(Find<PopupGetItem>());
            Run("tap PopupGetItem TouchClose", "tap LobbyMgr TouchHousing", "tap PopupHousing TouchPet");
            // The second slot, the pet, shows its level button.
            Assert.True(Find<PopupHousingSlot>(1).gLvBtn.activeSelf);
            Assert.True(!Find<PopupHousing>().gPets[0].activeSelf && Find<PopupHousing>().gFurnitures[0].activeSelf);
            Run("tap PopupHousingSlot#1 TouchActive");
            Assert.Equal(DEFINE.HOUSING_TYPE.HOUSING_PET, GLOBAL.showHousingType);
            Start();
            // After a restart, a room and a pet are owned, no furniture, and exactly one room
            // object is rebuilt.
            Assert.Equal(new[] { 1, 1, 0 }, GLOBAL.iHousingHave);
            Assert.Single(HousingMgr.Inst.RoomList);
        }

        [Fact]
        public void GetItem_PictureRetryAndClose()
        {
            Start();
            GLOBAL.iStar = 1;
            Run("tap LobbyMgr TouchHousing", "tap PopupHousingSlot TouchActive");
            Image img = Find<PopupGetItem>().gObjImg[0].GetComponent<Image>();
            // The picture path ends in the room index padded to four digits, so index 7 gives
            // "r0007".
            Assert.Equal("Housing/Img/Img_Room/r" + GLOBAL.iShowHousingIdx.ToString("D4"), img.sprite.name);
            GameObject first = HousingMgr.Inst.RoomList[0];
            // Retry plays a rewarded video, replaces the room object and saves the new index in
            // iRoomIdx[0]. The picture follows the new index.
            Run("tap PopupGetItem TouchRetry");
            Assert.Contains("[ad] rewarded video shown", Output);
            Assert.NotSame(first, HousingMgr.Inst.RoomList[0]);
            Assert.Equal(GLOBAL.iShowHousingIdx, GLOBAL.iRoomIdx[0]);
            Assert.Equal("Housing/Img/Img_Room/r" + GLOBAL.iShowHousingIdx.ToString("D4"), img.sprite.name);
            for (int i = 0, owned = GLOBAL.iRoomIdx[0]; i < 150; i++, owned = GLOBAL.iRoomIdx[0])     // never the room owned
            {
                Run("tap PopupGetItem TouchRetry");
                Assert.NotEqual(owned, GLOBAL.iRoomIdx[0]);
            }
            Run("tap PopupGetItem TouchClose");
            // Closing spawns the room effect and logs the room made.
            Assert.Contains(Engine.Objects, o => o.name == "Eff_Room(Clone)");
            Assert.Contains("[analytics] onMakeRoom type=0 count=1", Output);
        }

        [Fact]
        public void HousingView_SwipePansPinchZooms()
        {
            Start();
            Transform room = HousingMgr.Inst.gRoom.transform;
            // The stub maps pixels to units at 100 to 1, so a swipe 200 px right and 100 px down
            // moves the room by +2 and -1.
            Run("swipe 500 900 700 800");
            Assert.Equal(2f, room.position.x, 3);
            Assert.Equal(-1f, room.position.y, 3);
            // Pinching in by 1000 scales the room to 0.2, and pinching out by 1000 takes it back
            // to 1.
            Run("pinch in 1000");
            Assert.Equal(0.2f, room.localScale.x, 3);
            Run("pinch out 1000");
            Assert.Equal(1f, room.localScale.x, 3);
            Assert.Equal(2f, room.position.x, 3);     // back where the swipe left it
            Assert.Equal(-1f, room.position.y, 3);
        }

        [Fact]
        public void Tutorial_StepsToEndAndSaved()
        {
            Start();
            Assert.True(Find<TutoMgr>().gTuto[0].activeSelf);
            // One step by hand, then starting a game, brings the tutorial to step 2.
            Run("tap TutoMgr NextTuto");
            Play(0);
            Assert.Equal(2, GLOBAL.iTutoIdx);
            Run("tap PopupMgr ShowPopup SLIDE_LEVEL_CLEAR", "tap PopupLevelClear TouchHome");
            // Returning home from a clear opens tutorial step 5.
            Assert.True(Find<TutoMgr>().gTuto[5].activeSelf);
            Run("tap LobbyMgr TouchHousing", "tap PopupHousingSlot TouchActive", "tap PopupGetItem TouchClose",
                "tap LobbyMgr TouchHousing", "tap PopupHousing TouchPet", "tap PopupHousingSlot#1 TouchActive", "tap PopupGetItem TouchClose");
            // Buying the room and the pet runs the tutorial to step 12 and turns it off.
            Assert.Equal((12, false), (GLOBAL.iTutoIdx, GLOBAL.bTuto));
            // Set back to true in memory, so the restart's false comes from the save, and no
            // TutoMgr is built.
            GLOBAL.bTuto = true;
            Start();
            Assert.False(GLOBAL.bTuto);
            Assert.Null(Find<TutoMgr>());
        }

        [Fact]
        public void Ads_PreparedAndRewardOnce()
        {
            Start();
            // Both ads were loaded during Start's 0.5 second wait, because the stub loads on the
            // next frame.
            Assert.True(Field<InterstitialAd>(AdmobMgr.Inst, "_interstitialAd").IsLoaded());
            Assert.True(Field<BannerView>(AdmobMgr.Inst, "_bannerAd").IsLoaded());
            int rewards = 0;
            // A loaded video is shown and its reward is counted by the time the 1 second wait is
            // over.
            Assert.True(AdmobMgr.showReward(() => rewards++));
            Run("wait 1");
            Assert.Equal(1, rewards);
            MobileAds.SkipVideos = true;     // closed before its end
            Assert.True(AdmobMgr.showReward(() => rewards++));
            // A video closed unwatched gives no reward, so the count stays at 1.
            Assert.Equal(1, rewards);
        }

        [Fact]
        public void LikeAndShare()
        {
            Start();
            // Like prints the Facebook link, and the share button opens the tooltip.
            Run("tap LobbyMgr TouchLike", "tap LobbyMgr TouchShareOnOff");
            Assert.Contains("[link] " + URLs.FACEBOOK, Output);
            Assert.True(Lobby.gShareTooltip.activeSelf);
            Run("tap LobbyMgr TouchShare 0");
            // Exactly one share line, with the player's star count of 0. Sharing closes the
            // tooltip.
            Assert.Equal(new[] { "[share] I have 0 stars in Solitaire! " + URLs.RATE_AND }, Output.Where(l => l.StartsWith("[share]")));
            Assert.False(Lobby.gShareTooltip.activeSelf);
        }

        [Fact]
        public void Achievements_SlotShowsValues()
        {
            Start();
            // The slot is set so that it shows 3 of 10 done and two lit stars.
            Run("tap LobbyMgr TouchAchive", "tap PopupAchievementSlot SetSlot False 50 3 10 2 0");
            PopupAchievementSlot slot = Find<PopupAchievementSlot>();
            Assert.Equal(new[] { true, true, false, false, false }, slot.gStar.Select(s => s.activeSelf));
            Assert.Equal("3/10", slot.tInfo.text);
            // 3 out of 10 gives a fill of 0.3.
            Assert.Equal(0.3f, slot.imgProgress.fillAmount, 3);
            Assert.True(slot.gBtns[0].activeSelf && !slot.gBtns[1].activeSelf);
            Run("tap PopupAchievement TouchClose");
            Assert.Null(Find<PopupAchievement>());
        }

        [Fact]
        public void Effects_WorkWhenStartedAndUpdated()
        {
            Start();
            Assert.Equal(1f, Find<CanvasScaler>().matchWidthOrHeight);
            GameObject parent = new GameObject("fx");
            // The parent is scaled by (2, 4, 1) and turned 90 degrees about z, so each effect has
            // something to undo.
            parent.transform.localScale = new Vector3(2, 4, 1);
            parent.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
            Transform Child(Type t) { GameObject go = new GameObject(t.Name); go.transform.parent = parent.transform; go.AddComponent(t); return go.transform; }
            Transform scale = Child(typeof(IgnoreParentScaleComponent)), still = Child(typeof(IgnoreRotationComponent)), random = Child(typeof(RotationRandomizer));
            Transform spin = Child(typeof(SpinRandomizer)), self = Child(typeof(SelfDestructiveComponent));
            self.GetComponent<SelfDestructiveComponent>().lifeTime = 0.3f;
            Run("wait 0.1");
            Quaternion spun = spin.localRotation;
            // Undoing the parent scale gives local scales of 1/2 and 1/4, which is a world scale
            // of 1.
            Assert.Equal((0.5f, 0.25f), (scale.localScale.x, scale.localScale.y));
            // The effect that ignores rotation stays at the identity rotation in world space, so w
            // is 1.
            Assert.Equal(1f, still.rotation.w, 4);
            Assert.NotEqual(parent.transform.rotation, random.rotation);
            Run("wait 0.3");
            Assert.NotEqual(spun, spin.localRotation);
            // With a lifetime of 0.3 seconds and 0.4 seconds waited, the self-destructing object
            // has been removed.
            Assert.DoesNotContain(self.gameObject, Engine.Objects);
        }
    }
}
