namespace App
{
    public partial class ReportPagesControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.Bar bar;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTab.XtraTabControl dataTabControl;
        private DevExpress.XtraEditors.GroupControl selectedGroupControl;
        private DevExpress.XtraEditors.GroupControl removeGroupControl;
        private DevExpress.XtraEditors.GroupControl installGroupControl;
        private DevExpress.XtraGrid.GridControl summaryGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView summaryColumnView;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit totalSummaryRepositoryItemCheckEdit;
        private DevExpress.XtraGrid.GridControl installGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView installColumnView;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit installRepositoryItemCheckEdit;
        private DevExpress.XtraBars.BarButtonItem calculateChange;
        private DevExpress.XtraGrid.GridControl removeGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView removeColumnView;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit removeRepositoryItemCheckEdit;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        public DevExpress.XtraBars.BarManager ToolBarManager;
        private DevExpress.XtraEditors.LabelControl label;
        private App2.SelectionPanel removeSelectionPanel;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null) 
                this.components.Dispose();
            base.Dispose(disposing);
        }  // Dispose()
        //-------------------------------------------------------------------------------------------------
        // Required method for Designer support - do not modify the contents of this method 
        // with the code editor.
        //-------------------------------------------------------------------------------------------------
        /// <summary> 
        /// Required method for Designer support - do not modify the contents of this method 
        /// with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(ReportPagesControl));

            this.ToolBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar = new DevExpress.XtraBars.Bar();
            this.calculateChange = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.dataTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.label = new DevExpress.XtraEditors.LabelControl();
            this.removeGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.removeGridControl = new DevExpress.XtraGrid.GridControl();
            this.removeColumnView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.removeRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.removeSelectionPanel = new App2.SelectionPanel();
            this.installGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.installGridControl = new DevExpress.XtraGrid.GridControl();
            this.installColumnView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.installRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.selectedGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.summaryGridControl = new DevExpress.XtraGrid.GridControl();
            this.summaryColumnView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.totalSummaryRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ToolBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataTabControl)).BeginInit();
            this.dataTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.removeGroupControl)).BeginInit();
            this.removeGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.removeGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.removeColumnView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.removeRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.installGroupControl)).BeginInit();
            this.installGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.installGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.installColumnView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.installRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedGroupControl)).BeginInit();
            this.selectedGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.summaryGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryColumnView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalSummaryRepositoryItemCheckEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolBarManager
            // 
            this.ToolBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar});
            this.ToolBarManager.DockControls.Add(this.barDockControl1);
            this.ToolBarManager.DockControls.Add(this.barDockControl2);
            this.ToolBarManager.DockControls.Add(this.barDockControl3);
            this.ToolBarManager.DockControls.Add(this.barDockControl4);
            this.ToolBarManager.Form = this;
            this.ToolBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.calculateChange});
            this.ToolBarManager.MaxItemId = 1;
            // 
            // bar
            // 
            this.bar.BarName = "Tools";
            this.bar.DockCol = 0;
            this.bar.DockRow = 0;
            this.bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.calculateChange)});
            this.bar.OptionsBar.AllowRename = true;
            this.bar.Text = "Tools";
            // 
            // calculateChange
            // 
            this.calculateChange.Caption = "Calculate";
            this.calculateChange.Glyph = ((System.Drawing.Image)(resources.GetObject("calculateChange.Glyph")));
            this.calculateChange.Hint = "Calculate Change(s)?";
            this.calculateChange.Id = 0;
            this.calculateChange.Name = "calculateChange";
            this.calculateChange.OwnFont = new System.Drawing.Font("Magneto", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.calculateChange.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.calculateChange.UseOwnFont = true;
            this.calculateChange.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CalculateChange_ItemClick);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 42);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.dataTabControl);
            this.splitContainerControl1.Panel1.Controls.Add(this.label);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.removeGroupControl);
            this.splitContainerControl1.Panel2.Controls.Add(this.installGroupControl);
            this.splitContainerControl1.Panel2.Controls.Add(this.selectedGroupControl);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(810, 674);
            this.splitContainerControl1.SplitterPosition = 290;
            this.splitContainerControl1.TabIndex = 4;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // dataTabControl
            // 
            this.dataTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataTabControl.Location = new System.Drawing.Point(0, 39);
            this.dataTabControl.Name = "dataTabControl";
            this.dataTabControl.SelectedTabPage = this.xtraTabPage1;
            this.dataTabControl.Size = new System.Drawing.Size(806, 247);
            this.dataTabControl.TabIndex = 0;
            this.dataTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            this.dataTabControl.Text = "dataTabControl";
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(797, 217);
            this.xtraTabPage1.Text = "xtraTabPage1";
            // 
            // label
            // 
            this.label.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label.Appearance.ForeColor = System.Drawing.Color.Green;
            this.label.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label.Appearance.Image")));
            this.label.Appearance.Options.UseFont = true;
            this.label.Appearance.Options.UseForeColor = true;
            this.label.Appearance.Options.UseImage = true;
            this.label.Appearance.Options.UseTextOptions = true;
            this.label.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.label.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label.Dock = System.Windows.Forms.DockStyle.Top;
            this.label.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.label.Location = new System.Drawing.Point(0, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(806, 39);
            this.label.TabIndex = 1;
            this.label.Text = resources.GetString("label.Text");
            // 
            // removeGroupControl
            // 
            this.removeGroupControl.Controls.Add(this.removeGridControl);
            this.removeGroupControl.Controls.Add(this.removeSelectionPanel);
            this.removeGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.removeGroupControl.Location = new System.Drawing.Point(0, 154);
            this.removeGroupControl.Name = "removeGroupControl";
            this.removeGroupControl.Size = new System.Drawing.Size(806, 220);
            this.removeGroupControl.TabIndex = 3;
            this.removeGroupControl.Text = "removeGroupControl";
            // 
            // removeGridControl
            // 
            this.removeGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.removeGridControl.EmbeddedNavigator.Name = "";
            this.removeGridControl.Location = new System.Drawing.Point(2, 20);
            this.removeGridControl.MainView = this.removeColumnView;
            this.removeGridControl.Name = "removeGridControl";
            this.removeGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.removeRepositoryItemCheckEdit});
            this.removeGridControl.Size = new System.Drawing.Size(802, 173);
            this.removeGridControl.TabIndex = 2;
            this.removeGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.removeColumnView});
            // 
            // removeColumnView
            // 
            this.removeColumnView.GridControl = this.removeGridControl;
            this.removeColumnView.Name = "removeColumnView";
            this.removeColumnView.OptionsView.ShowColumnHeaders = false;
            this.removeColumnView.OptionsView.ShowGroupPanel = false;
            this.removeColumnView.OptionsView.ShowIndicator = false;
            this.removeColumnView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.RemoveColumnView_CellValueChanging);
            // 
            // removeRepositoryItemCheckEdit
            // 
            this.removeRepositoryItemCheckEdit.AutoHeight = false;
            this.removeRepositoryItemCheckEdit.Name = "removeRepositoryItemCheckEdit";
            // 
            // removeSelectionPanel
            // 
            this.removeSelectionPanel.SelectedIndices = new System.Collections.Generic.List<int>();
            this.removeSelectionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.removeSelectionPanel.View = this.removeColumnView;
            this.removeSelectionPanel.Location = new System.Drawing.Point(2, 193);
            this.removeSelectionPanel.Name = "removeFlipButton";
            this.removeSelectionPanel.Size = new System.Drawing.Size(802, 25);
            this.removeSelectionPanel.TabIndex = 3;
            // 
            // installGroupControl
            // 
            this.installGroupControl.Controls.Add(this.installGridControl);
            this.installGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.installGroupControl.Location = new System.Drawing.Point(0, 108);
            this.installGroupControl.Name = "installGroupControl";
            this.installGroupControl.Size = new System.Drawing.Size(806, 46);
            this.installGroupControl.TabIndex = 2;
            this.installGroupControl.Text = "installGroupControl";
            // 
            // installGridControl
            // 
            this.installGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.installGridControl.EmbeddedNavigator.Name = "";
            this.installGridControl.Location = new System.Drawing.Point(2, 20);
            this.installGridControl.MainView = this.installColumnView;
            this.installGridControl.Name = "installGridControl";
            this.installGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.installRepositoryItemCheckEdit});
            this.installGridControl.Size = new System.Drawing.Size(802, 24);
            this.installGridControl.TabIndex = 1;
            this.installGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.installColumnView});
            // 
            // installColumnView
            // 
            this.installColumnView.GridControl = this.installGridControl;
            this.installColumnView.Name = "installColumnView";
            this.installColumnView.OptionsView.ShowColumnHeaders = false;
            this.installColumnView.OptionsView.ShowGroupPanel = false;
            this.installColumnView.OptionsView.ShowIndicator = false;
            this.installColumnView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.InstallColumnView_CellValueChanging);
            // 
            // installRepositoryItemCheckEdit
            // 
            this.installRepositoryItemCheckEdit.AutoHeight = false;
            this.installRepositoryItemCheckEdit.Name = "installRepositoryItemCheckEdit";
            // 
            // selectedGroupControl
            // 
            this.selectedGroupControl.Controls.Add(this.summaryGridControl);
            this.selectedGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.selectedGroupControl.Location = new System.Drawing.Point(0, 0);
            this.selectedGroupControl.Name = "selectedGroupControl";
            this.selectedGroupControl.Size = new System.Drawing.Size(806, 108);
            this.selectedGroupControl.TabIndex = 0;
            this.selectedGroupControl.Text = "null";
            // 
            // summaryGridControl
            // 
            this.summaryGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.summaryGridControl.EmbeddedNavigator.Name = "";
            this.summaryGridControl.Location = new System.Drawing.Point(2, 20);
            this.summaryGridControl.MainView = this.summaryColumnView;
            this.summaryGridControl.Name = "summaryGridControl";
            this.summaryGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.totalSummaryRepositoryItemCheckEdit});
            this.summaryGridControl.Size = new System.Drawing.Size(802, 86);
            this.summaryGridControl.TabIndex = 0;
            this.summaryGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.summaryColumnView});
            // 
            // summaryColumnView
            // 
            this.summaryColumnView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.summaryColumnView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.summaryColumnView.ColumnPanelRowHeight = 60;
            this.summaryColumnView.GridControl = this.summaryGridControl;
            this.summaryColumnView.Name = "summaryColumnView";
            this.summaryColumnView.OptionsView.ShowGroupPanel = false;
            this.summaryColumnView.OptionsView.ShowIndicator = false;
            this.summaryColumnView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.SummaryColumnView_CellValueChanging);
            // 
            // totalSummaryRepositoryItemCheckEdit
            // 
            this.totalSummaryRepositoryItemCheckEdit.AutoHeight = false;
            this.totalSummaryRepositoryItemCheckEdit.Name = "totalSummaryRepositoryItemCheckEdit";
            // 
            // ReportPagesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "UpdateUserControl";
            this.Size = new System.Drawing.Size(810, 716);
            ((System.ComponentModel.ISupportInitialize)(this.ToolBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataTabControl)).EndInit();
            this.dataTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.removeGroupControl)).EndInit();
            this.removeGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.removeGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.removeColumnView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.removeRepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.installGroupControl)).EndInit();
            this.installGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.installGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.installColumnView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.installRepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedGroupControl)).EndInit();
            this.selectedGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.summaryGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryColumnView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalSummaryRepositoryItemCheckEdit)).EndInit();
            this.ResumeLayout(false);

        }  // InitializeComponent()
        

    }  // class ReportPagesControl 
}  // namespace
