using System.Data;

namespace App
{
    /// <summary>
    /// A pair of matched records: record A and the record B it matched.
    /// </summary>
    public class MatchedPair
    {
        DataRow rowA;
        DataRow rowB;

        /// <summary>
        /// Both rows are stored as passed, with no null check.
        /// </summary>
        public MatchedPair(DataRow rowA, DataRow rowB)
        {
            this.rowA = rowA;
            this.rowB = rowB;
        }

        public DataRow RowA()
        {
            return rowA;
        }

        public DataRow RowB()
        {
            return rowB;
        }
    }
}
