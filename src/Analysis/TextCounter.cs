using System;
using System.Collections.Generic;

namespace Analysis
{
    /// <summary>
    /// Tallies how often each distinct value of one field occurs, then sorts the distinct values
    /// into character classes. Increment must be called for every value first; Analyze then walks
    /// the tally once and adds each value's occurrence count to every class it falls into, so the
    /// classes overlap and need not add up to the total. DBNull and empty-string entries are looked
    /// up directly in the tally for the missing-value figures.
    /// </summary>
    public class TextCounter
    {
		private int total;

        private App.ItemState source;

        private int spaceStartCount;

		private int whitespaceCount;

        private int numericCount;

        private int letterCount;

		private int alphanumericCount;

		private int punctuationCount;

        public TextCounter(App.ItemState source)
        {
            this.source = source;
        }

        /// <summary>
        /// Keys are compared with the objects' own equality, so int 1 and string "1" count as
        /// different values; a null key makes Dictionary throw.
        /// </summary>
        private Dictionary<object, int> counts = new Dictionary<object, int>();
        public void Increment(object value)
        {
            // total counts every call, duplicates included, while counts keeps one entry per
            // distinct value.
            total++;
            int count;
            if (!counts.TryGetValue(value, out count))
            {
                counts.Add(value, 1);
            }
            else
            {
                counts[value] = count + 1;
            }
        }

        /// <summary>
        /// The counters are added to and never reset, so a second call doubles them. Boxed decimal,
        /// int, byte, double and float count as numeric; other types such as long or DateTime fall
        /// into no class, and DBNull is skipped.
        /// </summary>
        public void Analyze()
        {
            string text;
            bool hasDigit;
            bool hasPunctuation;
            bool hasLetter;
            bool hasOtherWhitespace;
            int i;
            foreach (KeyValuePair<object, int> entry in counts)
            {
                if (entry.Key != System.DBNull.Value)
                {
                    if (entry.Key.GetType() == typeof(decimal) || entry.Key.GetType() == typeof(int) || entry.Key.GetType() == typeof(byte) || entry.Key.GetType() == typeof(double) || entry.Key.GetType() == typeof(float))
                    {
                        numericCount += entry.Value;
                    }
                    else if (entry.Key.GetType() == typeof(string))
                    {
                        text = entry.Key.ToString();
                        if (text.Length > 0)
                        {
                            // Only a leading ordinary space counts here; a leading tab does not.
                            if (text[0] == ' ')
                            {
                                spaceStartCount += entry.Value;
                            }
                            hasDigit = false;
                            hasPunctuation = false;
                            hasLetter = false;
                            hasOtherWhitespace = false;
                            // Each character sets only the first class it matches, so a digit is
                            // never also checked for punctuation.
                            for (i = 0; i < text.Length; i++)
                            {
                                if (char.IsLetter(text[i]))
                                {
                                    hasLetter = true;
                                }
                                else if (char.IsDigit(text[i]))
                                {
                                    hasDigit = true;
                                }
                                else if (char.IsPunctuation(text[i]))
                                {
                                    hasPunctuation = true;
                                }
                                else if (char.IsWhiteSpace(text[i]) && text[i] != ' ')
                                {
                                    hasOtherWhitespace = true;
                                }
                            }
                            if (hasLetter)
                            {
                                letterCount += entry.Value;
                            }
                            if (hasDigit)
                            {
                                numericCount += entry.Value;
                            }
                            if (hasPunctuation)
                            {
                                punctuationCount += entry.Value;
                            }
                            if (hasOtherWhitespace)
                            {
                                whitespaceCount += entry.Value;
                            }
                            // Example: the value "a-1" seen 3 times adds 3 to the letter, numeric,
                            // punctuation and alphanumeric counts.
                            if (hasLetter && hasDigit)
                            {
                                alphanumericCount += entry.Value;
                            }
                        }
                    }
                }
            }
        }

        public App.ItemState Source()
        {
            return source;
        }

        public int SpaceStartCount()
        {
            return spaceStartCount;
        }

        public int WhitespaceCount()
        {
            return whitespaceCount;
        }

        public int NumericCount()
        {
            return numericCount;
        }

        public int LetterCount()
        {
            return letterCount;
        }

        public int AlphanumericCount()
        {
            return alphanumericCount;
        }

        public int PunctuationCount()
        {
            return punctuationCount;
        }

        private int NullEntries()
        {
            int count;
            // TryGetValue leaves count at 0 when no DBNull was seen.
            counts.TryGetValue(System.DBNull.Value, out count);
            return count;
        }

        public int NullCount()
        {
            return NullEntries();
        }

        private int EmptyEntries()
        {
            int count;
            counts.TryGetValue("", out count);
            return count;
        }

        /// <summary>
        /// Counts occurrences that are neither DBNull nor the empty string.
        /// </summary>
        public int OtherCount()
        {
            return total - NullEntries() - EmptyEntries();
        }

        public int TotalCount()
        {
            return total;
        }

        /// <summary>
        /// Distinct values, leaving out the DBNull and empty-string keys when they occur.
        /// </summary>
        public int DistinctCount()
        {
            int count = counts.Count;
            if (NullEntries() > 0)
            {
                count--;
            }
            if (EmptyEntries() > 0)
            {
                count--;
            }
            return count;
        }

        /// <summary>
        /// Example: total 8 with 1 null and 1 empty gives (8 - 2) * 100 / 8 = 75; the math is done
        /// in float because missing is a float, and a total of zero returns 0.
        /// </summary>
        public double ValidPercent()
        {
            float percent = (float)(0);
            float missing = NullEntries() + EmptyEntries();
            if (TotalCount() != 0)
            {
                percent = (TotalCount() - missing) * 100 / TotalCount();
            }
            return percent;
        }
    }
}
