/*
 * Shows a Project of data sources in a tabbed view. The first tab lists the sources in a grid
 * bound to the project's master data set, with the selected source's rows in a second grid beneath
 * it. Each source also gets its own tab holding a grid of its rows. Every change (new, load, add,
 * remove, checkbox edit) ends in RefreshView, which rebinds the binding source, the
 * selected-source grid and the per-source tabs, then raises DataChanged. The master flag column is
 * kept to at most one true row, enforced both when the grid cell is edited and when the underlying
 * DataTable column changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using DevExpress.XtraBars;
using Analysis;
using App2;

namespace App
{
    public class DataBrowserControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region "屬性"
        /// <summary>
        /// Public delegate fields, each invoked only after a null check: DataChanged at the end of
        /// every RefreshView, and CloseRequested when the close toolbar item is clicked.
        /// </summary>
        public CloseRequestedHandler CloseRequested;
        public DataChangedHandler DataChanged;

        /// <summary>
        /// Passed as the current argument to BindGrid for the selected-source grid; BindGrid skips
        /// rebinding when the selected item is this same instance.
        /// </summary>
        private DataSourceManager masterSource;
        private Project catalog  = null;
        /// <summary>
        /// An empty string means the catalog has no file; it is set by the file constructor, by a
        /// successful LoadCatalog and by a confirmed SaveAs.
        /// </summary>
        private string fileName = "";

        public Project Catalog
        {
            get
            {
                return catalog;
            }
            // Assigning a non-null project rebuilds its rows, then hooks the master table's
            // ColumnChanged for master-flag exclusion and ProjectNameChanged for the tab caption;
            // assigning null only clears the reference.
            set
            {
                catalog = value;

                if (catalog != null)
                {
                    catalog.RebuildRows();

                    // 主檔只能有一個被設定
                    this.Catalog.GetMasterDataSet().ColumnChanged += new DataColumnChangeEventHandler(this.MasterTable_ColumnChanged);

                    // 更新分頁標籤顯示
                    catalog.ProjectNameChanged += new Project.ChangedHandler(UpdateTabCaption);
                }
            }
        }
        #endregion


        #region "建構子"
        public DataBrowserControl() 
        {
            InitializeComponent();

            // 初始化選單
            BarStyler.ConfigureBar(mainBar);
        }

        /// <summary>
        /// The file name is stored before LoadCatalog runs, so it stays set even when LoadProject
        /// returns false.
        /// </summary>
        public DataBrowserControl(string fileName) :this()
        {
            this.fileName = fileName;
            LoadCatalog(fileName);
        }
        #endregion

        #region "屬性"
        public string FileName
        {
            get
            {
                return fileName;
            }
        }

        /// <summary>
        /// Returns null when the binding source has no current item or the current item is not a
        /// DataRowView.
        /// </summary>
        private DataRow CurrentRow
        {
            get
            {
                DataRow row = null;
                DataRowView view = catalogBindingSource.Current as DataRowView;
                if (view != null)
                {
                    row = view.Row;
                }
                return row;
            }
        }

        /// <summary>
        /// Maps the binding-source position to a catalog item index, relying on master data set
        /// rows and catalog items sharing the same order. With 3 items, position 2 gives
        /// GetItem(2), while position 3 or -1 gives null.
        /// </summary>
        private DataSourceManager GetSelectedSource()
        {
            DataSourceManager source = null;
            if (catalogBindingSource.Position >= 0)
            {
                Int32 position = catalogBindingSource.Position;
                if (position < Catalog.ItemCount())
                {
                    source = Catalog.GetItem(position);
                }
            }
            return source;
        }
        #endregion

        #region "公開方法"
        /// <summary>
        /// Goes through the Catalog setter, so the new empty project gets its event hooks before
        /// the view is redrawn.
        /// </summary>
        public void NewCatalog()
        {
            Catalog = new Project();
            RefreshView();
        }

        /// <summary>
        /// Always starts from a fresh empty project, so a failed load or an empty name leaves an
        /// empty catalog on screen; on success the name is recorded and the view redrawn again.
        /// </summary>
        public void LoadCatalog(String fileName)
        {
            NewCatalog();
            if (fileName != "")
            {
                // 開啟檔案
                if (this.Catalog.LoadProject(fileName) == true)
                {
                    this.Catalog.GetMasterDataSet().ColumnChanged += new DataColumnChangeEventHandler(this.MasterTable_ColumnChanged);
                    this.fileName = fileName;
                    RefreshView();
                }
            }
        }

        public void OpenCatalog()
        {
            String name = ChooseFileName();
            if (name != "")
            {
                this.LoadCatalog(name);
            }
        }

        /// <summary>
        /// ResetItems runs on the existing project before the redraw, so the grids and detail tabs
        /// show its state after the reset.
        /// </summary>
        public void RefreshCatalog()
        {
            this.Catalog.ResetItems();
            RefreshView();
        }

        /// <summary>
        /// Returns an empty string when the dialog is cancelled, which callers treat as no file.
        /// DoEvents processes pending window messages before the name is returned and any loading
        /// starts.
        /// </summary>
        public static String ChooseFileName()
        {
            String fileName = "";
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = Project.FileFilter();
            dialog.RestoreDirectory = true;
            dialog.InitialDirectory = PathHelper.GetDataDirectory();
            dialog.Multiselect = false;

            if (dialog.ShowDialog() == DialogResult.OK){
				Application.DoEvents();
				fileName = dialog.FileName;
            } 
            dialog.Dispose();
            return fileName;
        }
        #endregion

        #region "私有方法"
        // 增加流程新數據
        private void AddDataSource(DataSourceType type)
        {
            // The current selection is read before the configuration step, so a new source's
            // StartRow is 0 only when the catalog had no selected item yet, and -1 otherwise. The
            // source is added only when ConfigureSource returns true and a provider exists.
            // MoveLast then makes the new row current before the redraw.
            DataSourceManager source = new DataSourceManager(Catalog);
            DataSourceManager selected = this.Catalog.GetSelectedItem();
            if (source.ConfigureSource(type, LookAndFeel) == true && source.Provider() != null)
            {
                if (selected == null )
                {
                    source.Provider().StartRow = 0;
                }
                else
                {
                    source.Provider().StartRow = -1;

                }
                Catalog.AddItem(source);
                catalogBindingSource.MoveLast();
                RefreshView();
            }
        }

        /// <summary>
        /// Works on the grid's first view. A null source clears the columns. A source without a
        /// data set, or one equal to current, leaves the grid untouched. Otherwise columns are
        /// cleared so they regenerate from the new BindableRowList.
        /// </summary>
        private void BindGrid(GridControl grid, DataSourceManager source, DataSourceManager current)
        {
            GridView view = grid.Views[0] as GridView;

            if (source != null)
            {
                if (source.HasDataSet() == true && source != current)
                {
                    view.Columns.Clear();
                    grid.DataSource = new BindableRowList(source.View());
                    // Removing before adding keeps exactly one AutoFitColumns handler however
                    // often the grid is rebound; the direct call fits the columns to the current
                    // size.
                    grid.SizeChanged -= new EventHandler(GridHelper.AutoFitColumns);
                    grid.SizeChanged += new EventHandler(GridHelper.AutoFitColumns);
                    GridHelper.AutoFitColumns(grid, null);
                    GridHelper.ShowSummary(view);
                 }
            }
            else
            {
                view.Columns.Clear();
            }
        }

        /// <summary>
        /// Order matters: the binding source gets the master data set first, then the
        /// selected-source grid is bound, then the detail tabs are synced to the item count, and
        /// only then are listeners told of the change.
        /// </summary>
        private void RefreshView()
        {
            catalogBindingSource.DataSource = Catalog.GetMasterDataSet();

            // 主檔栏位
            DataSourceManager selected = Catalog.GetSelectedItem();
            BindGrid(selectedGrid, selected, masterSource);

            // 明細檔資訊更新
            UpdateDetailTabs();

            // 更新流程
            if (DataChanged != null)
            {
                DataChanged();
            }
        }
        
        /// <summary>
        /// Page 0 is the catalog tab, so item i sits on page i + 1; with 2 items, pages 1 and 2 get
        /// captions like "Format: name". Passing null as current forces each detail grid to rebind
        /// on every refresh.
        /// </summary>
        private void UpdateDetailTabs()
        {
            EnsureDetailTabs();

            for (Int32 index = 0; index < Catalog.ItemCount(); index++)
            {
                Int32 pageIndex = index + 1;
                XtraTabPage page = tabControl.TabPages[pageIndex];
                DataSourceManager source = Catalog.GetItem(index);
                ProjectDescriptor descriptor = source.Provider().ToSettings();
                page.Text = source.Provider().Format + ": " + descriptor.GetName();
                // Relies on the grid being the first control that EnsureDetailTabs put on each
                // page.
                GridControl grid = page.Controls[0] as GridControl;
                BindGrid(grid, source, null);
            }
        }

        /// <summary>
        /// Targets one page per item plus the catalog page, so 2 items want 3 pages.
        /// </summary>
        private void EnsureDetailTabs()
        {
            Int32 count = Catalog.ItemCount() + 1;   // 索引資料數+主檔
            if (tabControl.Controls.Count > count)
            {
                // Walks backward from the last page so removals don't shift indexes still to be
                // visited; with 5 pages and a count of 3, indexes 4 and 3 are removed.
                for (Int32 index = tabControl.TabPages.Count - 1; index >= count; index--)
                {
                    tabControl.TabPages.RemoveAt(index);
                }
            }
            if (tabControl.Controls.Count < count)
            {
                for (Int32 index = tabControl.TabPages.Count; index < count; index++)
                {
                    // Each added page holds a fill-docked GridControl whose GridView has
                    // ColumnAutoWidth off, so the AutoFitColumns helper, not the view, sizes the
                    // columns.
                    XtraTabPage page = new XtraTabPage();
                    page.Name = Localizer.GetText("␯ᧀᚱᓇ⏁") + index.ToString();
                    tabControl.TabPages.Add(page);
                    page.Tooltip = Localizer.GetText("᩸ᕑᓆ⑔ᚘᛚ⏖ᦴ");
                    GridControl grid = new GridControl();
                    grid.Dock = DockStyle.Fill;
                    page.Controls.Add(grid);
                    GridView view = new GridView(grid);
                    view.OptionsView.ColumnAutoWidth = false;
                    grid.ViewCollection.Add(view);
                    grid.MainView = view;
                }
            }
        }
        #endregion

        #region "公開方法"
        
        /// <summary>
        /// Rows are rebuilt before the dialog opens so the saved project reflects the grid.
        /// FileName changes only when the user confirms; RestoreDirectory false leaves the process
        /// current directory at the chosen folder.
        /// </summary>
        public void SaveAs()
        {
            Catalog.RebuildRows();
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = Project.FileFilter();
            dialog.InitialDirectory = PathHelper.GetDataDirectory();
            dialog.RestoreDirectory = false;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Catalog.SaveProject(dialog.FileName);
                this.fileName = dialog.FileName;
            }
            dialog.Dispose();
        }
        #endregion

        #region "分頁標籤管理"
        /// <summary>
        /// Runs on each ProjectNameChanged of the current project, putting a fixed localized prefix
        /// before the project name.
        /// </summary>
        private void UpdateTabCaption()
        {
            catalogTabPage.Text = Localizer.GetText("᩸ᕑᓆ⑔ᚘᛚ⏖ᦴ") + catalog.ProjectName();
        }
        #endregion

        #region "DataGrid操作"

        // 檢查表頭是否被設定，表內只能有一個被設定
        private void MasterTable_ColumnChanged(Object sender, DataColumnChangeEventArgs e)
        {
            // Acts only when the table has rows and a value is proposed. When the master key
            // column is set to true, every other row holding true is set to false, and DBNull rows
            // are skipped. Each such reset raises this handler again with false, which skips the
            // loop and only resyncs. SyncRowSelections runs for any change to this column.
            if (e.ProposedValue != null && Catalog.GetMasterDataSet().Rows.Count > 0)
            {
                String columnName = e.Column.ColumnName;
                if (columnName == Project.DataSourceKeys.MasterDataSetKey())
                {
                    if (e.ProposedValue is Boolean && (Boolean)(e.ProposedValue) == true)
                    {
                        DataRow changedRow = e.Row;
                        foreach (DataRow row in Catalog.GetMasterDataSet().Rows)
                        {
                            if ((row != changedRow))
                            {
                                if ((row[columnName] != System.DBNull.Value))
                                {
                                    if ((bool)row[columnName] == true)
                                    {
                                        row[columnName] = false;
                                    }
                                }
                            }
                        }
                    }
                    Catalog.SyncRowSelections();
                }
            }
        }

        #endregion

        #region "事件處理"

        #region "工具列選單"
        private void addExcelItem_ItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddDataSource(DataSourceType.Excel);
        }

        private void addSqlServerItem_ItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddDataSource(DataSourceType.SqlServer);
        }

        private void addAccessItem_ItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddDataSource(DataSourceType.Access);
        }

        private void addDBaseItem_ItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddDataSource(DataSourceType.DBase);
        }

        private void addCsvItem_ItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddDataSource(DataSourceType.CSV);
        }

        private void closeItem_ItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CloseRequested != null)
            {
                CloseRequested();
            }
        }
        #endregion

        #region "表格"
        /// <summary>
        /// Handles only Boolean cells. Writing into the current row also raises
        /// MasterTable_ColumnChanged, so exclusion of the master flag happens on both paths.
        /// </summary>
        private void catalogView_CellValueChanging(Object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // 目前只對布林資料型別做互斥處理
            if (e.Value.GetType() == typeof(Boolean))
            {
                DataRow current = (catalogBindingSource.Current as DataRowView).Row;
                if ((current != null))
                {
                    Boolean isChecked;
                    Int32 sourceIndex;

                    if ((e.Column.FieldName == Project.DataSourceKeys.MasterDataSetKey()))
                    {
                        isChecked = (Boolean)e.Value;

                        current[e.Column.FieldName] = isChecked;
                        if (isChecked == true)
                        {
                            // 排除其他欄位的互斥
                            foreach (DataRow row in Catalog.GetMasterDataSet().Rows)
                            {
                                if (!(row == current))
                                {
                                    row[e.Column.FieldName] = false;
                                }
                            }
                        }
                    }
                    else if (e.Column.FieldName == Project.DataSourceKeys.ToMatchKey())
                    {
                        isChecked = (Boolean)e.Value;
                        // GetDataSourceRowIndex turns the visual row handle into the data-source
                        // index, so SetToMatch reaches the right item even when the grid is
                        // sorted.
                        sourceIndex = catalogView.GetDataSourceRowIndex(e.RowHandle);  // 記錄資料來源的索引

                        Catalog.GetItem(sourceIndex).SetToMatch(isChecked);
                        // Unchecking the match flag also clears the master flag on that row, so a
                        // source no longer matched cannot stay the master.
                        if ((isChecked == false))
                        {
                            current[Project.DataSourceKeys.MasterDataSetKey()] = false;
                          
                        }
                    }
                }
                // Runs for every Boolean edit, including columns other than master and match.
                RefreshView();
            }
        }
        #endregion 

        #region "操作"
        private void removeItem_ItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Removes the item at the binding position; the following RefreshView trims the
            // now-surplus detail tab.
            DataSourceManager source = GetSelectedSource();
            Catalog.RemoveItem(source);
            RefreshView();
        }
        #endregion


        // 同步
        private void syncItem_ItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }
        #endregion

   
        /// <summary>
        /// Disposes the designer container, which owns the binding source, tooltip controller and
        /// bar manager created with it.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "元件"
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl catalogGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView catalogView;
        private DevExpress.XtraGrid.Columns.GridColumn sourceColumn;
        private DevExpress.XtraGrid.Columns.GridColumn masterColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit masterCheckEdit;
        private DevExpress.XtraBars.Bar mainBar;
        private DevExpress.XtraBars.BarSubItem addSourceSubItem;
        private DevExpress.XtraBars.BarButtonItem addExcelItem;
        private DevExpress.XtraBars.BarButtonItem addSqlServerItem;
        private DevExpress.XtraBars.BarButtonItem addAccessItem;
        private DevExpress.XtraBars.BarButtonItem addDBaseItem;
        private DevExpress.XtraBars.BarButtonItem addCsvItem;
        private DevExpress.XtraBars.BarButtonItem removeItem;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraEditors.SplitContainerControl splitContainer;
        /// <summary>
        /// Public; its DataSource is replaced with the master data set on every RefreshView, and
        /// catalogGrid is bound to it.
        /// </summary>
        public System.Windows.Forms.BindingSource catalogBindingSource;
        private DevExpress.XtraBars.BarButtonItem closeItem;
        private DevExpress.XtraEditors.GroupControl selectedGroup;
        private DevExpress.XtraGrid.GridControl selectedGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView selectedView;
        private DevExpress.XtraGrid.Columns.GridColumn nameColumn;
        /// <summary>
        /// Holds catalogTabPage at index 0, with per-source pages created and removed at runtime
        /// after it.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage catalogTabPage;
        private DevExpress.Utils.ToolTipController toolTipController;
        public DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarButtonItem syncItem;
        private DevExpress.XtraGrid.Columns.GridColumn matchColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit matchCheckEdit;
        private System.Windows.Forms.HelpProvider helpProvider;
        private DevExpress.XtraEditors.LabelControl hintLabel;

        /// <summary>
        /// Designer-style layout: catalogGrid is bound to catalogBindingSource with the master and
        /// match columns using check editors. CellValueChanging and every toolbar ItemClick handler
        /// are wired here, and the bar item ids (1 to 12) stay below MaxItemId 13.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataBrowserControl));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.catalogBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.catalogGrid = new DevExpress.XtraGrid.GridControl();
            this.catalogView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sourceColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.masterColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.masterCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.matchColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.matchCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.selectedGroup = new DevExpress.XtraEditors.GroupControl();
            this.selectedGrid = new DevExpress.XtraGrid.GridControl();
            this.selectedView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.mainBar = new DevExpress.XtraBars.Bar();
            this.addSourceSubItem = new DevExpress.XtraBars.BarSubItem();
            this.addExcelItem = new DevExpress.XtraBars.BarButtonItem();
            this.addSqlServerItem = new DevExpress.XtraBars.BarButtonItem();
            this.addAccessItem = new DevExpress.XtraBars.BarButtonItem();
            this.addDBaseItem = new DevExpress.XtraBars.BarButtonItem();
            this.addCsvItem = new DevExpress.XtraBars.BarButtonItem();
            this.removeItem = new DevExpress.XtraBars.BarButtonItem();
            this.closeItem = new DevExpress.XtraBars.BarButtonItem();
            this.syncItem = new DevExpress.XtraBars.BarButtonItem();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.catalogTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.hintLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.catalogBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.catalogGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.catalogView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.matchCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectedGroup)).BeginInit();
            this.selectedGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectedGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.catalogTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // catalogGrid
            // 
            this.catalogGrid.DataSource = this.catalogBindingSource;
            this.catalogGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.catalogGrid.EmbeddedNavigator.Name = "";
            this.helpProvider.SetHelpKeyword(this.catalogGrid, "");
            this.helpProvider.SetHelpString(this.catalogGrid, "");
            this.catalogGrid.Location = new System.Drawing.Point(0, 0);
            this.catalogGrid.MainView = this.catalogView;
            this.catalogGrid.Name = Localizer.GetText("");
            this.catalogGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.masterCheckEdit,
            this.matchCheckEdit});
            this.helpProvider.SetShowHelp(this.catalogGrid, false);
            this.catalogGrid.Size = new System.Drawing.Size(760, 159);
            this.catalogGrid.TabIndex = 5;
            this.catalogGrid.ToolTipController = this.toolTipController;
            this.catalogGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.catalogView});
            // 
            // catalogView
            // 
            this.catalogView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.sourceColumn,
            this.nameColumn,
            this.masterColumn,
            this.matchColumn});
            this.catalogView.GridControl = this.catalogGrid;
            this.catalogView.Name = Localizer.GetText("");
            this.catalogView.OptionsView.ShowGroupPanel = false;
            this.catalogView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.catalogView_CellValueChanging);
            // 
            // sourceColumn
            // 
            this.sourceColumn.Caption = Localizer.GetText("");
            this.sourceColumn.FieldName = Localizer.GetText("");
            this.sourceColumn.Name = Localizer.GetText("");
            this.sourceColumn.OptionsColumn.AllowEdit = false;
            this.sourceColumn.OptionsColumn.ReadOnly = true;
            this.sourceColumn.Visible = true;
            this.sourceColumn.VisibleIndex = 0;
            this.sourceColumn.Width = 161;
            // 
            // nameColumn
            // 
            this.nameColumn.Caption = Localizer.GetText("");
            this.nameColumn.FieldName = Localizer.GetText("");
            this.nameColumn.Name = Localizer.GetText("");
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 1;
            this.nameColumn.Width = 264;
            // 
            // masterColumn
            // 
            this.masterColumn.Caption = Localizer.GetText("");
            this.masterColumn.ColumnEdit = this.masterCheckEdit;
            this.masterColumn.FieldName = Localizer.GetText("");
            this.masterColumn.Name = Localizer.GetText("");
            this.masterColumn.ToolTip = Localizer.GetText("") + Localizer.GetText("");
            this.masterColumn.Visible = true;
            this.masterColumn.VisibleIndex = 2;
            this.masterColumn.Width = 76;
            // 
            // masterCheckEdit
            // 
            this.masterCheckEdit.AutoHeight = false;
            this.masterCheckEdit.Name = Localizer.GetText("");
            // 
            // matchColumn
            // 
            this.matchColumn.Caption = Localizer.GetText("");
            this.matchColumn.ColumnEdit = this.matchCheckEdit;
            this.matchColumn.FieldName = Localizer.GetText("");
            this.matchColumn.Name = Localizer.GetText("");
            this.matchColumn.ToolTip = Localizer.GetText("") + Localizer.GetText("");
            this.matchColumn.Visible = true;
            this.matchColumn.VisibleIndex = 3;
            this.matchColumn.Width = 587;
            // 
            // matchCheckEdit
            // 
            this.matchCheckEdit.AutoHeight = false;
            this.matchCheckEdit.Name = Localizer.GetText("");
            // 
            // barDockControls
            // 
            this.toolTipController.SetSuperTip(this.barDockControl1, null);
            this.toolTipController.SetSuperTip(this.barDockControl2, null);
            this.toolTipController.SetSuperTip(this.barDockControl3, null);
            this.toolTipController.SetSuperTip(this.barDockControl4, null);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Horizontal = false;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = Localizer.GetText("");
            this.splitContainer.Panel1.Controls.Add(this.catalogGrid);
            this.splitContainer.Panel1.Text = Localizer.GetText("");
            this.splitContainer.Panel2.Controls.Add(this.selectedGroup);
            this.splitContainer.Panel2.Text = Localizer.GetText("");
            this.splitContainer.Size = new System.Drawing.Size(764, 457);
            this.splitContainer.SplitterPosition = 163;
            this.toolTipController.SetSuperTip(this.splitContainer, null);
            this.splitContainer.TabIndex = 6;
            this.splitContainer.Text = Localizer.GetText("");
            // 
            // selectedGroup
            // 
            this.selectedGroup.Controls.Add(this.selectedGrid);
            this.selectedGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectedGroup.Location = new System.Drawing.Point(0, 0);
            this.selectedGroup.Name = Localizer.GetText("");
            this.selectedGroup.Size = new System.Drawing.Size(760, 284);
            this.toolTipController.SetSuperTip(this.selectedGroup, null);
            this.selectedGroup.TabIndex = 0;
            this.selectedGroup.Text = Localizer.GetText("");
            this.toolTipController.SetToolTip(this.selectedGroup, Localizer.GetText(""));
            this.toolTipController.SetToolTipIconType(this.selectedGroup, DevExpress.Utils.ToolTipIconType.Hand);
            // 
            // selectedGrid
            // 
            this.selectedGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectedGrid.EmbeddedNavigator.Name = "";
            this.helpProvider.SetHelpKeyword(this.selectedGrid, "");
            gridLevelNode1.RelationName = Localizer.GetText("");
            this.selectedGrid.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.selectedGrid.Location = new System.Drawing.Point(2, 20);
            this.selectedGrid.MainView = this.selectedView;
            this.selectedGrid.Name = Localizer.GetText("");
            this.helpProvider.SetShowHelp(this.selectedGrid, false);
            this.selectedGrid.Size = new System.Drawing.Size(756, 262);
            this.selectedGrid.TabIndex = 0;
            this.selectedGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.selectedView});
            // 
            // selectedView
            // 
            this.selectedView.GridControl = this.selectedGrid;
            this.selectedView.Name = Localizer.GetText("");
            this.selectedView.OptionsView.ColumnAutoWidth = false;
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar});
            this.barManager.DockControls.Add(this.barDockControl1);
            this.barManager.DockControls.Add(this.barDockControl2);
            this.barManager.DockControls.Add(this.barDockControl3);
            this.barManager.DockControls.Add(this.barDockControl4);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addSourceSubItem,
            this.addExcelItem,
            this.addSqlServerItem,
            this.addAccessItem,
            this.addDBaseItem,
            this.addCsvItem,
            this.removeItem,
            this.closeItem,
            this.syncItem});
            this.barManager.MaxItemId = 13;
            // 
            // mainBar
            // 
            this.mainBar.BarName = Localizer.GetText("");
            this.mainBar.DockCol = 0;
            this.mainBar.DockRow = 0;
            this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addSourceSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.closeItem)});
            this.mainBar.Text = Localizer.GetText("");
            // 
            // addSourceSubItem
            // 
            this.addSourceSubItem.Caption = Localizer.GetText("");
            this.addSourceSubItem.Description = Localizer.GetText("");
            this.addSourceSubItem.Glyph = ((System.Drawing.Image)(resources.GetObject(Localizer.GetText(""))));
            this.addSourceSubItem.Hint = Localizer.GetText("");
            this.addSourceSubItem.Id = 1;
            this.addSourceSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addExcelItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addSqlServerItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addAccessItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addDBaseItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addCsvItem)});
            this.addSourceSubItem.Name = Localizer.GetText("");
            this.addSourceSubItem.OwnFont = new System.Drawing.Font(Localizer.GetText(""), 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.addSourceSubItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem1.Text = Localizer.GetText("");
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = Localizer.GetText("");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.addSourceSubItem.SuperTip = superToolTip1;
            this.addSourceSubItem.UseOwnFont = true;
            // 
            // addExcelItem
            // 
            this.addExcelItem.Caption = Localizer.GetText("");
            this.addExcelItem.Id = 2;
            this.addExcelItem.Name = Localizer.GetText("");
            this.addExcelItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addExcelItem_ItemClick);
            // 
            // addSqlServerItem
            // 
            this.addSqlServerItem.Caption = Localizer.GetText("");
            this.addSqlServerItem.Id = 3;
            this.addSqlServerItem.Name = Localizer.GetText("");
            this.addSqlServerItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addSqlServerItem_ItemClick);
            // 
            // addAccessItem
            // 
            this.addAccessItem.Caption = Localizer.GetText("");
            this.addAccessItem.Id = 4;
            this.addAccessItem.Name = Localizer.GetText("");
            this.addAccessItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addAccessItem_ItemClick);
            // 
            // addDBaseItem
            // 
            this.addDBaseItem.Caption = Localizer.GetText("");
            this.addDBaseItem.Id = 5;
            this.addDBaseItem.Name = Localizer.GetText("");
            this.addDBaseItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addDBaseItem_ItemClick);
            // 
            // addCsvItem
            // 
            this.addCsvItem.Caption = "CSV";
            this.addCsvItem.Id = 6;
            this.addCsvItem.Name = Localizer.GetText("");
            this.addCsvItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addCsvItem_ItemClick);
            // 
            // removeItem
            // 
            this.removeItem.Caption = Localizer.GetText("");
            this.removeItem.Description = Localizer.GetText("");
            this.removeItem.Glyph = ((System.Drawing.Image)(resources.GetObject(Localizer.GetText(""))));
            this.removeItem.Hint = Localizer.GetText("");
            this.removeItem.Id = 7;
            this.removeItem.Name = Localizer.GetText("");
            this.removeItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.removeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.removeItem_ItemClick);
            // 
            // closeItem
            // 
            this.closeItem.Caption = Localizer.GetText("");
            this.closeItem.Glyph = ((System.Drawing.Image)(resources.GetObject(Localizer.GetText(""))));
            this.closeItem.Hint = Localizer.GetText("");
            this.closeItem.Id = 10;
            this.closeItem.Name = Localizer.GetText("");
            this.closeItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.closeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.closeItem_ItemClick);
            // 
            // syncItem
            // 
            this.syncItem.Caption = Localizer.GetText("");
            this.syncItem.Id = 12;
            this.syncItem.Name = Localizer.GetText("");
            this.syncItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.syncItem_ItemClick);
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 62);
            this.tabControl.Name = Localizer.GetText("");
            this.tabControl.SelectedTabPage = this.catalogTabPage;
            this.tabControl.Size = new System.Drawing.Size(773, 487);
            this.tabControl.TabIndex = 7;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.catalogTabPage});
            this.tabControl.Text = Localizer.GetText("");
            // 
            // catalogTabPage
            // 
            this.catalogTabPage.Controls.Add(this.splitContainer);
            this.helpProvider.SetHelpString(this.catalogTabPage, "");
            this.catalogTabPage.Name = Localizer.GetText("");
            this.helpProvider.SetShowHelp(this.catalogTabPage, false);
            this.catalogTabPage.Size = new System.Drawing.Size(764, 457);
            this.catalogTabPage.Text = Localizer.GetText("");
            this.catalogTabPage.Tooltip = Localizer.GetText("") + Localizer.GetText("");
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = Localizer.GetText("");
            // 
            // hintLabel
            // 
            this.hintLabel.Appearance.Font = new System.Drawing.Font(Localizer.GetText(""), 8.25F, System.Drawing.FontStyle.Bold);
            this.hintLabel.Appearance.ForeColor = System.Drawing.Color.Green;
            this.hintLabel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(Localizer.GetText(""))));
            this.hintLabel.Appearance.Options.UseFont = true;
            this.hintLabel.Appearance.Options.UseForeColor = true;
            this.hintLabel.Appearance.Options.UseImage = true;
            this.hintLabel.Appearance.Options.UseTextOptions = true;
            this.hintLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.hintLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.hintLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.hintLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hintLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.hintLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.hintLabel.Location = new System.Drawing.Point(0, 42);
            this.hintLabel.Name = Localizer.GetText("");
            this.hintLabel.Size = new System.Drawing.Size(773, 20);
            this.hintLabel.TabIndex = 8;
            this.hintLabel.Text = Localizer.GetText("");
            // 
            // DataBrowserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.hintLabel);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = Localizer.GetText("");
            this.Size = new System.Drawing.Size(773, 549);
            this.toolTipController.SetSuperTip(this, null);
            ((System.ComponentModel.ISupportInitialize)(this.catalogBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.catalogGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.catalogView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.matchCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selectedGroup)).EndInit();
            this.selectedGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selectedGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.catalogTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Both handler types take no arguments, so listeners must read the control's state
        /// themselves.
        /// </summary>
        public delegate void CloseRequestedHandler();
        public delegate void DataChangedHandler();
    }
}
