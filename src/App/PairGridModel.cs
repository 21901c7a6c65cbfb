/*
 * Shows the result of a DataMatchProcess as a flat grid with one row per matched pair of records.
 * Initialise walks each group from GroupRows and pairs every row with the record that its MatchRec
 * field points at. ReadValue, WriteValue and GetColumnName then map a grid column number onto a
 * field of row A or row B. The layout counts come from the two enums and from the analysis, and
 * they are recomputed on every call.
 */
using System;
using System.Collections.Generic;
using Analysis;

namespace App
{
    public class PairGridModel : IValueSource
    {
        DataMatchProcess analysis;

        /// <summary>
        /// Filled only by Initialise, in the order in which GroupRows yields groups and rows.
        /// </summary>
        List<MatchedPair> dtCompare = new List<MatchedPair>();

        public PairGridModel(DataMatchProcess dg)
        {
            analysis = dg;
            Initialise();
        }

        void Initialise()
        {
            // Clearing first means a second Initialise rebuilds the pairs instead of appending to
            // them.
            dtCompare.Clear();

            foreach (KeyValuePair<int, List<System.Data.DataRow>> pair in analysis.GroupRows())
            {
                // Reset for each group, so a record may appear in pairs of different groups. A
                // pair is skipped only when both of its rows were already used in this group: with
                // rows r1 and r2 pointing at each other, r1 adds (r1, r2) and r2 is skipped.
                Dictionary<System.Data.DataRow, bool> seen = new Dictionary<System.Data.DataRow, bool>();
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    System.Data.DataRow drA = pair.Value[i];
                    // The partner is found by position, because row A's MatchRec field is an index
                    // into Records().
                    System.Data.DataRow drB = analysis.Records()[(int)drA[(int)MatchField.MatchRec]].Row();

                    bool seenA = false;
                    seen.TryGetValue(drA, out seenA);

                    bool seenB = false;
                    seen.TryGetValue(drB, out seenB);

                    if ((!seenA) || (!seenB))
                    {
                        if (!seenA)
                        {
                            seen.Add(drA, true);                         
                        }

                        if (!seenB)
                        {
                            seen.Add(drB, true);
                        }

                        dtCompare.Add(new MatchedPair(drA, drB));
                    }
                }
            }
        }

        public int GetColumnKindCount()
        {
            return Enum.GetNames(typeof(FixedColumn)).Length;
        }

        public int GetRoleCount()
        {
            return Enum.GetNames(typeof(SelectionColumn)).Length;
        }

        public int GetTableRowCount()
        {
            return analysis.Fields().Count;
        }

        public int GetSourceColumnCount()
        {
            return analysis.OtherColumnCount();
        }

        /// <summary>
        /// Columns 0 to 5 are the six fixed columns, so row A's Master and Selected flags sit at 6
        /// and 7.
        /// </summary>
        public int GetFirstColumnIndex()
        {
            return GetColumnKindCount();
        }

        public int GetLastColumnIndex()
        {
            return GetColumnKindCount()+1;
        }

        /// <summary>
        /// An index, not a count: it is where row B's Master flag sits. With T rows from Fields()
        /// and S other columns it is 8 + T + S, just past row A's data columns.
        /// </summary>
        public int GetTotalColumnCount()
        {
            return GetColumnKindCount() + GetRoleCount() + GetTableRowCount() + GetSourceColumnCount();
        }

        /// <summary>
        /// Index of row B's Selected flag, one past GetTotalColumnCount.
        /// </summary>
        public int GetPairedColumnStart()
        {
            return GetColumnKindCount() + GetRoleCount() + GetTableRowCount() + GetSourceColumnCount()+1;
        }

        public int GetFirstSectionEnd()
        {
            return GetColumnKindCount() + GetRoleCount();
        }

        public int GetSecondSectionEnd()
        {
            return GetFirstSectionEnd() + GetTableRowCount();
        }

        /// <summary>
        /// The role count is added again because row B's two flag columns sit between row A's other
        /// columns and row B's match columns.
        /// </summary>
        public int GetThirdSectionEnd()
        {            
            return GetSecondSectionEnd() + GetSourceColumnCount() + GetRoleCount();
        }

        public int GetFourthSectionEnd()
        {
            return GetThirdSectionEnd() + GetTableRowCount();
        }

