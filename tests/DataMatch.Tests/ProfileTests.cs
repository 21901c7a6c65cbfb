using System;
using System.IO;
using Analysis;
using App;
using App2;
using Xunit;

namespace DataMatch.Tests
{
    public class ProfileTests
    {
        /// <summary>Adds a CSV source (first line: headers) to the project the way the sources page does.</summary>
        internal static DataSourceManager AddCsvSource(Project project, string csv)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, csv);
            DataSourceManager source = new DataSourceManager(project);
            source.SetProvider(new CsvDataSource(path, true, ',', '"', '"', '#'));
            source.Provider().OpenFile("", path, true);
            project.AddItem(source);
            return source;
        }

        [Fact]
        public void FormatterCountsEachColumnOfTheSource()
        {
            Project project = new Project();
            DataSourceManager source = AddCsvSource(project, "Name,Code\nAnn,A1\n,B2\n Bob,C3\n,D4\nCy,E5\nDee,F6\n");
            source.SetFormatter(new DataSetFormatter(source.DataSet()));
            source.Formatter().Format();
            DataSetFormatter stats = source.Formatter();

            Assert.Equal(2, stats.RowCount());
            Assert.Equal("Name", stats.ReadValue(0, 0));
            Assert.Equal(2, stats.ReadValue(0, 1));        // null / empty
            Assert.Equal(1, stats.ReadValue(0, 2));        // leading spaces
            Assert.Equal(4, stats.ReadValue(0, 3));        // filled
            Assert.Equal(66.67, (double)stats.ReadValue(0, 10), 2);
            Assert.Equal(6, stats.ReadValue(1, 4));        // distinct
            Assert.Equal(6, stats.ReadValue(1, 8));        // numbers and letters
            Assert.Equal(100.0, (double)stats.ReadValue(1, 10));
            Assert.Equal(6, stats.ReadValue(1, 11));       // total

            // the profile reads the cleaned values
            project.CleaningCollection()[0].Locked = true;  // trim start
            source.Formatter().Format();
            Assert.Equal(0, stats.ReadValue(0, 2));
        }

        [Fact]
        public void TextCounterClassifiesValues()
        {
            TextCounter counter = new TextCounter(new ItemState());
            foreach (object value in new object[] { " a", "a\tb", "x.y", "12", 7, "", DBNull.Value, "12", "b2" })
                counter.Increment(value);
            counter.Analyze();

            Assert.Equal(1, counter.SpaceStartCount());
            Assert.Equal(1, counter.WhitespaceCount());
            Assert.Equal(1, counter.PunctuationCount());
            Assert.Equal(4, counter.NumericCount());        // "12" twice, 7, "b2"
            Assert.Equal(4, counter.LetterCount());
            Assert.Equal(1, counter.AlphanumericCount());
            Assert.Equal(1, counter.NullCount());
            Assert.Equal(7, counter.OtherCount());
            Assert.Equal(6, counter.DistinctCount());       // empty and null are not distinct values
            Assert.Equal(7 * 100.0 / 9, counter.ValidPercent(), 3);
        }
    }
}
