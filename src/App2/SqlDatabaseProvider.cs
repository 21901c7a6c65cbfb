/*
 * Adapts the SchemaDatabase base to SQL Server. The constructors hold a
 * SqlConnectionStringBuilder, and the factory overrides turn it into SqlConnection, SqlCommand and
 * SqlDataAdapter objects for the base class to use. Primary-key and data-table queries are
 * assembled from Resources2 strings and run through the inherited QueryTable. FormatDate renders
 * dates as text, and FilePath is inert.
 */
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
        /// <summary>
        /// Starts with an empty builder, which holds no settings until its properties are filled
        /// in.
        /// </summary>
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
            // A new connection is built on every call from the builder's current string, so later
            // changes to the builder apply only to connections created afterwards.
            return new SqlConnection(connectionStringBuilder.ToString());
        }

        protected override DbCommand CreateCommand(string commandText, DbConnection connection)
        {
            // The as cast passes a null connection when the argument is not a SqlConnection,
            // rather than throwing.
            return new SqlCommand(commandText, connection as SqlConnection);
        }

        protected override DbDataAdapter CreateDataAdapter()
        {
            return new SqlDataAdapter();
        }

        protected override void LoadPrimaryKeys(string schemaName, string tableName)
        {
            string query;

			// Names are embedded as quoted literals: doubling each single quote keeps a name such
			// as a'b inside its literal, and a null name becomes an empty one.
			query = Resources2.GetString("") + Resources2.GetString("") + 
				Resources2.GetString("") + Resources2.GetString("") +
				Resources2.GetString("") + Resources2.GetString("") +
				Resources2.GetString("") + (tableName ?? "").Replace("'", "''") + Resources2.GetString("") +
				Resources2.GetString("") + (schemaName ?? "").Replace("'", "''") + "'";

            DataTable table = QueryTable(query);
            // Each returned row adds one column value, cast to string, to the inherited
            // primaryKeys collection; a database null in that column would make the cast throw.
            foreach (DataRow row in table.Rows)
            {
                primaryKeys.Add((string)row[Resources2.GetString("")]);
            }
        }

        protected override string FormatDate(DateTime date)
        {
            StringBuilder builder = new StringBuilder();
            // Numbers are written without padding, so day 5, hour 9, minute 7 and second 3 appear
            // as 5 and 9:7:3.
            builder.Append(date.Day.ToString());
            builder.Append(" ");

            // A DateTime month is always 1 to 12, so exactly one resource string is appended.
            switch (date.Month)
            {
                case 1:
                    builder.Append(Resources2.GetString("")); break;
                case 2:
                    builder.Append(Resources2.GetString("")); break;
                case 3:
                    builder.Append(Resources2.GetString("")); break;
                case 4:
                    builder.Append(Resources2.GetString("")); break;
                case 5:
                    builder.Append(Resources2.GetString("")); break;
                case 6:
                    builder.Append(Resources2.GetString("")); break;
                case 7:
                    builder.Append(Resources2.GetString("")); break;
                case 8:
                    builder.Append(Resources2.GetString("")); break;
                case 9:
                    builder.Append(Resources2.GetString("")); break;
                case 10:
                    builder.Append(Resources2.GetString("")); break;
                case 11:
                    builder.Append(Resources2.GetString("")); break;
                case 12:
                    builder.Append(Resources2.GetString("")); break;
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
            return QueryTable(Resources2.GetString(""));
        }
                
        override public string Format
        {
            get
            {
                // Yields the enum member's name, SqlServer.
                return DataSourceType.SqlServer.ToString();
            }
        }
        
        override public string FilePath
        {
            get
            {
                // Always empty, and the setter discards any assigned value.
                return "";
            }
            set
            {
            }
        }
    }
}