        /// <summary>
        /// Example layout with T = 3 and S = 2: columns 0-5 fixed, 6-7 A flags, 8-10 A match, 11-12
        /// A other, 13-14 B flags, 15-17 B match and 18-19 B other, for 20 columns in all. The
        /// equality tests must come before the range tests, because the B flag indices 13 and 14
        /// also fall below GetThirdSectionEnd, which is 15.
        /// </summary>
        public object ReadValue(int x, int y)
        {
            object retVal = null;
            if (y == 0)
            {
                
                // Columns 0 to 3 read group, source name, record and score from row A, and columns
                // 4 and 5 read source name and record from row B. These fixed branches assume
                // FixedColumn keeps six members.
                retVal = dtCompare[x].RowA()[(int)MatchField.Group];

            }
            else if (y == 1)
            {
                
                retVal = dtCompare[x].RowA()[(int)MatchField.SourceName];
            }
            else if (y == 2)
            {
                retVal = dtCompare[x].RowA()[(int)MatchField.Record];
            }
            else if (y == 3)
            {
                retVal = dtCompare[x].RowA()[(int)MatchField.Score];
            }
            else if (y == 4)
            {                
                retVal = dtCompare[x].RowB()[(int)MatchField.SourceName];
            }
            else if (y == 5)
            {
                
                retVal = dtCompare[x].RowB()[(int)MatchField.Record];
            }
            else if (y == this.GetFirstColumnIndex())
            {
                retVal = dtCompare[x].RowA()[(int)MatchField.Master];
            }
            else if (y == GetLastColumnIndex())
            {
                retVal = dtCompare[x].RowA()[(int)MatchField.Selected];
            }
            else if (y == this.GetTotalColumnCount())
            {
                retVal = dtCompare[x].RowB()[(int)MatchField.Master];
            }
            else if (y == GetPairedColumnStart())
            {
                retVal = dtCompare[x].RowB()[(int)MatchField.Selected];
            }
            else if (y < this.GetSecondSectionEnd())
            {
                // Offset from the first data column: with T = 3, y = 9 reads MatchColumnStart() +
                // 1 of row A.
                int colInt = analysis.MatchColumnStart() + y - GetFirstSectionEnd();
                retVal = dtCompare[x].RowA()[colInt];
            }
            else if (y < GetThirdSectionEnd())
            {
                // With T = 3, y = 11 is row A's first other column, OtherColumnStart() + 0.
                int colInt = analysis.OtherColumnStart() + y - GetSecondSectionEnd();
                retVal = dtCompare[x].RowA()[colInt];
            }
            else if (y < GetFourthSectionEnd())
            {
                // With T = 3 and S = 2, y = 15 maps to MatchColumnStart() + 0 of row B.
                int colInt = analysis.MatchColumnStart() + y - GetThirdSectionEnd();
                retVal = dtCompare[x].RowB()[colInt];
            }
            else
            {
                // Covers the last S columns; in the example, y = 19 gives OtherColumnStart() + 1
                // of row B.
                int colInt = analysis.OtherColumnStart() + y - GetFourthSectionEnd();
                retVal = dtCompare[x].RowB()[colInt];
            }
            return retVal;            
        }

        /// <summary>
        /// Only the four flag columns can be written, and writes to any other column are ignored.
        /// Convert.ToBoolean throws on values it cannot convert, such as a string that is not a
        /// boolean.
        /// </summary>
        public void WriteValue(object value, int x, int y)
        {
            if (y == this.GetFirstColumnIndex())
            {                
                dtCompare[x].RowA()[(int)MatchField.Master] = Convert.ToBoolean(value);
            }
            else if (y == GetLastColumnIndex())
            {                
                dtCompare[x].RowA()[(int)MatchField.Selected] = Convert.ToBoolean(value);
            }
            else if (y == this.GetTotalColumnCount())
            {
                dtCompare[x].RowB()[(int)MatchField.Master] = Convert.ToBoolean(value);
            }
            else if (y == GetPairedColumnStart())
            {
                dtCompare[x].RowB()[(int)MatchField.Selected] = Convert.ToBoolean(value);
            }
        }

        public int RowCount()
        {
            return dtCompare.Count;
        }

        public int ColumnCount()
        {
            // With T = 3 and S = 2 this is 6 + 2 * (2 + 3 + 2) = 20, one more than the last index
            // ReadValue handles.
            return this.GetColumnKindCount() + (2 * (GetRoleCount() + GetTableRowCount() + GetSourceColumnCount()));
        }

      
        /// <summary>
        /// Uses the same branch order as ReadValue, so each name matches the value at that index.
        /// Data columns take their name from MatchView plus an A or B suffix for the side.
        /// </summary>
        public string GetColumnName(int x)
        {
            string retVal = "x";
            if (x == 0)
            {
                retVal = Resources2.C("01X01X");
            }
            else if (x == 1)
            {
                retVal = Resources2.C("11XX10") + " A";
            }
            else if (x == 2)
            {
                retVal = Resources2.C("001111") + " A";
            }
            else if (x == 3)
            {
                retVal = Resources2.C("1X00X0");
            }
            else if (x == 4)
            {                
                retVal = Resources2.C("11XX10") + " B";
            }
            else if (x == 5)
            {                
                retVal = Resources2.C("001111") + " B";
            }
            else if (x == this.GetFirstColumnIndex())
            {
                retVal = MatchField.Master.ToString()+" A";
            }
            else if (x == GetLastColumnIndex())
            {
                retVal = MatchField.Selected.ToString()+" A";
            }
            else if (x == this.GetTotalColumnCount())
            {
                retVal = MatchField.Master.ToString() + " B";
            }
            else if (x == GetPairedColumnStart())
            {
                retVal = MatchField.Selected.ToString() + " B";
            }
            else if (x < this.GetSecondSectionEnd())
            {
                int colInt = analysis.MatchColumnStart() + x - GetFirstSectionEnd();
                retVal = analysis.MatchView.Columns[colInt].ColumnName + " A";
            }
            else if (x < GetThirdSectionEnd())
            {
                int colInt = analysis.OtherColumnStart() + x - GetSecondSectionEnd();
                retVal = analysis.MatchView.Columns[colInt].ColumnName + " A";
            }
            else if (x < GetFourthSectionEnd())
            {
                int colInt = analysis.MatchColumnStart() + x - GetThirdSectionEnd();
                retVal = analysis.MatchView.Columns[colInt].ColumnName + " B";
            }
            else
            {
                int colInt = analysis.OtherColumnStart() + x - GetFourthSectionEnd();
                retVal = analysis.MatchView.Columns[colInt].ColumnName + " B";
            }
            return retVal;
        }

        public enum FixedColumn
        {
            First = 0,
            Second = 1,
            Third = 2,
            Fourth = 3,
            Fifth = 4,
            Sixth = 5
        }

        /// <summary>
        /// Its two members set how many flag columns each side gets.
        /// </summary>
        enum SelectionColumn
        {
            Master = 0,
            Selected = 1
        }
    }
}
