using System;
using System.Data;

namespace App2
{
	/// <summary>
	/// The settings of one data source, as kept in a row of the project's data source table:
	///   start row     StartRow, SetSelection(int)           (0 = master, -1 = not)  -> MasterDataSet
	///   connection    ConnectionString                                              -> ConfigurationString
	///   mapping       MappingTable                                                  -> ColumnsSettings
	///   source type   SourceType, GetSourceType()                                   -> DataSourceType
	///   schema        SetSchemaName(string) / GetSchemaName()                       -> SchemaName
	///   name          DisplayName, SetName / GetName()
	///                 (the table of a database source, the file of a CSV)           -> TableName
	///   file path     FilePath                                                      -> FileName
	///   query         Query   (the SQL text of a database source)                   -> SelectCmd
	///   flag          HasHeaderRow
	/// </summary>
	public class ProjectDescriptor
	{
		private int startRow;

		private string connectionString = "";

		private DataTable mappingTable;

		private string sourceType = "";

		private string schemaName = "";

		private string displayName = "";

		private string filePath = "";

		private string query = "";

		private bool hasHeaderRow;

		/// <summary>
		/// Leaves startRow at 0, mappingTable null and every string empty.
		/// </summary>
		public ProjectDescriptor()
		{
		}

		public ProjectDescriptor(DataRow row)
		{
			// Each string column reads DBNull as "". Any other non-string value makes the cast
			// throw.
			this.sourceType = ReadString(row, Project.DataSourceKeys.DataSourceTypeKey());
			// DBNull or a value that is not a DataTable gives null here rather than throwing.
			this.mappingTable = row[Project.DataSourceKeys.ColumnSettingsKey()] as DataTable;
			this.query = ReadString(row, Project.DataSourceKeys.SelectCommandKey());
			this.displayName = ReadString(row, Project.DataSourceKeys.TableNameKey());
			this.filePath = ReadString(row, Project.DataSourceKeys.FileNameKey());
			this.schemaName = ReadString(row, Project.DataSourceKeys.SchemaNameKey());
			this.connectionString = ReadString(row, Project.DataSourceKeys.ConfigurationKey());
			// Only a stored true marks the master. False, DBNull or a value of another type all
			// give UnselectedValue.
			this.SetSelection(row[Project.DataSourceKeys.MasterDataSetKey()] is bool && (bool)row[Project.DataSourceKeys.MasterDataSetKey()] ? Project.SelectedValue : Project.UnselectedValue);
		}

		private static string ReadString(DataRow row, string column)
		{
			return row[column] == DBNull.Value ? "" : (string)row[column];
		}

		/// <summary>
		/// The master column gets true only when startRow equals SelectedValue. Reading the row
		/// back therefore turns every other start row into UnselectedValue.
		/// </summary>
		public void WriteTo(DataRow row)
		{
			row[Project.DataSourceKeys.DataSourceTypeKey()] = this.sourceType;
			row[Project.DataSourceKeys.ColumnSettingsKey()] = this.mappingTable;
			row[Project.DataSourceKeys.SelectCommandKey()] = this.query;
			row[Project.DataSourceKeys.TableNameKey()] = this.displayName;
			row[Project.DataSourceKeys.FileNameKey()] = this.filePath;
			row[Project.DataSourceKeys.SchemaNameKey()] = this.schemaName;
			row[Project.DataSourceKeys.ConfigurationKey()] = this.connectionString;
			row[Project.DataSourceKeys.MasterDataSetKey()] = this.startRow == Project.SelectedValue;
		}

		/// <summary>
		/// Same effect as the StartRow setter.
		/// </summary>
		public void SetSelection(int value)
		{
			this.startRow = value;
		}

		public int StartRow
		{
			get { return this.startRow; }
			set { this.startRow = value; }
		}

		public string ConnectionString
		{
			get { return this.connectionString; }
			set { this.connectionString = value; }
		}

		public DataTable MappingTable
		{
			get { return this.mappingTable; }
			set { this.mappingTable = value; }
		}

		public string SourceType
		{
			get { return this.sourceType; }
			set { this.sourceType = value; }
		}

		public string GetSourceType()
		{
			return this.sourceType;
		}

		public void SetSchemaName(string value)
		{
			this.schemaName = value;
		}

		public string GetSchemaName()
		{
			return this.schemaName;
		}

		public string DisplayName
		{
			get { return this.displayName; }
			set { this.displayName = value; }
		}

		public void SetName(string value)
		{
			this.displayName = value;
		}

		public string GetName()
		{
			return this.displayName;
		}

		public string FilePath
		{
			get { return this.filePath; }
			set { this.filePath = value; }
		}

		public string Query
		{
			get { return this.query; }
			set { this.query = value; }
		}

		public bool HasHeaderRow
		{
			get { return this.hasHeaderRow; }
			set { this.hasHeaderRow = value; }
		}
	}
}
