// A stand-in for the Unity engine (not Unity's code). sceneStandIn is not a Unity API: it is the
// stand-in's own handle on the scene for the host and the tests (reset, roots, a lookup that
// creates nothing, and what was played, emitted and drawn since the last read).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class sceneStandIn
    {
        internal static readonly List<GameObject> rootList = new List<GameObject>();
        internal static Camera mainCamera;
        internal static readonly List<soundEntry> sounds = new List<soundEntry>();
        internal static readonly List<burstEntry> bursts = new List<burstEntry>();
        internal static readonly List<beamEntry> beams = new List<beamEntry>();

        // Set by Application.Quit.
        public static bool quitRequested { get; internal set; }

        // The root objects of the scene, in creation order.
        public static IReadOnlyList<GameObject> roots { get { return rootList; } }

        // Drops every object and the main camera, clears Input, the quit flag, the Resources cache
        // and the logs, and reloads PlayerPrefs from its file.
        public static void reset()
        {
            rootList.Clear();
            mainCamera = null;
            Input.clear();
            quitRequested = false;
            Resources.clearCache();
            sounds.Clear();
            bursts.Clear();
            beams.Clear();
            PlayerPrefs.load();
        }

        // "a/b/c" from the root named a; null when any object on the path is missing.
        public static GameObject find(string path)
        {
            string[] parts = path.Split('/', System.StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            Transform t = null;
            foreach (GameObject g in rootList)
            {
                if (g.name == parts[0])
                {
                    t = g.transform;
                    break;
                }
            }
            for (int i = 1; i < parts.Length && t != null; i++)
            {
                // "name[k]": the k-th later child of that name (the host prints duplicates so).
                string part = parts[i];
                int k = 0;
                int open = part.LastIndexOf('[');
                if (open > 0 && part.EndsWith("]") && int.TryParse(part.Substring(open + 1, part.Length - open - 2), out k))
                    part = part.Substring(0, open);
                Transform next = null;
                foreach (Transform c in t.children)
                {
                    if (c.name == part && k-- == 0)
                    {
                        next = c;
                        break;
                    }
                }
                t = next;
            }
            return t == null ? null : t.gameObject;
        }

        // Each read returns what was logged since the previous read of that log.
        public static List<soundEntry> readSounds() { return take(sounds); }
        public static List<burstEntry> readBursts() { return take(bursts); }
        public static List<beamEntry> readBeams() { return take(beams); }

        static List<T> take<T>(List<T> log)
        {
            List<T> copy = new List<T>(log);
            log.Clear();
            return copy;
        }

        //============================================
        public class soundEntry
        {
            public string clip;
            public float volume;

            public override string ToString()
            {
                return clip + " volume " + volume.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public class burstEntry
        {
            public string emitter;
            public int count;
            public Vector3 position;

            public override string ToString() { return emitter + " x" + count + " at " + position; }
        }

        public class beamEntry
        {
            public string name;
            public Vector3 from;
            public Vector3 to;

            public override string ToString() { return name + " from " + from + " to " + to; }
        }
    }
}
