// A stand-in for the Unity engine (not Unity's code): Resources and the blank assets it loads.
// The art is missing: an asset exists when a file Resources/<path>.<any extension> lies beside the
// running program, and it loads as a blank placeholder named after the file.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        // null when no file Resources/<path>.<extension> exists, as in Unity.
        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).FullName + ":" + path;
            if (cache.TryGetValue(key, out Object cached)) return (T)cached;
            string file = findFile(path);
            if (file == null) return null;
            T asset = (T)placeholder(typeof(T), file);
            cache[key] = asset;
            return asset;
        }

        // One asset per file in the folder, in ordinal name order.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(dir)) return new T[0];
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files, StringComparer.Ordinal);
            List<T> assets = new List<T>();
            foreach (string f in files)
                assets.Add(Load<T>(path.TrimEnd('/') + "/" + Path.GetFileNameWithoutExtension(f)));
            return assets.ToArray();
        }

        internal static void clearCache() { cache.Clear(); }

        static string findFile(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? string.Empty);
            if (!Directory.Exists(dir)) return null;
            string n = Path.GetFileName(path);
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string f in files)
                if (Path.GetFileNameWithoutExtension(f) == n) return f;
            return null;
        }

        static Object placeholder(Type t, string file)
        {
            string n = Path.GetFileNameWithoutExtension(file);
            Object o;
            if (t == typeof(GameObject)) o = new GameObject(n, false);
            else if (t == typeof(Texture2D)) o = new Texture2D(1, 1);
            else o = (Object)Activator.CreateInstance(t, true);
            o.name = n;
            return o;
        }
    }

    //============================================
    public class AudioClip : Object
    {
        internal AudioClip() { }
    }

    public class Sprite : Object
    {
        internal Sprite() { }
    }

    public class Material : Object
    {
        internal Material() { }

        public Vector2 mainTextureOffset { get; set; }
    }

    public class Texture2D : Object
    {
        readonly Color[] m_Pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            m_Pixels = new Color[width * height];
        }

        public int width { get; }
        public int height { get; }

        // Coordinates outside the texture wrap around (Unity's default wrap mode, Repeat).
        public void SetPixel(int x, int y, Color color) { m_Pixels[index(x, y)] = color; }

        public void Apply() { }

        int index(int x, int y)
        {
            x %= width;
            if (x < 0) x += width;
            y %= height;
            if (y < 0) y += height;
            return y * width + x;
        }
    }
}
