// Stand-in for the Unity engine's Input and PlayerPrefs: not Unity. The host presses and releases the
// mouse for one frame; the prefs are kept in the file playerprefs.txt in the working folder.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Input
    {
        static bool down;
        static bool up;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>Holds for the next frame: the left button goes down (or up) at this point of the screen.</summary>
        public static void Press(Vector3 position, bool release)
        {
            mousePosition = position;
            down = !release;
            up = release;
        }

        internal static void Clear()
        {
            down = false;
            up = false;
        }

        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        public static bool GetMouseButtonUp(int button) => button == 0 && up;
    }

    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";

        static Dictionary<string, int> Read()
        {
            Dictionary<string, int> prefs = new Dictionary<string, int>();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] pair = line.Split('=');
                    prefs[pair[0]] = int.Parse(pair[1]);
                }
            }
            return prefs;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Read().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in prefs)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(file, lines);
        }
    }
}
