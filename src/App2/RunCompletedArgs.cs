using System;
using System.Collections.Generic;
using System.Data;
using App;
using Analysis;

namespace App2
{
    /// <summary>
    /// The summary of a finished run, one row per matched source: its records, its records matched with
    /// another source's records and its records that duplicate a record of the same source.
    /// </summary>
    public class RunCompletedArgs : IValueSource
    {
        public enum SecondColumnKind
        {
            Name,
            Records,
            Matches,
            Duplicates
        }

        /// <summary>
        /// Each array here is the same object stored in bySource, so the counts written through
        /// bySource appear in these rows. Rows follow item order.
        /// </summary>
        List<object[]> rows = new List<object[]>();

        public RunCompletedArgs(Project session, DataMatchProcess matcher)
        {
            // Only items with ToMatch get an entry, so a record or group row from any other source
            // throws KeyNotFoundException.
            Dictionary<int, object[]> bySource = new Dictionary<int, object[]>();
            for (int i = 0; i < session.ItemCount(); i++)
            {
                if (session.GetItem(i).ToMatch())
                {
                    object[] row = new object[] { session.GetFieldName(i), 0, 0, 0 };
                    bySource.Add(i, row);
                    rows.Add(row);
                }
            }
            foreach (DataMatchProcess.MatchRecord record in matcher.Records())
            {
                // Records holds the largest Number() among a source's records, not how many were
                // seen; a source with no records keeps 0.
                bySource[record.Source()][(int)SecondColumnKind.Records] = Math.Max((int)bySource[record.Source()][(int)SecondColumnKind.Records], record.Number());
            }
            foreach (List<DataRow> group in matcher.GroupRows().Values)
            {
                foreach (DataRow row in group)
                {
                    int source = (int)row[(int)MatchField.SourceId];
                    bool matched = false;
                    bool duplicated = false;
                    // A row counts as matched if any other row in its group has another source,
                    // and as duplicated if any other row has the same source; both can hold. For a
                    // group A, A, B, each A row adds one to Matches and one to Duplicates, and B
                    // adds one to Matches. A one-row group adds nothing.
                    foreach (DataRow other in group)
                    {
                        if (other != row)
                        {
                            matched = matched || (int)other[(int)MatchField.SourceId] != source;
                            duplicated = duplicated || (int)other[(int)MatchField.SourceId] == source;
                        }
                    }
                    if (matched)
                    {
                        bySource[source][(int)SecondColumnKind.Matches] = (int)bySource[source][(int)SecondColumnKind.Matches] + 1;
                    }
                    if (duplicated)
                    {
                        bySource[source][(int)SecondColumnKind.Duplicates] = (int)bySource[source][(int)SecondColumnKind.Duplicates] + 1;
                    }
                }
            }
        }

        public object ReadValue(int row, int column)
        {
            return rows[row][column];
        }

        public void WriteValue(object value, int row, int column)
        {
            rows[row][column] = value;
        }

        public int RowCount()
        {
            return rows.Count;
        }

        public int ColumnCount()
        {
            // The column count follows the enum, so a new member needs a matching cell in each row
            // built above.
            return Enum.GetNames(typeof(SecondColumnKind)).Length;
        }

        public string GetColumnName(int index)
        {
            return ((SecondColumnKind)index).ToString();
        }
    }
}
