/*
 * Drives the lobby, popups, level select, daily challenge, housing, rewarded ads, store, tutorial
 * and sound through scripted taps and waits. Each test then checks global state, on-screen text
 * and printed output lines. Every test begins with Start(), and several call Start() again after a
 * save or a clear to see what survives a reload. The tests share mutable statics such as GLOBAL
 * fields, DEFINE.MAX_LEVEL and MobileAds.FailLoads, so the one test that edits a shipped table
 * puts it back in a finally block.
 */
using System;
using System.Collections.Generic;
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
using Xunit;

namespace Tests
{
    // The rules the jobs rest on: branches, bounds and error paths, through the example's scenes.
    public class RuleTests : GameTest
    {
        /// <summary>
        /// Calls PopupMgr directly rather than tapping a button, then runs a 0.1 s wait so the
        /// popup has had a frame to set itself up before the caller reads its fields.
        /// </summary>
        private void ShowPopup(DEFINE.POPUP popup)     // as the card game (not part of the project) asks for one
        {
            PopupMgr.Inst.ShowPopup(popup);
            Run("wait 0.1");
        }

        /// <summary>
        /// True when any live engine object carries a T. After a close and a wait, a false result
        /// shows that the popup was destroyed.
        /// </summary>
        private static bool Alive<T>() where T : Component
        {
            return Engine.Objects.Any(o => o.GetComponent<T>() != null);
        }

        /// <summary>
        /// Counts output lines that start with start and end with end. With the default empty end,
        /// every line with the prefix matches, so Lines(prefix) counts by prefix alone.
        /// </summary>
        private int Lines(string start, string end = "")
        {
            return Output.Count(l => l.StartsWith(start) && l.EndsWith(end));
        }

        // the slot's one shown state: 0 normal, 1 unlocked, 2 locked
        private static int SlotState(PopupHousingSlot slot)
        {
            // Single throws unless exactly one of the three state objects is active, so this
            // helper also asserts that the slot never shows two states or none.
            return Enumerable.Range(0, 3).Single(i => slot.slots[i].activeSelf);
        }

        [Fact]
        public void PopupAskedForTwiceWhileAnotherIsOpenWaitsOnce()
        {
            Start();
            // Opening config first makes the shop requests wait instead of showing at once.
            Run("tap LobbyMgr TouchConfig");
            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_SHOP);
            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_SHOP);
            // The second request for the same popup is not queued again, so the waiting list holds
            // one shop entry.
            Assert.Equal(new[] { DEFINE.POPUP.POPUP_SHOP }, Field<List<DEFINE.POPUP>>(PopupMgr.Inst, "m_RevPopupList"));

