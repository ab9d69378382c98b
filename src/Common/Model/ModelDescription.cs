/*
 * Stores tuning numbers by key: module defaults, plus downloaded values that take precedence over
 * them.
 */
using System.Collections.Generic;

namespace Common.Model
{
    /// <summary>
    /// Each key's default, and the values downloaded from the tuning server, which come first.
    /// </summary>
    public class ModelDescription
    {
        private Dictionary<string, float> defaults = new Dictionary<string, float>();
        public Dictionary<string, float> downloaded = new Dictionary<string, float>();

        public void AddDescription(string key, float value)
        {
            // Adding an existing key overwrites it, so the last module to add a key sets its
            // default.
            defaults[key] = value;
        }

        public float GetFloat(string key, float defaultValue = 0)
        {
            float value;
            // Lookup order is downloaded, then defaults, then the caller's defaultValue; for
            // example, a key only in defaults returns its default even if a defaultValue is given.
            return downloaded.TryGetValue(key, out value) || defaults.TryGetValue(key, out value) ? value : defaultValue;
        }

        public int GetInt(string key, int defaultValue = 0)
        {
            // Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4.
            return (int)System.Math.Round(GetFloat(key, defaultValue));
        }
    }
}
