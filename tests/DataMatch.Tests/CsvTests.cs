using System.IO;
using Analysis;
using Xunit;

namespace DataMatch.Tests
{
    public class CsvTests
    {
        private static CsvReader Reader(string text, bool headers, char escape)
        {
            // Comma-delimited, double-quoted, with '#' comment lines; only the header flag and the
            // escape character vary between tests.
            return new CsvReader(new StringReader(text), headers, ',', '"', escape, '#', false);
        }

        [Fact]
        public void QuotedFieldsKeepDelimitersLineBreaksAndDoubledQuotes()
        {
            // The second field shows doubled quotes collapsing to one and a line break kept inside
            // the value. The record ends only at the newline outside the quotes.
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
            // With a backslash escape, \" gives a quote and \\ a backslash. The '#' lines and the
            // blank line yield no records. FieldCount is already 2 before the first read.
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
        public void TabDelimitedEmptyAndQuotedFields()
        {
            // Here the escape equals the quote. The empty field between two tabs reads back as "".
            CsvReader reader = new CsvReader(new StringReader("a\t\tc\n\"x\"\t\"y\"\tz\n"), false, '\t', '"', '"', '#', false);
            Assert.True(reader.ReadNextRecord());
            Assert.Equal(new[] { "a", "", "c" }, new[] { reader[0], reader[1], reader[2] });
            Assert.True(reader.ReadNextRecord());
            Assert.Equal(new[] { "x", "y", "z" }, new[] { reader[0], reader[1], reader[2] });
        }
    }
}