            // Closing config lets the waiting shop open, which is why its close button can then be
            // tapped.
            Run("tap PopupConfig TouchClose", "tap PopupShop TouchClose", "wait 0.5");
            Assert.False(Alive<PopupShop>());
        }

        [Fact]
        public void LevelButtonsFollowProgressAndPagesStayInBounds()
        {
            Start();
            GLOBAL.iGameLevel[(int)DEFINE.GAMETYPE.KLONDIKE] = 3;
            ShowPopup(DEFINE.POPUP.POPUP_LEVEL);
            PopupLevel popup = Find<PopupLevel>();
            PopupLevelBtn[] btns = Field<PopupLevelBtn[]>(popup, "Btns");
            GameObject[] arrows = Field<GameObject[]>(popup, "gBottomBtns");
            Func<int, string> label = i => Field<Text>(btns[i], "tLevel").text;
            Func<int, Color> colour = i => Field<Image[]>(btns[i], "img")[0].color;
            // With progress 3, levels 1 to 4 (indexes 0 to 3) take the open colour, so the next
            // unplayed level is open and everything after it is locked.
            Assert.Equal(new[] { true, true, true, true, false, false }, Enumerable.Range(0, 6).Select(i => colour(i).Equals(DEFINE.BTN_COLOR_FRONT_1)));
            Assert.Equal(DEFINE.BTN_COLOR_FRONT_0, colour(4));

            // A locked button does nothing: the scene stays, the popup stays, no level is selected
            // and no click sound plays.
            Run("tap PopupLevelBtn#4 TouchGameStart");     // level 5: locked
            Assert.Equal("LobbyScene", Engine.SceneName);
            Assert.NotNull(Find<PopupLevel>());
            Assert.Equal(0, GLOBAL.iSelectLevel);
            Assert.DoesNotContain("[sound] play Sound/ui_click", Output);

            // On the first page the left arrow is hidden, and pressing left still leaves the page
            // starting at level 1.
            Assert.False(arrows[0].activeSelf);
            Run("tap PopupLevel TouchLeft");
            Assert.Equal("1", label(0));
            Assert.False(arrows[0].activeSelf);
            // Pages start at 1, 26 and 51, so each page holds 25 buttons. With the shipped count,
            // the third right press is refused at the last page, where the left arrow shows and
            // the right arrow hides.
            Run("tap PopupLevel TouchRight", "tap PopupLevel TouchRight", "tap PopupLevel TouchRight");
            Assert.Equal("51", label(0));
            Assert.True(arrows[0].activeSelf);
            Assert.False(arrows[1].activeSelf);
            // Level 51 is far past progress 3, so its button takes the locked colour.
            Assert.Equal(DEFINE.BTN_COLOR_FRONT_0, colour(0));

            int max = DEFINE.MAX_LEVEL[(int)DEFINE.GAMETYPE.KLONDIKE];
            DEFINE.MAX_LEVEL[(int)DEFINE.GAMETYPE.KLONDIKE] = 70;     // the shipped counts fill every page
            try
            {
                // Right at the last page leaves it at 51. With 70 levels, index 19 (level 70)
                // still shows and index 20 (level 71) is hidden.
                Run("tap PopupLevel TouchRight");
                Assert.Equal("51", label(0));
                Assert.Equal(new[] { true, false }, new[] { btns[19].gameObject.activeSelf, btns[20].gameObject.activeSelf });
                // Going back to the full page at 26 shows every button again, so buttons hidden on
                // a short page are shown once more.
                Run("tap PopupLevel TouchLeft");
                Assert.Equal("26", label(0));
                Assert.True(btns.All(b => b.gameObject.activeSelf));
            }
            finally
            {
                // Restores the static table that other tests read.
                DEFINE.MAX_LEVEL[(int)DEFINE.GAMETYPE.KLONDIKE] = max;
            }
        }

        [Fact]
        public void DailyClearGivesTwoStarsTwentyCoinsAndItsDoneMarkWithoutDouble()
        {
            Start();
            // Enters the daily game through slot 1, which the flags below show is the spider
            // daily.
            Run("tap LobbyMgr TouchDaily", "tap PopupDailyGame TouchGoLevel 1", "tap PopupDifficulty TouchDifficulty 0");
            // A rewarded ad is ready here, so the double button being hidden below comes from the
            // daily clear itself, not from a missing ad.
            Assert.True(AdmobMgr.canShowReward());
            ShowPopup(DEFINE.POPUP.SLIDE_LEVEL_CLEAR);
            PopupLevelClear clear = Find<PopupLevelClear>();
            // A daily clear gives 2 stars and 20 coins, twice the 1 and 10 of the normal clear in
            // the next test.
            Assert.Equal((2, 20L), (GLOBAL.iStar, GLOBAL.iCoin));
            Assert.Equal(("2", "20"), (clear.tStar.text, clear.tCoin.text));
            Assert.Equal((false, true, false), (GLOBAL.DailyInfo.IsKlondikeDone, GLOBAL.DailyInfo.IsSpiderDone, GLOBAL.DailyInfo.IsTripeaksDone));
            // The clear also leaves daily mode, so the next game counts as a normal one.
            Assert.False(GLOBAL.IsDaily);
            Assert.True(clear.gBtns[0].activeSelf);
            Assert.False(clear.gBtns[1].activeSelf);

            Start();     // saved, and the same day keeps the mark
            Assert.Equal((2, 20L, true), (GLOBAL.iStar, GLOBAL.iCoin, GLOBAL.DailyInfo.IsSpiderDone));
        }

        [Fact]
        public void DoubleDoublesOnceAndGivesNothingWithoutALoadedRewardedAd()
        {
            Start();
            Run("tap LobbyMgr TouchGame", "tap PopupGame TouchGoLevel 0", "tap PopupDifficulty TouchDifficulty 0");
            // The ad that is already loaded can still show; only loads made after this point fail.
            MobileAds.FailLoads = true;
            ShowPopup(DEFINE.POPUP.SLIDE_LEVEL_CLEAR);
            PopupLevelClear clear = Find<PopupLevelClear>();
            Assert.Equal((1, 10L), (GLOBAL.iStar, GLOBAL.iCoin));
            // The double button shows on a normal clear while a rewarded ad is ready.
            Assert.True(clear.gBtns[1].activeSelf);

            Run("tap PopupLevelClear TouchDouble");
            // Watching the ad doubles 1 star and 10 coins to 2 and 20, updates both labels and
            // hides the button.
            Assert.Equal((2, 20L), (GLOBAL.iStar, GLOBAL.iCoin));
            Assert.Equal(("2", "20"), (clear.tStar.text, clear.tCoin.text));
            Assert.False(clear.gBtns[1].activeSelf);

            Run("wait 0.5");     // the next rewarded ad failed to load
            Assert.False(AdmobMgr.canShowReward());
            // With no ad loaded, the extra tap shows no second ad and changes neither the totals
            // nor the labels.
            Run("tap PopupLevelClear TouchDouble");
            Assert.Equal(1, Lines("[ad] rewarded video shown"));
            Assert.Equal((2, 20L), (GLOBAL.iStar, GLOBAL.iCoin));
            Assert.Equal(("2", "20"), (clear.tStar.text, clear.tCoin.text));
        }

        [Fact]
        public void LevelProgressRisesToTheClearedLevelOnlyAndIsSaved()
        {
            Start();
            GLOBAL.gameType = DEFINE.GAMETYPE.TRIPEAK;
            GLOBAL.iGameLevel[(int)DEFINE.GAMETYPE.TRIPEAK] = 5;
            ShowPopup(DEFINE.POPUP.POPUP_LEVEL);
            // Progress 5 makes button index 5, level 6, the newest open level.
            Run("tap PopupLevelBtn#5 TouchGameStart", "tap PopupDifficulty TouchDifficulty 1");     // level 6
            Assert.Equal("TripeaksSolitaire", Engine.SceneName);
            ShowPopup(DEFINE.POPUP.SLIDE_LEVEL_CLEAR);
            // iGameLevel holds one entry per game type, and only the tripeak entry, index 2, rises
            // to the cleared level.
            Assert.Equal(new[] { 0, 0, 6 }, GLOBAL.iGameLevel);

            Run("tap PopupLevelClear TouchHome");
            ShowPopup(DEFINE.POPUP.POPUP_LEVEL);
            Run("tap PopupLevelBtn#1 TouchGameStart", "tap PopupDifficulty TouchDifficulty 1");     // level 2 again
            ShowPopup(DEFINE.POPUP.SLIDE_LEVEL_CLEAR);
            // Replaying level 2 does not lower progress from 6, yet each clear still adds a win to
            // the records, giving 2 wins.
            Assert.Equal(new[] { 0, 0, 6 }, GLOBAL.iGameLevel);
            Assert.Equal(2, GLOBAL.Records.iGamesWon[(int)DEFINE.GAMETYPE.TRIPEAK]);

            Start();
            // Progress is restored after the reload, so it was saved.
            Assert.Equal(new[] { 0, 0, 6 }, GLOBAL.iGameLevel);
        }

        [Fact]
        public void HousingUnlocksByStarsAndLevelSellsByCoinsAndTheBadgeFollows()
        {
            Start();
            GameObject badge = HousingMgr.Inst.gHousingNoti;
            Assert.False(badge.activeSelf);
            Run("tap LobbyMgr TouchHousing");
            // With no stars, room 1 is locked and its label shows the level needed to unlock it.
            Assert.Equal(2, SlotState(Find<PopupHousingSlot>(0)));
            Assert.Equal(DEFINE.ROOM_UNLOCK_LEVEL(0).ToString(), Find<PopupHousingSlot>(0).tUnlockLv.text);
            Run("tap PopupHousing TouchPet");
            Assert.Equal(2, SlotState(Find<PopupHousingSlot>(1)));     // no room yet
            Run("tap PopupHousing TouchClose");

            GLOBAL.iStar = 1;
            for (int room = 0; room < 2; room++)     // rooms 1 and 2 both need 1 star and spend none
            {
                Run("tap LobbyMgr TouchHousing");
                Assert.Equal(1, SlotState(Find<PopupHousingSlot>(0)));
                Run("tap PopupHousingSlot#0 TouchActive", "tap PopupGetItem TouchClose");
            }
            // Both rooms unlock with one star and the star count stays at 1, so unlocking checks
            // stars without spending them.
            Assert.Equal((2, 1), (GLOBAL.iHousingLevel, GLOBAL.iStar));
            Assert.True(badge.activeSelf);     // pet 1 costs PET_PRICE[0] = 0

            Run("tap LobbyMgr TouchHousing", "tap PopupHousing TouchPet", "tap PopupHousingSlot#1 TouchActive", "tap PopupGetItem TouchClose");
            Assert.True(badge.activeSelf);     // furniture 1 is free too
            Run("tap LobbyMgr TouchHousing", "tap PopupHousing TouchFuniture", "tap PopupHousingSlot#2 TouchActive", "tap PopupGetItem TouchClose");
            // The free pet and furniture raise both levels to 1 and leave coins at 0.
            Assert.Equal((1, 1, 0L), (GLOBAL.iPetLevel, GLOBAL.iFurnutureLevel, GLOBAL.iCoin));
            Assert.False(badge.activeSelf);     // room 3 needs 3 stars, pet 2 and furniture 2 a coin

            Run("tap LobbyMgr TouchHousing", "tap PopupHousing TouchPet");
            PopupHousingSlot pet = Find<PopupHousingSlot>(1);
            Assert.Equal(1, SlotState(pet));
            // Pet 2 is shown as unlocked with its price, but with 0 coins its level button stays
            // hidden.
            Assert.Equal(DEFINE.PET_PRICE[1].ToString(), pet.tCoin[0].text);
            Assert.False(pet.gLvBtn.activeSelf);
            Run("tap PopupHousing TouchClose");

            GLOBAL.iCoin = 5;
            Run("tap LobbyMgr TouchHousing", "tap PopupHousing TouchPet");
            // Reopening the popup after coins change shows the buy button, so the check is made
            // when the slot is drawn.
            Assert.True(Find<PopupHousingSlot>(1).gLvBtn.activeSelf);
            Run("tap PopupHousingSlot#1 TouchActive");
            // The buy takes exactly the pet price and refreshes the lobby's coin label.
            Assert.Equal(5 - DEFINE.PET_PRICE[1], GLOBAL.iCoin);
            Assert.Equal(GLOBAL.iCoin.ToString(), LobbyMgr.Inst.tCoin.text);
            Assert.Equal(2, GLOBAL.iPetLevel);
            Assert.True(badge.activeSelf);     // furniture 2 now affordable
        }

        [Fact]
        public void DailyDecksAndMarksStayOnTheSameDay()
        {
            Start();
            // Start stamps today's date on the daily info.
            Assert.Equal(DateTime.Today, GLOBAL.DailyInfo.DailyDate);
            GLOBAL.DailyInfo.IsKlondikeDone = true;
            GLOBAL.DailyInfo.IsSpiderDone = true;
            // The decks are copied before saving, so the comparison after the reload is against a
            // snapshot and not the same list objects.
            int[][] decks = GLOBAL.DailyInfo.Decks.Select(d => d.ToArray()).ToArray();
            DataMgr.Inst.SaveData();

            Start();     // the same day
            // On the same day the three decks come back unchanged and the done flags keep their
            // values.
            Assert.All(Enumerable.Range(0, 3), i => Assert.Equal(decks[i], GLOBAL.DailyInfo.Decks[i]));
            Assert.Equal((true, true, false), (GLOBAL.DailyInfo.IsKlondikeDone, GLOBAL.DailyInfo.IsSpiderDone, GLOBAL.DailyInfo.IsTripeaksDone));
            // The alert stays on while any daily game is undone and goes off once all three are
            // done.
            Assert.True(LobbyMgr.Inst.gDailyAlert.activeSelf);

            GLOBAL.DailyInfo.IsTripeaksDone = true;
            DataMgr.Inst.SaveData();
            Start();
            Assert.False(LobbyMgr.Inst.gDailyAlert.activeSelf);
        }

        [Fact]
        public void FailedRewardedLoadRetriesAfterGrowingDelaysUpToTheMaximum()
        {
            Start();
            AdmobMgr admob = AdmobMgr.Inst;
            // The wait grows by 1 s per attempt, and at most two retries are made.
            admob.rewardReloadDelayIncrement = 1f;
            admob.rewardReloadMaxAttempts = 2;
            MobileAds.FailLoads = true;
            int rewards = 0;
            Assert.True(AdmobMgr.showReward(() => rewards++));     // rewards and closes; the next load fails
            Func<int> failed = () => Lines("[ad] rewarded video ", " failed to load");

            // Timeline: the first load fails within 0.4 s. The first retry comes 1 s later and
            // fails by 1.2 s. The second retry waits 2 s, so nothing new appears by 2.4 s, and it
            // fails by 3.6 s. After that, no more retries follow.
            Run("wait 0.4");
            Assert.Equal(1, failed());
            Run("wait 0.8");     // 1st retry after 1 s
            Assert.Equal(2, failed());
            Run("wait 1.2");     // 2nd retry waits 2 s
            Assert.Equal(2, failed());
            Run("wait 1.2");
            Assert.Equal(3, failed());
            Run("wait 10");     // 2 attempts: no 3rd retry
            Assert.Equal(3, failed());
            Assert.False(AdmobMgr.canShowReward());

            // Asking for an ad that is not ready returns false, does not run the callback and
            // starts a new load. That load succeeds once loads are allowed, and the reward count
            // stays at the single earlier one.
            Assert.False(AdmobMgr.showReward(() => rewards++));     // not ready: asks for one more load
            MobileAds.FailLoads = false;
            Run("wait 0.2");
            Assert.True(AdmobMgr.canShowReward());
            Assert.Equal(1, rewards);
        }

        [Fact]
        public void StoreGivesNothingUnpaidAndLogsTheFailure()
        {
            Start();
            // Buying coin pack 2 goes through a store purchase that is left unpaid.
            Run("tap LobbyMgr TouchShop", "tap PopupShop TouchBuyCoin 2");
            // The failure is printed with the product id and the reason. Coins, the coin label,
            // the coin effect and the coin sound all stay untouched.
            Assert.True(Printed("Purchase failed : coin_pack_2 : unpaid"));
            Assert.Equal(0L, GLOBAL.iCoin);
            Assert.Equal("0", LobbyMgr.Inst.tCoin.text);
            Assert.False(LobbyMgr.Inst.coinEff.activeSelf);
            Assert.DoesNotContain("[sound] play Sound/coin", Output);
        }

        [Fact]
        public void TutorialStepsAdvanceOnlyByTheRightActionAndAreSaved()
        {
            Start();
            GameObject[] steps = TutoMgr.Inst.gTuto;
            Assert.True(steps[0].activeSelf);
            // Opening and closing the game popup does not leave step 0, because that step only
            // moves on through NextTuto.
            Run("tap LobbyMgr TouchGame", "tap PopupGame TouchClose");     // step 0 is left by its own button
            Assert.Equal(0, GLOBAL.iTutoIdx);

            Run("tap TutoMgr NextTuto");
            Assert.Equal((1, false, true), (GLOBAL.iTutoIdx, steps[0].activeSelf, steps[1].activeSelf));
            // The step index is saved, so after a reload step 1 is shown again.
            Start();
            steps = TutoMgr.Inst.gTuto;
            Assert.Equal((1, true), (GLOBAL.iTutoIdx, steps[1].activeSelf));
            // Step 1 ignores the housing popup and moves on to step 2 only through the game popup.
            Run("tap LobbyMgr TouchHousing", "tap PopupHousing TouchClose");
            Assert.Equal(1, GLOBAL.iTutoIdx);
            Run("tap LobbyMgr TouchGame", "tap PopupGame TouchClose");
            Assert.Equal((2, true), (GLOBAL.iTutoIdx, steps[2].activeSelf));

            GLOBAL.iStar = 1;     // a game has been won: the lobby moves on to step 5
            DataMgr.Inst.SaveData();
            Start();
            Assert.Equal(5, GLOBAL.iTutoIdx);
            // Opening housing moves step 5 to step 6 and shows that step's object.
            Run("tap LobbyMgr TouchHousing");
            Assert.Equal((6, true), (GLOBAL.iTutoIdx, TutoMgr.Inst.gTuto[6].activeSelf));
            // Switching tabs does not advance step 6; only activating the room slot does, and step
            // 7 is restored after a reload.
            Run("tap PopupHousing TouchPet", "tap PopupHousing TouchRoom");
            Assert.Equal(6, GLOBAL.iTutoIdx);
            Run("tap PopupHousingSlot#0 TouchActive");
            Assert.Equal(7, GLOBAL.iTutoIdx);
            Start();
            Assert.Equal((7, true), (GLOBAL.iTutoIdx, TutoMgr.Inst.gTuto[7].activeSelf));
            // Buying a pet during step 7 completes the purchase but leaves the step unchanged.
            Run("tap LobbyMgr TouchHousing", "tap PopupHousing TouchPet", "tap PopupHousingSlot#1 TouchActive", "tap PopupGetItem TouchClose");
            Assert.Equal(1, GLOBAL.iPetLevel);
            Assert.Equal(7, GLOBAL.iTutoIdx);     // step 7 waits for a room's Get Item
        }

        [Fact]
        public void TouchesWhileBlockedDoNothing()
        {
            Start();
            Run("tap LobbyMgr TouchConfig");
            // With config open, every lobby button and back are refused: no second popup appears,
            // nothing is queued and no link or share is printed.
            Run("tap LobbyMgr TouchShop", "tap LobbyMgr TouchHousing", "tap LobbyMgr TouchDaily", "tap LobbyMgr TouchGame",
                "tap LobbyMgr TouchAchive", "tap LobbyMgr TouchLike", "tap LobbyMgr TouchShare 1", "back");
            Assert.Equal(1, Engine.Objects.Count(o => o.GetComponent<BasePopup>() != null));
            Assert.Empty(Field<List<DEFINE.POPUP>>(PopupMgr.Inst, "m_RevPopupList"));
            Assert.DoesNotContain(Output, l => l.StartsWith("[link]") || l.StartsWith("[share]"));

            // Clearing bTouch blocks even a popup's own close button.
            GLOBAL.bTouch = false;
            Run("tap PopupConfig TouchClose");
            Assert.NotNull(Find<PopupConfig>());
            GLOBAL.bTouch = true;
            Run("tap PopupConfig TouchClose", "tap LobbyMgr TouchGame");
            GLOBAL.bTouch = false;
            // Clearing bTouch again blocks a game start and a close in the game popup, so the
            // scene does not change.
            Run("tap PopupGame TouchGoLevel 1", "tap PopupGame TouchClose");
            Assert.Equal("LobbyScene", Engine.SceneName);
            Assert.NotNull(Find<PopupGame>());

            GLOBAL.bTouch = true;
            GLOBAL.iGameLevel[0] = 10;
            Run("tap PopupGame TouchClose");
            ShowPopup(DEFINE.POPUP.POPUP_LEVEL);
            GLOBAL.bTouch = false;
            // Page turns and level starts are also refused while bTouch is clear: the first button
            // still reads 1 and no game scene loads.
            Run("tap PopupLevel TouchRight", "tap PopupLevelBtn#0 TouchGameStart");
            Assert.Equal("1", Field<Text>(Find<PopupLevelBtn>(0), "tLevel").text);
            Assert.Equal("LobbyScene", Engine.SceneName);
        }

        [Fact]
        public void EmptySoundNamesAndSwitchedOffSoundPlayNothing()
        {
            Start();
            // Playing SFX_BTN1 directly prints no sound line at all.
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN1);
            Assert.DoesNotContain(Output, l => l.StartsWith("[sound]"));

            Run("tap LobbyMgr TouchConfig", "tap PopupConfig TouchSfx");     // off: its own click is silent
            Assert.DoesNotContain("[sound] play Sound/ui_click", Output);
            // Turning sfx back on plays the toggle's own click.
            Run("tap PopupConfig TouchSfx");
            Assert.Contains("[sound] play Sound/ui_click", Output);

            Run("tap PopupConfig TouchBgm");     // off
            // Clearing the output keeps earlier lines from counting against the check below.
            Output.Clear();
            SoundMgr.Inst.PlayBGM(SOUND.BGM_LOBBY);
            Assert.DoesNotContain(Output, l => l.StartsWith("[sound]"));
            Run("tap PopupConfig TouchBgm");
            // Once music is switched back on, the lobby track plays and loops.
            Assert.Contains("[sound] play Sound/" + SOUND.BGM_LOBBY + " (loop)", Output);
        }
    }
}
