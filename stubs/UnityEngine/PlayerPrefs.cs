// Stand-in for UnityEngine.PlayerPrefs (Unity engine): small key/value store kept in PlayerPrefs.txt under persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Preferences read from the file on first use and written by Save (and by Application.Quit).
    /// One entry a line: kind (i or f), tab, key, tab, value.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, KeyValuePair<char, string>> sValues;

        public static int GetInt(string key, int defaultValue)
        {
            KeyValuePair<char, string> entry;
            return Values.TryGetValue(key, out entry) && entry.Key == 'i' ? int.Parse(entry.Value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = new KeyValuePair<char, string>('i', value.ToString(CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key, float defaultValue)
        {
            KeyValuePair<char, string> entry;
            return Values.TryGetValue(key, out entry) && entry.Key == 'f' ? float.Parse(entry.Value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = new KeyValuePair<char, string>('f', value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static void Save()
        {
            if (sValues == null)
                return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, KeyValuePair<char, string>> pair in sValues)
                lines.Add(pair.Value.Key + "\t" + pair.Key + "\t" + pair.Value.Value);
            File.WriteAllLines(Path.Combine(Application.persistentDataPath, FileName), lines);
        }

        private static Dictionary<string, KeyValuePair<char, string>> Values
        {
            get
            {
                if (sValues == null)
                {
                    sValues = new Dictionary<string, KeyValuePair<char, string>>();
                    string path = Path.Combine(Application.persistentDataPath, FileName);
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path))
                        {
                            string[] parts = line.Split('\t');
                            if (parts.Length == 3 && parts[0].Length == 1)
                                sValues[parts[1]] = new KeyValuePair<char, string>(parts[0][0], parts[2]);
                        }
                    }
                }
                return sValues;
            }
        }

        internal static void ResetState()
        {
            // Values that were set but not saved are dropped here, and the next Get or Set reads
            // the file again, so only what Save last wrote survives a reset.
            sValues = null;
        }
    }
}
