using System;
using App;
using Analysis;
using System.IO;

namespace App2
{
    public class DataSourceFactory
    {
        public DataSourceFactory()
        { }

        /// <summary>
        /// Determine the type of datasource from its name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static DataSourceType ParseSourceType(string name)
        {
            DataSourceType t = DataSourceType.Excel;
            if (name == DataSourceType.Access.ToString())
            {
                t = DataSourceType.Access;
            }
            else if (name == DataSourceType.CSV.ToString())
            {
                t = DataSourceType.CSV;
            }
            else if (name == DataSourceType.DBase.ToString())
            {
                t = DataSourceType.DBase;
            }
            else if (name == DataSourceType.Excel.ToString())
            {
                t = DataSourceType.Excel;
            }
            else if (name == DataSourceType.SqlServer.ToString())
            {
                t = DataSourceType.SqlServer;
            }
            else if (name == DataSourceType.XML.ToString())
            {
                t = DataSourceType.XML;
            }
            
            return t;
        }
        /// <summary>
        /// Determine the type of datasource from the name of a file
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static DataSourceType DetectSourceType(string path)
        {
            DataSourceType t = DataSourceType.XML;

            string name = System.IO.Path.GetExtension(path).ToLower().TrimStart('.');
            if (name == "xls")
            {
                t =  DataSourceType.Excel;
            }
            else if (name == "mdb")
            {
                t =  DataSourceType.Access;
            }
            else if (name == "dbf")
            {
                t =  DataSourceType.DBase;
            }
            else if (name == "txt" || name == "csv")
            {
                t =  DataSourceType.CSV;
            }
            return t;
        }
        /// <summary>
        /// Create access, excel, dBase or CSV datasource from a file name
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static IFileDataSource OpenFile(string path)
        {
            IFileDataSource f = null;
            DataSourceType t = DetectSourceType(path);
            if (t == DataSourceType.Excel)
            {
                f = new ExcelSource(path);
            }
            else if (t == DataSourceType.Access)
            {
                f = new OleDbConnectionInfo(path, "");
            }
            else if (t == DataSourceType.DBase)
            {
                f = new Analysis.OleDbSource(path);
            }
            else if (t == DataSourceType.CSV)
            {
                f = new CsvDataSource(path);
            }

            if (f != null)
            {
                ProjectDescriptor e = f.ToSettings();
                e.SetName(Path.GetFileNameWithoutExtension(path));
                f.ApplySettings(e);
            }
            return f;
        }
        /// <summary>
        /// Create a Datasource using the given settings
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static IFileDataSource CreateFromSettings(ProjectDescriptor settings)
        {
            IFileDataSource source = CreateForPath(settings.GetSourceType());
            source.ApplySettings(settings);
            return source;
        }

        /// <summary>
        /// Create a Datasource of the type named by a string
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static IFileDataSource CreateForPath(string name)
        {
            DataSourceType dT = DataSourceFactory.ParseSourceType(name);
            return DataSourceFactory.CreateForSourceType(dT);
        }
        /// <summary>
        /// Create a datasource of the type specified by the argument
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IFileDataSource CreateForSourceType(DataSourceType type)
        {
            IFileDataSource source = null;
            DataSourceType t = type;
            switch (t)
            {
                case DataSourceType.Excel:
                    source =  new ExcelSource();
                    break;
                case DataSourceType.Access:
                    source = new OleDbConnectionInfo();
                    break;
                case DataSourceType.DBase:
                    source = new Analysis.OleDbSource();
                    break;
                case DataSourceType.CSV:
                    source = new CsvDataSource();
                    break;
                case DataSourceType.SqlServer:
                    source = new SqlDatabaseProvider();
                    break;
            }
            return source;
        }
    }
}
