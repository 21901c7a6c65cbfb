/*
 * Maps data source type names and file extensions to DataSourceType values and builds the matching
 * IFileDataSource. OpenFile goes from a path to an extension-detected type, constructs the source
 * with that path and names its settings after the file. CreateFromSettings goes from a stored type
 * name through ParseSourceType and CreateForSourceType to a source built without a path, then
 * applies the stored settings. The two detectors default differently: an unknown name gives Excel,
 * while an unknown extension gives XML.
 */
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
            // Matching is exact and case-sensitive against the enum member names, so "csv" or any
            // unknown name falls through to this Excel default.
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
            // XML is the default, so any extension not listed below, or no extension at all,
            // yields XML. SqlServer is never detected from a path.
            DataSourceType t = DataSourceType.XML;

            // GetExtension keeps the leading dot, so "Sales.CSV" gives ".CSV", which becomes "csv"
            // after lowering and trimming and selects CSV.
            string extension = System.IO.Path.GetExtension(path).ToLower().TrimStart('.');
            if (extension == "xls")
            {
                t =  DataSourceType.Excel;
            }
            else if (extension == "mdb")
            {
                t =  DataSourceType.Access;
            }
            else if (extension == "dbf")
            {
                t =  DataSourceType.DBase;
            }
            else if (extension == "txt" || extension == "csv")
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
            // An XML path has no branch here, so the method returns null for it and skips the
            // naming step.
            IFileDataSource source = null;
            DataSourceType type = DetectSourceType(path);
            if (type == DataSourceType.Excel)
            {
                source = new ExcelSource(path);
            }
            else if (type == DataSourceType.Access)
            {
                source = new OleDbConnectionInfo(path, "");
            }
            else if (type == DataSourceType.DBase)
            {
                source = new Analysis.OleDbSource(path);
            }
            else if (type == DataSourceType.CSV)
            {
                source = new CsvDataSource(path);
            }

            if (source != null)
            {
                // The settings are read out, renamed and applied back, so the source receives
                // settings named, for example, "sales" for "sales.xls".
                ProjectDescriptor settings = source.ToSettings();
                settings.SetName(Path.GetFileNameWithoutExtension(path));
                source.ApplySettings(settings);
            }
            return source;
        }
        /// <summary>
        /// Create a Datasource using the given settings
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static IFileDataSource CreateFromSettings(ProjectDescriptor settings)
        {
            // The source type is stored as a string and resolved by name, so an unrecognized name
            // produces an Excel source.
            IFileDataSource source = CreateForTypeName(settings.GetSourceType());
            source.ApplySettings(settings);
            return source;
        }

        /// <summary>
        /// Create a Datasource of the type named by a string
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static IFileDataSource CreateForTypeName(string name)
        {
            DataSourceType type = DataSourceFactory.ParseSourceType(name);
            return DataSourceFactory.CreateForSourceType(type);
        }
        /// <summary>
        /// Create a datasource of the type specified by the argument
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IFileDataSource CreateForSourceType(DataSourceType type)
        {
            IFileDataSource source = null;
            // XML has no case, so it and any other unlisted value leave source null. Unlike
            // OpenFile, this path can produce a SqlServer source, and it builds each source
            // without a path.
            switch (type)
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
