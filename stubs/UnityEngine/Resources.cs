// Stand-in for the engine's Resources and its assets. Load searches the GAME_RESOURCES folders
// (':'-separated), then Resources/ beside the game: a view (.prefab) gives a GameObject prefab
// (outside the scene, no life cycle), .png a Sprite or Texture2D, .wav an AudioClip,
// .xml/.txt/.json a TextAsset. A missing resource gives null.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string[] extensions = systemTypeInstance == typeof(Sprite) || systemTypeInstance == typeof(Texture2D) ? new[] { ".png" }
                : systemTypeInstance == typeof(AudioClip) ? new[] { ".wav" }
                : systemTypeInstance == typeof(TextAsset) ? new[] { ".xml", ".txt", ".json" }
                : systemTypeInstance == typeof(GameObject) ? new[] { ".prefab" }
                : new[] { ".prefab", ".xml", ".txt", ".json", ".png", ".wav" };
            foreach (string folder in Folders())
                foreach (string ext in extensions)
                {
                    string file = Path.Combine(folder, path + ext);
                    if (!File.Exists(file)) continue;
                    string key = file + "|" + systemTypeInstance.Name;
                    if (!loaded.TryGetValue(key, out Object asset))
                        loaded[key] = asset = Read(file, ext, systemTypeInstance, Path.GetFileName(path));
                    return asset;
                }
            return null;
        }

        static IEnumerable<string> Folders()
        {
            string extra = Environment.GetEnvironmentVariable("GAME_RESOURCES");
            if (!string.IsNullOrEmpty(extra))
                foreach (string f in extra.Split(':', StringSplitOptions.RemoveEmptyEntries)) yield return f;
            yield return Path.Combine(AppContext.BaseDirectory, "Resources");
        }

        static Object Read(string file, string ext, Type type, string name)
        {
            switch (ext)
            {
                case ".prefab": return View.Read(file, name);
                // A .wav gives a clip that carries only its name, because the file's samples are
                // never read, unlike a Unity AudioClip, which holds the sound data.
                case ".wav": return new AudioClip { name = name };
                case ".png":
                    var texture = Texture2D.FromBytes(File.ReadAllBytes(file));
                    texture.name = name;
                    if (type == typeof(Texture2D)) return texture;
                    // The sprite always covers the whole texture with no rect or pivot, unlike a
                    // Unity sprite, which keeps both.
                    return new Sprite { name = name, texture = texture };
                default: return new TextAsset(File.ReadAllText(file)) { name = name };
            }
        }
    }

    /// <summary>Reads the view format: one line a GameObject, parents before children,
    /// "PATH [!] [Component(field=value; ...) ...]", '#' starts a comment.</summary>
    static class View
    {
        internal static GameObject Read(string file, string rootName)
        {
            GameObject root = null;
            var fields = new List<(Component, string, string)>();
            int number = 0;
            foreach (string raw in File.ReadAllLines(file))
            {
                number++;
                string line = StripComment(raw).Trim();
                if (line.Length == 0) continue;
                int i = 0;
                string path = ReadPath(line, ref i);
                GameObject go;
                if (path == ".")
                    go = root = new GameObject(rootName, false);
                else
                {
                    int slash = path.LastIndexOf('/');
                    Transform parent = slash < 0 ? root.transform : root.transform.Find(path.Substring(0, slash));
                    if (parent == null) throw new FormatException(file + ":" + number + ": no parent for " + path);
                    go = new GameObject(path.Substring(slash + 1), false);
                    go.transform.Link(parent);
                }
                SkipSpaces(line, ref i);
                if (i < line.Length && line[i] == '!')
                {
                    go.activeSelfValue = false;
                    i++;
                }
                while (true)
                {
                    SkipSpaces(line, ref i);
                    if (i >= line.Length) break;
                    int start = i;
                    while (i < line.Length && (char.IsLetterOrDigit(line[i]) || line[i] == '_' || line[i] == '.')) i++;
                    string typeName = line.Substring(start, i - start);
                    Type type = ComponentType(typeName) ?? throw new FormatException(file + ":" + number + ": no component " + typeName);
                    Component c = go.GetComponent(type) ?? go.Attach(type);
                    SkipSpaces(line, ref i);
                    if (i < line.Length && line[i] == '(')
                    {
                        int close = line.IndexOf(')', i);
                        foreach (string arg in line.Substring(i + 1, close - i - 1).Split(';'))
                        {
                            int eq = arg.IndexOf('=');
                            if (eq > 0) fields.Add((c, arg.Substring(0, eq).Trim(), arg.Substring(eq + 1).Trim()));
                        }
                        i = close + 1;
                    }
                }
            }
            foreach (var (c, field, value) in fields) Assign(c, field, value, root);
            return root;
        }

        static string StripComment(string line)
        {
            bool quoted = false;
            int depth = 0;
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == '"') quoted = !quoted;
                else if (line[i] == '(') depth++;
                else if (line[i] == ')') depth--;
                else if (line[i] == '#' && !quoted && depth == 0) return line.Substring(0, i);
            }
            return line;
        }

        static string ReadPath(string line, ref int i)
        {
            if (line[0] == '"')
            {
                int end = line.IndexOf('"', 1);
                i = end + 1;
                return line.Substring(1, end - 1);
            }
            while (i < line.Length && !char.IsWhiteSpace(line[i])) i++;
            return line.Substring(0, i);
        }

        static void SkipSpaces(string line, ref int i)
        {
            while (i < line.Length && char.IsWhiteSpace(line[i])) i++;
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        static Type ComponentType(string name)
        {
            if (types.TryGetValue(name, out Type type)) return type;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types.Where(t => t != null).ToArray(); }
                type = all.FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t)
                    && System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(t.Assembly) == System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(View).Assembly));
                if (type != null) break;
            }
            return types[name] = type;
        }

        static void Assign(Component c, string name, string text, GameObject root)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
            FieldInfo f = c.GetType().GetField(name, flags);
            PropertyInfo p = f == null ? c.GetType().GetProperty(name, flags) : null;
            Type type = f != null ? f.FieldType : p?.PropertyType ?? throw new FormatException(c.GetType().Name + " has no field " + name);
            object value = Convert(text, type, root);
            if (f != null) f.SetValue(c, value); else p.SetValue(c, value);
        }

        static object Convert(string text, Type type, GameObject root)
        {
            if (type == typeof(string)) return text;
            if (type.IsEnum) return Enum.Parse(type, text);
            if (typeof(Object).IsAssignableFrom(type))
            {
                Transform t = text == "@." ? root.transform : root.transform.Find(text.Substring(1));
                if (t == null) throw new FormatException("no object " + text);
                if (type == typeof(GameObject)) return t.gameObject;
                return t.gameObject.GetComponent(type);
            }
            if (type.IsPrimitive) return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            float[] n = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
            if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f);
            return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
        }
    }

    public class Texture2D : Object
    {
        public int width, height;
        /// <summary>
        /// Only the size is stored and no pixel data is allocated, unlike Unity, whose Texture2D
        /// holds pixels of that size.
        /// </summary>
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        /// <summary>Width and height from a PNG header; other data gives the engine's 8x8 "?".</summary>
        internal static Texture2D FromBytes(byte[] data)
        {
            if (data != null && data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
                return new Texture2D(BigEndian(data, 16), BigEndian(data, 20));
            return new Texture2D(8, 8);
        }

        static int BigEndian(byte[] d, int i) { return d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3]; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
        /// <summary>
        /// The rect and pivot arguments are ignored, so the sprite always takes the whole texture,
        /// unlike Unity, which cuts the sprite from the given rect around the given pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, name = texture.name }; }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        public void Play()
        {
            // Nothing is heard, because playing only prints a line naming the clip, the loop flag
            // and the volume, unlike Unity, which plays the clip through the audio system.
            if (clip != null) Host.Print("play " + clip.name + (loop ? " (loop)" : string.Empty) + " volume " + volume);
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null) Host.Print("play " + clip.name + " volume " + volume);
        }
    }
}
