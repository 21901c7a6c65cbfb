/*
 * Holds the data sources of a matching project, their settings and the project options, and saves
 * them as one XML file. State lives in two places: the items list of DataSourceManager objects,
 * and a one-row "project" DataTable whose Project column holds a nested "datasets" table with one
 * row per item in the same order. RebuildRows writes the items into those rows, SaveProject writes
 * the table, and LoadProject reads it and recreates the items. As an IDataSource the class also
 * reads records across all sources marked ToMatch: Open selects the first, MoveNext and ReadNext
 * advance, and ReadField maps columns through fieldMap or, in match mode, through a merged
 * mapping.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using App;
using Analysis;
using Import;

using System.Reflection;

namespace App2
{		
	/// <summary>
	/// The match project has a collection of data sources.
	/// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class Project:App.IDataSource
    {
        bool findDuplicatesAcrossTables = false;

        /// <summary>
        /// Selection codes that SyncRowSelections gives each provider for master and non-master
        /// rows.
        /// </summary>
        public const int SelectedValue = 0;
        public const int UnselectedValue = -1;

        public class ProjectKeys 
        {
            public static string ProjectKey()
            {
                return "project";
            }
            public static string DataSourceKey()
            {
                return "data source";
            }
        } 

        /// <summary>
        /// Column names of the nested datasets table built by BuildDatasetSchema and read back by
        /// LoadProject.
        /// </summary>
        public class DataSourceKeys
        {
            public static string DataSourceTypeKey()
            {
                return "DataSourceType";
            }
            public static string ColumnSettingsKey()
            {
                return "ColumnsSettings";
            }
            public static string SelectCommandKey()
            {
                return "SelectCmd";
            }
            public static string TableNameKey()
            {
                return "TableName";
            }
            public static string FileNameKey()
            {
                return "FileName";
            }
            public static string SchemaNameKey()
            {
                return "SchemaName";
            }
            public static string ConfigurationKey()
            {
                return "ConfigurationString";
            }
            public static string MasterDataSetKey()
            {
                return "MasterDataSet";
            }
            public static string FormatSettingsKey()
            {
                return "FormatSettings";
            }
            public static string CleaningSettingsKey()
            {
                return "CleaningSettings";
            }
            public static string FieldsCleaningKey()
            {
                return "FieldsCleaningSettings";
            }
            public static string BaseFieldsFormatKey()
            {
                return "BaseFieldsFormatSettings";
            }
            public static string OutputFieldsFormatKey()
            {
                return "OutputFieldsFormatSettings";
            }
            public static string ToMatchKey()
            {
                return "ToMatch";
            }
        }
		
		/// <summary>
		/// Column names of the single project row. LoadProject casts the four option columns
		/// directly, so a file without one of them fails to load because DBNull cannot be cast.
		/// </summary>
		public class SettingKeys
		{
			public static string VersionKey()
			{
				return "Version";
			}
			public static string FormatSettingsKey()
			{
				return "FormatSettings";
			}
			public static string CleaningSettingsKey()
			{
				return "CleaningSettings";
			}
			public static string ProjectKey()
			{
				return "Project";
			}
			public static string FuzzyLevelKey()
			{
				return "FuzzyLevel";
			}
			public static string FastCandidateLevelKey()
			{
				return "FastCandidateLevel";
			}
			public static string ExcludeZeroScoresKey()
			{
				return "ExcludeRecordsWhereAnyFieldHasMatchScoreZero";
			}
			public static string FindDuplicatesKey()
			{
				return "FindDuplicatesWithinDifferentTablesOnly";
			}
		}

		/// <summary>
		/// Filter string in the description|pattern form that file dialogs take.
		/// </summary>
		public static string FileFilter()
		{
			return "Data Match project files (*.dmproj)|*.dmproj";
		}

		/// <summary>
		/// Stored in the Version column of each new project table.
		/// </summary>
		private static string GetVersion() 
		{ 
			return "1.0";
		}

		public Project()
		{
			// The cleaning collection starts with one node, named Clean All.
			this.cleaningCollection = new App.NodeCollection(this);
			this.cleaningCollection.Add (new App.TreeNode());
			
			//
			// clean data
			//
			this.cleaningCollection[0].Name = "Clean All";
			
			// Both trees get ToFieldArray as their fields provider; the format tree is built with
			// baseGroup as its third argument.
			NodeGroup baseGroup = new NodeGroup(this , new NodeGroup.FieldsProvider(this.ToFieldArray), null);
			
			this.formatTree = new NodeGroup(this, new NodeGroup.FieldsProvider(this.ToFieldArray), baseGroup);
			
			this.formatTree.AddCollection(new Analysis.NodeCollection(this, Project.ProjectKeys.ProjectKey(),true));
			this.formatTree.GetCollection(0).SetRolledUp(false);
			
			//
			// create a table for saving the project into
			//
			this.CreateProjectTable();

			// Options are created last, once the table and trees exist.
			this.CurrentOptions(new MatchOptions(this));
		}

		/// <summary>
		/// Returns null rather than throwing for an index out of range.
		/// </summary>
		public DataSourceManager GetItem(int index)
		{
			DataSourceManager result = null;
			if (index >= 0 && index < this.ItemCount())
			{
				result = this.items[index];
			}
			return result;
		}
		
		public DataTable GetProjectTable()
		{
			return this.projectTable;
		}
		
		public DataTable GetMasterDataSet()
		{
			// The nested datasets table stored in row 0; row i describes items[i] once RebuildRows
			// or LoadProject has run.
			return this.GetProjectTable().Rows[0][Project.SettingKeys.ProjectKey()] as DataTable;
		}

		public int ItemCount()
		{
			return this.items.Count;
		}

		public App.NodeCollection CleaningCollection()
		{
			return this.cleaningCollection;
		}

		public void CleaningCollection(App.NodeCollection collection)
		{
			this.cleaningCollection = collection;
		}

		public NodeGroup FormatTree()
		{
			return this.formatTree;
		}
		
		public bool MatchMode()
		{
			return this.matchMode;
		}
		
		public void MatchMode(bool value)
		{
			this.matchMode = value;
		}
		
		public int SelectedIndex()
		{
			return this.selectedIndex;
		}

		/// <summary>
		/// Selecting a source resets selectedItemIndex to -1, so the next match-mode MoveNext
		/// starts at the first selected item and reads a record.
		/// </summary>
		public void SelectedIndex(int index)
		{
			this.selectedIndex = index;
			this.selectedItemIndex = -1;
		}
		
		public MatchOptions CurrentOptions()
		{
			return this.currentOptions;
		}
		
		public void CurrentOptions(MatchOptions options)
		{
			this.currentOptions = options;
		}
		
        public float FuzzyLevel()
        {
            return this.fuzzyLevel;
        }

        /// <summary>
        /// The option setters mark the project unsaved only when the value actually changes.
        /// </summary>
        public void FuzzyLevel(float value)
        {
            if (this.fuzzyLevel != value)
            {
                this.fuzzyLevel = value;
                this.IsSaved(false);
            }
        }

        public float FastCandidateLevel()
        {
            return this.fastCandidateLevel;
        }
		
        public void FastCandidateLevel(float value)
        {
            if (this.fastCandidateLevel != value)
            {
                this.fastCandidateLevel = value;
                this.IsSaved(false);
            }
        }
        
        public bool ExcludeZeroScores()
        {
            return this.excludeZeroScores;
        }
	
        public void ExcludeZeroScores(bool value)
        {
            if (this.excludeZeroScores != value)
            {
                this.excludeZeroScores = value;
                this.IsSaved(false);
            }
        }

        public bool FindDuplicatesAcrossTables()
        {
            return this.findDuplicatesAcrossTables;
        }
	
        public void FindDuplicatesAcrossTables(bool value)
        {
            if (this.findDuplicatesAcrossTables != value)
            {
                this.findDuplicatesAcrossTables = value;
                this.IsSaved(false);
            }
        }

        public delegate void FlagChangedHandler(bool value);
        public FlagChangedHandler SavedChanged;
		
        public bool IsSaved()
        {
            return this.isSaved;
        }
        private bool isSaved = true;

        /// <summary>
        /// SavedChanged fires on every call, even when the flag does not change.
        /// </summary>
        public void IsSaved(bool value)
        {
            this.isSaved = value;
            if (this.SavedChanged != null)
            {
                SavedChanged(this.isSaved);
            }
        } 
        
        /// <summary>
        /// Determines the total amount to process for the project.
        /// Takes into account only the data sources that are marked to process
        /// </summary>		
        public int TotalWeight()
        {
            // For sources of 100, 50 and 20 records where only the second is not ToMatch, the
            // result is 120.
            int result = 0;
            for (int i = 0; i < this.ItemCount(); i++)
            {
                if (this.GetItem(i).ToMatch())
                {
                    result += this.GetItem(i).DataSet().RecordCount();
                }
            }
            return result;
        }

        /// <summary>
        /// Name of the project
        /// </summary>
		public string ProjectName()
        {
            return projectName;
        }
        private string projectName;

        /// <summary>
        /// ProjectNameChanged fires on every call, including the ones from SaveProject and
        /// LoadProject.
        /// </summary>
        public void ProjectName(string name)
        {
            this.projectName = name;
            if (ProjectNameChanged != null)
            {
                ProjectNameChanged();
            }
        }
		public delegate void ChangedHandler();

        public ChangedHandler ProjectNameChanged;
    
		/// <summary>
		/// Gets the fields for the data sources
		/// </summary>
        public IValueSource[] ToFieldArray()
        {
            // One entry per item in list order, taken from the item's View().
            IValueSource[] result = new IValueSource[this.ItemCount()];
            for (int i = 0; i < this.ItemCount(); i++)
            {
                result[i] = this.GetItem(i).View();
            }
            return result;
        }

        /// <summary>
        /// Schema of the nested datasets table, one row per data source, with several columns
        /// holding further DataTables. Saving with XmlWriteMode.WriteSchema stores these column
        /// types so ReadXml can restore them.
        /// </summary>
        public static DataTable BuildDatasetSchema()
        {
            DataTable dataTable = new DataTable("datasets");
            DataColumn column = new DataColumn(DataSourceKeys.DataSourceTypeKey(), typeof(string), "", MappingType.Element);
            dataTable.Columns.Add(column);
            column = new DataColumn(DataSourceKeys.ColumnSettingsKey(), typeof(DataTable), "", MappingType.Element);
            dataTable.Columns.Add(column);
            column = new DataColumn(DataSourceKeys.SelectCommandKey(), typeof(string), "", MappingType.Element);
            dataTable.Columns.Add(column);
            column = new DataColumn(DataSourceKeys.TableNameKey(), typeof(string), "", MappingType.Element);
            dataTable.Columns.Add(column);
            column = new DataColumn(DataSourceKeys.FileNameKey(), typeof(string), "", MappingType.Element);
            dataTable.Columns.Add(column);
            column = new DataColumn(DataSourceKeys.SchemaNameKey(), typeof(string), "", MappingType.Element);
            dataTable.Columns.Add(column);
            column = new DataColumn(DataSourceKeys.ConfigurationKey(), typeof(string), "", MappingType.Element);
            dataTable.Columns.Add(column);
            column = new DataColumn(DataSourceKeys.MasterDataSetKey(), typeof(bool), "", MappingType.Element);
            dataTable.Columns.Add(column);
            column = new DataColumn(DataSourceKeys.FormatSettingsKey(), typeof(DataTable), "", MappingType.Element);
            dataTable.Columns.Add(column);
            column = new DataColumn(DataSourceKeys.BaseFieldsFormatKey(), typeof(DataTable), "", MappingType.Element);
            dataTable.Columns.Add(column);
            column = new DataColumn(DataSourceKeys.OutputFieldsFormatKey(), typeof(DataTable), "", MappingType.Element);
            dataTable.Columns.Add(column);
            column = new DataColumn(DataSourceKeys.CleaningSettingsKey(), typeof(DataTable), "", MappingType.Element);
            dataTable.Columns.Add(column);
            column = new DataColumn(DataSourceKeys.FieldsCleaningKey(), typeof(DataTable), "", MappingType.Element);
            dataTable.Columns.Add(column);
            column = new DataColumn(DataSourceKeys.ToMatchKey(), typeof(bool), "", MappingType.Element);
            dataTable.Columns.Add(column);
            return dataTable;
        }
        
		/// <summary>
		/// Builds the project table with its settings columns and exactly one row. It stamps the
		/// version and puts an empty datasets table in the Project column, which is assigned after
		/// the row is added. LoadProject calls this again to start over after a failure.
		/// </summary>
		private void CreateProjectTable()
        {
            this.projectTable = new DataTable("project");
            DataColumn column = new DataColumn(Project.SettingKeys.VersionKey(), typeof(string), "", MappingType.Element);
            this.projectTable.Columns.Add(column);
            column = new DataColumn(Project.SettingKeys.FormatSettingsKey(), typeof(DataTable), "", MappingType.Element);
            this.projectTable.Columns.Add(column);
            column = new DataColumn(Project.SettingKeys.CleaningSettingsKey(), typeof(DataTable), "", MappingType.Element);
            this.projectTable.Columns.Add(column);
            column = new DataColumn(Project.SettingKeys.ProjectKey(), typeof(DataTable), "", MappingType.Element);
            this.projectTable.Columns.Add(column);
            column = new DataColumn(Project.SettingKeys.FuzzyLevelKey(), typeof(float), "", MappingType.Element);
            this.projectTable.Columns.Add(column);
            column = new DataColumn(Project.SettingKeys.FastCandidateLevelKey(), typeof(float), "", MappingType.Element);
            this.projectTable.Columns.Add(column);
            column = new DataColumn(Project.SettingKeys.ExcludeZeroScoresKey(), typeof(bool), "", MappingType.Element);
            this.projectTable.Columns.Add(column);
            column = new DataColumn(Project.SettingKeys.FindDuplicatesKey(), typeof(bool), "", MappingType.Element);
            this.projectTable.Columns.Add(column);
            DataRow row = this.GetProjectTable().NewRow();
            row[Project.SettingKeys.VersionKey()] = GetVersion();
            this.GetProjectTable().Rows.Add(row);
            DataTable dt = BuildDatasetSchema();
            row[Project.SettingKeys.ProjectKey()] = dt;
        }
        
		/// <summary>
		/// Scans every item and returns the last one whose row has the master flag set, or null if
		/// none is set. Needs at least one nested row per item.
		/// </summary>
		public DataSourceManager GetSelectedItem()
        {
            DataSourceManager result = null;
            for (int i = 0; i < this.ItemCount(); i++)
            {
                if ((bool)this.GetMasterDataSet().Rows[i][Project.DataSourceKeys.MasterDataSetKey()])
                {
                    result = this.GetItem(i);
                }
            }
            return result;
        }
		
		public void SetSelectedItem(DataSourceManager item)
        {
            // Sets the flag to true for the row of the item that is the same object as item and
            // false for all others, so a null item clears every flag.
            for (int i = 0; i < this.ItemCount(); i++)
            {
				this.GetMasterDataSet().Rows[i][Project.DataSourceKeys.MasterDataSetKey()] = (this.items[i] == item);
            }
        }

		/// <summary>
		/// Gives each item a new formatter over its current data set and runs it.
		/// </summary>
		public void RebuildItems()
        {
            for (int i = 0; i < this.ItemCount(); i++)
            {
                this.GetItem(i).SetFormatter (new DataSetFormatter (this.GetItem(i).DataSet()));
                this.GetItem(i).Formatter().Format();
            }
        }

		private void SetNameFromPath(string fileName)
        {
            this.ProjectName(Path.GetFileName(fileName));
        }

        /// <summary>
        /// Copies the four option values into row 0 and writes the whole table with its schema.
        /// Item rows are written as they currently stand; this method does not call RebuildRows.
        /// </summary>
        public void SaveProject(string fileName)
        {
            this.SetNameFromPath(fileName);
            this.GetProjectTable().Rows[0][Project.SettingKeys.FuzzyLevelKey()] = this.FuzzyLevel();
            this.GetProjectTable().Rows[0][Project.SettingKeys.FastCandidateLevelKey()] = this.FastCandidateLevel();
            this.GetProjectTable().Rows[0][Project.SettingKeys.ExcludeZeroScoresKey()] = this.ExcludeZeroScores();
            this.GetProjectTable().Rows[0][Project.SettingKeys.FindDuplicatesKey()] = this.FindDuplicatesAcrossTables();
            this.GetProjectTable().WriteXml(fileName, XmlWriteMode.WriteSchema);
            this.IsSaved(true);
        }
		
		public bool LoadProject(string fileName)
        {
            bool bLoadOK = false;
            try
            {
                // Clearing first leaves no stale items behind; the catch block also builds a fresh
                // table.
                this.items.Clear();
                this.GetProjectTable().Clear();
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTD processing is prohibited and no resolver is set, so the reader neither
                // fetches nor expands external entities.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(fileName, readerSettings))
                {
                    this.GetProjectTable().ReadXml(reader);
                }
                // These calls go through the setters, which may mark the project unsaved;
                // IsSaved(true) at the end sets the flag back.
                this.FuzzyLevel((float)this.GetProjectTable().Rows[0][Project.SettingKeys.FuzzyLevelKey()]);
                this.FastCandidateLevel((float)this.GetProjectTable().Rows[0][Project.SettingKeys.FastCandidateLevelKey()]);
                this.ExcludeZeroScores((bool)this.GetProjectTable().Rows[0][Project.SettingKeys.ExcludeZeroScoresKey()]);
                this.FindDuplicatesAcrossTables((bool)this.GetProjectTable().Rows[0][Project.SettingKeys.FindDuplicatesKey()]);
                // Items are created in row order, so items[i] matches row i in the loop further
                // down.
                foreach (DataRow rowItem in this.GetMasterDataSet().Rows)
                {
                    DataSourceManager source = new DataSourceManager(this);
                    source.LoadSettings(rowItem);
					source.SetToMatch((bool)rowItem[Project.DataSourceKeys.ToMatchKey()]);
                    this.items.Add(source);
                    // A data set has to exist before its fields cleaning is restored below.
                    if (!source.HasDataSet())
                    {
                        source.ReloadDataSet(); // create a new one
                    }
					
                    source.ExportOptions().Model.FromDataTable ((DataTable)rowItem[Project.DataSourceKeys.BaseFieldsFormatKey()]);
                    source.Groups().FromDataTable ((DataTable)rowItem[Project.DataSourceKeys.FormatSettingsKey()]);
                    source.CleaningRules().FromDataTable ((DataTable)rowItem[Project.DataSourceKeys.CleaningSettingsKey()]);
                    source.DataSet().FieldsCleaning().FromDataTable ((DataTable)rowItem[Project.DataSourceKeys.FieldsCleaningKey()]);
				}
                // The project-wide format tree and cleaning rules are restored only after all
                // items exist.
                FormatTree().FromDataTable ((DataTable)this.GetProjectTable().Rows[0][Project.SettingKeys.FormatSettingsKey()]);
                this.CleaningCollection().FromDataTable((DataTable)this.GetProjectTable().Rows[0][Project.SettingKeys.CleaningSettingsKey()]);
                this.CurrentOptions().Refresh();
                // For each item at the matching row index, the export options are initialised
                // before their saved output mapping is merged; options are refreshed before and
                // after this pass.
                for (int i = 0; i < this.ItemCount(); i++)
                {
                    this.GetItem(i).ExportOptions().Initialize();
                    this.GetItem(i).ExportOptions().OutputMapping().MergeFromTable((DataTable)this.GetMasterDataSet().Rows[i][Project.DataSourceKeys.OutputFieldsFormatKey()]);
                }
                this.CurrentOptions().Refresh();
                this.SetNameFromPath(fileName);
                this.IsSaved(true);
                bLoadOK = true;
            }
            catch (Exception er)
            {
                // Any failure, including a missing settings value that cannot be cast, drops the
                // partial load, resets to an empty project table, shows the message and returns
                // false.
                this.items.Clear();
                this.CreateProjectTable();
                MessageBox.Show("Problem: " + er.Message);
            }
            return bLoadOK;
        }
		
		
		/// <summary>
		/// Reloads the data set of each item in turn.
		/// </summary>
		public void ResetItems()
        {
            for (int i = 0; i < this.ItemCount(); i++)
            {
				DataSourceManager source = this.GetItem(i);
                source.ReloadDataSet();
            }            
        }
		
        /// <summary>
        /// A new item gets a data set if it lacks one, then the rows are rebuilt so the nested
        /// table holds its row before the options refresh.
        /// </summary>
        public void AddItem(DataSourceManager item)
        {
            if (!item.HasDataSet())
            {
                // create a new one
                item.ReloadDataSet ();
            }
            this.items.Add(item);
            this.RebuildRows();
            this.CurrentOptions().Refresh();
            this.IsSaved(false);
        }

        /// <summary>
        /// Removal is by reference. Options are refreshed and the project is marked unsaved even
        /// when item is null.
        /// </summary>
        public void RemoveItem(DataSourceManager item)
        {
            if (item != null)
            {
                this.items.Remove(item);
                this.RebuildRows();
            }
            this.CurrentOptions().Refresh();
            this.IsSaved(false);
        }
		
		public void SyncRowSelections()
        {
            // Does nothing unless the nested table has exactly one row per item. Each
            // master-flagged row gives its provider SelectedValue and every other row gives
            // UnselectedValue.
            if (this.ItemCount() == this.GetMasterDataSet().Rows.Count)
            {
                for (int i = 0; i < this.GetMasterDataSet().Rows.Count; i++)
                {
                    DataRow row = this.GetMasterDataSet().Rows[i];
                    DataSourceManager source = this.GetItem(i);
                    ProjectDescriptor settings = source.Provider().ToSettings();					
					settings.SetSelection((bool)row[Project.DataSourceKeys.MasterDataSetKey()] ? Project.SelectedValue : Project.UnselectedValue);
					source.Provider().ApplySettings (settings);
                }
            }
        }

		public void RebuildRows()
        {
            // Rewrites all rows from the current state: the format tree and cleaning tables go
            // into row 0, then each item writes its own row through SaveSettings in list order.
            this.GetMasterDataSet().Rows.Clear();
            this.GetProjectTable().Rows[0][Project.SettingKeys.FormatSettingsKey()] = this.FormatTree().ToDataTable();
            this.GetProjectTable().Rows[0][Project.SettingKeys.CleaningSettingsKey()] = this.CleaningCollection().ToDataTable();
            foreach (DataSourceManager item in this.items)
            {
                DataRow dr = this.GetMasterDataSet().NewRow();
                item.SaveSettings(dr);
                this.GetMasterDataSet().Rows.Add(dr);
            }
        }

        /// <summary>
        /// Opens the source's export options, rebuilds fieldMap for it and records the selected
        /// source index as StartRow.
        /// </summary>
        private void BeginSource(DataSourceManager source)
        {
            source.ExportOptions().Open ("", false);
            this.BuildFieldMap(source);
            this.startRow = this.SelectedIndex();
        }
         	
		/// <summary>
		/// fieldMap[j] is the column in this source that matches row j of the master's output
		/// mapping, so a master item must be flagged. For the master itself the map is the
		/// identity, e.g. [0, 1, 2] for three mapping rows. Other sources get MapOrdinals against
		/// the master.
		/// </summary>
		private void BuildFieldMap(DataSourceManager source)
        {
            source.ExportOptions().Close();
            MappingSet master = this.GetSelectedItem().ExportOptions().OutputMapping();
            this.fieldMap = new int[master.RowCount()];
            // The item is found by reference; its row supplies the master flag.
            int index = this.items.IndexOf(source);
            if ((bool)this.GetMasterDataSet().Rows[index][Project.DataSourceKeys.MasterDataSetKey()])
            {
                for (int j = 0; j < this.fieldMap.Length; j++)
                {
					this.fieldMap[j] = j;
                }
                return;
            }
            this.fieldMap = source.ExportOptions().OutputMapping().MapOrdinals(master);
        }
	
		/// <summary>
		/// Creates the merged mapping from the fields of the master data set
		/// </summary>
		private void BuildMergedMapping()
        {
            // After the master's fuzzy items come two string columns, Original Field Name and
            // Common Match, at the next free columns. With four fuzzy items they take columns 4
            // and 5 and RowCount becomes 6. selectedOrdinals keeps the master column of each
            // selected item for ReadField's last two columns. With no master the mapping stays
            // empty.
            DataSourceManager master = this.GetSelectedItem();
            this.mergedMapping = new MappingSet();
            if (master != null)
            {
                this.fuzzyItemCount = master.ExportOptions().OutputMapping().FuzzyItems().Count;
                for (int i = 0; i < this.fuzzyItemCount; i++)
                {
                    ItemState item = master.ExportOptions().OutputMapping().FuzzyItems()[i];
					this.mergedMapping.AddItem (item);
                }
                this.selectedItemCount = master.ExportOptions().OutputMapping().SelectedItems().Count;
                selectedOrdinals = new int[this.selectedItemCount];
                for (int i = 0; i < master.ExportOptions().OutputMapping().SelectedItems().Count; i++)
                {
                    ItemState item = master.ExportOptions().OutputMapping().SelectedItems()[i];
                    selectedOrdinals[i] = item.Column();
                }
                ItemState originalName = new ItemState();
                originalName.SetName("Original Field Name");
                originalName.SetPrimaryKey(false);
                originalName.SetColumn (mergedMapping.RowCount());
                originalName.SetDataType(typeof(string));
                this.mergedMapping.AddItem (originalName);
                ItemState commonMatch = new ItemState();
                commonMatch.SetName("Common Match");
                commonMatch.SetPrimaryKey(true);
                commonMatch.SetColumn (mergedMapping.RowCount());
                commonMatch.SetDataType(typeof(string));
                this.mergedMapping.AddItem (commonMatch);
                this.mergedMapping.Reclassify ();
            }
        }

		/// <summary>
		/// Starts reading at the first ToMatch source. If none is marked, SelectedIndex stays 0 and
		/// no source is begun.
		/// </summary>
		public void Open(string fileName, bool exclusive)
        {
            this.SelectedIndex(0);
            for (int i = 0; i < this.ItemCount(); i++)
            {
                if (this.GetItem(i).ToMatch())
                {
                    this.SelectedIndex(i);
                    this.BeginSource(this.GetItem(i));
                    break;
                }
            }
            this.BuildMergedMapping();
        }
		
		public void Close()
        {
            // Closes the export options of each item.
            foreach (DataSourceManager item in this.items)
            {
                item.ExportOptions().Close();
            }
        }

		public bool MoveNext()
        {
            bool result;
            // A selected index of int.MaxValue means reading is over.
            if (this.SelectedIndex() == int.MaxValue)
            {
                result = false;
            }
            else
            {
                result = true;
                // In match mode each record is returned selectedItemCount times, once per selected
                // item. With two selected items, the index moves from -1 to 0 and a record is
                // read, then to 1 with the same record, then it wraps to 0 and the next record is
                // read.
                if (this.MatchMode())
                {
                    if (this.selectedItemIndex < this.selectedItemCount - 1)
                    {
                        this.selectedItemIndex++;
                        if (this.selectedItemIndex == 0)
                        {
                            result = this.ReadNext();
                        }
                        return result;
                    }
                    else
                    {
                        this.selectedItemIndex = 0;
                    }
                }
                result = this.ReadNext();
            }
            return result;
		}
        private int startRow;
        private int[] fieldMap;
        private int fuzzyItemCount;
        private MappingSet mergedMapping;
        private int selectedItemCount;
        /// <summary>
        /// -1 before the first match-mode read, otherwise a position in selectedOrdinals.
        /// </summary>
        private int selectedItemIndex;
        private int[] selectedOrdinals;
        private MappingSet outputMapping;
        private DataTable projectTable;

		/// <summary>
		/// Advances the current source. When it is exhausted, moves to the next ToMatch source and
		/// calls MoveNext rather than ReadNext, so selectedItemIndex, reset to -1 by SelectedIndex,
		/// restarts at 0 and a row is read. Empty sources are passed over through this recursion,
		/// and false is returned once no later source is marked.
		/// </summary>
		private bool ReadNext()
        {
            bool hasRow = this.items[this.SelectedIndex()].ExportOptions().MoveNext();
            if (!hasRow)
            {
                bool found = false;
                for (int i = this.SelectedIndex() + 1; i < this.items.Count; i++)
                {
                    if (this.GetItem(i).ToMatch())
                    {
                        this.SelectedIndex(i);
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    this.BeginSource(this.items[this.SelectedIndex()]);
                    hasRow = this.MoveNext();
                }
            }
            return hasRow;
        }
        private App.NodeCollection cleaningCollection;
        private NodeGroup formatTree;
        private bool matchMode;
        private int selectedIndex;
        private MatchOptions currentOptions;

		/// <summary>
		/// In match mode, indexes below RowCount-2 read the mapped fuzzy field, RowCount-2 returns
		/// the source field name of the current selected item, and the last index returns that
		/// field's value. Otherwise index is a row of the master's output mapping, translated
		/// through fieldMap.
		/// </summary>
		public object ReadField(int index)
        {
            object result = null;
            if (this.MatchMode())
            {
                if (index < this.mergedMapping.RowCount() - 2)
                {
                    ItemState field = this.mergedMapping[index];
                    int ordinal = field.Column();
                    result = this.items[this.SelectedIndex()].ExportOptions().ReadField(this.fieldMap[ordinal]);
                }
                else if (index == this.mergedMapping.RowCount() - 2)
                {
                    int ordinal = this.selectedOrdinals[this.selectedItemIndex];
                    result = this.items[this.SelectedIndex()].ExportOptions().GetSourceFieldName(this.fieldMap[ordinal]);
                }
                else
                {
                    int ordinal = this.selectedOrdinals[this.selectedItemIndex];
                    result = this.items[this.SelectedIndex()].ExportOptions().ReadField(this.fieldMap[ordinal]);
                }
            }
            else
            {
                result = this.items[this.SelectedIndex()].ExportOptions().ReadField(this.fieldMap[index]);
            }
            return result;
        }
		
		/// <summary>
		/// The merged mapping size in match mode, otherwise one per master output mapping row.
		/// </summary>
		public int FieldCount
        {
            get
            {
            if (this.MatchMode())
            {
                return this.mergedMapping.RowCount();
            }
            return this.fieldMap.Length;
            }
        }
		
		/// <summary>
		/// Outside match mode this is the master's output mapping while outputMapping is unset.
		/// </summary>
		public MappingSet Mapping
        {
            get
            {
            MappingSet result = null;
            if (this.MatchMode())
            {
                result = this.mergedMapping;
            }
            else if (this.outputMapping == null)
            {
                result = this.GetSelectedItem().ExportOptions().OutputMapping();
            }
            return result;
            }
        }

		public string Description()
        {
            return "Project reader";
        }
		
		public int StartRow
        {
            get { return this.startRow; }
            // Assignments are ignored; the value changes only in BeginSource.
            set { }
        }
		
		/// <summary>
		/// index selects a data source, and that source's display name is returned.
		/// </summary>
		public string GetFieldName(int index)
        {
            return this.GetItem(index).DisplayName();
        }

        /// <summary>
        /// Defaults for a new project; LoadProject replaces them with the saved values.
        /// </summary>
        private float fuzzyLevel = 0.6f;
        private float fastCandidateLevel = 0.7f;
     

        private bool excludeZeroScores = true;
        private System.Collections.Generic.List<DataSourceManager> items = new System.Collections.Generic.List<DataSourceManager>();
    }
}
