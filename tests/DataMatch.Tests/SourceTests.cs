using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Analysis;
using App;
using App2;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace DataMatch.Tests
{
    public class SourceTests
    {
        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null, and
        /// GetValue then throws NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, Type type, string name)
        {
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Fills the dialog of type T as a user would, once it is shown, then presses its OK button.</summary>
        private static void WhenShown<T>(Action<T> fill) where T : Form
        {
            // Polls every 50 ms on the UI thread. Ticks still arrive while the modal dialog runs
            // its own message loop.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is T)
                    {
                        // Disposed before filling, so a later tick cannot fill the form or press
                        // OK a second time.
                        timer.Dispose();
                        fill((T)form);
                        // okButton is declared on BaseDialog. GetField on the derived type does
                        // not return a base class's private fields.
                        Field<Button>(form, typeof(BaseDialog), "okButton").PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
        }

        [Fact]
        public void ReconfiguredCsvSourceTakesTheChosenFileAndOptions()
        {
            string path = Path.Combine(Path.GetTempPath(), "dm-source-" + Path.GetRandomFileName() + ".csv");
            // The file uses ';', matching the delimiter typed into the dialog.
            File.WriteAllText(path, "a;b\n");
            CsvDataSource current = new CsvDataSource("old.csv");
            string name = "";
            WhenShown<CsvOptionsForm>(delegate(CsvOptionsForm form)
            {
                Field<TextBox>(form, typeof(CsvOptionsForm), "filePathEdit").Text = path;
                Field<TextBox>(form, typeof(CsvOptionsForm), "delimiterEdit").Text = ";";
            });

            // The existing source must be reconfigured in place. The ref name receives the chosen
            // file path.
            IFileDataSource result = DataSourceManager.OpenSource(current, DataSourceType.CSV, ref name, null, false);

            File.Delete(path);
            Assert.Same(current, result);
            Assert.Equal(path, name);
            Assert.Equal(path, current.FilePath);
            Assert.Equal(';', current.Delimiter);
        }

        [Fact]
        public void TablePickedFromASortedListIsTheOneShown()
        {
            DataTable tables = new DataTable();
            tables.Columns.Add(Localizer.C("TABLE_NAME"));          // the dialog's column names are hidden strings: one placeholder here
            // Rows are added as b then a. After the ascending sort, focused row 0 is "a" while the
            // table's first row is "b", so TableName must follow the view.
            tables.Rows.Add("b");
            tables.Rows.Add("a");
            RecordEditDialog dialog = new RecordEditDialog(null, tables, false);
            WhenShown<RecordEditDialog>(delegate(RecordEditDialog form)
            {
                GridView view = Field<GridView>(form, typeof(RecordEditDialog), "gridView1");
                view.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                view.FocusedRowHandle = 0;
            });

            // ShowDialog blocks until the timer's OK click closes the dialog.
            Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            Assert.Equal("a", dialog.TableName);
            dialog.Dispose();
        }
    }
}
