using System;
using System.Data;

namespace App2
{
	/// <summary>
	/// The settings of one data source, as kept in a row of the project's data source table.
	/// The same values are read and written under clear names and under one-letter names:
	///   start row     StartRow, A(int) / a(), SetSelection(int)           (0 = master, -1 = not)  -> MasterDataSet
	///   connection    ConnectionString, C(string) / b()                                            -> ConfigurationString
	///   mapping       MappingTable, A(DataTable) / e()                                             -> ColumnsSettings
	///   source type   SourceType, b(string) / GetSourceType()                                      -> DataSourceType
	///   schema        TableName(string), c(string) / C()                                           -> SchemaName
	///   name          DisplayName, SchemaName(string) / SchemaName(), SetName / GetName(),
	///                 D(string) / c()          (the table of a database source, the file of a CSV) -> TableName
	///   file path     FilePath, E(string) / E()                                                    -> FileName
	///   query         Query, d(string) / d()   (the SQL text of a database source)                 -> SelectCmd
	///   flag          HasHeaderRow, A(bool) / B()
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

		public ProjectDescriptor()
		{
		}

		public ProjectDescriptor(DataRow row)
		{
			this.sourceType = ReadString(row, Project.DataSourceKeys.DataSourceTypeKey());
			this.mappingTable = row[Project.DataSourceKeys.ColumnSettingsKey()] as DataTable;
			this.query = ReadString(row, Project.DataSourceKeys.SelectCommandKey());
			this.displayName = ReadString(row, Project.DataSourceKeys.TableNameKey());
			this.filePath = ReadString(row, Project.DataSourceKeys.FileNameKey());
			this.schemaName = ReadString(row, Project.DataSourceKeys.SchemaNameKey());
			this.connectionString = ReadString(row, Project.DataSourceKeys.ConfigurationKey());
			this.SetSelection(row[Project.DataSourceKeys.MasterDataSetKey()] is bool && (bool)row[Project.DataSourceKeys.MasterDataSetKey()] ? Project.SelectedValue : Project.UnselectedValue);
		}

		private static string ReadString(DataRow row, string column)
		{
			return row[column] == DBNull.Value ? "" : (string)row[column];
		}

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

		public void SetSelection(int value)
		{
			this.startRow = value;
		}

		public int StartRow
		{
			get { return this.startRow; }
			set { this.startRow = value; }
		}

		public void A(int value)
		{
			this.startRow = value;
		}

		public int a()
		{
			return this.startRow;
		}

		public string ConnectionString
		{
			get { return this.connectionString; }
			set { this.connectionString = value; }
		}

		public void C(string value)
		{
			this.connectionString = value;
		}

		public string b()
		{
			return this.connectionString;
		}

		public DataTable MappingTable
		{
			get { return this.mappingTable; }
			set { this.mappingTable = value; }
		}

		public void A(DataTable value)
		{
			this.mappingTable = value;
		}

		public DataTable e()
		{
			return this.mappingTable;
		}

		public string SourceType
		{
			get { return this.sourceType; }
			set { this.sourceType = value; }
		}

		public void b(string value)
		{
			this.sourceType = value;
		}

		public string GetSourceType()
		{
			return this.sourceType;
		}

		public void TableName(string value)
		{
			this.schemaName = value;
		}

		public void c(string value)
		{
			this.schemaName = value;
		}

		public string C()
		{
			return this.schemaName;
		}

		public string DisplayName
		{
			get { return this.displayName; }
			set { this.displayName = value; }
		}

		public void SchemaName(string value)
		{
			this.displayName = value;
		}

		public string SchemaName()
		{
			return this.displayName;
		}

		public void SetName(string value)
		{
			this.displayName = value;
		}

		public string GetName()
		{
			return this.displayName;
		}

		public void D(string value)
		{
			this.displayName = value;
		}

		public string c()
		{
			return this.displayName;
		}

		public string FilePath
		{
			get { return this.filePath; }
			set { this.filePath = value; }
		}

		public void E(string value)
		{
			this.filePath = value;
		}

		public string E()
		{
			return this.filePath;
		}

		public string Query
		{
			get { return this.query; }
			set { this.query = value; }
		}

		public void d(string value)
		{
			this.query = value;
		}

		public string d()
		{
			return this.query;
		}

		public bool HasHeaderRow
		{
			get { return this.hasHeaderRow; }
			set { this.hasHeaderRow = value; }
		}

		public void A(bool value)
		{
			this.hasHeaderRow = value;
		}

		public bool B()
		{
			return this.hasHeaderRow;
		}
	}
}
