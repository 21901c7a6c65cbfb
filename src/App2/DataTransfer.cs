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

        public static System.Data.DataTable BuildDataTable(string s, IValueSource source)
        {
            DataTable Table = new DataTable(s);
            DataColumn[] columns = new DataColumn[source.ColumnCount()];
            for (int i = 0; i < source.RowCount(); i++)
            {
                bool b = true;
                for (int j = 0; j < source.ColumnCount(); j++)
                {
                    object sa = source.ReadValue(i, j);
                    if ((sa == System.DBNull.Value)||(sa==null))
                    {
                        b = false;
                    }
                    else if (columns[j] == null)
                    {
                        columns[j] = new DataColumn(source.GetColumnName(j), sa.GetType(), "", MappingType.Element);                        
                    }
                }
                if (b == true)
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
                Table.Columns.Add(columns[i]);
            }           

            return Table;
        }

        public static bool ExportWithDialog(IValueSource source, string s, string v)
        {
            bool done = false;

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = GetFileFilter();
            saveFileDialog1.InitialDirectory = PathHelper.OutputDirectory();

            saveFileDialog1.OverwritePrompt = true;

            saveFileDialog1.CheckFileExists = false;

            saveFileDialog1.FileName = v;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {                
                v = saveFileDialog1.FileName;
                ExportToXml(source, s, v);
                done = true;
            }
            saveFileDialog1.Dispose();
            return done;
        }
        

        public static void ExportToXml(IValueSource source, string s, string x)
        {
            DataTable Table = BuildDataTable(s, source);
            CopyToTable(source, Table);
            Table.WriteXml(x, XmlWriteMode.WriteSchema);
        }

        public static void ImportFile(IRowProcessor processor, string y)
        {
            DataSourceType type = DataSourceFactory.DetectSourceType(y);            
            if (type == DataSourceType.XML)
            {
                DataTable Source = new DataTable();
                Source.ReadXml(y);
                ImportTable(processor, Source, ImportMode.Replace);
            }
            else
            {
                IFileDataSource file = DataSourceFactory.OpenFile(y);
                processor.Run();
                
                ProjectDescriptor settings = file.ToSettings();
                
                file.OpenFile(settings.GetSchemaName(), settings.DisplayName, false);
                bool ignored;
                int t = 0;
                while (((IDataSource)file).MoveNext())
                {
                    processor.ProcessSource(file, out ignored);
                    for (int i = 0; !ignored && i < processor.ColumnCount(); i++)
                    {
                        object value = ((IDataSource)file).ReadField(i);
                        if (value is string)
                        {
                            if (string.IsNullOrEmpty((string)value) || ((string)value == Resources2.C("")))
                            {
                                value = null;
                            }
                        }
                        ((IValueSource)processor).WriteValue(value, t, i);
                    }
                    t++;
                }
                ((IDataSource)file).Close();
            }
        }


        public static void CopyToTable(IValueSource source, System.Data.DataTable datatable)
        {
            for (int i = 0; i < source.RowCount(); i++)
            {
                DataRow row = datatable.NewRow();
                for (int j = 0; j < source.ColumnCount(); j++)
                {
                    row[source.GetColumnName(j)] = source.ReadValue(i, j);
                }
                datatable.Rows.Add(row);
            }
        }

        public static void ImportTable(IRowProcessor processor, DataTable table, ImportMode mode)
        {
            if (mode == ImportMode.Replace)
            {
                processor.Run();
            }
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                bool toIgnore = false;
                if ((mode != ImportMode.Merge) || (i == processor.RowCount()))
                {
                    processor.ProcessRow(row,out toIgnore);
                }                
                if ((!toIgnore)|| (mode == ImportMode.Merge))
                {
                    for (int j = 0; j < processor.ColumnCount(); j++)
                    {
                        ((IValueSource)processor).WriteValue(row[processor.GetColumnName(j)], i, j);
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
