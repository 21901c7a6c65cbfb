/*
 * Shows one tab per project item, each holding a read-only grid over that item's view, above three
 * editable grids: a summary grid over the project's cleaning collection, an install grid over the
 * selected item's cleaning rules and a remove grid over its fields-cleaning set. Setting
 * CurrentProject builds the tabs, subscribes to their VisibleChanged events and adds the tab
 * grids. When a tab becomes visible, its position selects the source and rebinds the lower grids.
 * Each edit in a lower grid is written back through IValueSource.WriteValue and then the views are
 * refreshed. The install and remove grids copy the summary grid's column widths, and the Calculate
 * button calls saveChanges.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using Analysis;
using App2;

namespace App
{
    /// <summary>
    /// Takes the form of a tabbed panel with a grid for each individual data source
    /// and also summary grids for the selected data source.
    /// </summary>
    public partial class ReportPagesControl : XtraUserControl
    {
        /// <summary>
        /// Backing field for CurrentProject. Assign through the property so the tabs and grids are
        /// rebuilt.
        /// </summary>
        private Project dataManager;
        /// <summary>
        /// View of the tab grid that last changed visibility, or null. onChanged refreshes it after
        /// every edit.
        /// </summary>
        private GridView selectedView;
        /// <summary>
        /// Position of the selected project item. It starts at 0, the default for an int, until a
        /// tab selects a source.
        /// </summary>
        private int index;

        public ReportPagesControl()
            : base()
        {
            // InitializeComponent creates this.bar, so it must run before ConfigureBar styles it.
            InitializeComponent();
            BarStyler.ConfigureBar(this.bar);
        }  // Constructor
        //-------------------------------------------------------------------------------------------------
        private void SelectSource(int i)
        {
            // A negative position, such as the -1 IndexOf returns for an unknown page, or a
            // project with no items leaves the bindings unchanged. CurrentProject must already be
            // set, or ItemCount throws.
            if (i >= 0 && this.CurrentProject.ItemCount() > 0)
            {
                this.SelectedIndex = i;
                // The summary grid shows the project-wide collection, so it is rebound on every
                // selection, not only on the first.
                this.summaryGridControl.DataSource = new BindableRowList(this.CurrentProject.CleaningCollection());
                // Removing the handler before adding it keeps exactly one subscription, although
                // this method runs on every tab change.
                this.summaryGridControl.SizeChanged -= new EventHandler(this.SummaryGridControl_SizeChanged);
                this.summaryGridControl.SizeChanged += new EventHandler(this.SummaryGridControl_SizeChanged);
                this.CurrentProject.GetItem(i).CleaningRules().IsSelected = true;
                this.installGridControl.DataSource = new BindableRowList(this.CurrentProject.GetItem(i).CleaningRules());
                this.CurrentProject.GetItem(i).DataSet().FieldsCleaning().IsSelected = true;
                this.removeGridControl.DataSource = new BindableRowList(this.CurrentProject.GetItem(i).DataSet().FieldsCleaning());
                this.SetRuleTooltips();
                // Runs after the three data sources are assigned, so the columns it works on are
                // present.
                GridHelper.AddCheckEditors(this.installColumnView);
                GridHelper.AddCheckEditors(this.removeColumnView);
                GridHelper.AddCheckEditors(this.summaryColumnView);
                // Assumes the summary view has at least one column.
                this.summaryColumnView.Columns[0].Width = 150;
            }
        }  // SelectSource()
        //-------------------------------------------------------------------------------------------------
        private void SetRuleTooltips()
        {
            // Each column position is cast to NodeCollection.FieldKey, and positions matching no
            // listed key get an empty tip. The count comes from removeColumnView while the tips go
            // on summaryColumnView, so the summary view needs at least as many columns.
            for (int index = 0; index < this.removeColumnView.Columns.Count; ++index)
            {
                string tip = string.Empty;
                switch ((NodeCollection.FieldKey)index)
                {
                    case NodeCollection.FieldKey.Enabled:
                        tip = "TotalTip";
                        break;
                    case NodeCollection.FieldKey.Selected:
                        tip = "CheckTip";
                        break;
                    case NodeCollection.FieldKey.Focused:
                        tip = "InstallTip";
                        break;
                    case NodeCollection.FieldKey.Expanded:
                        tip = "RemoveTip";
                        break;
                    case NodeCollection.FieldKey.Checked:
                        tip = "SBETip";
                        break;
                    case NodeCollection.FieldKey.Pinned:
                        tip = "FITCHTip";
                        break;
                    case NodeCollection.FieldKey.Label:
                        tip = "FBETip";
                        break;
                    case NodeCollection.FieldKey.Locked:
                        tip = "CLEANTip";
                        break;
                    case NodeCollection.FieldKey.Marked:
                        tip = "FINISHTip";
                        break;
                    case NodeCollection.FieldKey.Caption:
                        tip = "CBETip";
                        break;
                    case NodeCollection.FieldKey.Visible:
                        tip = "FITCHCATip";
                        break;
                }  // switch (index)
                this.summaryColumnView.Columns[index].ToolTip = tip;
            }  // for(index < ...)
        }  // SetRuleTooltips()
        //-------------------------------------------------------------------------------------------------
        private void subscribeTabPages()
        {
            // Tab visibility is what drives SelectSource, so every page produced by PopulateTabs
            // gets the handler.
            foreach (XtraTabPage page in this.dataTabControl.TabPages)
                page.VisibleChanged += new EventHandler(this.TabPage_VisibleChanged);
        }
        //-------------------------------------------------------------------------------------------------
        private void AddSourceGrids()
        {
            // With no project, no grids are created and the tabs stay empty.
            if (this.CurrentProject != null)
            {
                for (int i = 0; i < this.CurrentProject.ItemCount(); ++i)
                {
                    DataSourceManager dataInfo = this.CurrentProject.GetItem(i);
                    TransformingDataSource view = this.CurrentProject.GetItem(i).View();

                    // Assumes PopulateTabs created one page per item, in item order. Otherwise
                    // TabPages[i] is out of range or pairs the wrong item with the page.
                    XtraTabPage page = this.dataTabControl.TabPages[i];
                    GridControl gridControl = new GridControl();
                    gridControl.Dock = DockStyle.Fill;
                    // A grid becoming visible records its view as SelectedView and realigns the
                    // lower grids' widths.
                    gridControl.VisibleChanged += new EventHandler(this.GridControl_VisibleChanged);
                    page.Controls.Add(gridControl);
                    GridView gridView = new GridView(gridControl);
                    gridView.OptionsView.ColumnAutoWidth = false;
                    gridControl.ViewCollection.Add(gridView);
                    gridControl.MainView = gridView;
                    gridView.OptionsView.ShowGroupPanel = false;
                    ProjectDescriptor descriptor = dataInfo.Provider().ToSettings();
                    // The caption joins the provider Format and the descriptor name with ": ", so
                    // a Format X and a name Y give "X: Y".
                    page.Text = dataInfo.Provider().Format + ": " + descriptor.GetName();
                    gridControl.DataSource = new BindableRowList(view);
                    GridHelper.MakeReadOnly(gridView);
                    GridHelper.ShowSummary(gridView);
                    // Each resize refits the columns of this tab grid.
                    gridControl.SizeChanged += new EventHandler(GridHelper.AutoFitColumns);
                }  // for (i < ...)
            }  // if (this.CurrentProject != null)
        }  // AddSourceGrids()
        //-------------------------------------------------------------------------------------------------
        private void CopyColumnWidths(GridView gridView)
        {
            ((ISupportInitialize)gridView.GridControl).BeginInit();
            ((ISupportInitialize)gridView).BeginInit();
            // Iterates over the summary view's columns and indexes the target's columns by the
            // same position, so the target needs at least as many. The BeginInit/EndInit pairs
            // batch the width changes into one update.
            for (int i = 0; i < this.summaryColumnView.Columns.Count; ++i)
                gridView.Columns[i].Width = this.summaryColumnView.Columns[i].VisibleWidth;
            ((ISupportInitialize)gridView).EndInit();
            ((ISupportInitialize)gridView.GridControl).EndInit();
        }  // CopyColumnWidths()
        //-------------------------------------------------------------------------------------------------
        private void AlignColumnWidths()
        {
            // Both lower grids take the summary grid's widths, so their columns line up under it.
            this.CopyColumnWidths(this.installColumnView);
            this.CopyColumnWidths(this.removeColumnView);
        }  // AlignColumnWidths()
        //-------------------------------------------------------------------------------------------------
        private void onChanged(object sender, 
            DevExpress.XtraGrid.Columns.GridColumn column)
        {
            // A checkbox edit refreshes all three grids, including the one edited. Any other edit
            // refreshes only the other two, which leaves the sender's in-place editor alone. For
            // example, a text edit in the install grid refreshes only the summary and remove
            // grids.
            bool checkEdit = column.ColumnEdit is RepositoryItemCheckEdit;
            if (checkEdit || sender != this.summaryColumnView)
                this.summaryColumnView.RefreshData();
            if (checkEdit || sender != this.installColumnView)
                this.installColumnView.RefreshData();
            if (checkEdit || sender != this.removeColumnView)
                this.removeColumnView.RefreshData();
            // The tab grid is refreshed too, since the edited data may show up in its view.
            if (this.SelectedView != null)
                this.SelectedView.RefreshData();
        }  // onChanged()
        //-------------------------------------------------------------------------------------------------
        private void saveChanges()
        {
            // Does nothing before a valid selection exists.
            if (this.SelectedIndex >= 0)
            {
                // The descriptor returned by ToSettings is not used here.
                this.CurrentProject.GetItem(this.SelectedIndex).Provider().ToSettings();
                // Validate runs validation on the focused control, so a pending cell edit is
                // processed before SaveGrid.
                this.Validate();
                AppSettings.SaveGrid(this.CurrentProject.GetItem(this.SelectedIndex).View());
            }
        }  // saveChanges()
        //-------------------------------------------------------------------------------------------------
        //-------------------------------------------------------------------------------------------------
        // Properties
        //-------------------------------------------------------------------------------------------------
        public Project CurrentProject
        {
            get { return this.dataManager; }
            set
            {
                // The field is stored first because PopulateTabs and AddSourceGrids read it
                // through the property. Tabs are populated before subscribing and adding grids,
                // since both iterate the pages.
                this.dataManager = value;
                ReportDashboard.PopulateTabs(this.dataTabControl, this.CurrentProject);
                ReportDashboard.SetTabTooltips(this.dataTabControl, string.Empty);
                this.subscribeTabPages();
                this.AddSourceGrids();
            }
        }  // CurrentProject
        //-------------------------------------------------------------------------------------------------
        public GridView SelectedView
        {
            get { return this.selectedView; }
            set { this.selectedView = value; }
        }  // SelectedView
        //-------------------------------------------------------------------------------------------------
        public int SelectedIndex
        {
            get { return this.index; }
            set { this.index = value;}
        }  // SelectedIndex
        //-------------------------------------------------------------------------------------------------
        //-------------------------------------------------------------------------------------------------
        // Event handlers
        //-------------------------------------------------------------------------------------------------
        private void TabPage_VisibleChanged(object sender, EventArgs e)
        {
            // Hide events are ignored, so only the tab being shown selects a source.
            if (!(sender as XtraTabPage).Visible)
                return;
            string str = (sender as XtraTabPage).Text;
            this.installGroupControl.Text = str;
            // The parts are joined without spaces: page text "X: Y" gives "CalculateX: YQuestion".
            this.calculateChange.Caption = "Calculate" + str + "Question";
            // IndexOf gives -1 for a page not in the collection, which SelectSource ignores.
            int index = this.dataTabControl.TabPages.IndexOf(sender as XtraTabPage);
            this.SelectSource(index);
        }  // TabPage_VisibleChanged()
        //-------------------------------------------------------------------------------------------------
        private void SummaryGridControl_SizeChanged(object sender, EventArgs e)
        {
            this.AlignColumnWidths();
        }  // SummaryGridControl_SizeChanged()
        //-------------------------------------------------------------------------------------------------
        private void GridControl_VisibleChanged(object sender, EventArgs e)
        {
            GridControl gridControl1 = sender as GridControl;
            // The first view cast with as, so SelectedView is also null when that view is not a
            // GridView.
            if (gridControl1.Views.Count > 0)
                this.SelectedView = gridControl1.Views[0] as GridView;
            else
                this.SelectedView = null;
            this.AlignColumnWidths();
        }  // GridControl_VisibleChanged()
        //-------------------------------------------------------------------------------------------------
        private void SummaryColumnView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Summary edits go to the project-wide collection, addressed by the row handle and
            // column handle of the edited cell.
            IValueSource values = this.CurrentProject.CleaningCollection();
            values.WriteValue(e.Value, e.RowHandle, e.Column.ColumnHandle);
            this.onChanged(sender, e.Column);
        }  // SummaryColumnView_CellValueChanging()
        //-------------------------------------------------------------------------------------------------
        private void InstallColumnView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Install edits go to the cleaning rules of the item at SelectedIndex, the item
            // SelectSource bound last.
            IValueSource values = this.CurrentProject.GetItem(this.SelectedIndex).CleaningRules();
            values.WriteValue(e.Value, e.RowHandle, e.Column.ColumnHandle);
            this.onChanged(sender, e.Column);
        }  // InstallColumnView_CellValueChanging()
        //-------------------------------------------------------------------------------------------------
        private void RemoveColumnView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Remove edits go to the fields-cleaning set of the selected item's data set.
            IValueSource values = this.CurrentProject.GetItem(this.SelectedIndex).DataSet().FieldsCleaning();
            values.WriteValue(e.Value, e.RowHandle, e.Column.ColumnHandle);
            this.onChanged(sender, e.Column);
        }  // RemoveColumnView_CellValueChanging()
        //-------------------------------------------------------------------------------------------------
        private void CalculateChange_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The button's only action is to save the selected item's settings and grid.
            this.saveChanges();
        }  // CalculateChange_ItemClick()

    }  // class ReportPagesControl 
}  // namespace
