using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// Decodes the program's string keys and holds its cipher helpers.
    /// </summary>
    internal static class Resources2
    {
        private static readonly Dictionary<string, string> strings = new Dictionary<string, string>
        {
            // start and licence
            // data sources
            // results
            // export and scheduled runs
        };

        public static string C(string key)
        {
            string value;
            return strings.TryGetValue(key, out value) ? value : key;
        }

        public static string GetString(string key)
        {
            return C(key);
        }
    }
}
