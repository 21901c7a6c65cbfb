using System.Collections.Generic;
using System.Data;
using System.IO;
using App;
using App2;
using Xunit;

namespace DataMatch.Tests
{
    public class ImportTests
    {
        /// <summary>Takes the rows of a file, turning away those whose first field is "skip".</summary>
        private class Processor : IRowProcessor
        {
            public List<object> Written = new List<object>();

            /// <summary>
            /// Runs once per data row; setting cancel for "skip" must keep that row from being
            /// written.
            /// </summary>
            public void ProcessSource(IFileDataSource source, out bool cancel) { cancel = (string)((IDataSource)source).ReadField(0) == "skip"; }
            public void ProcessRow(DataRow row, out bool cancel) { cancel = false; }
            public void Run() { }
            public object ReadValue(int row, int column) { return null; }
            /// <summary>
            /// Every written value is collected in order, which is what the test compares.
            /// </summary>
            public void WriteValue(object value, int row, int column) { Written.Add(value); }
            public int RowCount() { return Written.Count; }
            public int ColumnCount() { return 1; }
            public string GetColumnName(int index) { return "Word"; }
        }

        [Fact]
        public void RowsTurnedAwayByTheProcessorAreNotWritten()
        {
            string path = Path.Combine(Path.GetTempPath(), "dm-import-" + Path.GetRandomFileName() + ".csv");
            // The first line is a header, so the rows are keep, skip and also; the result must
            // drop skip and keep the order.
            File.WriteAllText(path, "Word\nkeep\nskip\nalso\n");
            Processor processor = new Processor();

            DataTransfer.ImportFile(processor, path);

            Assert.Equal(new object[] { "keep", "also" }, processor.Written);
            File.Delete(path);
        }
    }
}
