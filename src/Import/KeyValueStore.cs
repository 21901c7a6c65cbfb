using System.Collections.Generic;
using System.IO;

namespace Import
{
    /// <summary>
    /// Settings kept as "key=value" lines.
    /// </summary>
    internal class KeyValueStore
    {
        private Dictionary<string, string> values = new Dictionary<string, string>();

        public void Load(string text)
        {
            values.Clear();
            using (StringReader reader = new StringReader(text))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Splits at the first '=', so "a=b=c" gives key "a" and value "b=c". Lines
                    // with no '=' or nothing before it are skipped, and a repeated key keeps its
                    // last value.
                    int separator = line.IndexOf('=');
                    if (separator > 0)
                    {
                        values[line.Substring(0, separator)] = line.Substring(separator + 1);
                    }
                }
            }
        }

        public string GetValue(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : "";
        }

        public void SetValue(string key, string value)
        {
            values[key] = value;
        }
    }
}
