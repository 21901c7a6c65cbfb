/*
 * An OLE DB source for Excel workbooks: it sets the OLE DB provider and one extra connection
 * property from resource strings, and exposes the builder's DataSource as FilePath, so changing
 * FilePath changes the connection target.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;

namespace Analysis
{
    public class ExcelSource : App.OleDbSource, App.IFileDataSource, App.IDataSource
    {
		public ExcelSource() : this("")
		{
		}

        public ExcelSource(string fileName)
            : base(fileName)
        {
			// Runs after the base constructor has taken fileName; the casts assume the builder is
			// an OleDbConnectionStringBuilder.
			connectionStringBuilder[App.Resources2.GetString("")] = App.Resources2.GetString("");
			(connectionStringBuilder as OleDbConnectionStringBuilder).Provider = App.Resources2.GetString("");
        }

        public override bool WriteHeader(string fileName, string tableName, List<App.ItemState> fields, bool overwrite)
        {
            // Starts a fresh builder with fileName as data source, which drops earlier builder
            // settings, then calls the base with an empty file name since the target is already in
            // the builder.
            connectionStringBuilder = new OleDbConnectionStringBuilder();
            (connectionStringBuilder as OleDbConnectionStringBuilder).DataSource = fileName;
            (connectionStringBuilder as OleDbConnectionStringBuilder).Provider = App.Resources2.GetString("");
			connectionStringBuilder[App.Resources2.GetString("")] = App.Resources2.GetString("");
            return base.WriteHeader("", tableName, fields, overwrite);
        }

        public override string Format
        {
            get { return App2.DataSourceType.Excel.ToString(); }
        }

        public override string FilePath
        {
            get { return (connectionStringBuilder as OleDbConnectionStringBuilder).DataSource; }
            set { (connectionStringBuilder as OleDbConnectionStringBuilder).DataSource = value; }
        }
    }
}
