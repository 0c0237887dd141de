// Stand-in for the Unity engine's player loop, for the host program that plays the engine's part:
// it registers scenes and prefabs, loads scenes, runs frames with a time step and prints what the
// game and the other stand-ins report. Not a Unity API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static Action<string> Output = Console.WriteLine;
        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; internal set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static double now;
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>();
        private static readonly List<(GameObject go, double at)> destroys = new List<(GameObject, double)>();
        private static List<MonoBehaviour> pendingAwake;
        private static string pendingScene;

        public static void Print(string line)
        {
            Output(line);
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void RegisterPrefab(string path, Action<GameObject> build)
        {
            prefabs[path] = build;
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        public static void SetPrefsFile(string path)
        {
            PlayerPrefs.Open(path);
        }

        // A key held down for the next frame only.
        public static void PressKey(KeyCode key)
        {
            Input.keyDown = key;
        }

        // The objects of the scene on screen, roots in the order they were made.
        public static IEnumerable<GameObject> SceneRoots()
        {
            return objects.Where(o => o.transform.parent == null && !o.dontDestroyOnLoad).ToList();
        }

        // Loads a scene at once (the start of the program).
        public static void LoadScene(string name)
        {
            pendingScene = name;
            LoadPendingScene();
        }

        internal static void RequestScene(string name)
        {
            pendingScene = name;
        }

        // One frame: Start, FixedUpdate, Update, coroutines, tweens, ads, then destroys and a pending scene load.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            Time.time = (float)now;
            foreach (MonoBehaviour b in Live().Where(b => !b.started).ToList())
            {
                if (b.enabledNow)
                {
                    b.started = true;
                    b.Send("Start");
                }
            }
            foreach (MonoBehaviour b in Live().ToList())
            {
                // In this stub FixedUpdate runs exactly once per Frame, on the same step as
                // Update. Unity instead runs it on its own fixed timestep, zero or several times
                // per frame.
                if (b.enabledNow && b.started) b.Send("FixedUpdate");
            }
            foreach (MonoBehaviour b in Live().ToList())
            {
                if (b.enabledNow && b.started) b.Send("Update");
            }
            Input.keyDown = null;
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done || co.owner.gameObject.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    co.done = true;
                }
                else if (now >= co.resumeAt - 1e-6)
                {
                    co.Step();
                }
            }
            coroutines.RemoveAll(c => c.done);
            MEC.Timing.Step();
            DG.Tweening.DOTween.Step();
            GoogleMobileAds.Api.MobileAds.Step();
            foreach (var d in destroys.Where(d => now >= d.at - 1e-6).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.go);
            }
            LoadPendingScene();
        }

        // Destroys every object and forgets all time and pending work, for a fresh start in the same process.
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList())
            {
                DestroyNow(go);
            }
            coroutines.Clear();
            destroys.Clear();
            pendingScene = null;
            SceneName = null;
            QuitRequested = false;
            Input.keyDown = null;
            now = 0;
            Time.time = 0;
            MEC.Timing.Reset();
            DG.Tweening.DOTween.Reset();
            GoogleMobileAds.Api.MobileAds.Reset();
            HedgehogTeam.EasyTouch.EasyTouch.Reset();
            Services.AppStore.Reset();
        }

        private static void LoadPendingScene()
        {
            if (pendingScene == null)
            {
                return;
            }
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in SceneRoots())
            {
                DestroyNow(go);
            }
            SceneName = name;
            Build(() => { scenes[name](); return (GameObject)null; });
            UnityEngine.SceneManagement.SceneManager.Loaded(name);
        }

        // Makes objects as a scene load or Instantiate does: Awake and OnEnable run once all is made.
        internal static T Build<T>(Func<T> make)
        {
            List<MonoBehaviour> outer = pendingAwake;
            pendingAwake = new List<MonoBehaviour>();
            T made = make();
            List<MonoBehaviour> woken = pendingAwake;
            pendingAwake = outer;
            foreach (MonoBehaviour b in woken)
            {
                Wake(b);
            }
            return made;
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour b)
            {
                if (pendingAwake != null)
                {
                    pendingAwake.Add(b);
                }
                else
                {
                    Wake(b);
                }
            }
        }

        internal static void ActiveChanged(GameObject go)
        {
            if (pendingAwake != null)
            {
                return;
            }
            foreach (MonoBehaviour b in Behaviours(go).ToList())
            {
                if (go.activeInHierarchy)
                {
                    Wake(b);
                }
                else if (b.enabledNow)
                {
                    b.enabledNow = false;
                    b.Send("OnDisable");
                }
            }
        }

        private static void Wake(MonoBehaviour b)
        {
            if (b.gameObject.destroyed || !b.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                b.Send("Awake");
            }
            if (!b.enabledNow && b.gameObject.activeInHierarchy)
            {
                b.enabledNow = true;
                b.Send("OnEnable");
            }
        }

        internal static void DestroyLater(GameObject go, float t)
        {
            destroys.Add((go, now + t));
        }

        private static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            foreach (MonoBehaviour b in Behaviours(go).ToList())
            {
                if (b.enabledNow)
                {
                    b.enabledNow = false;
                    b.Send("OnDisable");
                }
                if (b.awoken)
                {
                    b.Send("OnDestroy");
                }
            }
            foreach (Transform t in Subtree(go.transform).ToList())
            {
                t.gameObject.destroyed = true;
                objects.Remove(t.gameObject);
            }
            go.transform.parent = null;
        }

        private static IEnumerable<Transform> Subtree(Transform t)
        {
            yield return t;
            foreach (Transform c in t.children.ToList())
            {
                foreach (Transform d in Subtree(c))
                {
                    yield return d;
                }
            }
        }

        private static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
        {
            return Subtree(go.transform).SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>());
        }

        private static IEnumerable<MonoBehaviour> Live()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>());
        }

        // Runs the game's code as the engine does: an exception is printed, and the frame goes on.
        internal static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (TargetInvocationException e)
            {
                Print(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
            }
            catch (Exception e)
            {
                Print(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            }
        }
    }
}
