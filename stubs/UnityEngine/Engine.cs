// A stand-in for the Unity engine (not Unity's code): camera, time, log, quit, random numbers and
// PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Camera.main is the first enabled camera tagged MainCamera; here it is the first
    /// Camera attached to any object, with no tag involved.
    /// </summary>
    public class Camera : Behaviour
    {
        // The first Camera attached in the current scene (the host's main camera).
        public static Camera main { get { return sceneStandIn.mainCamera; } }

        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        /// <summary>
        /// Fixed at 16:9 here, while Unity's aspect follows the screen or target size.
        /// </summary>
        public float aspect { get { return 16f / 9f; } }

        // Orthographic, on a 1920x1080 screen centred on the camera: (960, 540) is the camera's x, y.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            // This mapping is used even when orthographic is false, and the camera's rotation is
            // ignored; Unity projects perspective cameras and applies rotation.
            float unitsPerPixel = orthographicSize / 540f;
            return new Vector3(p.x + (position.x - 960f) * unitsPerPixel, p.y + (position.y - 540f) * unitsPerPixel, p.z + position.z);
        }
    }

    /// <summary>
    /// deltaTime has a public setter here, while Unity's is read-only and measured from real
    /// frames.
    /// </summary>
    public static class Time
    {
        // Set by the host (1/60 s).
        public static float deltaTime { get; set; } = 1f / 60f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message == null ? "Null" : message.ToString());
        }
    }

    public static class Application
    {
        /// <summary>
        /// Only sets a flag here; Unity closes the running player.
        /// </summary>
        public static void Quit() { sceneStandIn.quitRequested = true; }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) { generator = new System.Random(seed); }

        // min and max both included.
        public static float Range(float minInclusive, float maxInclusive)
        {
            float t = generator.Next(0x1000001) / (float)0x1000000;
            return minInclusive + (maxInclusive - minInclusive) * t;
        }

        // max excluded; min when both are equal.
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive > minInclusive) return minInclusive + generator.Next(maxExclusive - minInclusive);
            if (maxExclusive < minInclusive) return minInclusive - generator.Next(minInclusive - maxExclusive);
            return minInclusive;
        }
    }

    //============================================
    // Kept in the plain text file playerPrefs.txt in the working folder, written on every change:
    // one "int|float<TAB>key<TAB>value" a line.
    public static class PlayerPrefs
    {
        const string fileName = "playerPrefs.txt";
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        static bool loaded;

        public static int GetInt(string key, int defaultValue)
        {
            load(false);
            return key != null && ints.TryGetValue(key, out int v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            if (key == null) return;
            load(false);
            floats.Remove(key);
            ints[key] = value;
            Save();
        }

        public static float GetFloat(string key, float defaultValue)
        {
            load(false);
            return key != null && floats.TryGetValue(key, out float v) ? v : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            if (key == null) return;
            load(false);
            ints.Remove(key);
            floats[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            load(false);
            ints.Clear();
            floats.Clear();
            Save();
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> p in ints)
                lines.Add("int\t" + p.Key + "\t" + p.Value.ToString(CultureInfo.InvariantCulture));
            foreach (KeyValuePair<string, float> p in floats)
                lines.Add("float\t" + p.Key + "\t" + p.Value.ToString("R", CultureInfo.InvariantCulture));
            File.WriteAllLines(Path.Combine(Directory.GetCurrentDirectory(), fileName), lines);
        }

        internal static void load() { load(true); }

        static void load(bool again)
        {
            if (loaded && !again) return;
            loaded = true;
            ints.Clear();
            floats.Clear();
            string path = Path.Combine(Directory.GetCurrentDirectory(), fileName);
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                if (parts[0] == "int" && int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
                    ints[parts[1]] = i;
                if (parts[0] == "float" && float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
                    floats[parts[1]] = f;
            }
        }
    }
}
