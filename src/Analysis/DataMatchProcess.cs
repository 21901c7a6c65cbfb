using System;
using System.Collections.Generic;
using System.Data;
using App;
using App2;

namespace Analysis
{
    /// <summary>
    /// The matching engine: reads the project's records (the project as a data source in match mode),
    /// finds the groups of matching records and builds the result views.
    /// </summary>
    public class DataMatchProcess
    {
        public delegate void RecordProgressHandler(DataMatchProcess dataMatch, int position, int recordID);
        public delegate void RecordCountHandler(DataMatchProcess dataMatch, int recordID);
        public delegate void PassProgressHandler(DataMatchProcess dataMatch, int percentage);

        public event RecordProgressHandler RecordProgress;
        public event RecordCountHandler RecordCount;
        public event PassProgressHandler PassProgress;
        public event PassProgressHandler ScanProgress;

        static bool withinEvaluationLimit;

        Project session;
        float autoThreshold;
        float matchThreshold;
        bool excludeZeroScores;
        bool findDuplicatesAcrossTables;
        bool abortMatching;

        List<CompareField> fields = new List<CompareField>();
        List<int> otherColumns = new List<int>();
        List<string> otherNames = new List<string>();
        List<MatchRecord> records = new List<MatchRecord>();
        List<MatchGroup> groups = new List<MatchGroup>();
        ResultTable matchView = new ResultTable("Matches");
        ResultTable groupTable = new ResultTable("Groups");
        ResultTable status = new ResultTable("Status");

        /// <param name="percentAutoThreshold">the fuzzy level: the score a pair needs to match</param>
        /// <param name="percentMatchThreshold">the fast-candidate level: the similarity a pair needs to be scored</param>
        public DataMatchProcess(Project session, int totalWeight, float percentAutoThreshold, float percentMatchThreshold)
        {
            this.session = session;
            this.autoThreshold = percentAutoThreshold;
            this.matchThreshold = percentMatchThreshold;
            this.excludeZeroScores = session.ExcludeZeroScores();
            this.findDuplicatesAcrossTables = session.FindDuplicatesAcrossTables();
            // The value is static, so the constructor that ran last decides it for every instance.
            withinEvaluationLimit = totalWeight <= LicenseManager.GetChecksumOffset();
            this.status.Columns.Add("Step", typeof(string));
            this.status.Columns.Add("Count", typeof(int));
        }

        #region Properties

        /// <summary>
        /// Exclude a record when any of its fields scores zero.
        /// </summary>
        public bool ExcludeZeroScores
        {
            get { return excludeZeroScores; }
            set { excludeZeroScores = value; }
        }

        /// <summary>
        /// Look for duplicates only across different tables.
        /// </summary>
        public bool FindDuplicatesAcrossTables
        {
            get { return findDuplicatesAcrossTables; }
            set { findDuplicatesAcrossTables = value; }
        }

        public bool AbortMatching
        {
            get { return abortMatching; }
            set { abortMatching = value; }
        }

        public ResultTable MatchView
        {
            get { return matchView; }
        }

        public ResultTable Groups
        {
            get { return groupTable; }
        }

        public ResultTable Status
        {
            get { return status; }
        }

        /// <summary>
        /// True when the run's records stay within the evaluation version's limit.
        /// </summary>
        public static bool WithinEvaluationLimit()
        {
            return withinEvaluationLimit;
        }

        public float AutoThreshold()
        {
            return autoThreshold;
        }

        public List<CompareField> Fields()
        {
            return fields;
        }

        public List<MatchRecord> Records()
        {
            return records;
        }

        public int MatchColumnStart()
        {
            // The match view starts with one column per MatchField name and the value columns
            // follow. FinishMatch must therefore add exactly those columns, in enum order.
            return Enum.GetNames(typeof(MatchField)).Length;
        }

        public int OtherColumnStart()
        {
            // Other values follow the compared values, both in a record and in the view.
            return MatchColumnStart() + fields.Count;
        }

        public int OtherColumnCount()
        {
            return otherColumns.Count;
        }

        public List<int> GetProgressColumns()
        {
            List<int> columns = new List<int>();
            columns.Add((int)MatchField.Score);
            return columns;
        }

        #endregion

        #region Passes

        /// <summary>
        /// Reads the records of the sources to match.
        /// </summary>
        public void Prepare()
        {
            // All state is cleared first, so Prepare can run again on the same process.
            AbortMatching = false;
            fields.Clear();
            otherColumns.Clear();
            otherNames.Clear();
            records.Clear();
            groups.Clear();
            status.Rows.Clear();
            // Match mode is set before opening. The finally block always switches it off again,
            // even when reading fails.
            session.MatchMode(true);
            session.Open("", true);
            try
            {
                ReadRecords(session);
            }
            finally
            {
                session.Close();
                session.MatchMode(false);
            }
            AddStatus("Records read", records.Count);
        }

