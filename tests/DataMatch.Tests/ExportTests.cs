using System.Collections.Generic;
using System.IO;
using Analysis;
using App;
using Import;
using Xunit;

namespace DataMatch.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Treats the first line as headers. Returns the header row followed by every record, each
        /// as a string array.
        /// </summary>
        private static List<string[]> ReadCsv(string path)
        {
            List<string[]> lines = new List<string[]>();
            using (StreamReader text = new StreamReader(path))
            {
                CsvReader reader = new CsvReader(text, true, ',', '"', '"', '#', false);
                lines.Add(reader.GetFieldHeaders());
                while (reader.ReadNextRecord())
                {
                    string[] values = new string[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++)
                    {
                        values[i] = reader[i];
                    }
                    lines.Add(values);
                }
            }
            return lines;
        }

        [Fact]
        public void GridWrittenToCsvReadsBackThroughCsvReader()
        {
            MappingSet grid = new MappingSet();
            ItemState quoted = new ItemState();
            quoted.SetName("Say \"hi\", Bob");
            grid.AddItem(quoted);
            ItemState key = new ItemState();
            key.SetName("Id");
            key.SetPrimaryKey(true);
            grid.AddItem(key);
            string path = Path.Combine(Path.GetTempPath(), "dm-grid-" + Path.GetRandomFileName());

            // The name holds both a quote and a comma, so it only reads back intact if the writer
            // quotes the field and doubles the quote.
            AppSettings.WriteGrid(grid, new CsvDataSource(path).ToSettings());

            List<string[]> lines = ReadCsv(path);
            // One header line plus one line per item.
            Assert.Equal(3, lines.Count);
            Assert.Equal(grid.GetColumnName(0), lines[0][0]);
            Assert.Equal("Say \"hi\", Bob", lines[1][0]);
            // Bools are written as 0/1, so PrimaryKey false gives "0" and true gives "1".
            Assert.Equal("0", lines[1][1]);                         // bool written as 0/1
            Assert.Equal("1", lines[2][1]);
        }

        /// <summary>
        /// Writes are ignored and the column count comes from the first row, so at least one row
        /// must be given.
        /// </summary>
        private class Rows : IValueSource
        {
            private readonly object[][] rows;

            public Rows(params object[][] rows) { this.rows = rows; }
            public object ReadValue(int row, int column) { return rows[row][column]; }
            public void WriteValue(object value, int row, int column) { }
            public int RowCount() { return rows.Length; }
            public int ColumnCount() { return rows[0].Length; }
            public string GetColumnName(int index) { return "Col" + index; }
        }

        [Fact]
        public void EmptyBooleanIsWrittenAsEmptyField()
        {
            string path = Path.Combine(Path.GetTempPath(), "dm-grid-" + Path.GetRandomFileName());

            // The first column mixes true with null and DBNull.Value, the two empty forms a bool
            // can take.
            AppSettings.WriteGrid(new Rows(new object[] { true, "a" }, new object[] { null, "b" }, new object[] { System.DBNull.Value, "c" }), new CsvDataSource(path).ToSettings());

            List<string[]> lines = ReadCsv(path);
            // Both empty forms become an empty field, not "0".
            Assert.Equal(new[] { "1", "", "" }, new[] { lines[1][0], lines[2][0], lines[3][0] });
        }
    }
}
