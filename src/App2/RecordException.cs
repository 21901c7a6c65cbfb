using Import;
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace App2
{
	/// <summary>
	/// Exception that carries an error text together with the source text,
	/// line, position and column where the error occurred (-1 when unknown).
	/// </summary>
	[Serializable]
	public class RecordException : Exception
	{
		#region Constructors

		/// <summary>
		/// Creates an exception with a custom error text.
		/// </summary>
		/// <param name="message">custom error text</param>
		public RecordException(string message)
			: this(message, (Exception)null)
		{
		}

		/// <summary>
		/// Creates an exception with a custom error text and an inner exception.
		/// Source is empty, line, position and column are set to -1.
		/// </summary>
		/// <param name="message">custom error text</param>
		/// <param name="innerException">the causing exception</param>
		public RecordException(string message, Exception innerException)
			: base(string.Empty, innerException)
		{
			this.message = ((message == null) ? string.Empty : message);
			this.source = string.Empty;
			this.line = -1;
			this.position = -1;
			this.column = -1;
		}

		/// <summary>
		/// Creates an exception for an error at a given location.
		/// </summary>
		/// <param name="source">source text involved in the error</param>
		/// <param name="line">line of the error</param>
		/// <param name="position">position of the error</param>
		/// <param name="column">column of the error</param>
		public RecordException(string source, int line, long position, int column)
			: this(source, line, position, column, (Exception)null)
		{
		}

		/// <summary>
		/// Creates an exception for an error at a given location with an inner exception.
		/// The message is built from the location details.
		/// </summary>
		/// <param name="source">source text involved in the error</param>
		/// <param name="line">line of the error</param>
		/// <param name="position">position of the error</param>
		/// <param name="column">column of the error</param>
		/// <param name="innerException">the causing exception</param>
		public RecordException(string source, int line, long position, int column, Exception innerException)
			: base(string.Empty, innerException)
		{
			this.source = ((source == null) ? string.Empty : source);
			this.line = line;
			this.position = position;
			this.column = column;
			this.message = string.Format(CultureInfo.InvariantCulture, ExceptionMessages.Message08, this.position, this.column, this.line, this.source);
		}

		/// <summary>Serialization constructor inherited from System.Exception</summary>
		protected RecordException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			message = info.GetString("RecordMessage");
			source = info.GetString("RecordSource");
			line = info.GetInt32("RecordLine");
			position = info.GetInt64("RecordPosition");
			column = info.GetInt32("RecordColumn");
		}
		#endregion Constructors

		#region Public Methods
		/// <summary>Returns the source text involved in the error.</summary>
		public string GetSource()
		{
			return this.source;
		}

		/// <summary>Returns the line of the error, -1 when unknown.</summary>
		public int GetLine()
		{
			return this.line;
		}

		/// <summary>Returns the position of the error, -1 when unknown.</summary>
		public long GetPosition()
		{
			return this.position;
		}

		/// <summary>Returns the column of the error, -1 when unknown.</summary>
		public int GetColumn()
		{
			return this.column;
		}

		/// <summary>
		/// Returns the error text of this exception.
		/// </summary>
		public override string Message
		{
			get
			{
				return this.message;
			}
		}

		/// <summary>Gets serialization object data inherited from Exception</summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("RecordMessage", this.message);
			info.AddValue("RecordSource", this.source);
			info.AddValue("RecordLine", this.line);
			info.AddValue("RecordPosition", this.position);
			info.AddValue("RecordColumn", this.column);
		}
		#endregion Public Methods

		/// <summary>
		/// Creates a new, default RecordException.
		/// </summary>
		public RecordException()
			: this((string)null, (Exception)null)
		{
		}

		#region Private Fields
		private string message;
		private string source;
		private int column;
		private long position;
		private int line;
		#endregion Private Fields
	}
}
