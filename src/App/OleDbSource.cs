/*
 * Connects the schema-database base to OLE DB. It supplies OLE DB connections, commands and
 * adapters built from the connection string builder, and reads the provider's schema tables to
 * list tables and primary-key names. OLE DB errors during these schema reads are shown in a
 * message box instead of being thrown.
 */
using Analysis;
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Windows.Forms;

namespace App
{
	public abstract class OleDbSource : SchemaDatabase
	{
		public OleDbSource()
		{
		}

		/// <summary>
		/// Only this constructor creates the connection string builder; the parameterless one
		/// leaves it unset, so it must be assigned before CreateConnection or ApplySettings runs.
		/// </summary>
		public OleDbSource(string dataSource)
		{
			this.connectionStringBuilder = new OleDbConnectionStringBuilder();
			(this.connectionStringBuilder as OleDbConnectionStringBuilder).DataSource = dataSource;
		}

		protected override DbConnection CreateConnection()
		{
			return new OleDbConnection(this.connectionStringBuilder.ToString());
		}

		protected override DbCommand CreateCommand(string commandText, DbConnection connection)
		{
			return new OleDbCommand(commandText, connection as OleDbConnection);
		}

		protected override DbDataAdapter CreateDataAdapter()
		{
			return new OleDbDataAdapter();
		}

		protected override void LoadPrimaryKeys(string schemaName, string tableName)
		{
			try
			{
				using (DbConnection dbConnection = this.CreateConnection())
				{
					dbConnection.Open();
					// Fetches every primary-key row of the data source and filters in memory; a
					// row is kept only when both compared columns are non-null and equal the given
					// schema and table names.
					DataTable oleDbSchemaTable = (dbConnection as OleDbConnection).GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, null);
					this.primaryKeys.Clear();
					foreach (DataRow dataRow in oleDbSchemaTable.Rows)
					{
						if (dataRow[Resources2.C("tl")] != DBNull.Value && dataRow[Resources2.C("w")] != DBNull.Value && (string)dataRow[Resources2.C("w")] == schemaName && (string)dataRow[Resources2.C("tl")] == tableName)
						{
							this.primaryKeys.Add((string)dataRow[Resources2.C("w")]);
						}
					}
				}
			}
			catch (OleDbException ex)
			{
				this.ShowError(ex);
			}
		}

		public override DataTable GetDataTable()
		{
			DataTable dataTable = null;
			try
			{
				using (DbConnection dbConnection = this.CreateConnection())
				{
					dbConnection.Open();
					dataTable = (dbConnection as OleDbConnection).GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
					if (dataTable.Rows.Count > 0)
					{
						// Walks backwards so RemoveAt does not shift rows that have not been
						// visited yet.
						for (int i = dataTable.Rows.Count - 1; i >= 0; i--)
						{
							DataRow dataRow = dataTable.Rows[i];
							string name = (string)dataRow[Resources2.C("w")];
							if (!this.IsTableIncluded(name))
							{
								dataTable.Rows.RemoveAt(i);
							}
						}
					}
				}
			}
			catch (OleDbException ex)
			{
				this.ShowError(ex);
			}
			// Null when opening or reading the schema failed, otherwise the table list with
			// excluded names removed.
			return dataTable;
		}
	}
}
