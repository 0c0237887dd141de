/*
 * Drives the game from text commands. Start resets the engine, registers the built scenes, sets a
 * 1080x1920 screen and the prefs file, then loads FirstScene. Run dispatches on a line's first
 * word. For tap it finds a live component by class name and calls one of its public methods
 * through reflection, converting the text arguments to the parameter types. Show prints the
 * current scene's active object tree. Game time moves only through Wait, which runs engine frames
 * of Step seconds each.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    // Starts the game and plays the engine's part: frames at a fixed step, and the typed commands.
    public static class Host
    {
        public const float Step = 0.05f;

        /// <summary>
        /// Engine.Reset comes first so that a second Start in the same process begins with no
        /// objects and zero time. The scenes must be registered before LoadScene looks FirstScene
        /// up by name.
        /// </summary>
        public static void Start(string prefsFile)
        {
            Engine.Reset();
            Scenes.Register();
            Engine.SetScreen(1080, 1920);
            Engine.SetPrefsFile(prefsFile);
            Engine.LoadScene("FirstScene");
        }

        /// <summary>
        /// The frame count is the rounded ratio: 1 s gives 20 frames, 0.12 s gives 2.4 and so 2,
        /// and 0.02 s gives 0.4 and so none.
        /// </summary>
        public static void Wait(float seconds)
        {
            for (int i = 0; i < (int)Math.Round(seconds / Step); i++)
            {
                Engine.Frame(Step);
            }
        }

        // One command; two frames run after it, so that a scene it loads has started.
        public static void Run(string line)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0)
            {
                return;
            }
            try
            {
                switch (w[0])
                {
                    case "tap": Tap(w[1], w[2], w.Skip(3).ToArray()); break;
                    case "wait": Wait(Num(w[1])); break;
                    case "swipe": EasyTouch.Swipe(Num(w[1]), Num(w[2]), Num(w[3]), Num(w[4])); break;
                    case "pinch": EasyTouch.Pinch(w[1] == "in", Num(w[2])); break;
                    case "back": Engine.PressKey(KeyCode.Escape); break;
                    case "show": Show(); break;
                    default: Usage(); break;
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is InvalidCastException || e is OverflowException)
            {
                Usage();     // a command that can't be read
            }
            Wait(2 * Step);
        }

        private static void Usage()
        {
            Engine.Print("commands: tap <Class>[#n] <Method> [arg], wait <seconds>, swipe <x0> <y0> <x1> <y1>, pinch <in|out> <amount>, back, show");
        }

        private static float Num(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        // As a button's OnClick: a public method of the n-th active component of that class.
        private static void Tap(string target, string method, string[] args)
        {
            string[] parts = target.Split('#');
            // The part after # is a zero-based index, so A#1 is the second match. A non-number
            // there throws FormatException, which Run turns into the usage line.
            int n = parts.Length > 1 ? int.Parse(parts[1]) : 0;
            // Matches are counted over active objects in Engine.Objects order, then in each
            // object's component order. An index past the last match gives null, and the lookup
            // below reports it.
            Component c = Engine.Objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.GetComponents<Component>()).Where(x => x.GetType().Name == parts[0]).ElementAtOrDefault(n);
            // Picks the first public method of that name whose required parameters number no more
            // than the words given and whose parameters number at least as many. So a method (int
            // a, bool b = false) takes one or two words. Static and inherited public methods count
            // too, since GetMethods returns them.
            MethodInfo m = c?.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Count(p => !p.HasDefaultValue) <= args.Length && x.GetParameters().Length >= args.Length);
            if (m == null)
            {
                Engine.Print("no active " + target + " with " + method);
                return;
            }
            // Missing trailing arguments take their declared defaults. An enum word goes through
            // Enum.Parse, and anything else through Convert.ChangeType with the invariant culture,
            // so "0.5" reads the same on any locale. "abc" for an int throws FormatException,
            // which Run catches.
            object[] values = m.GetParameters().Select((p, i) => i >= args.Length ? p.DefaultValue
                : p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, args[i]) : Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            try
            {
                m.Invoke(c, values);
            }
            catch (TargetInvocationException e)
            {
                Engine.Print(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
            }
        }

        // The screen: the scene, and each active object with its Text, and what differs from the default:
        // an Image's sprite, colour and fill, the local position and scale.
        private static void Show()
        {
            Engine.Print("scene: " + Engine.SceneName);
            foreach (GameObject root in Engine.SceneRoots())
            {
                Show(root.transform, 1);
            }
        }

        private static void Show(Transform t, int depth)
        {
            // An inactive object hides its whole subtree, even children whose own activeSelf is
            // true.
            if (!t.gameObject.activeSelf)
            {
                return;
            }
            Text text = t.gameObject.GetComponent<Text>();
            Image image = t.gameObject.GetComponent<Image>();
            string line = new string(' ', depth * 2) + t.gameObject.name + (text != null ? ": " + text.text : "");
            if (image != null && image.sprite != null) line += "  sprite " + image.sprite.name;
            if (image != null && !image.color.Equals(Color.white)) line += "  colour " + Nums(image.color.r, image.color.g, image.color.b, image.color.a);
            if (image != null && image.fillAmount != 1) line += "  fill " + image.fillAmount.ToString("0.###", CultureInfo.InvariantCulture);
            if (!t.localPosition.Equals(Vector3.zero)) line += "  position " + Nums(t.localPosition.x, t.localPosition.y, t.localPosition.z);
            if (!t.localScale.Equals(Vector3.one)) line += "  scale " + Nums(t.localScale.x, t.localScale.y, t.localScale.z);
            Engine.Print(line);
            for (int i = 0; i < t.childCount; i++)
            {
                Show(t.GetChild(i), depth + 1);
            }
        }

        private static string Nums(params float[] values)
        {
            // Prints at most three decimals with no trailing zeros: 0.5f, 1f and 0.12345f print as
            // "(0.5, 1, 0.123)".
            return "(" + string.Join(", ", values.Select(v => v.ToString("0.###", CultureInfo.InvariantCulture))) + ")";
        }
    }
}
