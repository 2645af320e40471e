// Stand-in for the Unity engine's PlayerPrefs and Application (plain own code, not the engine): prefs live in
// memory, are read lazily from persistentDataPath/playerprefs.txt and written back by Save.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string path, created;

        // Like a device's data folder, it exists whenever it is asked for (made once per folder, as
        // PlayerPrefs asks for it on every read).
        public static string persistentDataPath
        {
            get
            {
                string p = path ?? Path.Combine(Directory.GetCurrentDirectory(), "persistent");
                if (p != created) { Directory.CreateDirectory(p); created = p; }
                return p;
            }
            set { path = value; }
        }
    }

    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        static string loadedFrom;

        // File lines: "int<TAB>key<TAB>value" or "string<TAB>key<TAB>value".
        static Dictionary<string, object> Prefs
        {
            get
            {
                string dir = Application.persistentDataPath;
                if (dir == loadedFrom) return prefs;
                prefs.Clear();
                loadedFrom = dir;
                string file = Path.Combine(dir, FileName);
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] parts = line.Split('\t', 3);
                        if (parts.Length < 3) continue;
                        if (parts[0] == "int") prefs[parts[1]] = int.Parse(parts[2]);
                        else prefs[parts[1]] = parts[2];
                    }
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value) { Prefs[key] = value; }

        public static string GetString(string key, string defaultValue = "")
        {
            return Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value) { Prefs[key] = value; }

        public static void DeleteAll()
        {
            Prefs.Clear();
        }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var kv in Prefs)
                lines.Add((kv.Value is int ? "int" : "string") + "\t" + kv.Key + "\t" + kv.Value);
            File.WriteAllLines(Path.Combine(Application.persistentDataPath, FileName), lines);
        }
    }
}
