using System.Collections.Generic;
using System.Data;

namespace Analysis
{
    /// <summary>
    /// The records of a run that the review lists show, and the scale they are shown at.
    /// </summary>
    public class Document
    {
        /// <summary>
        /// Asked for each row of the document: true lets the row into a list.
        /// </summary>
        public delegate bool RowFilter(RowData row);

        private DataMatchProcess engine;
        private float scale;

        public Document(DataMatchProcess engine)
        {
            this.engine = engine;
        }

        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        /// <summary>
        /// Builds a new list on each call. The DataRow objects are those of engine.MatchView, so
        /// edits to them reach the view, but adding or removing list items does not.
        /// </summary>
        public List<DataRow> Rows()
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in engine.MatchView.Rows)
            {
                rows.Add(row);
            }
            return rows;
        }
    }

    /// <summary>
    /// One row of a document as its values (laid out as the match view's columns).
    /// </summary>
    public class RowData
    {
        private object[] values;

        /// <summary>
        /// The array is kept as given, and Values returns that same array, so callers share it.
        /// </summary>
        public RowData(object[] values)
        {
            this.values = values;
        }

        public object[] Values
        {
            get { return values; }
        }
    }
}
