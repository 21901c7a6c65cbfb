using System;
using System.Collections.Generic;

namespace Analysis
{
    /// <summary>
    /// The profile of a data set: one row per column holding the counts of a TextCounter over its cleaned values.
    /// </summary>
    public class DataSetFormatter : App.IValueSource
    {
        /// <summary>
        /// The order here must match the case numbers in ReadValue: index 1 is the null/empty
        /// count, 3 the filled count and 11 the total.
        /// </summary>
        private static readonly string[] columnNames = { "Column", "Null / empty", "Leading spaces", "Filled", "Distinct", "Punctuation", "Numbers", "Letters", "Numbers and letters", "Other whitespace", "Valid %", "Total" };

        private TransformingDataSource view;

        private List<TextCounter> counters = new List<TextCounter>();

        public DataSetFormatter(Import.DataImport dataSet)
        {
            view = new TransformingDataSource(dataSet);
        }

        public void Format()
        {
            // The list is rebuilt from scratch on each call, so calling Format again replaces the
            // profile instead of appending rows to it.
            counters.Clear();
            for (int column = 0; column < view.ColumnCount(); column++)
            {
                TextCounter counter = new TextCounter(view.Mapping[column]);
                for (int row = 0; row < view.RowCount(); row++)
                {
                    object value = view.ReadValue(row, column);
                    // A null cell is passed as DBNull.Value, so the counter sees one marker for
                    // every missing value.
                    counter.Increment(value ?? DBNull.Value);
                }
                // Runs once all rows of this column are counted.
                counter.Analyze();
                counters.Add(counter);
            }
        }

        public object ReadValue(int row, int column)
        {
            // A profile row stands for a data set column: row N describes column N of the view.
            TextCounter counter = counters[row];
            switch (column)
            {
                case 0:
                    return counter.Source().Name();
                case 1:
                    // Null / empty is derived as total minus filled. For example, 100 values with
                    // 93 filled gives 7.
                    return counter.TotalCount() - counter.OtherCount();
                case 2:
                    return counter.SpaceStartCount();
                case 3:
                    return counter.OtherCount();
                case 4:
                    return counter.DistinctCount();
                case 5:
                    return counter.PunctuationCount();
                case 6:
                    return counter.NumericCount();
                case 7:
                    return counter.LetterCount();
                case 8:
                    return counter.AlphanumericCount();
                case 9:
                    return counter.WhitespaceCount();
                case 10:
                    return counter.ValidPercent();
                case 11:
                    return counter.TotalCount();
            }
            // Any column outside 0..11 reads as null.
            return null;
        }

        public void WriteValue(object value, int row, int column)
        {
            throw new NotSupportedException("The column statistics are read-only.");
        }

        public int RowCount()
        {
            return counters.Count;
        }

        public int ColumnCount()
        {
            return columnNames.Length;
        }

        public string GetColumnName(int index)
        {
            return columnNames[index];
        }
    }
}
