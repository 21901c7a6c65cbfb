using System.Data;

namespace App
{
    /// <summary>
    /// A pair of matched records: record A and the record B it matched.
    /// </summary>
    public class I
    {
        DataRow rowA;
        DataRow rowB;

        public I(DataRow rowA, DataRow rowB)
        {
            this.rowA = rowA;
            this.rowB = rowB;
        }

        public DataRow A()
        {
            return rowA;
        }

        public DataRow a()
        {
            return rowB;
        }
    }
}
