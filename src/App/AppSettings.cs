/*
 * Keeps a synchronized settings singleton and lets the user export any IValueSource grid to a data
 * source they pick. SaveGrid asks ChooseTargetType for a format and lets
 * Analysis.DataSourceManager.OpenSource produce a file source for it. It then hands that source's
 * settings to WriteGrid, which picks one column type per grid column, writes the header and then
 * writes the rows one at a time.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using App2;

namespace App
{
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed class AppSettings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Created once when the type is first used. SettingsBase.Synchronized wraps it so that
        /// concurrent access to settings values is locked, and GetInstance returns this same object
        /// every time.
        /// </summary>
        private static AppSettings defaultInstance = ((AppSettings)(global::System.Configuration.SettingsBase.Synchronized(new AppSettings())));

        /// <summary>
        /// Static and shared by every caller; SaveGrid passes whatever it holds to OpenSource,
        /// including null if it was never assigned.
        /// </summary>
        public static DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel;

        public AppSettings()
        {
        }

        public static AppSettings GetInstance()
        {
            return defaultInstance;
        }

        /// <summary>
        /// Writes a grid to a data source chosen like an input source.
        /// </summary>
        public static void SaveGrid(IValueSource grid)
        {
            DataSourceType type = DataSourceType.CSV;
            // Nothing is opened or written when the format dialog closes without OK.
            if (ChooseTargetType(ref type))
            {
                // Passed by ref, so OpenSource may replace this empty name.
                string name = "";
                IFileDataSource target = Analysis.DataSourceManager.OpenSource(null, type, ref name, LookAndFeel, true);
                // A null result leaves the grid unwritten.
                if (target != null)
                {
                    WriteGrid(grid, target.ToSettings());
                }
            }
        }

        private static bool ChooseTargetType(ref DataSourceType type)
        {
            Form form = new Form();
            form.Text = "Save to";
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ClientSize = new Size(220, 140);
            ListBox list = new ListBox();
            list.Dock = DockStyle.Fill;
            list.Items.AddRange(new object[] { DataSourceType.CSV, DataSourceType.Excel, DataSourceType.Access, DataSourceType.DBase, DataSourceType.SqlServer });
            list.SelectedIndex = 0;
            Button ok = new Button();
            ok.Text = "OK";
            ok.Dock = DockStyle.Bottom;
            ok.DialogResult = DialogResult.OK;
            form.Controls.Add(list);
            form.Controls.Add(ok);
            form.AcceptButton = ok;
            // The selection is read whatever the dialog result, but SaveGrid uses it only when
            // chosen is true. Because SelectedIndex starts at 0, pressing OK without choosing
            // gives CSV.
            bool chosen = form.ShowDialog() == DialogResult.OK;
            type = (DataSourceType)list.SelectedItem;
            form.Dispose();
            return chosen;
        }

        /// <summary>
        /// Writes every row of a grid to the data source the settings describe.
        /// </summary>
        public static void WriteGrid(IValueSource grid, ProjectDescriptor target)
        {
            IFileDataSource file = DataSourceFactory.CreateFromSettings(target);
            List<ItemState> columns = new List<ItemState>();
            for (int j = 0; j < grid.ColumnCount(); j++)
            {
                ItemState column = new ItemState();
                column.SetName(grid.GetColumnName(j));
                // Each column defaults to string and takes the runtime type of its first value
                // that is neither null nor DBNull. A column holding null, 5, "x" becomes Int32,
                // and a column holding only nulls stays string.
                column.SetDataType(typeof(string));
                for (int i = 0; i < grid.RowCount(); i++)
                {
                    object value = grid.ReadValue(i, j);
                    if (value != null && value != System.DBNull.Value)
                    {
                        column.SetDataType(value.GetType());
                        break;
                    }
                }
                column.SetWidth(255);
                columns.Add(column);
            }
            // Rows are written only when WriteHeader reports success; Flush runs after the header
            // and Reset after the last row.
            if (file.WriteHeader(target.GetSchemaName(), target.DisplayName, columns, true))
            {
                file.Flush();
                for (int i = 0; i < grid.RowCount(); i++)
                {
                    List<object> values = new List<object>();
                    for (int j = 0; j < grid.ColumnCount(); j++)
                    {
                        values.Add(grid.ReadValue(i, j));
                    }
                    file.WriteRows(target.DisplayName, values, columns);
                }
                file.Reset();
            }
        }
    }
}
