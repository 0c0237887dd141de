/*
 * Builds in code the scenes and popup prefabs the game otherwise gets from Unity's editor.
 * Register files a builder under each scene name and each popup path for the engine to run.
 * Builders make named objects and add the game's components through Add. Fill then gives every
 * empty serialized GameObject or component field a blank child, recursing into the components it
 * adds, so inspector references are objects rather than null. A few builders afterwards set values
 * or add components that a blank child lacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common.Lobby;
using Common.Popup;
using Common.Tuto;
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.Platform;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    // The engine's part that Unity's editor holds: the five scenes and the popup prefabs, with their
    // inspector values. Serialized fields get blank child objects; art and sounds are blank placeholders.
    public static class Scenes
    {
        // How long an array field is, where the code indexes further than the usual 3.
        private static readonly Dictionary<string, int> lengths = new Dictionary<string, int>
        {
            { "TutoMgr.gTuto", 12 }, { "PopupLevel.Btns", 25 }, { "PopupLevel.gBottomBtns", 2 }, { "PopupLevelBtn.img", 2 },
            { "PopupAchievementSlot.gStar", 5 }, { "PopupAchievementSlot.gBtns", 2 }, { "PopupLevelClear.gBtns", 2 },
            { "PopupConfig.gBgm", 2 }, { "PopupConfig.gSfx", 2 }, { "PopupHousingSlot.tCoin", 2 },
            { "PopupHousing.gRoomSlot", 1 }, { "PopupHousing.gPetSlot", 1 }, { "PopupHousing.gFurnitureSlot", 1 },
            { "PopupShop.tPrice", 6 },
        };

        /// <summary>
        /// Maps each popup id to the BasePopup subclass it gets. Its prefab is registered under
        /// "Popup/" plus that id's DEFINE.POPUP_NAME entry, the same path Utils.LoadPopupPrefab
        /// asks Resources for.
        /// </summary>
        private static readonly Dictionary<DEFINE.POPUP, Type> popups = new Dictionary<DEFINE.POPUP, Type>
        {
            { DEFINE.POPUP.POPUP_LEVEL, typeof(PopupLevel) }, { DEFINE.POPUP.POPUP_GAME, typeof(PopupGame) },
            { DEFINE.POPUP.POPUP_ACHIEVEMENT, typeof(PopupAchievement) }, { DEFINE.POPUP.POPUP_SHOP, typeof(PopupShop) },
            { DEFINE.POPUP.POPUP_HOUSING, typeof(PopupHousing) }, { DEFINE.POPUP.POPUP_CONFIG, typeof(PopupConfig) },
            { DEFINE.POPUP.POPUP_NEDDCOIN, typeof(PopupNeedcoin) }, { DEFINE.POPUP.POPUP_QUIT, typeof(PopupQuit) },
            { DEFINE.POPUP.SLIDE_LEVEL_CLEAR, typeof(PopupLevelClear) }, { DEFINE.POPUP.SLIDE_LEVEL_FAIL, typeof(PopupLevelFail) },
            { DEFINE.POPUP.SLIDE_LEVEL, typeof(PopupLevelStart) }, { DEFINE.POPUP.SLIDE_OUTOFMOVES, typeof(PopupOutofMoves) },
            { DEFINE.POPUP.POPUP_GETITEM, typeof(PopupGetItem) }, { DEFINE.POPUP.SLIDE_QUITTHEGAME, typeof(PopupQuitthegame) },
            { DEFINE.POPUP.SLIDE_RETRY, typeof(PopupRetry) }, { DEFINE.POPUP.POPUP_DIFFICULTY, typeof(PopupDifficulty) },
            { DEFINE.POPUP.POPUP_DAILY_GAME, typeof(PopupDailyGame) }, { DEFINE.POPUP.POPUP_NEW_GAME, typeof(PopupNewGame) },
            { DEFINE.POPUP.POPUP_RETURN_HOME, typeof(PopupReturnHome) },
        };

        public static void Register()
        {
            Engine.RegisterScene(DEFINE.SCENE_NAME[(int)DEFINE.SCENE.FIRST], FirstScene);
            Engine.RegisterScene(DEFINE.SCENE_NAME[(int)DEFINE.SCENE.LOBBY], LobbyScene);
            // Every SCENE value from KLONDIKE up to NUM shares GameScene, so these scenes differ
            // only in name.
            for (DEFINE.SCENE s = DEFINE.SCENE.KLONDIKE; s < DEFINE.SCENE.NUM; s++)
            {
                Engine.RegisterScene(DEFINE.SCENE_NAME[(int)s], GameScene);
            }
            foreach (var popup in popups)
            {
                // The lambda reads the foreach variable, which C# makes anew on each iteration, so
                // each prefab builds its own popup type and id.
                Engine.RegisterPrefab("Popup/" + DEFINE.POPUP_NAME[(int)popup.Key], go =>
                {
                    BasePopup p = (BasePopup)Add(go, popup.Value);
                    p.type = popup.Key;
                    // Fill gives gObjImg plain GameObjects only, so each one gets an Image here.
                    // For every other popup the ?? yields an empty array and the loop does
                    // nothing.
                    foreach (GameObject img in (p as PopupGetItem)?.gObjImg ?? new GameObject[0])
                    {
                        img.AddComponent<Image>();
                    }
                });
            }
        }

        private static void FirstScene()
        {
            Add(Obj("Logo"), typeof(ELNOVO.Logo.Logo));
            foreach (Type manager in new[] { typeof(DataMgr), typeof(SoundMgr), typeof(SceneMgr), typeof(GameManager), typeof(LoadingBehaviour) })
            {
                Add(Obj(manager.Name), manager);
            }
            // Scene builders run inside Engine.Build, which holds back Awake until the whole scene
            // exists, so these ids are in place before AdmobMgr's Awake runs.
            AdmobMgr admob = (AdmobMgr)Add(Obj("AdmobMgr"), typeof(AdmobMgr));
            admob.appidAndroid = "ca-app-pub-3940256099942544~3347511713";
            admob.bannerAdUnitAndroid = "ca-app-pub-3940256099942544/6300978111";
            admob.interstitialAdUnitAndroid = "ca-app-pub-3940256099942544/1033173712";
            admob.rewardAdUnitAndroid = "ca-app-pub-3940256099942544/5224354917";
            foreach (Type manager in new[] { typeof(Analytics), typeof(SocialMgr), typeof(IapManager) })
            {
                Add(Obj(manager.Name), manager);
            }
        }

        private static void LobbyScene()
        {
            GameObject canvas = PopupCanvas();
            TutoMgr tuto = (TutoMgr)Add(Obj("Tuto", canvas), typeof(TutoMgr));
            // The twelve tutorial step objects (lengths gives gTuto 12) start hidden.
            foreach (GameObject step in tuto.gTuto)
            {
                step.SetActive(false);
            }
            LobbyMgr lobby = (LobbyMgr)Add(Obj("Lobby", canvas), typeof(LobbyMgr));
            // coinEff is a plain GameObject from Fill, so the Animator added here is its only
            // component. It then starts hidden, like the share tooltip and the achievement notice.
            lobby.coinEff.AddComponent<Animator>();
            lobby.coinEff.SetActive(false);
            lobby.gShareTooltip.SetActive(false);
            lobby.gAchievementNoti.SetActive(false);
            Add(Obj("Housing"), typeof(HousingMgr));
        }

        private static void GameScene()
        {
            PopupCanvas();
            Add(Obj("UI"), typeof(UIBehaviours));
            Add(Obj("GamePlay"), typeof(GamePlay));
        }

        // The canvas, its "Popup" parent and the blocker, with PopupMgr.
        private static GameObject PopupCanvas()
        {
            GameObject canvas = Obj("Canvas");
            canvas.AddComponent<CanvasScaler>();
            canvas.AddComponent<CanvasScalerSetter>();
            PopupMgr popupMgr = canvas.AddComponent<PopupMgr>();
            // goParent is set before Fill, and Fill only fills fields that are still null, so Fill
            // keeps this object instead of making a blank child.
            popupMgr.goParent = Obj("Popup", canvas);
            Fill(popupMgr);
            return canvas;
        }

        private static GameObject Obj(string name, GameObject parent = null)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent?.transform;
            return go;
        }

        private static Component Add(GameObject go, Type type)
        {
            Component c = go.AddComponent(type);
            Fill(c);
            return c;
        }

        // As the editor's serialized scene does: each empty inspector field of an object or component
        // gets a blank child, an array as many as the code uses.
        private static void Fill(Component c)
        {
            // Walks from the component's class up through its base classes and stops at the first
            // class from the assembly that defines GameObject. Fields of the engine's own base
            // classes are therefore never filled.
            for (Type t = c.GetType(); t.Assembly != typeof(GameObject).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Only public fields or fields marked SerializeField count, as in the
                    // inspector. A field that already holds a value is kept.
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField));
                    Type element = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                    if (!serialized || f.GetValue(c) != null || !(element == typeof(GameObject) || typeof(Component).IsAssignableFrom(element)))
                    {
                        continue;
                    }
                    if (!f.FieldType.IsArray)
                    {
                        f.SetValue(c, Blank(c.gameObject, f.Name, element));
                        continue;
                    }
                    // The key uses the declaring class, so an inherited array field is looked up
                    // under its base class's name. With no entry, the array gets 3 elements.
                    if (!lengths.TryGetValue(t.Name + "." + f.Name, out int n))
                    {
                        n = 3;
                    }
                    Array array = Array.CreateInstance(element, n);
                    for (int i = 0; i < n; i++)
                    {
                        // Children are named after the field plus the index, so PopupLevel.Btns
                        // gets Btns0 through Btns24.
                        array.SetValue(Blank(c.gameObject, f.Name + i, element), i);
                    }
                    f.SetValue(c, array);
                }
            }
        }

        private static object Blank(GameObject parent, string name, Type type)
        {
            GameObject go = Obj(name, parent);
            // A component type goes through Add, which fills that component too, so blank objects
            // nest as deep as the field types lead.
            return type == typeof(GameObject) ? go : Add(go, type);
        }
    }
}
