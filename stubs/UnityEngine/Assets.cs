// Stand-in for the Unity engine: Resources (read from the Resources folder next to the program),
// TextAsset, Sprite, Texture2D, PlayerPrefs (kept in a file) and WWW with WWWForm (answered in
// process by the server that the host sets; with none, every request fails as offline).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;

        public override string ToString()
        {
            return text;
        }
    }

    public class Texture2D : Object
    {
        public int width;
        public int height;

        // Width and height from the PNG header; null for anything that is not a PNG.
        internal static Texture2D FromPng(byte[] bytes)
        {
            if (bytes == null || bytes.Length < 24 || bytes[1] != 'P' || bytes[2] != 'N' || bytes[3] != 'G') return null;
            return new Texture2D { width = BigEndian(bytes, 16), height = BigEndian(bytes, 20) };
        }

        static int BigEndian(byte[] b, int at)
        {
            return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // rect and pivot are ignored in this stub, unlike Unity, whose sprite keeps both.
            return new Sprite { texture = texture };
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            // This stub loads only a TextAsset here, whereas Unity's Resources.Load(path) returns
            // the first asset of any type at that path.
            return Load(path, typeof(TextAsset));
        }

        // Resources/<path>.json or .txt as a TextAsset, Resources/<path>.png as a Sprite named
        // after the file; null when there is no such file.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.Name + ":" + path;
            if (loaded.ContainsKey(key)) return loaded[key];
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            Object found = null;
            if (systemTypeInstance == typeof(Sprite) && File.Exists(file + ".png"))
            {
                found = new Sprite { name = Path.GetFileName(path), texture = Texture2D.FromPng(File.ReadAllBytes(file + ".png")) };
            }
            foreach (string ending in new[] { ".json", ".txt" })
            {
                // Only .json and .txt files become TextAssets in this stub; Unity also imports
                // other text extensions, such as .bytes, .csv and .xml.
                if (systemTypeInstance == typeof(TextAsset) && found == null && File.Exists(file + ending))
                {
                    found = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ending) };
                }
            }
            if (found != null) loaded[key] = found;
            return found;
        }
    }

    // Kept as JSON in the file that UNITY_PLAYERPREFS names, else in ~/.config/unity3d/playerprefs.json.
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;
        static string storeFile;

        static string FilePath
        {
            get
            {
                string set = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
                if (!string.IsNullOrEmpty(set)) return set;
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "playerprefs.json");
            }
        }

        static Store Current
        {
            get
            {
                if (store == null || storeFile != FilePath)
                {
                    storeFile = FilePath;
                    store = File.Exists(storeFile) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(storeFile)) : new Store();
                }
                return store;
            }
        }

        public static bool HasKey(string key)
        {
            return Current.ints.ContainsKey(key) || Current.strings.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return Current.ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Current.strings.Remove(key);
            Current.ints[key] = value;
        }

        public static string GetString(string key)
        {
            return Current.strings.TryGetValue(key, out string value) ? value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            Current.ints.Remove(key);
            Current.strings[key] = value;
        }

        public static void Save()
        {
            if (store == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(storeFile)));
            File.WriteAllText(storeFile, JsonSerializer.Serialize(store));
        }
    }

    public class WWWForm
    {
        public readonly Dictionary<string, string> fields = new Dictionary<string, string>();

        public void AddField(string fieldName, string value)
        {
            fields[fieldName] = value;
        }
    }

    public class WWW
    {
        // Answers each request in process; null means no network.
        public static Action<WWW> server;

        public readonly string url;
        public readonly WWWForm form;
        public bool isDone { get; private set; }
        public string error { get; set; }
        public byte[] bytes { get; set; }

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            this.form = form;
            // The request is answered at once inside the constructor, so isDone is already true.
            // Unity's WWW downloads in the background and is polled or yielded on.
            if (server == null)
            {
                error = "Cannot resolve destination host";
            }
            else
            {
                server(this);
            }
            isDone = true;
        }

        public string text
        {
            get { return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes); }
            set { bytes = Encoding.UTF8.GetBytes(value); }
        }

        public Texture2D texture
        {
            // This stub gives null for anything that is not a PNG, while Unity also decodes JPG
            // and gives a small question-mark texture for data that is not an image.
            get { return Texture2D.FromPng(bytes); }
        }
    }
}
