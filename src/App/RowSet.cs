/*
 * Exposes a list of DataRow objects as a value source addressed by row and then column index, with
 * counts and column names taken from the rows' table.
 */
using System.Collections.Generic;
using System.Data;

namespace App
{
    public class RowSet : IValueSource
    {
        List<DataRow> rows;
        public RowSet(List<DataRow> rows)
        {
            this.rows = rows;
        }
        public List<DataRow> GetRows()
        {
            return rows;
        }
        public void SetRows(List<DataRow> rows)
        {
            this.rows = rows;
        }
        public object ReadValue(int row, int column)
        {
            return rows[row][column];
        }
        public void WriteValue(object value, int row, int column)
        {
            rows[row][column] = value;
        }

        /// <summary>
        /// A null list counts as zero rows.
        /// </summary>
        public int RowCount()
        {
            int count = 0;
            if (rows != null)
            {
                count = rows.Count;
            }
            return count;
        }
        /// <summary>
        /// Column count and names come from the first row's table, so an empty or null list reports
        /// zero columns. GetColumnName returns an empty string when the list is empty.
        /// </summary>
        public int ColumnCount()
        {
            int count = 0;
            if (rows != null && rows.Count > 0)
            {
                count = rows[0].Table.Columns.Count;
            }
            return count;
        }

        public string GetColumnName(int column)
        {
            string name = "";
            if (rows.Count > 0)
            {
                name = rows[0].Table.Columns[column].ColumnName;
            }
            return name;
        }
    }
}
