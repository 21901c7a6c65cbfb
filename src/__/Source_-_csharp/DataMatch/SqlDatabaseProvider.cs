using System;
using System.Text;
using System.Data;
using App;
using System.Data.SqlClient;
using System.Data.Common;

namespace App2
{
    class SqlDatabaseProvider : SchemaDatabase 
    {
        public SqlDatabaseProvider()
        {
            connectionStringBuilder = new SqlConnectionStringBuilder();
        }

        public SqlDatabaseProvider(String connectionString)
        {
            connectionStringBuilder = new SqlConnectionStringBuilder(connectionString);
        }

        protected override DbConnection CreateConnection()
        {
            return new SqlConnection(connectionStringBuilder.ToString());
        }

        protected override DbCommand CreateCommand(string commandText, DbConnection connection)
        {
            return new SqlCommand(commandText, connection as SqlConnection);
        }

        protected override DbDataAdapter CreateDataAdapter()
        {
            return new SqlDataAdapter();
        }

        protected override void LoadPrimaryKeys(string schemaName, string tableName)
        {
            string query;

			query = "SELECT COLUMN_NAME " + "FROM INFORMATION_SCHEMA.KEY_COLUMN_USAGE " + 
				"WHERE OBJECTPROPERTY(OBJECT_ID(" + "QUOTENAME(CONSTRAINT_SCHEMA) + '.' + QUOTENAME(CONSTRAINT_NAME)), " +
				"'IsPrimaryKey') = 1 " + "AND TABLE_NAME " +
				"= '" + (tableName ?? "").Replace("'", "''") + "' " +
				"AND TABLE_SCHEMA = '" + (schemaName ?? "").Replace("'", "''") + "'";

            DataTable table = QueryTable(query);
            foreach (DataRow row in table.Rows)
            {
                primaryKeys.Add((string)row["COLUMN_NAME"]);
            }
        }

        protected override string FormatDate(DateTime date)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(date.Day.ToString());
            builder.Append(" ");

            switch (date.Month)
            {
                case 1:
                    builder.Append("Jan "); break;
                case 2:
                    builder.Append("Feb "); break;
                case 3:
                    builder.Append("Mar "); break;
                case 4:
                    builder.Append("Apr "); break;
                case 5:
                    builder.Append("May "); break;
                case 6:
                    builder.Append("Jun "); break;
                case 7:
                    builder.Append("Jul "); break;
                case 8:
                    builder.Append("Aug "); break;
                case 9:
                    builder.Append("Sep "); break;
                case 10:
                    builder.Append("Oct "); break;
                case 11:
                    builder.Append("Nov "); break;
                case 12:
                    builder.Append("Dec "); break;
            }
            builder.Append(date.Year.ToString());
            builder.Append(" ");
            builder.Append(date.Hour.ToString());
            builder.Append(":");
            builder.Append(date.Minute.ToString());
            builder.Append(":");
            builder.Append(date.Second.ToString());
            builder.Append(".");
            builder.Append(date.Millisecond.ToString());

            return builder.ToString();
        }

        override public DataTable GetDataTable()
        {
            DataTable table = QueryTable("SELECT TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE FROM INFORMATION_SCHEMA.TABLES ORDER BY TABLE_SCHEMA, TABLE_NAME");
            return table;
        }
                
        override public string Format
        {
            get
            {
                return DataSourceType.SqlServer.ToString();
            }
        }
        
        override public string FilePath
        {
            get
            {
                return "";
            }
            set
            {
            }
        }
    }
}
