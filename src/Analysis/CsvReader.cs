using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using App2;
using Import;

namespace Analysis
{
	/// <summary>
	/// Forward-only reader of delimited text: quoted fields (which may hold delimiters and line breaks),
	/// an escape character for the quote inside quoted fields, comment lines, and an optional header row.
	/// Errors are raised as RecordException with the texts of ExceptionMessages.
	/// </summary>
	public class CsvReader
	{
		private TextReader reader;

		private bool hasHeaders;

		private char delimiter;

		private char quote;

		private char escape;

		private char comment;

		private bool trimSpaces;

		private bool initialized;

		private string[] headers;

		private string[] current;

		private string[] pending;

		private int fieldCount;

		private int line = 1;

		private long position;

		private StringBuilder raw = new StringBuilder();

		public CsvReader(TextReader reader, bool hasHeaders, char delimiter, char quote, char escape, char comment, bool trimSpaces)
		{
			this.reader = reader;
			this.hasHeaders = hasHeaders;
			this.delimiter = delimiter;
			this.quote = quote;
			this.escape = escape;
			this.comment = comment;
			this.trimSpaces = trimSpaces;
		}

		public int FieldCount
		{
			get
			{
				this.Initialize();
				return this.fieldCount;
			}
		}

		public string[] GetFieldHeaders()
		{
			this.Initialize();
			// Returns a copy, so callers cannot change the stored headers. Empty text gives an
			// empty array.
			return this.headers == null ? new string[0] : (string[])this.headers.Clone();
		}

		public bool ReadNextRecord()
		{
			this.Initialize();
			// With no header row, the first data row read by Initialize is returned here before
			// any further reading.
			string[] record = this.pending;
			this.pending = null;
			if (record == null)
			{
				record = this.ReadRecord();
			}
			this.current = record;
			return record != null;
		}

		public string this[int field]
		{
			get
			{
				if (this.current == null)
				{
					throw new RecordException(ExceptionMessages.Message10);
				}
				if (field < 0 || field >= this.current.Length)
				{
					throw new RecordException(string.Format(CultureInfo.InvariantCulture, ExceptionMessages.Message07, field));
				}
				return this.current[field];
			}
		}

		/// <summary>
		/// Reads the first record: the header row, or the first data row which then fixes the field count.
		/// </summary>
		private void Initialize()
		{
			if (this.initialized)
			{
				return;
			}
			this.initialized = true;
			string[] first = this.ReadRecord();
			if (first == null)
			{
				return;
			}
			// The count check in ReadRecord is off while fieldCount is still zero, so the first
			// record fixes the count for all later ones. Empty text leaves it at zero and the
			// check off.
			this.fieldCount = first.Length;
			if (this.hasHeaders)
			{
				this.headers = first;
			}
			else
			{
				this.pending = first;
			}
		}

		private int Next()
		{
			int c = this.reader.Read();
			if (c != -1)
			{
				this.position++;
				// Raw keeps the characters of the current record so that a RecordException can
				// show them.
				this.raw.Append((char)c);
			}
			return c;
		}

		private bool IsLineEnd(int c)
		{
			return c == '\n' || c == '\r';
		}

		private void EndLine(int c)
		{
			// CR followed by LF is consumed as one line end and counted once.
			if (c == '\r' && this.reader.Peek() == '\n')
			{
				this.Next();
			}
			this.line++;
		}

		/// <summary>
		/// Reads one record, skipping empty and comment lines. Returns null at the end of the text.
		/// </summary>
		private string[] ReadRecord()
		{
			int c;
			while (true)
			{
				// Reset for each line, so skipped blank and comment lines are not part of an
				// error's text.
				this.raw.Length = 0;
				c = this.reader.Peek();
				if (c == -1)
				{
					return null;
				}
				if (IsLineEnd(c))
				{
					this.EndLine(this.Next());
				}
				else if (c == this.comment)
				{
					// A comment is recognised only as the first character of a line.
					do
					{
						c = this.Next();
					}
					while (c != -1 && !IsLineEnd(c));
					if (c != -1)
					{
						this.EndLine(c);
					}
				}
				else
				{
					break;
				}
			}
			List<string> fields = new List<string>();
			bool endOfRecord = false;
			while (!endOfRecord)
			{
				StringBuilder value = new StringBuilder();
				c = this.Next();
				// The delimiter test keeps a tab delimiter from being taken as leading white
				// space.
				while ((c == ' ' || c == '\t') && c != this.delimiter)
				{
					value.Append((char)c);
					c = this.Next();
				}
				if (c == this.quote)
				{
					// White space before an opening quote is dropped.
					value.Length = 0;
					while (true)
					{
						c = this.Next();
						if (c == -1)
						{
							// A quoted field still open at the end of the text fails here.
							throw this.Malformed(fields.Count);
						}
						// A separate escape character escapes only a quote or itself. Before any
						// other character it is kept as text.
						if (c == this.escape && this.escape != this.quote && (this.reader.Peek() == this.quote || this.reader.Peek() == this.escape))
						{
							value.Append((char)this.Next());
						}
						else if (c == this.quote)
						{
							// When escape and quote are the same character, a doubled quote stands
							// for one quote.
							if (this.escape == this.quote && this.reader.Peek() == this.quote)
							{
								value.Append((char)this.Next());
							}
							else
							{
								break;
							}
						}
						else
						{
							// Line breaks inside a quoted field stay in the value and are still
							// counted, with CR LF counted once.
							if (c == '\n' || (c == '\r' && this.reader.Peek() != '\n'))
							{
								this.line++;
							}
							value.Append((char)c);
						}
					}
					c = this.Next();
					while ((c == ' ' || c == '\t') && c != this.delimiter)
					{
						c = this.Next();
					}
					// Only spaces or tabs may follow a closing quote before the delimiter or line
					// end. Quoted values are never trimmed.
					if (c != this.delimiter && c != -1 && !IsLineEnd(c))
					{
						throw this.Malformed(fields.Count);
					}
					fields.Add(value.ToString());
				}
				else
				{
					while (c != this.delimiter && c != -1 && !IsLineEnd(c))
					{
						value.Append((char)c);
						c = this.Next();
					}
					// Leading white space of an unquoted field is kept unless trimSpaces is set.
					fields.Add(this.trimSpaces ? value.ToString().Trim() : value.ToString());
				}
				if (c != this.delimiter)
				{
					endOfRecord = true;
					if (c != -1)
					{
						this.EndLine(c);
					}
				}
			}
			if (this.fieldCount > 0 && fields.Count != this.fieldCount)
			{
				// Reports the smaller count. For example, 3 fields read when 5 are expected
				// reports field 3.
				throw this.Malformed(Math.Min(fields.Count, this.fieldCount));
			}
			return fields.ToArray();
		}

		private RecordException Malformed(int field)
		{
			return new RecordException(this.raw.ToString(), this.line, this.position, field);
		}
	}
}
