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
			connectionStringBuilder["Extended Properties"] = "Excel 8.0;HDR=Yes;IMEX=1";
			(connectionStringBuilder as OleDbConnectionStringBuilder).Provider = "Microsoft.Jet.OLEDB.4.0";
        }

        public override bool WriteHeader(string fileName, string tableName, List<App.ItemState> fields, bool overwrite)
        {
            connectionStringBuilder = new OleDbConnectionStringBuilder();
            (connectionStringBuilder as OleDbConnectionStringBuilder).DataSource = fileName;
            (connectionStringBuilder as OleDbConnectionStringBuilder).Provider = "Microsoft.Jet.OLEDB.4.0";
			connectionStringBuilder["Extended Properties"] = "Excel 8.0;HDR=Yes";
            base.WriteHeader("", tableName, fields, overwrite);
            return true;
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
