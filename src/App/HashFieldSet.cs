/*
 * Parses field text such as "#kg #lb" into one ColumnDescriptor per hash-prefixed token and, for a
 * given row, pulls the number written next to each token out of a text cell. Text(string) rebuilds
 * the items through SplitTokens. GetValue calls ExtractValue for each item, which finds the token
 * as a whole word with FindWord and reads the adjacent digits. A dictionary keyed by token carries
 * a scan offset between calls, so items sharing a token take successive occurrences in the same
 * cell.
 */
using System;
using System.Text;
using Analysis;
using App;
using System.Collections.Generic;

namespace App
{
	/// <summary>
	/// A field defines a set of value sources used to form a field value.
	/// </summary>	
    public class HashFieldSet: FieldSet
	{
        /// <summary>
        /// Marks the start of a token; SplitTokens keeps it as the first character of each token.
        /// </summary>
        public const char Delimiter = '#';

        protected MatchPlacement placement;

        /// <summary>
        /// Read through items[i].placement in ExtractValue: Whole reads the digits just before the
        /// matched word, After reads the digits just after it.
        /// </summary>
        protected enum MatchPlacement
        {
            Whole, 
            After,
            Before
        }
		
		protected HashFieldSet() {}		

		public HashFieldSet (Analysis.NodeCollection source): base (source)
		{
			// Starts as just the delimiter; with no letters after a delimiter, SplitTokens yields
			// no tokens.
			this.rawText = HashFieldSet.Delimiter + "";
		}

		public override string Text()
		{
			return this.rawText;
		}

		/// <summary>
		/// Defines the value sources of the field
		/// </summary>
		public override void Text(string text)
		{
			// The text is always stored, but the items are rebuilt only when the text contains the
			// delimiter; otherwise the previous items stay. Each new item gets its position in the
			// token list.
			this.rawText = text;
			if (this.rawText.Contains (HashFieldSet.Delimiter + ""))
			{
				this.items.Clear();
				List<string> names = SplitTokens (this.rawText);
				for (int i = 0; i < names.Count; i++)
				{
					string name = names[i];
					ColumnDescriptor vs = new ColumnDescriptor (this.Collection(), this, i);
					vs.Text (name);
					this.items.Add(vs);
				}
			}
		}

		/// <summary>
		/// Splits text into tokens that each start with one delimiter and run to the next
		/// whitespace or delimiter. For "#kg #lb" the space after g flushes "#kg" and the end of
		/// the text flushes "#lb". A word with no delimiter before it is never flushed, so "kg lb"
		/// gives an empty list, and repeated delimiters as in "##kg" collapse to "#kg".
		/// </summary>
		protected static List<string> SplitTokens(string text)
		{
			List<string> result = new List<string>();
			text = text.Trim ();
			bool hashSeen = false;
			bool hasText = false;
			bool textEnded = false;
			// Once whitespace follows text, stopAppend keeps later characters out of a token that
			// is still waiting for its delimiter.
			bool stopAppend = false;
			StringBuilder nameBuilder = new StringBuilder ();
			for (int i = 0; i < text.Length; i++)
			{
				char ch = text[i];
				if (!char.IsWhiteSpace (ch) && ch != HashFieldSet.Delimiter)
				{
					hasText = true;
					if (!stopAppend)
					{
						nameBuilder.Append (ch);
					}
				}
				else if (hasText)
				{
					textEnded = true;
				}
				if (hashSeen && hasText && textEnded)
				{
					HashFieldSet.FlushToken(result, ref hashSeen, ref hasText, ref stopAppend, ref textEnded, nameBuilder);
				}
				if (ch == HashFieldSet.Delimiter)
				{
					if (!hashSeen)
					{
						nameBuilder.Append (ch);
					}
					hashSeen = true;
				}
				else if (char.IsWhiteSpace (ch))
				{
					if (hasText)
					{
						stopAppend = true;
					}
					if (hashSeen && hasText)
					{
						HashFieldSet.FlushToken(result, ref hashSeen, ref hasText, ref stopAppend, ref textEnded, nameBuilder);
					}
				}
			}
			if (hashSeen && hasText)
			{
				HashFieldSet.FlushToken(result, ref hashSeen, ref hasText, ref stopAppend, ref textEnded, nameBuilder);
			}
			return result;
		}

		/// <summary>
		/// Adds the built token, then empties the builder and resets all four flags so the next
		/// token starts fresh.
		/// </summary>
		private static void FlushToken(List<string> tokens, ref bool hashSeen, ref bool hasText, ref bool stopAppend, ref bool textEnded, StringBuilder builder)
		{
			tokens.Add(builder.ToString ());
			builder.Remove (0, builder.Length);
			hashSeen = false;
			hasText = false;
			stopAppend = false;
			textEnded = false;
		}
		
		public override void CopyFrom(FieldSet other)
		{
			base.CopyFrom (other);
			// The base CopyFrom leaves items alone, so parsing the copied text again rebuilds them
			// for this field.
			this.Text((other as HashFieldSet).Text());
		}
                
