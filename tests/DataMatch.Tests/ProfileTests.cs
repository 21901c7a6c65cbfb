using System;
using Analysis;
using App;
using Xunit;

namespace DataMatch.Tests
{
    public class ProfileTests
    {
        [Fact]
        public void TextCounterClassifiesValues()
        {
            TextCounter counter = new TextCounter(new ItemState());
            // Nine values, including a non-string 7, an empty string and DBNull.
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
            // 7 of the 9 values count as valid: 7 * 100 / 9 ≈ 77.778, compared to three decimal
            // places.
            Assert.Equal(7 * 100.0 / 9, counter.ValidPercent(), 3);
        }
    }
}
