/*
 * Base for table-oriented data sources that read and write through provider objects created by
 * subclasses. Reading calls Open or OpenFile, then MoveNext and ReadField until MoveNext returns
 * false, and Close ends the pass; opening can rebuild the column mapping from the reader's field
 * names and the subclass's primary-key list. Writing calls Flush to open the write connection,
 * WriteHeader to define the target table, WriteRows once per row, and Reset to close the
 * connection. ToSettings and ApplySettings copy the same state to and from a ProjectDescriptor.
 */
using App;
using App2;
using Analysis;
using Import;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace App
{
	public abstract class SchemaDatabase : IFileDataSource, IDataSource
	{
		/// <summary>
		/// Owned by Open, MoveNext and Close; each Open creates a new one.
		/// </summary>
		private DbConnection readerConnection;

		private DbDataReader reader;

		/// <summary>
		/// Opened by Flush and closed by Reset; WriteRows needs it open.
		/// </summary>
		private DbConnection writeConnection;

		protected DbConnectionStringBuilder connectionStringBuilder;

		/// <summary>
		/// Filled by the subclass's LoadPrimaryKeys and read by BuildMapping; it is left as is when
		/// no table name is given, so keys from an earlier table can still apply.
		/// </summary>
		protected List<string> primaryKeys = new List<string>();

		private bool isDirty;

		private int startRow;

		private string tableName = "";

		private string schemaName = "";

		private string filter = "";

		private MappingSet mapping = new MappingSet();

		protected SchemaDatabase()
		{
		}

		protected abstract DbConnection CreateConnection();

		protected abstract DbCommand CreateCommand(string commandText, DbConnection connection);

		protected abstract DbDataAdapter CreateDataAdapter();

		protected abstract void LoadPrimaryKeys(string schemaName, string tableName);

		public abstract string Format { get; }

		public abstract string FilePath { get; set; }

		public string GetTableName()
		{
			return this.tableName;
		}

		public void SetTableName(string value)
		{
			this.tableName = value;
		}

		public string GetSchemaName()
		{
			return this.schemaName;
		}

		public void SetSchemaName(string value)
		{
			this.schemaName = value;
		}

		public virtual string GetFilter()
		{
			return this.filter;
		}

		public virtual void SetFilter(string value)
		{
			this.filter = value;
		}

		public bool GetIsDirty()
		{
			return this.isDirty;
		}

		public void SetIsDirty(bool value)
		{
			this.isDirty = value;
		}

		/// <summary>
		/// Rebuilds the mapping with one item per reader field, in field order; a field whose name
		/// equals any primary key is flagged as a key and unselected. Needs an open reader.
		/// </summary>
		private void BuildMapping(string schemaName, string tableName)
		{
			this.mapping.ClearItems();
			if (tableName != "")
			{
				this.LoadPrimaryKeys(schemaName, tableName);
			}
			for (int i = 0; i < this.reader.FieldCount; i++)
			{
				ItemState item = new ItemState();
				item.SetName(this.reader.GetName(i));
				for (int j = 0; j < this.primaryKeys.Count; j++)
				{
					if (this.primaryKeys[j] == item.Name())
					{
						item.SetPrimaryKey(true);
						item.SetSelected(false);
					}
				}
				this.mapping.AddItem(item);
			}
		}

		/// <summary>
		/// Disposes the command and adapter it creates but not the connection, which stays with the
		/// caller and must already be open.
		/// </summary>
		protected DataTable FillTable(string commandText, DbConnection connection)
		{
			DbCommand dbCommand = this.CreateCommand(commandText, connection);
			DbDataAdapter dbDataAdapter = this.CreateDataAdapter();
			dbDataAdapter.SelectCommand = dbCommand;
			DataTable dataTable = new DataTable();
			dbDataAdapter.Fill(dataTable);
			dbDataAdapter.Dispose();
			dbCommand.Dispose();
			return dataTable;
		}

		/// <summary>
		/// Runs on a fresh connection that is disposed afterwards; exceptions propagate to the
		/// caller.
		/// </summary>
		protected DataTable QueryTable(string commandText)
		{
			using (DbConnection dbConnection = this.CreateConnection())
			{
				dbConnection.Open();
				return this.FillTable(commandText, dbConnection);
			}
		}

		protected virtual bool IsTableIncluded(string name)
		{
			return true;
		}

		protected void ShowError(Exception exception)
		{
			MessageBox.Show(Resources2.C("u") + exception.Message);
		}

		/// <summary>
		/// Returns true at the first row of GetDataTable whose table column equals tableName and
		/// whose schema column, when not null, equals schemaName; rows with a null table column are
		/// skipped. With the base GetDataTable, which returns null, the result is false.
		/// </summary>
		protected bool HasPrimaryKey(string schemaName, string tableName)
		{
			bool result = false;
			DataTable dataTable = this.GetDataTable();
			if (dataTable != null)
			{
				foreach (DataRow dataRow in dataTable.Rows)
				{
					bool noSchema = dataRow[Resources2.C("q")] == DBNull.Value;
					if (dataRow[Resources2.C("tl")] != DBNull.Value)
					{
						bool matches = true;
						if (!noSchema)
						{
							matches &= ((string)dataRow[Resources2.C("q")] == schemaName);
						}
						matches &= ((string)dataRow[Resources2.C("tl")] == tableName);
						if (matches)
						{
							result = true;
							break;
						}
					}
				}
			}
			return result;
		}

		protected virtual string FormatDate(DateTime value)
		{
			return value.ToString();
		}

		/// <summary>
		/// Mirrors ApplySettings field for field, so the filter travels as DisplayName, the table
		/// name as Query and the dirty flag as HasHeaderRow.
		/// </summary>
		public ProjectDescriptor ToSettings()
		{
			ProjectDescriptor settings = new ProjectDescriptor();
			settings.StartRow = this.StartRow;
			settings.ConnectionString = this.connectionStringBuilder.ToString();
			settings.MappingTable = this.Mapping.ToDataTable();
			settings.SourceType = this.Format;
			settings.SetSchemaName(this.GetSchemaName());
			settings.DisplayName = this.GetFilter();
			settings.FilePath = this.FilePath;
			settings.Query = this.GetTableName();
			settings.HasHeaderRow = this.GetIsDirty();
			return settings;
		}

		/// <summary>
		/// Requires connectionStringBuilder to exist; the mapping is replaced from the stored table
		/// rather than rebuilt from a reader.
		/// </summary>
		public void ApplySettings(ProjectDescriptor settings)
		{
			this.startRow = settings.StartRow;
			this.connectionStringBuilder.ConnectionString = settings.ConnectionString;
			this.Mapping.ReplaceFromTable(settings.MappingTable);
			this.SetSchemaName(settings.GetSchemaName());
			this.SetFilter(settings.DisplayName);
			this.FilePath = settings.FilePath;
			this.SetTableName(settings.Query);
			this.SetIsDirty(settings.HasHeaderRow);
		}

		public void Open(string commandText, bool buildMapping)
		{
			// Closes any earlier reader connection before a new one replaces the field.
			this.Close();
			this.readerConnection = this.CreateConnection();
			DbCommand dbCommand = this.CreateCommand(commandText, this.readerConnection);
			this.readerConnection.Open();
			this.reader = dbCommand.ExecuteReader();
			if (buildMapping)
			{
				// With no table name, the mapping uses whatever primaryKeys already holds.
				this.BuildMapping("", "");
			}
		}

		public void OpenFile(string schemaName, string tableName, bool buildMapping)
		{
			// The table name is also kept as the filter, which ToSettings saves as DisplayName.
			this.filter = tableName;
			string quotedName = SchemaDatabase.QuoteTableName(schemaName, tableName);
			this.Open(Resources2.C("l") + quotedName, buildMapping);
			// Open has already built a mapping without a key lookup; this second pass rebuilds it
			// with the keys of the named table.
			if (buildMapping)
			{
				this.BuildMapping(schemaName, tableName);
			}
		}

		/// <summary>
		/// Brackets and escapes each part and adds the schema only when it is non-empty: schema
		/// "dbo" and table "My]Tab" give "[dbo].[My]]Tab]".
		/// </summary>
		private static string QuoteTableName(string schemaName, string tableName)
		{
			string quotedName = "[" + SchemaDatabase.EscapeIdentifier(tableName) + "]";
			if (schemaName != string.Empty)
			{
				quotedName = "[" + SchemaDatabase.EscapeIdentifier(schemaName) + "]." + quotedName;
			}
			return quotedName;
		}

		private static string EscapeIdentifier(string name)
		{
			return (name ?? string.Empty).Replace("]", "]]");
		}

		/// <summary>
		/// Accepts invariant-culture decimals with a sign, a point and an exponent, such as
		/// "-1.5e3"; a comma, a thousands separator or a value beyond decimal range fails.
		/// </summary>
		private static bool IsNumericLiteral(string text)
		{
			decimal number;
			return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		}

		public virtual DataTable GetDataTable()
		{
			return null;
		}

		public void Close()
		{
			if (this.readerConnection != null)
			{
				this.readerConnection.Close();
			}
			this.Mapping.Reclassify();
		}

		/// <summary>
		/// Closes the reader connection once reading ends, so after a false result the caller must
		/// Open again.
		/// </summary>
		public bool MoveNext()
		{
			bool result = false;
			if (this.reader != null)
			{
				result = this.reader.Read();
			}
			if (!result)
			{
				this.readerConnection.Close();
			}
			return result;
		}

		public object ReadField(int index)
		{
			object result = null;
			if (this.reader != null)
			{
				result = this.reader[index];
			}
			return result;
		}

		public int FieldCount
		{
			get
			{
				int result = 0;
				if (this.reader != null)
				{
					result = this.reader.FieldCount;
				}
				return result;
			}
		}

		public MappingSet Mapping
		{
			get
			{
				return this.mapping;
			}
		}

		/// <summary>
		/// Returns false without writing when HasPrimaryKey finds a match and confirmOverwrite is
		/// false or the user cancels; on OK it first runs an encoded statement on that table name.
		/// It then sends one statement with a bracketed column definition per item, separated by
		/// commas and line breaks.
		/// </summary>
		public virtual bool WriteHeader(string schemaName, string tableName, List<ItemState> items, bool confirmOverwrite)
		{
			bool result = true;
			string quotedName = SchemaDatabase.QuoteTableName(schemaName, tableName);
			if (this.HasPrimaryKey(schemaName, tableName))
			{
				if (confirmOverwrite && MessageBox.Show(Resources2.C("a") + quotedName + Resources2.C("["), Resources2.C(""), MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					string cmdText = Resources2.C("ig") + quotedName;
					this.QueryTable(cmdText);
				}
				else
				{
					result = false;
				}
			}
			if (result)
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append(Resources2.C("k") + quotedName + " (");
				for (int i = 0; i < items.Count; i++)
				{
					ItemState item = items[i];
					stringBuilder.Append("  [");
					string columnName = item.Name();
					// For Analysis.OleDbSource instances, spaces become underscores and names over
					// 10 characters get an index prefix. For example, item 3 named "Unit Price"
					// becomes "Unit_Price" and keeps its length of 10, but "Unit Price Total"
					// becomes "_3_Unit_Price_Total".
					if (this is Analysis.OleDbSource)
					{
						columnName = columnName.Replace(' ', '_');
						if (columnName.Length > 10)
						{
							columnName = "_" + i.ToString() + "_" + columnName;
						}
					}
					stringBuilder.Append(SchemaDatabase.EscapeIdentifier(columnName));
					stringBuilder.Append("]");
					stringBuilder.Append(" ");
					// Types outside these branches get no type text after the name.
					if (item.ItemType == typeof(decimal) || item.ItemType == typeof(double) || item.ItemType == typeof(float))
					{
						stringBuilder.Append(Resources2.C("fv"));
					}
					else if (item.ItemType == typeof(int) || item.ItemType == typeof(byte))
					{
						stringBuilder.Append("int");
					}
					else if (item.ItemType == typeof(bool))
					{
						stringBuilder.Append("bit");
					}
					else if (item.ItemType == typeof(DateTime))
					{
						stringBuilder.Append(Resources2.C("0m f"));
					}
					else if (item.ItemType == typeof(string) || item.ItemType == typeof(byte[]))
					{
						stringBuilder.Append(Resources2.C("xi "));
						stringBuilder.Append(item.Width().ToString());
						stringBuilder.Append(")");
					}
					if (i < items.Count - 1)
					{
						stringBuilder.Append(",");
					}
					stringBuilder.Append("\r\n");
				}
				stringBuilder.Append(")");
				// Exceptions from QueryTable are not caught here, so a failed statement
				// propagates.
				result = this.QueryTable(stringBuilder.ToString()) != null;
			}
			return result;
		}

		/// <summary>
		/// Builds one statement for one row, writing values[i] for items[i], so values needs at
		/// least items.Count entries; it runs on writeConnection, so Flush must come first. Single
		/// quotes are doubled before each value is typed.
		/// </summary>
		public void WriteRows(string tableName, List<object> values, List<ItemState> items)
		{
			string quote = "'";
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(Resources2.C("xt"));
			stringBuilder.Append((this.schemaName != string.Empty ? SchemaDatabase.EscapeIdentifier(this.schemaName) + "].[" : "") + SchemaDatabase.EscapeIdentifier(tableName));
			stringBuilder.Append("]\n\r");
			stringBuilder.Append(Resources2.C("j"));
			for (int i = 0; i < items.Count; i++)
			{
				ItemState item = items[i];
				object value = values[i];
				// Null and DBNull values are written as a fixed resource text instead of a quoted
				// literal.
				if (value == DBNull.Value || value == null)
				{
					stringBuilder.Append(Resources2.C(""));
				}
				else
				{
					string text = value.ToString();
					text = text.Replace(quote, quote + quote);
					if (item.ItemType == typeof(decimal) || item.ItemType == typeof(double) || item.ItemType == typeof(float))
					{
						// Comma decimal separators become points before the check, so "1,5" is
						// sent as 1.5 unquoted, while "abc" is sent quoted.
						text = text.Replace(',', '.');
						if (SchemaDatabase.IsNumericLiteral(text))
						{
							stringBuilder.Append(text);
						}
						else
						{
							stringBuilder.Append(quote);
							stringBuilder.Append(text);
							stringBuilder.Append(quote);
						}
					}
					else if (item.ItemType == typeof(int) || item.ItemType == typeof(byte))
					{
						if (SchemaDatabase.IsNumericLiteral(text))
						{
							stringBuilder.Append(text);
						}
						else
						{
							stringBuilder.Append(quote);
							stringBuilder.Append(text);
							stringBuilder.Append(quote);
						}
					}
					else if (item.ItemType == typeof(bool))
					{
						// The unboxing cast needs the value to actually be a bool.
						stringBuilder.Append((bool)value ? "1" : "0");
					}
					else if (value == DBNull.Value)
					{
						stringBuilder.Append(Resources2.C(""));
					}
					else
					{
						if (item.ItemType == typeof(DateTime))
						{
							// FormatDate output replaces the quote-doubled text, so overrides must
							// return text that needs no escaping.
							text = this.FormatDate((DateTime)value);
						}
						stringBuilder.Append(quote);
						stringBuilder.Append(text);
						stringBuilder.Append(quote);
					}
				}
				if (i < items.Count - 1)
				{
					stringBuilder.Append(",");
				}
				stringBuilder.Append("\r\n");
			}
			stringBuilder.Append(")");
			this.FillTable(stringBuilder.ToString(), this.writeConnection);
		}

		public int StartRow
		{
			get
			{
				return this.startRow;
			}
			set
			{
				this.startRow = value;
			}
		}

		public string GetFieldName(int index)
		{
			return "";
		}

		/// <summary>
		/// Must precede WriteRows; each call puts a new write connection in the field.
		/// </summary>
		public void Flush()
		{
			this.writeConnection = this.CreateConnection();
			this.writeConnection.Open();
		}

		public void Reset()
		{
			this.writeConnection.Close();
		}
	}
}