        /// <summary>
        /// Skips leading whitespace from position, then collects a run of digits; any other
        /// character ends the scan. position ends on the last digit read, or stays put when no
        /// digit follows. From position 2 in "kg 12x" it returns "12" and leaves position at 4.
        /// </summary>
        private string ReadDigitsForward(ref string text, ref int position)
        {
            StringBuilder sb = new StringBuilder();
            bool inDigits = false;
            for (int i = position; i < text.Length; i++)
            {
                char c = text[i];
                if (inDigits)
                {
                    if (!char.IsDigit(c))
                    {
                        break;
                    }
                    sb.Append(c);
                    position = i;
                }
                else if (char.IsDigit(c))
                {
                    inDigits = true;
                    sb.Append(c);
                    position = i;
                }
                else if (!char.IsWhiteSpace(c))
                {
                    break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Mirror of ReadDigitsForward walking left: whitespace is skipped until digits start, then
        /// digits are prepended until a non-digit. A negative position runs no iterations and gives
        /// an empty string; position itself is not changed.
        /// </summary>
        private string ReadDigitsBackward(ref string text, ref int position)
        {
            StringBuilder sb = new StringBuilder();
            bool inDigits = false;

            for (int i = position; i >= 0; i--)
            {
                char c = text[ i ];
                if (inDigits)
                {
                    if (!char.IsDigit(c))
                    {
                        break;
                    }
                    sb.Insert(0, c);
                }
                else if (char.IsDigit(c))
                {
                    inDigits = true;
                    sb.Insert(0, c);
                }
                else if (!char.IsWhiteSpace(c))
                {
                    break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the first case-insensitive occurrence of word with no letter directly before or
        /// after it, or -1. Digits may touch it: in "pkg 5kg" the match inside pkg is rejected and
        /// 5 is returned.
        /// </summary>
        private int FindWord(ref string text, string word)
        {
            int result;
            int startPos = 0;
            while (true)
            {
                result = text.IndexOf(word, startPos, StringComparison.OrdinalIgnoreCase);
                if (result == -1)
                {
                    break;
                }
                bool isWord = true;
                if (result > 0)
                {
                    char c = text[result - 1];
                    if (char.IsLetter(c))
                    {
                        isWord = false;
                    }
                }
                if (isWord)
                {
                    int end = result + word.Length;
                    if (end < text.Length)
                    {
                        char c2 = text[end];
                        if (char.IsLetter(c2))
                        {
                            isWord = false;
                        }
                    }
                }
                if (isWord)
                {
                    break;
                }
                startPos = result + 1;
            }
            return result;
        }

        /// <summary>
        /// Reads the number tied to token from the cell at (row, column); a non-string cell gives
        /// an empty string with found false. The search starts at positions[token], the offset
        /// already consumed in this cell. For "10 kg and 5 kg" with Whole placement, the first call
        /// finds kg at 3, reads "10" and stores 5; a second call searches " and 5 kg", finds kg at
        /// 7, reads "5" and stores 14.
        /// </summary>
        protected object ExtractValue(int row, int column, int sourceIndex, Dictionary<string, int> positions, string token, out bool found)
        {
            object value = "";
            object cell = base.GetCellValue(row, column);
            found = false;
            if (cell is string)
            {
                value = cell;
                if (!positions.ContainsKey(token))
                {
                    positions.Add(token, 0);
                }
                int position = positions[token];
                string str = "";
                if (position < ((string)value).Length)
                {
                    str = ((string)value).Substring(position);
                }
                int wordIndex = this.FindWord(ref str, token);
                // On a miss the value is empty, found stays false and the stored offset is
                // unchanged.
                if (wordIndex == -1)
                {
                    value = "";
                }
                else
                {
                    if (this.items[sourceIndex].placement == MatchPlacement.Whole)
                    {
                        position += wordIndex + token.Length;
                        // Starts one character left of the word; for a word found at 0 this
                        // becomes -1 and the result is empty.
                        wordIndex--;
                        str = this.ReadDigitsBackward(ref str, ref wordIndex);
                    }
                    else if (this.items[sourceIndex].placement == MatchPlacement.After)
                    {
                        wordIndex += token.Length;
                        str = this.ReadDigitsForward(ref str, ref wordIndex);
                        // wordIndex now points at the last digit read, so the stored offset lands
                        // on that digit, not past it.
                        position += wordIndex;
                    }
                    value = str;
                    found = true;
                }
                positions[token] = position;
            }
            return value;
        }

		/// <summary>
		/// Fills each value source's value for the row through SetValue; the returned object is
		/// null. When the field is not immune, every item reads the field's own collection column,
		/// and they share one dictionary so repeated tokens advance through the cell.
		/// </summary>
		public override object GetValue(int row)
        {
            object result = null;
            bool found = false;
            Dictionary<string, int> dictionary = new Dictionary<string, int>();
            if (!this.IsImmune())
            {
                for (int i = 0; i < this.items.Count; i++)
                {
                    ColumnDescriptor vs = this.items[i];
                    vs.SetValue(this.ExtractValue(row, this.CollectionColumn(), i, dictionary, vs.FieldName(), out found));
                }
            }
            else
            {
                // Immune mode: clear the cached flags, then walk every source column with a fresh
                // dictionary. Each uncached item whose collection includes that column gets a
                // chance to match there.
                this.ResetValues();
                for (int i = 0; i < ((AliasTagEditor)this).Source().ColumnCount(); i++)
                {
                    dictionary = new Dictionary<string, int>();
                    for (int j = 0; j < this.items.Count; j++)
                    {
                        ColumnDescriptor vs = this.items[j];
                        if (vs.Collection().Equivalents().IsIncluded(i) && !vs.IsCached())
                        {
                            vs.SetValue(this.ExtractValue(row, i, j, dictionary, vs.FieldName(), out found));
                            // A miss ends this column's pass, so later items wait for the next
                            // column. A hit marks the item cached so later columns cannot
                            // overwrite it. An item that is tried but never matched ends with an
                            // empty value.
                            if (!found)
                            {
                                break;
                            }
                            vs.SetCached(true);
                        }
                    }
                }
            }
            return result;
        }
	}
}
