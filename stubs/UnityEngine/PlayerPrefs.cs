// Stand-in for Unity's PlayerPrefs: saved values kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { ints[key] = value; }

        /// <summary>
        /// HasKey sees only int keys in this stub, while Unity's HasKey also counts float and
        /// string keys.
        /// </summary>
        public static bool HasKey(string key) { return ints.ContainsKey(key); }

        public static void DeleteAll() { ints.Clear(); }
    }
}
