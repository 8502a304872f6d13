// Stand-in for the Unity engine: PlayerPrefs, Application, Screen, Input, Cursor, Time, Resources,
// the assets the game names (Sprite, Texture2D, TextAsset) and JsonUtility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // Kept in memory; the host loads and saves them in persistentDataPath.
        public class Valeurs
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Valeurs valeurs = new Valeurs();

        static string Fichier { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static void Effacer(string key)
        {
            valeurs.ints.Remove(key);
            valeurs.floats.Remove(key);
            valeurs.strings.Remove(key);
        }

        public static void SetInt(string key, int value) { Effacer(key); valeurs.ints[key] = value; }
        public static void SetFloat(string key, float value) { Effacer(key); valeurs.floats[key] = value; }
        public static void SetString(string key, string value) { Effacer(key); valeurs.strings[key] = value; }

        public static int GetInt(string key, int defaultValue = 0) { return valeurs.ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return valeurs.floats.TryGetValue(key, out float v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return valeurs.strings.TryGetValue(key, out string v) ? v : defaultValue; }

        public static bool HasKey(string key) { return valeurs.ints.ContainsKey(key) || valeurs.floats.ContainsKey(key) || valeurs.strings.ContainsKey(key); }
        public static void DeleteAll() { valeurs = new Valeurs(); }

        public static void Save() { File.WriteAllText(Fichier, JsonSerializer.Serialize(valeurs)); }

        public static void Load()
        {
            valeurs = File.Exists(Fichier) ? JsonSerializer.Deserialize<Valeurs>(File.ReadAllText(Fichier)) : new Valeurs();
        }
    }

    public static class Application
    {
        public static string persistentDataPath = "";
        public static string version { get { return "0.4"; } }
        public static event Action quitting;

        /// <summary>
        /// Prints the URL instead of opening it in a browser as Unity does.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("URL: " + url); }
        /// <summary>
        /// Only raises quitting and nothing exits, while a Unity player closes after the event.
        /// </summary>
        public static void Quit() { quitting?.Invoke(); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable sizes, while Unity's read-only values follow the real window.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { Mouse0 }

    // The host sets the mouse; a press or release is seen during the frame that follows it.
    public static class Input
    {
        public static Vector3 mousePosition;
        static bool enfonce;
        static bool presse;
        static bool relache;

        public static void SetMouseButton(bool down)
        {
            presse |= down && !enfonce;
            relache |= !down && enfonce;
            enfonce = down;
        }

        internal static void FinDeFrame() { presse = false; relache = false; }

        /// <summary>
        /// The button argument is ignored, so every button number reads the one tracked button,
        /// unlike Unity's per-button state.
        /// </summary>
        public static bool GetMouseButton(int button) { return enfonce; }
        public static bool GetMouseButtonDown(int button) { return presse; }
        public static bool GetKeyDown(KeyCode key) { return presse; }
        public static bool GetKeyUp(KeyCode key) { return relache; }
    }

    public enum CursorMode { Auto, ForceSoftware }

    // The cursor on screen; a change is printed.
    public static class Cursor
    {
        public static Texture2D current { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            if (texture != current)
            {
                Console.WriteLine("[cursor] " + texture.name);
            }
            current = texture;
        }
    }

    public class Sprite : Object { }

    public class Texture2D : Object { }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        // Missing art: every sprite is a blank one named as asked.
        public static T Load<T>(string path) where T : Object, new()
        {
            // Unity returns null when no asset is at the path, while here a load never fails.
            return new T { name = path };
        }
    }

    public static class JsonUtility
    {
        // Over the public fields, as Unity's serializer reads and writes them.
        static JsonSerializerOptions Options(bool pretty)
        {
            return new JsonSerializerOptions { IncludeFields = true, WriteIndented = pretty };
        }

        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, Options(false)); }
        /// <summary>
        /// System.Text.Json also writes and reads public properties, which Unity's JsonUtility
        /// skips.
        /// </summary>
        public static string ToJson(object obj, bool prettyPrint) { return JsonSerializer.Serialize(obj, obj.GetType(), Options(prettyPrint)); }
    }
}
