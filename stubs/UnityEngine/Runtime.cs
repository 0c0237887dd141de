// Stand-ins for Unity's runtime services: Debug, Screen, Application, Time, Input, Resources, PlayerPrefs,
// and the attributes the game's fields carry. What a real device would show or do is printed instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print(message == null ? "Null" : message.ToString());
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed unless the host sets them, while Unity reports the real screen.
        /// </summary>
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Engine.Print("[link] " + url);
        }

        public static void Quit()
        {
            // Nothing exits here and the host reads the flag, while Unity ends the player.
            Engine.Print("[app] quit");
            Engine.QuitRequested = true;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        Escape,     // the Android back key
    }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; }

        // the key the host pressed, for the one frame that runs next
        internal static KeyCode? keyDown;

        public static bool GetKeyDown(KeyCode key)
        {
            return keyDown == key;
        }
    }

    public static class Resources
    {
        // A registered prefab, else a blank placeholder of the asked type named by its path.
        public static Object Load(string path, Type systemTypeInstance)
        {
            // Unity returns null when no asset is at the path, but this stub always returns an
            // object.
            if (systemTypeInstance == typeof(GameObject))
            {
                GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
                Engine.prefabs.TryGetValue(path, out prefab.prefabBuild);
                return prefab;
            }
            Object placeholder = (Object)Activator.CreateInstance(systemTypeInstance);
            placeholder.name = path;
            return placeholder;
        }
    }

    // Kept as key=value lines in the text file the host names.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private static string file;

        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path).Where(l => l.Contains('=')))
                {
                    values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
            }
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value.ToString(); }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }

        public static void Save()
        {
            if (file != null)
            {
                File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        /// <summary>
        /// The text is dropped here, while Unity's attribute keeps it in its tooltip field.
        /// </summary>
        public TooltipAttribute(string tooltip) { }
    }
}
