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
        private Project dataManager;
        private GridView selectedView;
        private int index;

        public ReportPagesControl()
            : base()
        {
            InitializeComponent();
            BarStyler.ConfigureBar(this.bar);
        }  // Constructor
        //-------------------------------------------------------------------------------------------------
        private void viewChoose(int i)
        {
            if (i >= 0 && this.CurrentPages.ItemCount() > 0)
            {
                this.SelectedIndex = i;
                this.summaryGridControl.DataSource = new BindableRowList(this.CurrentPages.CleaningCollection());
                this.summaryGridControl.SizeChanged -= new EventHandler(this.SummaryGridControl_SizeChanged);
                this.summaryGridControl.SizeChanged += new EventHandler(this.SummaryGridControl_SizeChanged);
                this.CurrentPages.GetItem(i).CleaningRules().IsSelected = true;
                this.installGridControl.DataSource = new BindableRowList(this.CurrentPages.GetItem(i).CleaningRules());
                this.CurrentPages.GetItem(i).DataSet().FieldsCleaning().IsSelected = true;
                this.removeGridControl.DataSource = new BindableRowList(this.CurrentPages.GetItem(i).DataSet().FieldsCleaning());
                this.columnChanges();
                GridHelper.AddCheckEditors(this.installColumnView);
                GridHelper.AddCheckEditors(this.removeColumnView);
                GridHelper.AddCheckEditors(this.summaryColumnView);
                this.summaryColumnView.Columns[0].Width = 150;
            }
        }  // viewChoose()
        //-------------------------------------------------------------------------------------------------
        private void columnChanges()
        {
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
        }  // columnChanges()
        //-------------------------------------------------------------------------------------------------
        private void subscribeTabPages()
        {
            foreach (XtraTabPage page in this.dataTabControl.TabPages)
                page.VisibleChanged += new EventHandler(this.TabPage_VisibleChanged);
        }
        //-------------------------------------------------------------------------------------------------
        private void subscribeGridLevelNodes()
        {
            if (this.CurrentPages != null)
            {
                for (int i = 0; i < this.CurrentPages.ItemCount(); ++i)
                {
                    DataSourceManager dataInfo = this.CurrentPages.GetItem(i);
                    TransformingDataSource view = this.CurrentPages.GetItem(i).View();

                    XtraTabPage page = this.dataTabControl.TabPages[i];
                    GridControl gridControl = new GridControl();
                    gridControl.Dock = DockStyle.Fill;
                    gridControl.VisibleChanged += new EventHandler(this.GridControl_VisibleChanged);
                    page.Controls.Add(gridControl);
                    GridView gridView = new GridView(gridControl);
                    gridView.OptionsView.ColumnAutoWidth = false;
                    gridControl.ViewCollection.Add(gridView);
                    gridControl.MainView = gridView;
                    gridView.OptionsView.ShowGroupPanel = false;
                    ProjectDescriptor descriptor = dataInfo.Provider().ToSettings();
                    page.Text = dataInfo.Provider().Format + ": " + descriptor.GetName();
                    gridControl.DataSource = new BindableRowList(view);
                    GridHelper.MakeReadOnly(gridView);
                    GridHelper.ShowSummary(gridView);
                    gridControl.SizeChanged += new EventHandler(GridHelper.AutoFitColumns);
                }  // for (i < ...)
            }  // if (this.CurrentPages != null)
        }  // subscribeGridLevelNodes()
        //-------------------------------------------------------------------------------------------------
        private void makeColumnsRightwayWithWidthPropagation(GridView gridView)
        {
            ((ISupportInitialize)gridView.GridControl).BeginInit();
            ((ISupportInitialize)gridView).BeginInit();
            for (int i = 0; i < this.summaryColumnView.Columns.Count; ++i)
                gridView.Columns[i].Width = this.summaryColumnView.Columns[i].VisibleWidth;
            ((ISupportInitialize)gridView).EndInit();
            ((ISupportInitialize)gridView.GridControl).EndInit();
        }  // makeColumnsRightwayWithWidthPropagation()
        //-------------------------------------------------------------------------------------------------
        private void makeColumnsRightwayWithCorrectText()
        {
            this.makeColumnsRightwayWithWidthPropagation(this.installColumnView);
            this.makeColumnsRightwayWithWidthPropagation(this.removeColumnView);
        }  // makeColumnsRightwayWithCorrectText()
        //-------------------------------------------------------------------------------------------------
        private void onChanged(object sender1, 
            DevExpress.XtraGrid.Columns.GridColumn column)
        {
            bool checkEdit = column.ColumnEdit is RepositoryItemCheckEdit;
            if (checkEdit || sender1 != this.summaryColumnView)
                this.summaryColumnView.RefreshData();
            if (checkEdit || sender1 != this.installColumnView)
                this.installColumnView.RefreshData();
            if (checkEdit || sender1 != this.removeColumnView)
                this.removeColumnView.RefreshData();
            if (this.SelectedView != null)
                this.SelectedView.RefreshData();
        }  // onChanged()
        //-------------------------------------------------------------------------------------------------
        private void saveChanges()
        {
            if (this.SelectedIndex >= 0)
            {
                this.CurrentPages.GetItem(this.SelectedIndex).Provider().ToSettings();
                this.Validate();
                AppSettings.SaveGrid((IValueSource)this.CurrentPages.GetItem(this.SelectedIndex).View());
            }
        }  // saveChanges()
        //-------------------------------------------------------------------------------------------------
        //-------------------------------------------------------------------------------------------------
        // Properties
        //-------------------------------------------------------------------------------------------------
        public Project CurrentPages
        {
            get { return this.dataManager; }
            set
            {
                this.dataManager = value;
                ReportDashboard.PopulateTabs(this.dataTabControl, this.CurrentPages);
                ReportDashboard.SetTabTooltips(this.dataTabControl, string.Empty);
                this.subscribeTabPages();
                this.subscribeGridLevelNodes();
            }
        }  // CurrentPages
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
        private void TabPage_VisibleChanged(object sender1, EventArgs e)
        {
            if (!(sender1 as XtraTabPage).Visible)
                return;
            string str = (sender1 as XtraTabPage).Text;
            this.installGroupControl.Text = str;
            this.calculateChange.Caption = "Calculate" + str + "Question";
            int index = this.dataTabControl.TabPages.IndexOf(sender1 as XtraTabPage);
            this.viewChoose(index);
        }  // TabPage_VisibleChanged()
        //-------------------------------------------------------------------------------------------------
        private void SummaryGridControl_SizeChanged(object sender1, EventArgs e)
        {
            this.makeColumnsRightwayWithCorrectText();
        }  // SummaryGridControl_SizeChanged()
        //-------------------------------------------------------------------------------------------------
        private void GridControl_VisibleChanged(object sender1, EventArgs e)
        {
            GridControl gridControl1 = sender1 as GridControl;
            if (gridControl1.Views.Count > 0)
                this.SelectedView = gridControl1.Views[0] as GridView;
            else
                this.SelectedView = null;
            this.makeColumnsRightwayWithCorrectText();
        }  // GridControl_VisibleChanged()
        //-------------------------------------------------------------------------------------------------
        private void SummaryColumnView_CellValueChanging(object sender1, CellValueChangedEventArgs e)
        {
            IValueSource values = this.CurrentPages.CleaningCollection();
            values.WriteValue(e.Value, e.RowHandle, e.Column.ColumnHandle);
            this.onChanged(sender1, e.Column);
        }  // SummaryColumnView_CellValueChanging()
        //-------------------------------------------------------------------------------------------------
        private void InstallColumnView_CellValueChanging(object sender1, CellValueChangedEventArgs e)
        {
            IValueSource values = this.CurrentPages.GetItem(this.SelectedIndex).CleaningRules();
            values.WriteValue(e.Value, e.RowHandle, e.Column.ColumnHandle);
            this.onChanged(sender1, e.Column);
        }  // InstallColumnView_CellValueChanging()
        //-------------------------------------------------------------------------------------------------
        private void RemoveColumnView_CellValueChanging(object sender1, CellValueChangedEventArgs e)
        {
            IValueSource values = this.CurrentPages.GetItem(this.SelectedIndex).DataSet().FieldsCleaning();
            values.WriteValue(e.Value, e.RowHandle, e.Column.ColumnHandle);
            this.onChanged(sender1, e.Column);
        }  // RemoveColumnView_CellValueChanging()
        //-------------------------------------------------------------------------------------------------
        private void CalculateChange_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.saveChanges();
        }  // CalculateChange_ItemClick()

    }  // class ReportPagesControl 
}  // namespace
