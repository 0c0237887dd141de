/*
 * Keeps process-wide game state as public static fields that any scene reads and writes directly.
 * It covers settings toggles, UI open and loading flags, current and previous scene, currency,
 * level progress, tutorial state, housing ownership, ad readiness and play-time tracking. No field
 * here is locked, saved or validated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ELNOVO
{
    namespace Global
    {
        public class GLOBAL
        {
            public static int iDataVersion = 10200;

            public static bool bNotiSet;

            public static bool bBGM = true;
            public static bool bSFX = true;
            public static bool bNoti = true;
            public static bool bTouch = true;
            public static bool bFirst = true;

            public static string sLocale;        // 언어 en, ko, cn, jp, es

            public static bool bLoading = false;        // 로딩 중(ui만)
            public static bool bPopupShow = false;      // 팝업이 열려있는가
            public static bool bSlideShow = false;      // 슬라이드가 열려있는가
	        public static bool bSlideAni = false;

            public static string CurrentSceneName;     // 현재 씬
            /// <summary>
            /// Uses DEFINE.SCENE, so the value indexes DEFINE.SCENE_NAME. Enum fields start at 0
            /// (FIRST), not NONE, until they are assigned.
            /// </summary>
            public static DEFINE.SCENE CurrentSceneIdx;
            public static DEFINE.SCENE PreviousSceneIdx;

            public static bool bLoadEnd = false;     //로드 완료

            public static bool bFirstPurchase = false; // 첫구매 여부
            public static int iStar = 0;                // 별
            /// <summary>
            /// Held as long, the same type as the long DEFINE.PET_PRICE and FURNITURE_PRICE tables.
            /// </summary>
            public static long iCoin = 0;               // 코인

            /// <summary>
            /// This array, sPrice, iHousingHave and the three index lists below all start null.
            /// They must be created before any element is read or added.
            /// </summary>
            public static int[] iGameLevel;    // 각 장마다 레벨

            public static bool bDailyRewardShow = true;      // 처음나오는 보상 판단


            public static string[] sPrice;  // 가격

            /// <summary>
            /// Defaults to KLONDIKE, because enum fields start at 0 and KLONDIKE is 0.
            /// </summary>
            public static DEFINE.GAMETYPE gameType;

            public static bool bTuto = false;       // 튜토리얼
            public static int iTutoIdx = 0;         // 튜토리얼 인덱스

            public static string sResultData;

            public static bool bAdReady = false;        // 광고 가능 여부
            public static Texture2D ScreenShot;         // 결과화면 스크린 캡쳐
            public static int iIapIdx = 0;              // 구매할 개인상품 인덱스
            public static int iRewardDay = 0;           // 보상 표시될 날짜
            public static int iRewardAllDay = 0;        // 연속출석 보상 일 수
            public static string sNowdate;              // 연속출석 보상 날짜 체크용
            public static int iClientGroup = 0;          // 유저 타입(1,2,3...12개중 하나)

            public static bool bFirstSession = false;   // 앱 처음 실행
            /// <summary>
            /// The DateTime fields hold DateTime.MinValue until they are assigned, so a span
            /// measured from an unset one comes out enormous.
            /// </summary>
            public static System.DateTime tLaunchTime;
            public static System.DateTime tStepTime;
            public static System.DateTime tLevelStartTime;
            public static System.DateTime tLevelEndTime;

            public static DEFINE.MODE iMode = DEFINE.MODE.CLASSIC;

            //////////////////////////////////////////
            public static GameRecords Records;
            //////////////////////////////////////////
            public static DailyDeckInfo DailyInfo;
            public static bool IsDaily = false;
            
            public static int iSelectLevel = 0;

            /// <summary>
            /// Stays 0 until it is set, so any size multiplied by it before then collapses to 0.
            /// </summary>
            public static float UI_SCALE = 0;     // UI 확대치(세로퍼센트)

            /// 가드닝
            public static int iLevelZone2 = 0;
            public static int iLevel2 = 0;
            public static int iSelectLevelZone2 = 0;
            public static int iSelectLevel2 = 0;
            public static int iPlayCnt2 = 0;

            public static DEFINE.HOUSING_TYPE showHousingType = DEFINE.HOUSING_TYPE.HOUSING_ROOM;
            public static int iShowHousingIdx = 0;
            public static int iHousingLevel = 0;
            public static int iPetLevel = 0;
            public static int iFurnutureLevel = 0;
            
            public static int[] iHousingHave;
            public static List<int> iRoomIdx;
            public static List<int> iPetIdx;
            public static List<int> iFurnitureIdx;

            //  정보 성능/ 유저별 플레이시간 
            public static DateTime StartTime;
            public static double TotalPlayTime = 0;
            public static double SesseionPlayTime = 0;
            public static double SesseionPlayTimepre = 0;
        }
    }
}
