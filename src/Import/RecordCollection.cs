/*
 * Keeps a list of ImportWorker objects, starts each one as soon as it is added, and shows their
 * options as a grid whose column numbers are read as ImportStep values. Save and Load keep the
 * workers' options as XML in a fixed file in the data folder, using a seven-column table. The
 * export target is stored there as a nested one-row table built from the project dataset schema.
 * ReadFromFile creates and starts a worker for each row before copying the saved values into its
 * options, and shows any read error in a message box instead of throwing. The grid splits the
 * deadline into a date column and a time-of-day column, and each can be edited on its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using App;
using App2;

namespace Import
{
    public class RecordCollection : IValueSource
    {
        public delegate void ItemAction(WorkerState state);

        /// <summary>
        /// Localized names used both as DataTable column names and as grid headers. WriteXml writes
        /// these names into the file, so files can only be read back while the resource values stay
        /// the same.
        /// </summary>
        private class ColumnNames
        {
            public static string FilePath()
            {
                return Resources2.GetString("");
            }

            public static string Deadline()
            {
                return Resources2.GetString("");
            }

            public static string ExportData()
            {
                return Resources2.GetString("");
            }

            public static string ExportFields()
            {
                return Resources2.GetString("");
            }

            public static string ExportMatches()
            {
                return Resources2.GetString("");
            }

            public static string ExportTarget()
            {
                return Resources2.GetString("");
            }

            public static string State()
            {
                return Resources2.GetString("");
            }
        }

        private List<ImportWorker> workers = new List<ImportWorker>();

        public ItemAction Callback;

        public static string FileName()
        {
            return Resources2.GetString("");
        }

        /// <summary>
        /// Returns null for an index outside the list instead of throwing.
        /// </summary>
        public ImportWorker this[int index]
        {
            get
            {
                ImportWorker result = null;
                if (index >= 0 && index < RowCount())
                {
                    result = workers[index];
                }
                return result;
            }
        }

        public void AddRecord(ImportWorker worker)
        {
            // Adding also sets the worker's log to this collection and starts the worker at once.
            workers.Add(worker);
            worker.Log = this;
            worker.Start();
        }

        public void RemoveRecord(ImportWorker worker)
        {
            // Only removes the worker from the list; the worker is not stopped here.
            workers.Remove(worker);
        }

        /// <summary>
        /// DateTime values pass through unchanged. Anything else is turned into text and parsed
        /// with the current culture, and text that cannot be parsed, such as "abc", gives
        /// DateTime.MinValue.
        /// </summary>
        private DateTime ToDateTime(object value)
        {
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            DateTime result = default(DateTime);
            DateTime.TryParse(Convert.ToString(value), out result);
            return result;
        }

        private DataTable CreateSchema()
        {
            DataTable dataTable = new DataTable("Record");
            DataColumn dataColumn = new DataColumn(ColumnNames.FilePath(), Type.GetType("System.String"), "", MappingType.Element);
            dataTable.Columns.Add(dataColumn);
            dataColumn = new DataColumn(ColumnNames.Deadline(), Type.GetType("System.DateTime"), "", MappingType.Element);
            dataTable.Columns.Add(dataColumn);
            dataColumn = new DataColumn(ColumnNames.ExportData(), Type.GetType("System.Boolean"), "", MappingType.Element);
            dataTable.Columns.Add(dataColumn);
            dataColumn = new DataColumn(ColumnNames.ExportFields(), Type.GetType("System.Boolean"), "", MappingType.Element);
            dataTable.Columns.Add(dataColumn);
            dataColumn = new DataColumn(ColumnNames.ExportMatches(), Type.GetType("System.Boolean"), "", MappingType.Element);
            dataTable.Columns.Add(dataColumn);
            // This column holds a nested DataTable rather than a plain value.
            dataColumn = new DataColumn(ColumnNames.ExportTarget(), typeof(DataTable), "", MappingType.Element);
            dataTable.Columns.Add(dataColumn);
            dataColumn = new DataColumn(ColumnNames.State(), Type.GetType("System.Int32"), "", MappingType.Element);
            dataTable.Columns.Add(dataColumn);
            return dataTable;
        }

        private string DefaultFilePath()
        {
            // The file always sits in the data folder under the name that FileName returns.
            return Path.Combine(PathHelper.DataFolder(), FileName());
        }

        public void Save()
        {
            WriteToFile(DefaultFilePath());
        }

        public void WriteToFile(string fileName)
        {
            DataTable dataTable = CreateSchema();
            for (int index = 0; index < workers.Count; index++)
            {
                ImportWorker worker = this[index];
                DataRow dataRow = dataTable.NewRow();
                dataRow[ColumnNames.FilePath()] = worker.Options.FilePath;
                dataRow[ColumnNames.Deadline()] = worker.Options.Deadline;
                dataRow[ColumnNames.ExportData()] = worker.Options.ExportData;
                dataRow[ColumnNames.ExportFields()] = worker.Options.ExportFields;
                dataRow[ColumnNames.ExportMatches()] = worker.Options.ExportMatches;
                // Every worker gets a detail table with exactly one row, left blank when there is
                // no export target, so ReadFromFile can always read Rows[0].
                DataTable detailTable = Project.BuildDatasetSchema();
                DataRow detailRow = detailTable.NewRow();
                if (worker.Options.ExportTarget != null)
                {
                    worker.Options.ExportTarget.WriteTo(detailRow);
                }
                detailTable.Rows.Add(detailRow);
                dataRow[ColumnNames.ExportTarget()] = detailTable;
                // The state is stored as its int value and cast back to WorkerState on load.
                dataRow[ColumnNames.State()] = (int)worker.Options.State;
                dataTable.Rows.Add(dataRow);
            }
            dataTable.WriteXml(fileName);
        }

        public void Load()
        {
            ReadFromFile(DefaultFilePath());
        }

        public void ReadFromFile(string fileName)
        {
            DataTable dataTable = CreateSchema();
            // A missing file returns quietly and leaves the list unchanged. Existing workers are
            // never cleared, so each load adds to the current list.
            if (!File.Exists(fileName))
            {
                return;
            }
            try
            {
                dataTable.ReadXml(fileName);
                for (int index = 0; index < dataTable.Rows.Count; index++)
                {
                    DataRow dataRow = dataTable.Rows[index];
                    ImportWorker.WorkerOptions options = new ImportWorker.WorkerOptions();
                    ImportWorker worker = new ImportWorker(options);
                    // The worker is added, and so already started, before the saved row values are
                    // copied into its options.
                    AddRecord(worker);
                    if (dataRow[ColumnNames.FilePath()] != DBNull.Value)
                    {
                        worker.Options.FilePath = (string)dataRow[ColumnNames.FilePath()];
                    }
                    if (dataRow[ColumnNames.Deadline()] != DBNull.Value)
                    {
                        worker.Options.Deadline = (DateTime)dataRow[ColumnNames.Deadline()];
                    }
                    if (dataRow[ColumnNames.ExportData()] != DBNull.Value)
                    {
                        worker.Options.ExportData = (bool)dataRow[ColumnNames.ExportData()];
                    }
                    if (dataRow[ColumnNames.ExportFields()] != DBNull.Value)
                    {
                        worker.Options.ExportFields = (bool)dataRow[ColumnNames.ExportFields()];
                    }
                    if (dataRow[ColumnNames.ExportMatches()] != DBNull.Value)
                    {
                        worker.Options.ExportMatches = (bool)dataRow[ColumnNames.ExportMatches()];
                    }
                    if (dataRow[ColumnNames.ExportTarget()] != DBNull.Value)
                    {
                        DataTable detailTable = (DataTable)dataRow[ColumnNames.ExportTarget()];
                        // Reads only the first detail row, matching the single row that
                        // WriteToFile stores.
                        DataRow detailRow = detailTable.Rows[0];
                        // A DBNull data-source type marks the blank row written for a worker
                        // without a target, so ExportTarget stays unset.
                        if (detailRow[Project.DataSourceKeys.DataSourceTypeKey()] != DBNull.Value)
                        {
                            worker.Options.ExportTarget = new ProjectDescriptor(detailRow);
                        }
                    }
                    if (dataRow[ColumnNames.State()] != DBNull.Value)
                    {
                        worker.Options.State = (WorkerState)dataRow[ColumnNames.State()];
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user and not rethrown. Workers already built from
                // earlier rows stay in the list.
                MessageBox.Show(Resources2.GetString("") + ex.Message);
            }
        }

        /// <summary>
        /// Column numbers are read as ImportStep values but map to option fields. For example, a
        /// deadline of 14:30 shows that day at midnight in the Connecting column and 14:30:00 as a
        /// TimeSpan in the Loading column. Unknown columns read as null.
        /// </summary>
        public object ReadValue(int row, int column)
        {
            object result;
            switch ((ImportWorker.WorkerOptions.ImportStep)column)
            {
                default:
                    result = null;
                    break;
                case ImportWorker.WorkerOptions.ImportStep.Pending:
                    result = this[row].Options.FilePath;
                    break;
                case ImportWorker.WorkerOptions.ImportStep.Connecting:
                {
                    DateTime deadline = this[row].Options.Deadline;
                    result = deadline.Date;
                    break;
                }
                case ImportWorker.WorkerOptions.ImportStep.Loading:
                {
                    DateTime deadline = this[row].Options.Deadline;
                    result = deadline.Subtract(this[row].Options.Deadline.Date);
                    break;
                }
                case ImportWorker.WorkerOptions.ImportStep.Loaded:
                    result = this[row].Options.ExportData;
                    break;
                case ImportWorker.WorkerOptions.ImportStep.Parsing:
                    result = this[row].Options.ExportFields;
                    break;
                case ImportWorker.WorkerOptions.ImportStep.Parsed:
                    result = this[row].Options.ExportMatches;
                    break;
                case ImportWorker.WorkerOptions.ImportStep.Saving:
                    // Shows the source type, a colon and the display name, or an empty string when
                    // there is no target.
                    result = ((this[row].Options.ExportTarget == null) ? "" : (this[row].Options.ExportTarget.SourceType + ": " + this[row].Options.ExportTarget.DisplayName));
                    break;
                case ImportWorker.WorkerOptions.ImportStep.Saved:
                    // The state is shown as its enum member name.
                    result = this[row].Options.State.ToString();
                    break;
            }
            return result;
        }

        public void WriteValue(object value, int row, int column)
        {
            switch ((ImportWorker.WorkerOptions.ImportStep)column)
            {
                default:
                    return;
                case ImportWorker.WorkerOptions.ImportStep.Pending:
                    this[row].Options.FilePath = Convert.ToString(value);
                    return;
                case ImportWorker.WorkerOptions.ImportStep.Connecting:
                {
                    // Writing a date keeps the current time of day. For example, day A at 09:00
                    // plus a written day B gives day B at 09:00.
                    DateTime dateTime = ToDateTime(value);
                    TimeSpan time = this[row].Options.Deadline.TimeOfDay;
                    this[row].Options.Deadline = dateTime.Date.Add(time);
                    return;
                }
                case ImportWorker.WorkerOptions.ImportStep.Loading:
                {
                    DateTime dateTime = ToDateTime(value);
                    // Writing a time keeps the current date and takes only the time of day from
                    // the value.
                    TimeSpan time = dateTime.TimeOfDay;
                    this[row].Options.Deadline = this[row].Options.Deadline.Date.Add(time);
                    return;
                }
                case ImportWorker.WorkerOptions.ImportStep.Loaded:
                    this[row].Options.ExportData = Convert.ToBoolean(value);
                    return;
                case ImportWorker.WorkerOptions.ImportStep.Parsing:
                    this[row].Options.ExportFields = Convert.ToBoolean(value);
                    return;
                case ImportWorker.WorkerOptions.ImportStep.Parsed:
                    this[row].Options.ExportMatches = Convert.ToBoolean(value);
                    return;
                case ImportWorker.WorkerOptions.ImportStep.Saving:
                    // Only the target's display name can be edited, and the edit is dropped when
                    // there is no target. The Saved column falls to the default and cannot be
                    // written.
                    if (this[row].Options.ExportTarget != null)
                    {
                        this[row].Options.ExportTarget.DisplayName = Convert.ToString(value);
                    }
                    return;
            }
        }

        public int RowCount()
        {
            return workers.Count;
        }

        public int ColumnCount()
        {
            // Column count is the number of ImportStep members.
            return Enum.GetValues(typeof(ImportWorker.WorkerOptions.ImportStep)).Length;
        }

        public string GetColumnName(int column)
        {
            switch ((ImportWorker.WorkerOptions.ImportStep)column)
            {
                default:
                    // Unknown columns get a null header, unlike FilterList, which returns an empty
                    // string.
                    return null;
                case ImportWorker.WorkerOptions.ImportStep.Pending:
                    return ColumnNames.FilePath();
                case ImportWorker.WorkerOptions.ImportStep.Connecting:
                    return Resources2.GetString("");
                case ImportWorker.WorkerOptions.ImportStep.Loading:
                    return Resources2.GetString("");
                case ImportWorker.WorkerOptions.ImportStep.Loaded:
                    return ColumnNames.ExportData();
                case ImportWorker.WorkerOptions.ImportStep.Parsing:
                    return ColumnNames.ExportFields();
                case ImportWorker.WorkerOptions.ImportStep.Parsed:
                    return ColumnNames.ExportMatches();
                case ImportWorker.WorkerOptions.ImportStep.Saving:
                    return ColumnNames.ExportTarget();
                case ImportWorker.WorkerOptions.ImportStep.Saved:
                    return ColumnNames.State();
            }
        }
    }
}
