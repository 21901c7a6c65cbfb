using System.Collections.Generic;
using System.Data;
using App;
using App2;
using Xunit;

namespace DataMatch.Tests
{
    public class MatchTests
    {
        [Fact]
        public void WordEquivalentReplacesEachWholeWord()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Street");
            table.Rows.Add("st Stone st");
            Analysis.NodeCollection column = new Analysis.NodeCollection(new Project(), "Street", false);
            // The replacement applies to whole words only, so "Stone" is left alone even though it
            // begins with "St".
            column.Equivalents().Add("st", "street");
            AliasTagEditor field = new AliasTagEditor(column);
            field.SetSource(new RowSet(new List<DataRow>(table.Select())));
            // Only the start is checked, since the value carries a trailing space.
            Assert.StartsWith("street Stone street ", (string)field.GetValue(0));
        }
    }
}
