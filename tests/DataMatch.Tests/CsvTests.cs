using System.IO;
using Analysis;
using App;
using App2;
using Xunit;

namespace DataMatch.Tests
{
    public class CsvTests
    {
        private static CsvReader Reader(string text, bool headers, char escape)
        {
            return new CsvReader(new StringReader(text), headers, ',', '"', escape, '#', false);
        }

        [Fact]
        public void CsvSourceAddedToTheProjectShowsItsRowsThroughItsView()
        {
            Project project = new Project();
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "Name,City\nAnn,Lisbon\n\"Bob, Jr\",Porto\n");
            DataSourceManager source = new DataSourceManager(project);
            source.SetProvider(new CsvDataSource(path, true, ',', '"', '"', '#'));
            source.Provider().OpenFile("", path, true);
            project.AddItem(source);

            TransformingDataSource view = project.GetItem(0).View();
            Assert.Equal(2, view.RowCount());
            Assert.Equal("City", view.GetColumnName(1));
            Assert.Equal("Bob, Jr", view.ReadValue(1, 0));
            Assert.Same(source, project.GetSelectedItem());   // the first source becomes the master

            string plain = Path.GetTempFileName();
            File.WriteAllText(plain, "1,x\n2,y\n");
            DataSourceManager second = new DataSourceManager(project);
            second.SetProvider(new CsvDataSource(plain, false, ',', '"', '"', '#'));
            second.Provider().OpenFile("", plain, true);
            ((IDataSource)second.Provider()).StartRow = Project.UnselectedValue;
            project.AddItem(second);
            Assert.Equal("Col1", second.View().GetColumnName(1));
            Assert.Equal("1", second.View().ReadValue(0, 0));
            Assert.Same(source, project.GetSelectedItem());
        }

        [Fact]
        public void QuotedFieldsKeepDelimitersLineBreaksAndDoubledQuotes()
        {
            CsvReader reader = Reader("a,b\n\"x, y\",\"say \"\"hi\"\"\nthere\"\n", true, '"');
            Assert.Equal(new[] { "a", "b" }, reader.GetFieldHeaders());
            Assert.True(reader.ReadNextRecord());
            Assert.Equal("x, y", reader[0]);
            Assert.Equal("say \"hi\"\nthere", reader[1]);
            Assert.False(reader.ReadNextRecord());
        }

        [Fact]
        public void EscapeCharacterAndCommentLines()
        {
            CsvReader reader = Reader("# a comment\n\"a\\\"b\",\"c\\\\d\"\n\n#, another\ne,f\n", false, '\\');
            Assert.Equal(2, reader.FieldCount);
            Assert.True(reader.ReadNextRecord());
            Assert.Equal("a\"b", reader[0]);
            Assert.Equal("c\\d", reader[1]);
            Assert.True(reader.ReadNextRecord());
            Assert.Equal("e", reader[0]);
            Assert.False(reader.ReadNextRecord());
        }

        [Fact]
        public void MalformedLinesRaiseRecordExceptionWithTheResourceText()
        {
            CsvReader junk = Reader("a,b\n\"x\"y,z\n", true, '"');
            RecordException error = Assert.Throws<RecordException>(() => junk.ReadNextRecord());
            Assert.Contains("corrupt", error.Message);
            Assert.Equal(2, error.GetLine());

            CsvReader shortRow = Reader("a,b\n1\n", true, '"');
            Assert.Throws<RecordException>(() => shortRow.ReadNextRecord());

            CsvReader open = Reader("a\n\"never closed\n", true, '"');
            Assert.Throws<RecordException>(() => open.ReadNextRecord());

            CsvReader noRecord = Reader("a\n1\n", true, '"');
            Assert.NotEqual("", Assert.Throws<RecordException>(() => noRecord[0]).Message);
            noRecord.ReadNextRecord();
            Assert.Throws<RecordException>(() => noRecord[1]);
        }
    }
}
