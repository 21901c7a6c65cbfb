/*
 * Holds one project's data-source setup: the file or database provider, the imported data set
 * built from it, a transforming view over that data, export options, cleaning rules and format
 * groups. ConfigureSource shows dialogs through OpenSource to pick or create a provider, opens the
 * chosen table, and on success calls ReloadDataSet, which rebuilds the data set, then the view,
 * then the export options. SaveSettings and LoadSettings move the provider settings and related
 * tables to and from a DataRow. The static prompt helpers read two static flags that OpenSource
 * sets before any file dialog is shown.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace Analysis
{
	public class DataSourceManager
	{
		/// <summary>
		/// Project passed on to the cleaning collection, the format groups, the data import and the
		/// export options.
		/// </summary>
		private App2.Project owner;

		private DataRow settingsRow;

        /// <summary>
        /// Only element 0 is used: it is handed to the data import in ReloadDataSet and saved as a
        /// table in SaveSettings.
        /// </summary>
        private App.NodeCollection cleaningRules;

        /// <summary>
        /// Static, so every manager shares it; OpenSource sets it to true on each call and Excel
        /// and Access turn it off before PromptSaveFile reads it.
        /// </summary>
        private static bool overwritePrompt;

        /// <summary>
        /// Static and shared like overwritePrompt; OpenSource sets it to false on every call before
        /// any save dialog is shown.
        /// </summary>
        private static bool checkFileExists;

		public DataSourceManager(App2.Project owner)
		{
			this.owner = owner;
            // Builds a collection with a single node that copies the project's first cleaning
            // entry, so owner.CleaningCollection() must hold at least one element and the index 0
            // used later always exists.
            cleaningRules = new App.NodeCollection(this.Owner());
            cleaningRules.Add(new App.TreeNode());
            cleaningRules[0].Name = App.Resources2.GetString("");
            cleaningRules[0].CopyFrom(owner.CleaningCollection()[0]);
            // The groups get CreateValueSources as a callback rather than the view itself, because
            // the view is still null here; each call reads whatever View() holds at that moment.
            groups = new NodeGroup(owner, new NodeGroup.SourceProvider(CreateValueSources), owner.FormatTree());
            // Adds one NodeCollection titled with the data-source key and created dirty.
            groups.AddCollection(new NodeCollection(this.owner, App2.Project.ProjectKeys.DataSourceKey(), true));
		}

		public App2.Project Owner()
		{
			return owner;
		}

        /// <summary>
        /// Null until ReloadDataSet runs; HasDataSet reports exactly this.
        /// </summary>
        private Import.DataImport dataSet;

        public Import.DataImport DataSet()
        {
            return dataSet;
        }

        /// <summary>
        /// Replaced by ReloadDataSet with a new TransformingDataSource over the data set it just
        /// loaded.
        /// </summary>
        private TransformingDataSource view;

        public TransformingDataSource View()
        {
            return view;
        }
        public void SetView(TransformingDataSource view)
        {
            this.view = view;
        }

        /// <summary>
        /// Rebuilt on every ReloadDataSet over the current view and groups; SaveSettings reads its
        /// model and output mapping.
        /// </summary>
        private App.RecordPresenter exportOptions;
        public App.RecordPresenter ExportOptions()
        {
            return exportOptions;
        }
        public void SetExportOptions(App.RecordPresenter exportOptions)
        {
            this.exportOptions = exportOptions;
        }

        public bool HasDataSet()
        {
            return dataSet != null;
        }

        private App.IFileDataSource provider;
        public App.IFileDataSource Provider()
        {
            return provider;
        }
        public void SetProvider(App.IFileDataSource provider)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Set only by ReloadDataSet, from the name in the provider's settings.
        /// </summary>
        private string displayName;
        public string DisplayName()
        {
            return displayName;
        }

        private float ratio;
        public float Ratio()
        {
            return ratio;
        }
        public void SetRatio(float ratio)
        {
            this.ratio = ratio;
        }

        private DataSetFormatter formatter;
        public DataSetFormatter Formatter()
        {
            return formatter;
        }
        public void SetFormatter(DataSetFormatter formatter)
        {
            this.formatter = formatter;
        }

        public App.NodeCollection CleaningRules()
        {
            return cleaningRules;
        }
        public void SetCleaningRules(App.NodeCollection cleaningRules)
        {
            this.cleaningRules = cleaningRules;
        }

        private NodeGroup groups;

        public NodeGroup Groups()
        {
            return groups;
        }
        /// <summary>
        /// Defaults to true and is written to the settings row by SaveSettings.
        /// </summary>
        private bool toMatch = true;

        public bool ToMatch()
        {
            return toMatch;
        }

        public void SetToMatch(bool toMatch)
        {
            this.toMatch = toMatch;
        }

        /// <summary>
        /// Returns a one-element array with the current view, which is null until the first
        /// ReloadDataSet.
        /// </summary>
        private App.IValueSource[] CreateValueSources()
        {
            App.IValueSource[] result = new App.IValueSource[1];
            result[0] = View();
            return result;
        }

        /// <summary>
        /// Does nothing when no provider is set. It writes the provider's own settings first, then
        /// the format groups, export model, output mapping, cleaning rules, field cleaning and
        /// match flag as separate columns; ExportOptions() and DataSet() must be non-null, so
        /// ReloadDataSet must have run first or a NullReferenceException follows.
        /// </summary>
        public void SaveSettings(DataRow row)
        {
            if (provider != null)
            {
                App2.ProjectDescriptor settings = provider.ToSettings();
                settings.WriteTo(row);
                row[App2.Project.DataSourceKeys.FormatSettingsKey()] = Groups().ToDataTable();
                row[App2.Project.DataSourceKeys.BaseFieldsFormatKey()] = ExportOptions().Model.ToDataTable();
                row[App2.Project.DataSourceKeys.OutputFieldsFormatKey()] = ExportOptions().OutputMapping().ToDataTable();
                row[App2.Project.DataSourceKeys.CleaningSettingsKey()] = CleaningRules().ToDataTable();
                row[App2.Project.DataSourceKeys.FieldsCleaningKey()] = this.DataSet().FieldsCleaning().ToDataTable();
				row[App2.Project.DataSourceKeys.ToMatchKey()] = ToMatch();
            }
        }
        /// <summary>
        /// A null row is ignored. The stored type string is compared with the names of five
        /// DataSourceType values to choose a new provider class; if it matches none, provider keeps
        /// its previous value, and that provider gets the row's settings when it is not null.
        /// </summary>
        public void LoadSettings(DataRow row)
        {
            if (row != null)
            {
                settingsRow = row;
                // The cast throws if the type column holds DBNull or a non-string value.
                string type = (string)row[App2.Project.DataSourceKeys.DataSourceTypeKey()];
                if (type == App2.DataSourceType.SqlServer.ToString())
                {
                    provider = new App2.SqlDatabaseProvider();
                }
                else if (type == App2.DataSourceType.Access.ToString())
                {
                    provider = new App.OleDbConnectionInfo();
                }
                else if (type == App2.DataSourceType.DBase.ToString())
                {
                    provider = new OleDbSource();
                }
                else if (type == App2.DataSourceType.Excel.ToString())
                {
                    provider = new ExcelSource();
                }
                else if (type == App2.DataSourceType.CSV.ToString())
                {
                    provider = new CsvDataSource();
                }
                if (provider != null)
                {
                    // Settings are applied and the provider closed; the data set is not reloaded
                    // here.
                    provider.ApplySettings(new App2.ProjectDescriptor(row));
                    provider.Close();
                }
            } 
		}

        /// <summary>
        /// OpenSource may return null when its dialog is cancelled, and that null replaces the
        /// current provider and makes the method return false. When the provider lists tables, the
        /// user picks one in RecordEditDialog; if the dialog returns memo text, the provider is
        /// opened with it and its schema name set from a resource string, and any exception is
        /// shown in a message box and returns false without a reload. When no table list comes
        /// back, the file is opened under name with an empty schema. Only a true result triggers
        /// ReloadDataSet.
        /// </summary>
        public bool ConfigureSource(App2.DataSourceType type, string name, UserLookAndFeel lookAndFeel)
        {
            bool result = false;
            this.SetProvider(OpenSource(this.Provider(), type, ref name, lookAndFeel, false));
            if (this.Provider() != null)
            {
                DataTable tables = this.Provider().GetDataTable();
                if (tables != null)
                {
					bool isDatabase = this.Provider() is App.SchemaDatabase;
					App.RecordEditDialog dialog = new App.RecordEditDialog(this.Provider(), tables, isDatabase);
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (dialog.HasMemoText)
                        {
                            try
                            {
                                this.Provider().Open(dialog.MemoText, true);
                                App2.ProjectDescriptor settings = this.Provider().ToSettings();
                                settings.SetSchemaName(App.Resources2.GetString(""));
                                this.Provider().ApplySettings(settings);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(App.Resources2.GetString("") + ex.Message);
                                result = false;
                                return result;
                            }
                        }
                        else
                        {
                            this.Provider().OpenFile(dialog.SchemaName, dialog.TableName, true);
                        }
                        result = true;
                    }
                    dialog.Dispose();
                }
                else
                {
                    this.Provider().OpenFile("", name, true);
                    result = true;
                }
            }
            if (result)
            {
                ReloadDataSet();
            }
            return result;
        }

        /// <summary>
        /// Passes an empty name; OpenSource replaces it with the current provider's path when a
        /// provider exists.
        /// </summary>
        public bool ConfigureSource(App2.DataSourceType type, UserLookAndFeel lookAndFeel)
        {
            return this.ConfigureSource(type, "", lookAndFeel);
        }

        /// <summary>
        /// The filter reads "description (pattern)|pattern", for example "Text (*.txt)|*.txt". The
        /// dialog starts in the input directory and preselects fileName unless it is empty;
        /// fileName changes and the method returns true only when the user presses OK.
        /// </summary>
        public static bool PromptOpenFile(string pattern, string description, ref string fileName)
        {
            bool result = false;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = description + " (" + pattern + ")|" + pattern;
            dialog.InitialDirectory = App.PathHelper.InputDirectory();
            dialog.Multiselect = false;
            if (fileName != "")
            {
                dialog.FileName = fileName;
            }
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                fileName = dialog.FileName;
                result = true;
            }
            dialog.Dispose();
            return result;
        }

        /// <summary>
        /// Like PromptOpenFile but starts in the output directory and takes its overwrite and
        /// file-exists checks from the static flags that OpenSource sets.
        /// </summary>
        public static bool PromptSaveFile(string pattern, string description, ref string fileName)
        {
            bool result = false;
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = description + " (" + pattern + ")|" + pattern;
            dialog.InitialDirectory = App.PathHelper.OutputDirectory();
            dialog.OverwritePrompt = overwritePrompt;
            dialog.CheckFileExists = checkFileExists;
            dialog.FileName = fileName;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                fileName = dialog.FileName;
                result = true;
            }
            dialog.Dispose();
            return result;
        }

        /// <summary>
        /// In save mode the save dialog is always shown. In open mode a non-empty fileName is
        /// accepted as it is and true is returned without a dialog; only a null or empty name opens
        /// the file dialog.
        /// </summary>
        public static bool PromptFileChoice(string pattern, string description, ref string fileName, bool save)
        {
            if (save)
            {
                return PromptSaveFile(pattern, description, ref fileName);
            }
            bool result = true;
            if (string.IsNullOrEmpty(fileName))
            {
                result = PromptOpenFile(pattern, description, ref fileName);
            }
            return result;
        }

        /// <summary>
        /// If current is non-null, name first takes its path, so in open mode the file types skip
        /// the dialog and keep that path. The flags are reset before the switch, and Excel and
        /// Access then turn off the overwrite prompt. For CSV, Excel, Access and DBase an existing
        /// current object is reused with its path changed, while SQL Server always builds a new
        /// provider. The result is null when a dialog is cancelled or the type has no case.
        /// </summary>
        public static App.IFileDataSource OpenSource(App.IFileDataSource current, App2.DataSourceType type, ref string name, UserLookAndFeel lookAndFeel, bool save)
        {
            App.IFileDataSource result = null;
            if (current != null)
            {
                name = current.FilePath;
            }
            overwritePrompt = true;
            checkFileExists = false;
            switch (type)
            {
                case App2.DataSourceType.SqlServer:
                    App.ConnectionForm connectionForm = new App.ConnectionForm();
                    connectionForm.LookAndFeel.Assign(lookAndFeel);
                    if (connectionForm.ShowDialog() == DialogResult.OK)
                    {
                        // The provider's settings get the name "dbo" and, as schema name, whatever
                        // name holds at this point.
                        result = new App2.SqlDatabaseProvider(connectionForm.BuildConnectionString());
                        App2.ProjectDescriptor settings = result.ToSettings();
                        settings.SetName("dbo");
                        settings.SetSchemaName(name);
                        result.ApplySettings(settings);
                    }
                    connectionForm.Dispose();
                    break;
                case App2.DataSourceType.CSV:
                    App2.CsvOptionsForm csvForm = new App2.CsvOptionsForm();
                    csvForm.LookAndFeel.Assign(lookAndFeel);
                    if (csvForm.ShowDialog() == DialogResult.OK)
                    {
                        // Assumes current is a CsvDataSource; any other type throws at the cast.
                        // All CSV options from the form are copied onto it.
                        if (current != null)
                        {
                            name = csvForm.GetFilePath();
                            current.FilePath = name;
                            ((CsvDataSource)current).UseHeaders = csvForm.IsHeaderIncluded();
                            ((CsvDataSource)current).Delimiter = csvForm.GetDelimiterChar();
                            ((CsvDataSource)current).TextQualifier = csvForm.GetQualifierChar();
                            ((CsvDataSource)current).EscapeChar = csvForm.GetEscapeChar();
                            ((CsvDataSource)current).CommentChar = csvForm.GetCommentChar();
                            result = current;
                        }
                        else
                        {
                            // A new CSV source takes every option from the form, and name is
                            // updated to its path.
                            result = new CsvDataSource(csvForm.GetFilePath(), csvForm.IsHeaderIncluded(), csvForm.GetDelimiterChar(), csvForm.GetQualifierChar(), csvForm.GetEscapeChar(), csvForm.GetCommentChar());
                            name = result.FilePath;
                        }
                    }
                    csvForm.Dispose();
                    break;
                case App2.DataSourceType.Excel:
                    overwritePrompt = false;
                    if (PromptFileChoice(App.Resources2.GetString(""), App.Resources2.GetString(""), ref name, save))
                    {
                        if (current != null)
                        {
                            current.FilePath = name;
                            result = current;
                        }
                        else
                        {
                            result = new ExcelSource(name);
                        }
                    }
                    break;
                case App2.DataSourceType.Access:
                    overwritePrompt = false;
                    checkFileExists = false;
                    if (PromptFileChoice(App.Resources2.GetString(""), App.Resources2.GetString(""), ref name, save))
                    {
                        if (current != null)
                        {
                            current.FilePath = name;
                            result = current;
                        }
                        else
                        {
                            // In save mode an empty Access database is created at the chosen path
                            // before the connection info is built for it.
                            if (save)
                            {
                                App.OleDbConnectionInfo.InstantiateEmptyDatabase(name);
                            }
                            result = new App.OleDbConnectionInfo(name, "");
                        }
                    }
                    break;
                case App2.DataSourceType.DBase:
                    if (PromptFileChoice(App.Resources2.GetString(""), App.Resources2.GetString(""), ref name, save))
                    {
                        if (current != null)
                        {
                            current.FilePath = name;
                            result = current;
                        }
                        else
                        {
                           result = new OleDbSource(name);
                        }
                        // name is cut down to the bare file name, for example "C:\data\sales.dbf"
                        // becomes "sales".
                        name = Path.GetFileNameWithoutExtension(name);
                    }
                    break;
            }
            return result;
        }

		/// <summary>
		/// The wait cursor is restored in finally, even if loading throws. The order matters: the
		/// data set is built from the provider and cleaning rule 0 and loaded, the display name is
		/// read from the provider's settings, the view wraps the new data set, and the export
		/// options are built over that view and the groups. A provider must be set, or ToSettings
		/// throws on null.
		/// </summary>
		public void ReloadDataSet()
        {
            Cursor previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                dataSet = new Import.DataImport(this.Owner(), this.Provider(), CleaningRules()[0]);
                dataSet.Load();
                App2.ProjectDescriptor settings = provider.ToSettings();
                displayName = settings.GetName();
                SetView(new TransformingDataSource(dataSet));
                SetExportOptions(new App.RecordPresenter(this.Owner(), View(), Groups()));
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = previousCursor;
            }
        }
    }
}