        /// <summary>
        /// In match mode the project reads each source row once per field used for match: the merged mapping's
        /// key fields, then "Original Field Name" and "Common Match" (the value of that field). The reads of one
        /// row make one record: the values of the fields used for match, then the key fields.
        /// </summary>
        private void ReadRecords(IDataSource source)
        {
            int count = source.FieldCount;
            // The last column holds the "Common Match" value. The one before it is left out, so
            // the other columns are the first count - 2.
            int commonMatch = count - 1;
            foreach (ItemState item in session.GetSelectedItem().ExportOptions().OutputMapping().SelectedItems())
            {
                fields.Add(new CompareField(item.Name(), session.CurrentOptions().IsExactMethod(item.Name())));
            }
            for (int i = 0; i < count - 2; i++)
            {
                otherColumns.Add(i);
                otherNames.Add(source.Mapping[i].Name());
            }
            Dictionary<int, int> rowNumbers = new Dictionary<int, int>();
            string[] values = null;
            int read = 0;
            // An abort can stop in the middle of a record, and the reads of that unfinished record
            // are dropped.
            while (!AbortMatching && source.MoveNext())
            {
                if (read == 0)
                {
                    // A fresh array is made for each record, since each MatchRecord keeps the
                    // array it is given. Other values come from the first read of each row.
                    values = new string[fields.Count + otherColumns.Count];
                    for (int o = 0; o < otherColumns.Count; o++)
                    {
                        values[fields.Count + o] = Convert.ToString(source.ReadField(otherColumns[o]));
                    }
                }
                // Successive reads fill the compared slots in field order, one read per field.
                values[read++] = Convert.ToString(source.ReadField(commonMatch));
                if (read == fields.Count)
                {
                    read = 0;
                    int sourceIndex = source.StartRow;
                    int number;
                    rowNumbers.TryGetValue(sourceIndex, out number);
                    // Records are numbered per source from 1, so the third record of a source gets
                    // 3.
                    rowNumbers[sourceIndex] = ++number;
                    records.Add(new MatchRecord(sourceIndex, number, values, fields.Count));
                    if (RecordCount != null)
                    {
                        RecordCount(this, records.Count);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the candidate pairs (fast scan) and then scores them into match groups.
        /// </summary>
        public void StartMatch()
        {
            int n = records.Count;
            string[] keys = new string[n];
            for (int i = 0; i < n; i++)
            {
                // Keys are computed once, since the scan compares every pair.
                keys[i] = records[i].Key();
            }
            List<int>[] candidates = new List<int>[n];
            int candidateCount = 0;
            int lastPercent = -1;
            for (int i = 0; i < n && !AbortMatching; i++)
            {
                candidates[i] = new List<int>();
                // Each pair is visited once, with j after i, so n records give n(n-1)/2 tests.
                // Only pairs that pass the fast similarity check are scored later.
                for (int j = i + 1; j < n; j++)
                {
                    if (IsComparable(records[i], records[j]) && StringSimilarity.JaroWinkler(keys[i], keys[j]) >= matchThreshold)
                    {
                        candidates[i].Add(j);
                        candidateCount++;
                    }
                }
                lastPercent = ReportPercent(ScanProgress, i, n, lastPercent);
            }
            AddStatus("Candidate pairs", candidateCount);

            int pairs = 0;
            lastPercent = -1;
            for (int i = 0; i < n && !AbortMatching; i++)
            {
                FieldMatcher matcher = new FieldMatcher(this, groups, records[i]);
                // A record with a nonzero count in the matcher neither leads a group nor joins
                // one.
                if (matcher.Counts[i] == 0)
                {
                    MatchGroup group = null;
                    foreach (int j in candidates[i])
                    {
                        if (matcher.Counts[j] == 0)
                        {
                            float score = matcher.Compare(records[i], records[j], this).Average();
                            // The score > 0 test keeps zero scores out even when the threshold is
                            // zero.
                            if (score > 0 && score >= autoThreshold)
                            {
                                // The group is made on the first match. A record with no matches
                                // therefore forms no group, a group always has at least two
                                // members, and a group's number equals its index in groups.
                                if (group == null)
                                {
                                    group = new MatchGroup(groups.Count, i);
                                    groups.Add(group);
                                }
                                group.Add(j, score);
                                pairs++;
                            }
                        }
                    }
                }
                if (RecordProgress != null)
                {
                    // The record ID passed is the 1-based position.
                    RecordProgress(this, i, i + 1);
                }
                lastPercent = ReportPercent(PassProgress, i, n, lastPercent);
            }
            AddStatus("Matched pairs", pairs);
        }

        /// <summary>
        /// Builds the match view (one row per record of each group), the group counts and the status.
        /// </summary>
        public void FinishMatch()
        {
            // New tables are built on each run, so anything bound to the previous MatchView or
            // Groups keeps the old table.
            matchView = new ResultTable("Matches");
            matchView.Columns.Add(MatchField.Group.ToString(), typeof(int));
            matchView.Columns.Add(MatchField.SourceId.ToString(), typeof(int));
            matchView.Columns.Add(MatchField.SourceName.ToString(), typeof(string));
            matchView.Columns.Add(MatchField.Record.ToString(), typeof(int));
            matchView.Columns.Add(MatchField.MatchRec.ToString(), typeof(int));
            matchView.Columns.Add(MatchField.Score.ToString(), typeof(int));
            matchView.Columns.Add(MatchField.Selected.ToString(), typeof(bool));
            matchView.Columns.Add(MatchField.Master.ToString(), typeof(bool));
            foreach (CompareField field in fields)
            {
                AddValueColumn(field.Name());
            }
            foreach (string name in otherNames)
            {
                AddValueColumn(name);
            }
            groupTable = new ResultTable("Groups");
            groupTable.Columns.Add(GroupMode.Group.ToString(), typeof(int));
            groupTable.Columns.Add(GroupMode.Counted.ToString(), typeof(int));

            int lastPercent = -1;
            for (int g = 0; g < groups.Count; g++)
            {
                MatchGroup group = groups[g];
                groupTable.Rows.Add(group.Number(), group.Members.Count);
                for (int k = 0; k < group.Members.Count; k++)
                {
                    MatchRecord record = records[group.Members[k]];
                    DataRow row = matchView.NewRow();
                    row[(int)MatchField.Group] = group.Number();
                    row[(int)MatchField.SourceId] = record.Source();
                    row[(int)MatchField.SourceName] = session.GetFieldName(record.Source());
                    row[(int)MatchField.Record] = record.Number();
                    // The leader's row points at its best-scoring member and every other row
                    // points at the leader. MatchRec holds an index into Records().
                    row[(int)MatchField.MatchRec] = (k == 0) ? group.Members[group.BestMember()] : group.Members[0];
                    // Scores are stored as whole percentages, truncated: 0.876 gives 87.
                    row[(int)MatchField.Score] = (int)(100 * ((k == 0) ? group.Scores[group.BestMember()] : group.Scores[k]));
                    // Only the leader starts as selected and master.
                    row[(int)MatchField.Selected] = (k == 0);
                    row[(int)MatchField.Master] = (k == 0);
                    for (int v = 0; v < record.Values().Length; v++)
                    {
                        row[MatchColumnStart() + v] = record.Values()[v];
                    }
                    matchView.Rows.Add(row);
                    record.SetRow(row);
                }
                lastPercent = ReportPercent(PassProgress, g, groups.Count, lastPercent);
            }
            AddStatus("Groups", groups.Count);
            AddStatus("Matched records", matchView.Rows.Count);
        }

        #endregion

        #region Results

        public List<DataRow> GetMatchGroup(int group)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in matchView.Rows)
            {
                // Scans the whole view on each call.
                if ((int)row[(int)MatchField.Group] == group)
                {
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>
        /// The match view's rows by group number.
        /// </summary>
        public Dictionary<int, List<DataRow>> GroupRows()
        {
            Dictionary<int, List<DataRow>> result = new Dictionary<int, List<DataRow>>();
            foreach (DataRow row in matchView.Rows)
            {
                int group = (int)row[(int)MatchField.Group];
                if (!result.ContainsKey(group))
                {
                    result.Add(group, new List<DataRow>());
                }
                // Rows keep their view order within each group.
                result[group].Add(row);
            }
            return result;
        }

        public void SelectLeaders()
        {
            foreach (DataRow row in matchView.Rows)
            {
                // Resets the selections to the current masters.
                row[(int)MatchField.Selected] = row[(int)MatchField.Master];
            }
        }

        public void SelectAll()
        {
            foreach (DataRow row in matchView.Rows)
            {
                row[(int)MatchField.Selected] = true;
            }
        }

        public void ToggleSelections()
        {
            foreach (DataRow row in matchView.Rows)
            {
                row[(int)MatchField.Selected] = !(bool)row[(int)MatchField.Selected];
            }
        }

        /// <summary>
        /// Makes the selected records the masters; clears the selections when asked to.
        /// </summary>
        public void SaveSelections(bool removeAll)
        {
            foreach (DataRow row in matchView.Rows)
            {
                // Masters are copied from the selections before the selections are cleared.
                row[(int)MatchField.Master] = row[(int)MatchField.Selected];
                if (removeAll)
                {
                    row[(int)MatchField.Selected] = false;
                }
            }
        }

        #endregion

        #region Helpers

        private bool IsComparable(MatchRecord a, MatchRecord b)
        {
            // Pairs from the same source are excluded only when looking across tables.
            return !(findDuplicatesAcrossTables && a.Source() == b.Source());
        }

        private int ReportPercent(PassProgressHandler handler, int position, int count, int lastPercent)
        {
            // Position 49 of 200 gives 25. Callers call this only inside loops where count > 0, so
            // there is no division by zero. The handler fires only when the percentage changes.
            int percent = (position + 1) * 100 / count;
            if (percent != lastPercent && handler != null)
            {
                handler(this, percent);
            }
            return percent;
        }

        private void AddStatus(string step, int count)
        {
            status.Rows.Add(step, count);
        }

        private void AddValueColumn(string name)
        {
            string columnName = name;
            // Repeated names get a number, so a second "City" becomes "City 2" and a third "City
            // 3". A value name equal to a fixed column name is numbered too.
            for (int n = 2; matchView.Columns.Contains(columnName); n++)
            {
                columnName = name + " " + n;
            }
            matchView.Columns.Add(columnName, typeof(string));
        }

        #endregion

        #region Types

        /// <summary>
        /// A field the records are compared on.
        /// </summary>
        public class CompareField
        {
            string name;
            bool exact;

            public CompareField(string name, bool exact)
            {
                this.name = name;
                this.exact = exact;
            }

            public string Name()
            {
                return name;
            }

            public bool IsExact()
            {
                return exact;
            }
        }

        /// <summary>
        /// One record read from a source: its compared values first, then its other values.
        /// </summary>
        public class MatchRecord
        {
            int source;
            int number;
            string[] values;
            int compared;
            DataRow row;

            public MatchRecord(int source, int number, string[] values, int compared)
            {
                this.source = source;
                this.number = number;
                this.values = values;
                this.compared = compared;
            }

            public int Source()
            {
                return source;
            }

            public int Number()
            {
                return number;
            }

            public string[] Values()
            {
                return values;
            }

            /// <summary>
            /// Number of compared values.
            /// </summary>
            public int ComparedCount()
            {
                return compared;
            }

            /// <summary>
            /// A compared value.
            /// </summary>
            public object ComparedValue(int field)
            {
                return values[field];
            }

            public string Key()
            {
                // The compared values are joined by single spaces and lower-cased: "Ann" and "Lee"
                // give "ann lee".
                return string.Join(" ", values, 0, compared).ToLower();
            }

            public DataRow Row()
            {
                return row;
            }

            public void SetRow(DataRow row)
            {
                this.row = row;
            }
        }

        /// <summary>
        /// A group of matching records: the leader first, then the records that matched it.
        /// </summary>
        public class MatchGroup
        {
            int number;
            public List<int> Members = new List<int>();
            public List<float> Scores = new List<float>();

            public MatchGroup(int number, int leader)
            {
                this.number = number;
                Members.Add(leader);
                // The leader scores 1 against itself.
                Scores.Add(1);
            }

            public int Number()
            {
                return number;
            }

            public void Add(int record, float score)
            {
                Members.Add(record);
                Scores.Add(score);
            }

            public int BestMember()
            {
                // Starts at 1 to leave out the leader, and a group always has a member at 1. Ties
                // keep the earlier member.
                int best = 1;
                for (int k = 2; k < Scores.Count; k++)
                {
                    if (Scores[k] > Scores[best])
                    {
                        best = k;
                    }
                }
                return best;
            }
        }

        #endregion
    }

    /// <summary>
    /// A result table of the engine that the grids and exports read as a value source.
    /// </summary>
    public class ResultTable : DataTable, IValueSource
    {
        public ResultTable(string name) : base(name)
        {
        }

        public object ReadValue(int row, int column)
        {
            // An empty cell reads as DBNull.Value, which BindableRowList skips when typing
            // columns.
            return Rows[row][column];
        }

        public void WriteValue(object value, int row, int column)
        {
            Rows[row][column] = value;
        }

        public int RowCount()
        {
            return Rows.Count;
        }

        public int ColumnCount()
        {
            return Columns.Count;
        }

        public string GetColumnName(int index)
        {
            return Columns[index].ColumnName;
        }
    }
}
