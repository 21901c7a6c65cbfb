using System;
using System.Collections.Generic;
using App;

namespace App2
{
	/// <summary>
	/// Word equivalents of a field collection: a word found in a value is replaced by its equivalent
	/// before the fields of the collection are built.
	/// </summary>
	public class WordEquivalents : IValueSource
	{
		public enum SessionField
		{
			Word,
			Equivalent
		}

		private Analysis.NodeCollection owner;
		private int column;
		/// <summary>
		/// These are parallel lists: words[i] pairs with equivalents[i], so every add, remove and
		/// write must keep both in step.
		/// </summary>
		private List<string> words = new List<string>();
		private List<string> equivalents = new List<string>();

		public WordEquivalents(Analysis.NodeCollection owner, int column)
		{
			this.owner = owner;
			this.column = column;
		}

		public Analysis.NodeCollection Collection()
		{
			return this.owner;
		}

		/// <summary>
		/// The equivalent of a (lower case) word, null when it has none
		/// </summary>
		public string EquivalentOf(string word)
		{
			// The lookup is exact, case-sensitive and linear. Stored words are lower case, so
			// callers must pass lower case.
			int index = this.words.IndexOf(word);
			return index == -1 ? null : this.equivalents[index];
		}

		public void Add(string word, string equivalent)
		{
			// Lower-casing makes re-adding a word in another case replace its equivalent instead
			// of adding a second row.
			word = word.ToLower();
			int index = this.words.IndexOf(word);
			if (index == -1)
			{
				this.words.Add(word);
				this.equivalents.Add(equivalent);
			}
			else
			{
				this.equivalents[index] = equivalent;
			}
			this.owner.Owner().IsSaved(false);
		}

		public void RemoveAt(int row)
		{
			this.words.RemoveAt(row);
			this.equivalents.RemoveAt(row);
			this.owner.Owner().IsSaved(false);
		}

		/// <summary>
		/// Fields searching all columns read every column but the collection's own one
		/// </summary>
		public bool IsIncluded(int column)
		{
			return column != this.column;
		}

		public object ReadValue(int row, int column)
		{
			// Any column other than Word reads the equivalent.
			return (SessionField)column == SessionField.Word ? this.words[row] : this.equivalents[row];
		}

		public void WriteValue(object value, int row, int column)
		{
			// Null or DBNull becomes an empty string, and a non-string value throws
			// InvalidCastException. If an edit makes two words equal, EquivalentOf returns the
			// first.
			string text = value == null || value == DBNull.Value ? "" : (string)value;
			if ((SessionField)column == SessionField.Word)
			{
				this.words[row] = text.ToLower();
			}
			else
			{
				this.equivalents[row] = text;
			}
			this.owner.Owner().IsSaved(false);
		}

		public int RowCount()
		{
			return this.words.Count;
		}

		public int ColumnCount()
		{
			return Enum.GetValues(typeof(SessionField)).Length;
		}

		public string GetColumnName(int index)
		{
			return ((SessionField)index).ToString();
		}
	}
}
