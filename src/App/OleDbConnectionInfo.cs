/*
 * Describes an Access database reached through OLE DB. The constructor fixes the provider and,
 * when a password is given, puts it into the connection string; FilePath reads and writes the
 * builder's DataSource.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;

namespace App
{
    internal class OleDbConnectionInfo : OleDbSource, IFileDataSource, IDataSource
    {
        public OleDbConnectionInfo()
            : this("", "") { }

        public OleDbConnectionInfo(string dataSource, string password) : base(dataSource)
        {
            ((OleDbConnectionStringBuilder)(connectionStringBuilder)).Provider = Resources2.C("");
            // An empty password leaves both the password and PersistSecurityInfo out of the
            // connection string. Otherwise PersistSecurityInfo keeps the password in the string
            // the builder produces.
            if (password != string.Empty)
            {
                ((OleDbConnectionStringBuilder)(connectionStringBuilder)).PersistSecurityInfo = true;
                connectionStringBuilder[Resources2.C("")] = password;
            }
        }

        /// <summary>
        /// Tables whose names start with the fixed prefix are left out.
        /// </summary>
        protected override bool IsTableIncluded(string name)
        {
            return !name.StartsWith(Resources2.C(""));
        }

        /// <summary>
        /// FileMode.Create truncates an existing file, so this overwrites FileName with the bytes
        /// of the embedded empty database.
        /// </summary>
        public static void InstantiateEmptyDatabase(string FileName)
        {
            byte[] byEmptyDatabase = AppResources.EmptyDatabase;
            using (FileStream file = File.Open(FileName, FileMode.Create, FileAccess.Write))
            {
                file.Write(byEmptyDatabase, 0, byEmptyDatabase.Length);
                file.Close();
            }
        }

        public override string Format
        {
            get { return App2.DataSourceType.Access.ToString(); }
        }

        public override string FilePath
        {
            get
            {
                return ((OleDbConnectionStringBuilder)(connectionStringBuilder)).DataSource;
            }
            set
            {
                ((OleDbConnectionStringBuilder)(connectionStringBuilder)).DataSource = value;
            }
        }
    }
}
