/*
 * Holds a list of filter entries, shows them as a five-column grid through IValueSource, and fills
 * them row by row through IRowProcessor during a file import. LoadFromFile sets the load phase to
 * Idle and clears the list. It then lets DataTransfer.ImportFile feed rows back into ProcessRow or
 * ProcessSource, which both call AddEntry, and afterwards sorts by priority and restores the
 * Loading phase. AddEntry resolves an entry against the node collection only while the phase is
 * Idle, so entries added at other times keep a null Result. Edits made through WriteValue are
 * copied into the settings map given to the constructor and clear the ready flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using App;
using App2;

namespace Analysis
{
    public class FilterList : IValueSource, IRowProcessor
    {
        /// <summary>
        /// Column order of the grid. ReadValue, WriteValue and GetColumnName cast the column index
        /// to this enum, and ColumnCount returns its member count, which is five.
        /// </summary>
        public enum FilterColumn
        {
            Name,
            Alias,
            Result,
            Enabled,
            Priority
        }

        /// <summary>
        /// One grid row. Result is set only when the entry is added during the Idle phase;
        /// otherwise it stays null.
        /// </summary>
        public class FilterEntry
        {
            public string Key;

            public string DisplayName;

            public string Path;

            public bool Enabled;

            public int Priority;

            public ProjectFieldSet Result;
        }

        public enum LoadPhase
        {
            Idle,
            Loading
        }

        private List<FilterEntry> entries = new List<FilterEntry>();

        private NodeCollection nodes;

        /// <summary>
        /// Starts as Loading, so entries added before any LoadFromFile call are not resolved
        /// against the nodes.
        /// </summary>
        private LoadPhase phase = LoadPhase.Loading;

        /// <summary>
        /// Key-to-alias map owned by the caller. WriteValue changes it in place: an enabled key
        /// holds an empty string and a disabled key holds its alias.
        /// </summary>
        private Dictionary<string, string> settingsMap;

        private string filterText = "";

        /// <summary>
        /// Starts true. WriteValue sets it false after any Alias or Enabled edit, and nothing in
        /// this class sets it back to true.
        /// </summary>
        private bool isReady = true;

        public FilterList(Dictionary<string, string> settingsMap, NodeCollection nodes)
        {
            this.settingsMap = settingsMap;
            this.nodes = nodes;
        }

        /// <summary>
        /// Direct list access, so an index outside 0 to RowCount minus 1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public FilterEntry this[int index] => entries[index];

        private NodeCollection Nodes()
        {
            return nodes;
        }

        public LoadPhase LoadState()
        {
            return phase;
        }

        public void LoadState(LoadPhase value)
        {
            phase = value;
        }

        public Dictionary<string, string> SettingsMap()
        {
            return settingsMap;
        }

        public string FilterText()
        {
            return filterText;
        }

        public void FilterText(string value)
        {
            filterText = value;
        }

        public bool IsReady()
        {
            return isReady;
        }

        public void IsReady(bool value)
        {
            isReady = value;
        }

        /// <summary>
        /// Always appends in arrival order; SortEntries has to run afterwards to restore priority
        /// order.
        /// </summary>
        public void AddEntry(string key, string displayName, string path, bool enabled, int priority)
        {
            FilterEntry entry = new FilterEntry();
            entry.Key = key;
            entry.DisplayName = displayName;
            entry.Path = path;
            entry.Enabled = enabled;
            entry.Priority = priority;
            entries.Add(entry);
            if (LoadState() == LoadPhase.Idle)
            {
                // The lookup key falls back to Key when DisplayName is null or empty. For example,
                // key "a" with alias "" resolves by "a", and key "a" with alias "b" resolves by
                // "b".
                string lookupKey = (entry.DisplayName == null || entry.DisplayName.Length == 0) ? entry.Key : entry.DisplayName;
                ProjectFieldSet result;
                // The node collection finds or creates the entry for this path and lookup key, and
                // hands back the field set through the out parameter.
                Nodes().ResolveOrCreateEntry(path, "", lookupKey, out result);
                entry.Result = result;
            }
        }

        /// <summary>
        /// Returns -1 when first has the higher priority, so Sort puts higher priorities first: 1,
        /// 5, 3 becomes 5, 3, 1. Equal priorities compare as 0, and List.Sort is not stable, so
        /// such entries may change places.
        /// </summary>
        private static int CompareByPriority(FilterEntry first, FilterEntry second)
        {
            int result = 0;
            if (first.Priority > second.Priority)
            {
                result = -1;
            }
            else if (first.Priority < second.Priority)
            {
                result = 1;
            }
            return result;
        }

        public void ClearEntries()
        {
            entries.Clear();
        }

        public void SortEntries()
        {
            entries.Sort(CompareByPriority);
        }

        public void LoadFromFile(string fileName)
        {
            // The phase must be Idle before the import, because only then does AddEntry resolve
            // each entry's Result.
            LoadState(LoadPhase.Idle);
            ClearEntries();
            // A missing file leaves the list empty and FilterText unchanged, but the phase is
            // still set back to Loading below.
            if (System.IO.File.Exists(fileName))
            {
                DataTransfer.ImportFile(this, fileName);
                // Sorts once after all rows are in, because AddEntry appends them in file order.
                SortEntries();
                // Keeps only the file name without its folder, so a path ending in "\lists\f.xml"
                // gives "f.xml".
                FilterText(System.IO.Path.GetFileName(fileName));
            }
            LoadState(LoadPhase.Loading);
        }

        public object ReadValue(int row, int column)
        {
            FilterEntry entry = entries[row];
            object result = null;
            switch ((FilterColumn)column)
            {
                case FilterColumn.Name:
                    result = entry.Key;
                    break;
                case FilterColumn.Alias:
                    result = entry.DisplayName;
                    break;
                case FilterColumn.Result:
                    // An unresolved entry shows an empty string instead of null. Column numbers
                    // outside the enum fall through and return null.
                    result = ((entry.Result == null) ? "" : entry.Result.Name());
                    break;
                case FilterColumn.Enabled:
                    result = entry.Enabled;
                    break;
                case FilterColumn.Priority:
                    result = entry.Priority;
                    break;
            }
            return result;
        }

        public void WriteValue(object value, int row, int column)
        {
            // Writes to rows past the end are silently ignored. Only the Alias and Enabled columns
            // are writable; any other column does nothing.
            if (row >= entries.Count)
            {
                return;
            }
            FilterEntry entry = entries[row];
            switch ((FilterColumn)column)
            {
                case FilterColumn.Alias:
                {
                    // DBNull becomes an empty string. Any other value is cast to string, so a
                    // value that is not a string throws InvalidCastException.
                    entry.DisplayName = ((value != DBNull.Value) ? ((string)value) : "");
                    // Only a disabled entry's alias goes into the map, because an enabled entry's
                    // key always holds an empty string there.
                    if (!entry.Enabled)
                    {
                        if (settingsMap.ContainsKey(entry.Key))
                        {
                            // An empty alias removes an existing key. A key that is not in the map
                            // yet is still added below, even when the alias is empty.
                            if (string.IsNullOrEmpty(entry.DisplayName))
                            {
                                settingsMap.Remove(entry.Key);
                            }
                            else
                            {
                                settingsMap[entry.Key] = entry.DisplayName;
                            }
                        }
                        else
                        {
                            settingsMap.Add(entry.Key, entry.DisplayName);
                        }
                    }
                    IsReady(false);
                    break;
                }
                case FilterColumn.Enabled:
                    // Convert.ToBoolean accepts bool values, "True" or "False" text and numbers,
                    // where any non-zero number means true.
                    entry.Enabled = Convert.ToBoolean(value);
                    // Enabling stores an empty string for the key. Disabling stores the current
                    // alias, which may itself be empty, so the key stays in the map in both cases.
                    if (entry.Enabled)
                    {
                        if (settingsMap.ContainsKey(entry.Key))
                        {
                            settingsMap[entry.Key] = "";
                        }
                        else
                        {
                            settingsMap.Add(entry.Key, "");
                        }
                    }
                    else if (settingsMap.ContainsKey(entry.Key))
                    {
                        settingsMap[entry.Key] = entry.DisplayName;
                    }
                    else
                    {
                        settingsMap.Add(entry.Key, entry.DisplayName);
                    }
                    IsReady(false);
                    break;
            }
        }

        public int RowCount()
        {
            return entries.Count;
        }

        public int ColumnCount()
        {
            return Enum.GetValues(typeof(FilterColumn)).Length;
        }

        /// <summary>
        /// Returns a header from resources; a column number outside the enum gets an empty string.
        /// </summary>
        public string GetColumnName(int column)
        {
            switch ((FilterColumn)column)
            {
                default:
                    return "";
                case FilterColumn.Name:
                    return Resources2.GetString("");
                case FilterColumn.Alias:
                    return Resources2.GetString("");
                case FilterColumn.Result:
                    return Resources2.GetString("");
                case FilterColumn.Enabled:
                    return Resources2.GetString("");
                case FilterColumn.Priority:
                    return Resources2.GetString("");
            }
        }

        /// <summary>
        /// Reads cells 0 to 4 as key, alias, path, enabled and priority. A null alias or path
        /// becomes an empty string, but the key, enabled and priority cells are cast directly, so a
        /// DBNull there throws.
        /// </summary>
        public void ProcessRow(DataRow row, out bool handled)
        {
            string displayName = (row[1] == DBNull.Value) ? "" : ((string)row[1]);
            string path = (row[2] == DBNull.Value) ? "" : ((string)row[2]);
            AddEntry((string)row[0], displayName, path, (bool)row[3], (int)row[4]);
            handled = true;
        }

        /// <summary>
        /// Differs from ProcessRow in two ways. Priority goes through Convert.ToInt32, so numeric
        /// text and other numeric types are accepted. An alias or path that equals a resource
        /// string after trimming becomes null.
        /// </summary>
        public void ProcessSource(IFileDataSource source, out bool handled)
        {
            string displayName = (source.ReadField(1) == DBNull.Value) ? "" : ((string)source.ReadField(1));
            string path = (source.ReadField(2) == DBNull.Value) ? "" : ((string)source.ReadField(2));
            if (displayName.Trim() == Resources2.GetString(""))
            {
                displayName = null;
            }
            if (path.Trim() == Resources2.GetString(""))
            {
                path = null;
            }
            // A display name set to null above makes AddEntry fall back to the key as its lookup
            // key.
            AddEntry((string)source.ReadField(0), displayName, path, (bool)source.ReadField(3), Convert.ToInt32(source.ReadField(4)));
            handled = true;
        }

        /// <summary>
        /// Only empties the list; the phase, FilterText and the settings map are left as they are.
        /// </summary>
        public void Run()
        {
            ClearEntries();
        }
    }
}
