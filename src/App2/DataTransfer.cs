/*
 * Moves IValueSource grids into XML files and loads files back into an IRowProcessor. Export
 * builds an empty typed DataTable from the grid, copies every row into it by column name and
 * writes it with its schema. Import reads XML into a DataTable and feeds it through ImportTable,
 * or walks any other detected file type record by record.
 */
using System;
using System.Data;
using System.Windows.Forms;
using App;

namespace App2
{
    public static class DataTransfer
    {
        public static string GetFilterLabel()
        {
            return Resources2.C("01X000ttt100000100110XX1X001X01XXX1X10X01X01X100X11X000011XXXX0X1XXX10X001X101100XX1XX1X10100101011XX");
        }

        public static string GetFileFilter()
        {
            return Resources2.C("01X000") + GetFilterLabel() + ")|*" + GetFilterLabel();
        }

        /// <summary>
        /// Each column's type comes from the first value in it that is neither null nor DBNull, and
        /// the scan stops at the first row with no missing value. If row 0 is (1, null) and row 1
        /// is (2, "b"), column 0 is Int32 from row 0, column 1 is String from row 1, and the scan
        /// ends there. Columns still without a type, which is all of them when the source has no
        /// rows, become string. The table comes back with no rows.
        /// </summary>
        public static System.Data.DataTable BuildDataTable(string tableName, IValueSource source)
        {
            DataTable table = new DataTable(tableName);
            DataColumn[] columns = new DataColumn[source.ColumnCount()];
            for (int i = 0; i < source.RowCount(); i++)
            {
                bool complete = true;
                for (int j = 0; j < source.ColumnCount(); j++)
                {
                    object value = source.ReadValue(i, j);
                    if ((value == System.DBNull.Value)||(value==null))
                    {
                        complete = false;
                    }
                    else if (columns[j] == null)
                    {
                        columns[j] = new DataColumn(source.GetColumnName(j), value.GetType(), "", MappingType.Element);                        
                    }
                }
                if (complete)
                {
                    break;
                }
            }
            for (int i = 0; i < source.ColumnCount(); i++)
            {
                if (columns[i] == null)
                {
                    columns[i] = new DataColumn(source.GetColumnName(i), typeof(string), "", MappingType.Element);
                }
                table.Columns.Add(columns[i]);
            }           

            return table;
        }

        public static bool ExportWithDialog(IValueSource source, string tableName, string fileName)
        {
            bool done = false;

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = GetFileFilter();
            saveFileDialog1.InitialDirectory = PathHelper.OutputDirectory();

            saveFileDialog1.OverwritePrompt = true;

            saveFileDialog1.CheckFileExists = false;

            saveFileDialog1.FileName = fileName;

            // Export runs only when the dialog is confirmed, and the return value tells the caller
            // whether a file was written.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {                
                fileName = saveFileDialog1.FileName;
                ExportToXml(source, tableName, fileName);
                done = true;
            }
            saveFileDialog1.Dispose();
            return done;
        }
        

        public static void ExportToXml(IValueSource source, string tableName, string fileName)
        {
            DataTable table = BuildDataTable(tableName, source);
            CopyToTable(source, table);
            // Writing the schema lets ReadXml in ImportFile restore the column types as well as
            // the values.
            table.WriteXml(fileName, XmlWriteMode.WriteSchema);
        }

        public static void ImportFile(IRowProcessor processor, string fileName)
        {
            DataSourceType type = DataSourceFactory.DetectSourceType(fileName);            
            if (type == DataSourceType.XML)
            {
                DataTable table = new DataTable();
                table.ReadXml(fileName);
                ImportTable(processor, table, ImportMode.Replace);
            }
            else
            {
                // The processor's Run is called before any record is read, as in the Replace
                // branch of ImportTable.
                IFileDataSource file = DataSourceFactory.OpenFile(fileName);
                processor.Run();
                
                ProjectDescriptor settings = file.ToSettings();
                
                file.OpenFile(settings.GetSchemaName(), settings.DisplayName, false);
                bool ignored;
                int row = 0;
                while (file.MoveNext())
                {
                    // When ProcessSource sets ignored, no field is written for that record, but
                    // row still advances, so processor row numbers follow the file's record
                    // numbers.
                    processor.ProcessSource(file, out ignored);
                    for (int i = 0; !ignored && i < processor.ColumnCount(); i++)
                    {
                        object value = file.ReadField(i);
                        // Empty strings, and strings equal to one fixed value, are stored as null.
                        if (value is string)
                        {
                            if (string.IsNullOrEmpty((string)value) || ((string)value == Resources2.C("")))
                            {
                                value = null;
                            }
                        }
                        processor.WriteValue(value, row, i);
                    }
                    row++;
                }
                file.Close();
            }
        }


        public static void CopyToTable(IValueSource source, System.Data.DataTable datatable)
        {
            for (int i = 0; i < source.RowCount(); i++)
            {
                DataRow row = datatable.NewRow();
                for (int j = 0; j < source.ColumnCount(); j++)
                {
                    // Cells are matched by column name, so the table must contain every name
                    // GetColumnName returns, as tables built by BuildDataTable do.
                    row[source.GetColumnName(j)] = source.ReadValue(i, j);
                }
                datatable.Rows.Add(row);
            }
        }

        public static void ImportTable(IRowProcessor processor, DataTable table, ImportMode mode)
        {
            // Replace runs the processor first, while Append and Merge keep what it already holds.
            if (mode == ImportMode.Replace)
            {
                processor.Run();
            }
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                bool toIgnore = false;
                // In Merge, ProcessRow is called only for the row whose index equals the
                // processor's current RowCount, and values are written for every row regardless of
                // toIgnore. In the other modes a row is written unless ProcessRow flags it.
                if ((mode != ImportMode.Merge) || (i == processor.RowCount()))
                {
                    processor.ProcessRow(row,out toIgnore);
                }                
                if ((!toIgnore)|| (mode == ImportMode.Merge))
                {
                    for (int j = 0; j < processor.ColumnCount(); j++)
                    {
                        // Each value is looked up by the processor's column name, so the table
                        // needs a column with that name or the DataRow indexer throws.
                        processor.WriteValue(row[processor.GetColumnName(j)], i, j);
                    }
                }
            }
        }


        public enum ImportMode
        {
            Append,
            Replace,
            Merge
        };
    }
}
