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
		private DbConnection readerConnection;

		private DbDataReader reader;

		private DbConnection writeConnection;

		protected DbConnectionStringBuilder connectionStringBuilder;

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

		private void BuildMapping(string schemaName, string tableName)
		{
			this.mapping.ClearItems();
			bool flag = tableName != "";
			if (flag)
			{
				this.LoadPrimaryKeys(schemaName, tableName);
			}
			for (int i = 0; i < this.reader.FieldCount; i++)
			{
				ItemState item = new ItemState();
				item.SetName(this.reader.GetName(i));
				for (int j = 0; j < this.primaryKeys.Count; j++)
				{
					bool flag2 = this.primaryKeys[j] == item.Name();
					if (flag2)
					{
						item.SetPrimaryKey(true);
						item.SetSelected(false);
					}
				}
				this.mapping.AddItem(item);
			}
		}

		protected DataTable FillTable(string commandText, DbConnection connection)
		{
			DataTable dataTable = null;
			DbCommand dbCommand = this.CreateCommand(commandText, connection);
			DbDataAdapter dbDataAdapter = this.CreateDataAdapter();
			dbDataAdapter.SelectCommand = dbCommand;
			dataTable = new DataTable();
			dbDataAdapter.Fill(dataTable);
			dbDataAdapter.Dispose();
			dbCommand.Dispose();
			dbDataAdapter = null;
			return dataTable;
		}

		protected DataTable QueryTable(string commandText)
		{
			DataTable result;
			using (DbConnection dbConnection = this.CreateConnection())
			{
				dbConnection.Open();
				result = this.FillTable(commandText, dbConnection);
			}
			return result;
		}

		protected virtual bool IsTableIncluded(string name)
		{
			return true;
		}

		protected void ShowError(Exception exception)
		{
			MessageBox.Show(Resources2.C("u") + exception.Message);
		}

		protected bool HasPrimaryKey(string schemaName, string tableName)
		{
			bool result = false;
			DataTable dataTable = this.GetDataTable();
			bool flag = dataTable != null;
			if (flag)
			{
				foreach (DataRow dataRow in dataTable.Rows)
				{
					bool flag2 = dataRow[Resources2.C("q")] == DBNull.Value;
					bool flag3 = dataRow[Resources2.C("tl")] != DBNull.Value;
					if (flag3)
					{
						bool flag4 = true;
						bool flag5 = !flag2;
						if (flag5)
						{
							flag4 &= ((string)dataRow[Resources2.C("q")] == schemaName);
						}
						flag4 &= ((string)dataRow[Resources2.C("tl")] == tableName);
						bool flag6 = flag4;
						if (flag6)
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
			string text = value.ToString();
			return text;
		}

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
			this.Close();
			this.readerConnection = this.CreateConnection();
			DbCommand dbCommand = this.CreateCommand(commandText, this.readerConnection);
			this.readerConnection.Open();
			this.reader = dbCommand.ExecuteReader();
			bool flag = buildMapping;
			if (flag)
			{
				this.BuildMapping("", "");
			}
		}

		public void OpenFile(string schemaName, string tableName, bool buildMapping)
		{
			this.filter = tableName;
			string cmdText = SchemaDatabase.QuoteTableName(schemaName, tableName);
			this.Open(Resources2.C("l") + cmdText, buildMapping);
			bool flag = buildMapping;
			if (flag)
			{
				this.BuildMapping(schemaName, tableName);
			}
		}

		private static string QuoteTableName(string schemaName, string tableName)
		{
			string text = "[" + SchemaDatabase.EscapeIdentifier(tableName) + "]";
			bool flag = schemaName != string.Empty;
			if (flag)
			{
				text = "[" + SchemaDatabase.EscapeIdentifier(schemaName) + "]." + text;
			}
			return text;
		}

		private static string EscapeIdentifier(string name)
		{
			return (name ?? string.Empty).Replace("]", "]]");
		}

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
			bool flag = this.readerConnection != null;
			if (flag)
			{
				this.readerConnection.Close();
			}
			this.Mapping.Reclassify();
		}

		public bool MoveNext()
		{
			bool flag = false;
			bool flag2 = this.reader != null;
			if (flag2)
			{
				flag = this.reader.Read();
			}
			bool flag3 = !flag;
			if (flag3)
			{
				this.readerConnection.Close();
			}
			return flag;
		}

		public object ReadField(int index)
		{
			object result = null;
			bool flag = this.reader != null;
			if (flag)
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
				bool flag = this.reader != null;
				if (flag)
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

		public virtual bool WriteHeader(string schemaName, string tableName, List<ItemState> items, bool confirmOverwrite)
		{
			bool flag = true;
			string text = SchemaDatabase.QuoteTableName(schemaName, tableName);
			bool flag2 = this.HasPrimaryKey(schemaName, tableName);
			if (flag2)
			{
				bool flag3 = confirmOverwrite && MessageBox.Show(Resources2.C("a") + text + Resources2.C("["), Resources2.C(""), MessageBoxButtons.OKCancel) == DialogResult.OK;
				if (flag3)
				{
					string cmdText = Resources2.C("ig") + text;
					this.QueryTable(cmdText);
				}
				else
				{
					flag = false;
				}
			}
			bool flag4 = flag;
			if (flag4)
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append(Resources2.C("k") + text + " (");
				for (int i = 0; i < items.Count; i++)
				{
					ItemState o = items[i];
					stringBuilder.Append("  [");
					string text2 = o.Name();
					bool flag5 = this is Analysis.OleDbSource;
					if (flag5)
					{
						text2 = text2.Replace(' ', '_');
						bool flag6 = text2.Length > 10;
						if (flag6)
						{
							text2 = "_" + i.ToString() + "_" + text2;
						}
					}
					stringBuilder.Append(SchemaDatabase.EscapeIdentifier(text2));
					stringBuilder.Append("]");
					stringBuilder.Append(" ");
					bool flag7 = o.ItemType == typeof(decimal) || o.ItemType == typeof(double) || o.ItemType == typeof(float);
					if (flag7)
					{
						stringBuilder.Append(Resources2.C("fv"));
					}
					else
					{
						bool flag8 = o.ItemType == typeof(int) || o.ItemType == typeof(byte);
						if (flag8)
						{
							stringBuilder.Append("int");
						}
						else
						{
							bool flag9 = o.ItemType == typeof(bool);
							if (flag9)
							{
								stringBuilder.Append("bit");
							}
							else
							{
								bool flag10 = o.ItemType == typeof(DateTime);
								if (flag10)
								{
									stringBuilder.Append(Resources2.C("0m f"));
								}
								else
								{
									bool flag11 = o.ItemType == typeof(string) || o.ItemType == typeof(byte[]);
									if (flag11)
									{
										stringBuilder.Append(Resources2.C("xi "));
										stringBuilder.Append(o.Width().ToString());
										stringBuilder.Append(")");
									}
								}
							}
						}
					}
					bool flag12 = i < items.Count - 1;
					if (flag12)
					{
						stringBuilder.Append(",");
					}
					stringBuilder.Append("\r\n");
				}
				stringBuilder.Append(")");
				DataTable obj = this.QueryTable(stringBuilder.ToString());
				flag = (obj != null);
			}
			return flag;
		}

		public void WriteRows(string tableName, List<object> values, List<ItemState> items)
		{
			string text = "'";
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(Resources2.C("xt"));
			stringBuilder.Append((this.schemaName != string.Empty ? SchemaDatabase.EscapeIdentifier(this.schemaName) + "].[" : "") + SchemaDatabase.EscapeIdentifier(tableName));
			stringBuilder.Append("]\n\r");
			stringBuilder.Append(Resources2.C("j"));
			for (int i = 0; i < items.Count; i++)
			{
				ItemState o = items[i];
				object obj = values[i];
				bool flag = obj == DBNull.Value || obj == null;
				if (flag)
				{
					stringBuilder.Append(Resources2.C(""));
				}
				else
				{
					string text2 = obj.ToString();
					text2 = text2.Replace(text, text + text);
					bool flag2 = o.ItemType == typeof(decimal) || o.ItemType == typeof(double) || o.ItemType == typeof(float);
					if (flag2)
					{
						text2 = text2.Replace(',', '.');
						if (SchemaDatabase.IsNumericLiteral(text2))
						{
							stringBuilder.Append(text2);
						}
						else
						{
							stringBuilder.Append(text);
							stringBuilder.Append(text2);
							stringBuilder.Append(text);
						}
					}
					else
					{
						bool flag3 = o.ItemType == typeof(int) || o.ItemType == typeof(byte);
						if (flag3)
						{
							if (SchemaDatabase.IsNumericLiteral(text2))
							{
								stringBuilder.Append(text2);
							}
							else
							{
								stringBuilder.Append(text);
								stringBuilder.Append(text2);
								stringBuilder.Append(text);
							}
						}
						else
						{
							bool flag4 = o.ItemType == typeof(bool);
							if (flag4)
							{
								stringBuilder.Append((bool)obj ? "1" : "0");
							}
							else
							{
								bool flag5 = obj == DBNull.Value;
								if (flag5)
								{
									stringBuilder.Append(Resources2.C(""));
								}
								else
								{
									bool flag6 = o.ItemType == typeof(DateTime);
									if (flag6)
									{
										text2 = this.FormatDate((DateTime)obj);
									}
									stringBuilder.Append(text);
									stringBuilder.Append(text2);
									stringBuilder.Append(text);
								}
							}
						}
					}
				}
				bool flag7 = i < items.Count - 1;
				if (flag7)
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
