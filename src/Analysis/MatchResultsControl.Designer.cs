namespace Analysis
{
    partial class MatchResultsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchResultsControl));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            this.ToolbarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.MainBar = new DevExpress.XtraBars.Bar();
            this.barButton_Match = new DevExpress.XtraBars.BarButtonItem();
            this.ItemsBar = new DevExpress.XtraBars.Bar();
            this.barButton_Save = new DevExpress.XtraBars.BarButtonItem();
            this.barCheck_SelectAll = new DevExpress.XtraBars.BarCheckItem();
            this.barButton_SelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_SelectLeaders = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_Toggle = new DevExpress.XtraBars.BarButtonItem();
            this.m_barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.m_barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.m_barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.m_barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_xtraTabControl_Main = new DevExpress.XtraTab.XtraTabControl();
            this.m_xtraTabPage_Matching = new DevExpress.XtraTab.XtraTabPage();
            this.m_gridControl_Status = new DevExpress.XtraGrid.GridControl();
            this.m_gridView_Status = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_panelControl_Progress = new DevExpress.XtraEditors.PanelControl();
            this.sButton_Abort = new DevExpress.XtraEditors.CheckButton();
            this.labelControl_Time = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_Pass = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_Count = new DevExpress.XtraEditors.LabelControl();
            this.progressBar_Pass = new DevExpress.XtraEditors.ProgressBarControl();
            this.m_xtraTabPage_Results = new DevExpress.XtraTab.XtraTabPage();
            this.m_xtraTabControl_Match = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage_Generic = new DevExpress.XtraTab.XtraTabPage();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.gridControl_Leaders = new DevExpress.XtraGrid.GridControl();
            this.gridView_Leaders = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_gridControl_MatchGroup = new DevExpress.XtraGrid.GridControl();
            this.gridView_GroupCounts = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage_ByGroup = new DevExpress.XtraTab.XtraTabPage();
            this.m_gridControl_Records = new DevExpress.XtraGrid.GridControl();
            this.m_gridView_Records = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage_ByRecord = new DevExpress.XtraTab.XtraTabPage();
            this.m_gridControl_Pairs = new DevExpress.XtraGrid.GridControl();
            this.m_gridView_Pairs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_labelControl_Disclaimer = new DevExpress.XtraEditors.LabelControl();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_xtraTabControl_Main)).BeginInit();
            this.m_xtraTabControl_Main.SuspendLayout();
            this.m_xtraTabPage_Matching.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl_Status)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView_Status)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControl_Progress)).BeginInit();
            this.m_panelControl_Progress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_Pass.Properties)).BeginInit();
            this.m_xtraTabPage_Results.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_xtraTabControl_Match)).BeginInit();
            this.m_xtraTabControl_Match.SuspendLayout();
            this.xtraTabPage_Generic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Leaders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Leaders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl_MatchGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_GroupCounts)).BeginInit();
            this.xtraTabPage_ByGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl_Records)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView_Records)).BeginInit();
            this.xtraTabPage_ByRecord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl_Pairs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView_Pairs)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolbarManager
            // 
            this.ToolbarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.MainBar,
            this.ItemsBar});
            this.ToolbarManager.DockControls.Add(this.m_barDockControlTop);
            this.ToolbarManager.DockControls.Add(this.m_barDockControlBottom);
            this.ToolbarManager.DockControls.Add(this.m_barDockControlLeft);
            this.ToolbarManager.DockControls.Add(this.m_barDockControlRight);
            this.ToolbarManager.Form = this;
            this.ToolbarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButton_Match,
            this.barCheck_SelectAll,
            this.barButton_SelectLeaders,
            this.barButton_Save,
            this.barButton_SelectAll,
            this.barButton_Toggle});
            this.ToolbarManager.MaxItemId = 11;
            // 
            // MainBar
            // 
            this.MainBar.BarName = "Main";
            this.MainBar.DockCol = 0;
            this.MainBar.DockRow = 0;
            this.MainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.MainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButton_Match)});
            this.MainBar.OptionsBar.AllowRename = true;
            this.MainBar.Text = "Main";
            // 
            // barButton_Match
            // 
            this.barButton_Match.Caption = "&Match   ";
            this.barButton_Match.Glyph = ((System.Drawing.Image)(resources.GetObject("barButton_Match.Glyph")));
            this.barButton_Match.Id = 1;
            this.barButton_Match.Name = "barButton_Match";
            this.barButton_Match.OwnFont = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.barButton_Match.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipItem1.Text = "<b>Match:</b> Start matching the specified data";
            superToolTip1.Items.Add(toolTipItem1);
            this.barButton_Match.SuperTip = superToolTip1;
            this.barButton_Match.UseOwnFont = true;
            this.barButton_Match.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_Match_ItemClick);
            // 
            // ItemsBar
            // 
            this.ItemsBar.BarName = "Selected";
            this.ItemsBar.DockCol = 0;
            this.ItemsBar.DockRow = 1;
            this.ItemsBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.ItemsBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButton_Save),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheck_SelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButton_SelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButton_SelectLeaders),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButton_Toggle)});
            this.ItemsBar.OptionsBar.AllowRename = true;
            this.ItemsBar.OptionsBar.MultiLine = true;
            this.ItemsBar.Text = "Selected";
            // 
            // barButton_Save
            // 
            this.barButton_Save.Caption = "Save   ";
            this.barButton_Save.Glyph = ((System.Drawing.Image)(resources.GetObject("barButton_Save.Glyph")));
            this.barButton_Save.Id = 7;
            this.barButton_Save.Name = "barButton_Save";
            this.barButton_Save.OwnFont = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.barButton_Save.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipItem2.Text = "<b>Save Matches:</b> Save the matching results as an Excel file";
            superToolTip2.Items.Add(toolTipItem2);
            this.barButton_Save.SuperTip = superToolTip2;
            this.barButton_Save.UseOwnFont = true;
            this.barButton_Save.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_Save_ItemClick);
            // 
            // barCheck_SelectAll
            // 
            this.barCheck_SelectAll.Caption = "Remove All Selections";
            this.barCheck_SelectAll.Id = 5;
            this.barCheck_SelectAll.Name = "barCheck_SelectAll";
            this.barCheck_SelectAll.OwnFont = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            toolTipItem3.Text = "<b>Remove selections:</b> Remove any user selections of records";
            superToolTip3.Items.Add(toolTipItem3);
            this.barCheck_SelectAll.SuperTip = superToolTip3;
            this.barCheck_SelectAll.UseOwnFont = true;
            // 
            // barButton_SelectAll
            // 
            this.barButton_SelectAll.Caption = "Add All Selections";
            this.barButton_SelectAll.Glyph = ((System.Drawing.Image)(resources.GetObject("barButton_SelectAll.Glyph")));
            this.barButton_SelectAll.Id = 9;
            this.barButton_SelectAll.Name = "barButton_SelectAll";
            this.barButton_SelectAll.OwnFont = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.barButton_SelectAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipItem4.Text = "<b>Add all selections:</b> Selects each and every record. Use with caution!";
            superToolTip4.Items.Add(toolTipItem4);
            this.barButton_SelectAll.SuperTip = superToolTip4;
            this.barButton_SelectAll.UseOwnFont = true;
            this.barButton_SelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_SelectAll_ItemClick);
            // 
            // barButton_SelectLeaders
            // 
            this.barButton_SelectLeaders.Caption = "Add All Leaders";
            this.barButton_SelectLeaders.Glyph = ((System.Drawing.Image)(resources.GetObject("barButton_SelectLeaders.Glyph")));
            this.barButton_SelectLeaders.Id = 6;
            this.barButton_SelectLeaders.Name = "barButton_SelectLeaders";
            this.barButton_SelectLeaders.OwnFont = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.barButton_SelectLeaders.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipItem5.Text = "<b>Add leaders:</b> Selects each and every leader record";
            superToolTip5.Items.Add(toolTipItem5);
            this.barButton_SelectLeaders.SuperTip = superToolTip5;
            this.barButton_SelectLeaders.UseOwnFont = true;
            this.barButton_SelectLeaders.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_SelectLeaders_ItemClick);
            // 
            // barButton_Toggle
            // 
            this.barButton_Toggle.Caption = "Toggle Selections";
            this.barButton_Toggle.Glyph = ((System.Drawing.Image)(resources.GetObject("barButton_Toggle.Glyph")));
            this.barButton_Toggle.Id = 10;
            this.barButton_Toggle.Name = "barButton_Toggle";
            this.barButton_Toggle.OwnFont = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.barButton_Toggle.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipItem6.Text = "<b>Toggle selections:</b> Reverses the selection of each record";
            superToolTip6.Items.Add(toolTipItem6);
            this.barButton_Toggle.SuperTip = superToolTip6;
            this.barButton_Toggle.UseOwnFont = true;
            this.barButton_Toggle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_Toggle_ItemClick);
            // 
            // m_barDockControlTop
            // 
            this.toolTipController1.SetSuperTip(this.m_barDockControlTop, null);
            // 
            // m_barDockControlBottom
            // 
            this.toolTipController1.SetSuperTip(this.m_barDockControlBottom, null);
            // 
            // m_barDockControlLeft
            // 
            this.toolTipController1.SetSuperTip(this.m_barDockControlLeft, null);
            // 
            // m_barDockControlRight
            // 
            this.toolTipController1.SetSuperTip(this.m_barDockControlRight, null);
            // 
            // m_xtraTabControl_Main
            // 
            this.m_xtraTabControl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_xtraTabControl_Main.Location = new System.Drawing.Point(0, 127);
            this.m_xtraTabControl_Main.Name = "m_xtraTabControl_Main";
            this.m_xtraTabControl_Main.SelectedTabPage = this.m_xtraTabPage_Matching;
            this.m_xtraTabControl_Main.Size = new System.Drawing.Size(895, 538);
            this.m_xtraTabControl_Main.TabIndex = 4;
            this.m_xtraTabControl_Main.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.m_xtraTabPage_Matching,
            this.m_xtraTabPage_Results});
            this.m_xtraTabControl_Main.Text = "xtraTabControl1";
            // 
            // m_xtraTabPage_Matching
            // 
            this.m_xtraTabPage_Matching.Controls.Add(this.m_gridControl_Status);
            this.m_xtraTabPage_Matching.Controls.Add(this.m_panelControl_Progress);
            this.m_xtraTabPage_Matching.Name = "m_xtraTabPage_Matching";
            this.m_xtraTabPage_Matching.Size = new System.Drawing.Size(886, 508);
            this.m_xtraTabPage_Matching.Text = "Matching";
            this.m_xtraTabPage_Matching.Tooltip = "View progress of matching science";
            // 
            // m_gridControl_Status
            // 
            this.m_gridControl_Status.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridControl_Status.EmbeddedNavigator.Name = "";
            this.m_gridControl_Status.Location = new System.Drawing.Point(0, 0);
            this.m_gridControl_Status.MainView = this.m_gridView_Status;
            this.m_gridControl_Status.Name = "m_gridControl_Status";
            this.m_gridControl_Status.Size = new System.Drawing.Size(886, 484);
            this.m_gridControl_Status.TabIndex = 3;
            this.m_gridControl_Status.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridView_Status});
            // 
            // m_gridView_Status
            // 
            this.m_gridView_Status.GridControl = this.m_gridControl_Status;
            this.m_gridView_Status.Name = "m_gridView_Status";
            this.m_gridView_Status.OptionsView.ColumnAutoWidth = false;
            // 
            // m_panelControl_Progress
            // 
            this.m_panelControl_Progress.Controls.Add(this.sButton_Abort);
            this.m_panelControl_Progress.Controls.Add(this.labelControl_Time);
            this.m_panelControl_Progress.Controls.Add(this.labelControl_Pass);
            this.m_panelControl_Progress.Controls.Add(this.labelControl_Count);
            this.m_panelControl_Progress.Controls.Add(this.progressBar_Pass);
            this.m_panelControl_Progress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_panelControl_Progress.Location = new System.Drawing.Point(0, 484);
            this.m_panelControl_Progress.Name = "m_panelControl_Progress";
            this.m_panelControl_Progress.Size = new System.Drawing.Size(886, 24);
            this.toolTipController1.SetSuperTip(this.m_panelControl_Progress, null);
            this.m_panelControl_Progress.TabIndex = 2;
            // 
            // sButton_Abort
            // 
            this.sButton_Abort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sButton_Abort.Image = ((System.Drawing.Image)(resources.GetObject("sButton_Abort.Image")));
            this.sButton_Abort.ImageAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sButton_Abort.Location = new System.Drawing.Point(716, 2);
            this.sButton_Abort.Name = "sButton_Abort";
            this.sButton_Abort.Size = new System.Drawing.Size(75, 23);
            this.sButton_Abort.TabIndex = 6;
            this.sButton_Abort.Text = "Abort";
            // 
            // labelControl_Time
            // 
            this.labelControl_Time.Location = new System.Drawing.Point(142, 7);
            this.labelControl_Time.Name = "labelControl_Hyphen";
            this.labelControl_Time.Size = new System.Drawing.Size(26, 13);
            this.labelControl_Time.TabIndex = 4;
            this.labelControl_Time.Text = "dash";
            // 
            // labelControl_Pass
            // 
            this.labelControl_Pass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl_Pass.Location = new System.Drawing.Point(818, 5);
            this.labelControl_Pass.Name = "labelControl_Pass";
            this.labelControl_Pass.Size = new System.Drawing.Size(26, 13);
            this.labelControl_Pass.TabIndex = 3;
            this.labelControl_Pass.Text = "pass";
            // 
            // labelControl_Count
            // 
            this.labelControl_Count.Location = new System.Drawing.Point(5, 7);
            this.labelControl_Count.Name = "labelControl_Count";
            this.labelControl_Count.Size = new System.Drawing.Size(43, 13);
            this.labelControl_Count.TabIndex = 3;
            this.labelControl_Count.Text = "pass count of total pass count";
            // 
            // progressBar_Pass
            // 
            this.progressBar_Pass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar_Pass.Location = new System.Drawing.Point(221, 4);
            this.progressBar_Pass.Name = "progressBar_Pass";
            this.progressBar_Pass.Properties.ShowTitle = true;
            this.progressBar_Pass.Properties.Step = 1;
            this.progressBar_Pass.Size = new System.Drawing.Size(489, 18);
            this.progressBar_Pass.TabIndex = 2;
            this.progressBar_Pass.Visible = false;
            // 
            // m_xtraTabPage_Results
            // 
            this.m_xtraTabPage_Results.Controls.Add(this.m_xtraTabControl_Match);
            this.m_xtraTabPage_Results.Name = "m_xtraTabPage_Results";
            this.m_xtraTabPage_Results.Size = new System.Drawing.Size(886, 508);
            this.m_xtraTabPage_Results.Text = "By Match Group";
            this.m_xtraTabPage_Results.Tooltip = "Groups of matching records (each record is either a leader or a follower)";
            // 
            // m_xtraTabControl_Match
            // 
            this.m_xtraTabControl_Match.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_xtraTabControl_Match.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.m_xtraTabControl_Match.Location = new System.Drawing.Point(0, 0);
            this.m_xtraTabControl_Match.Name = "m_xtraTabControl_Match";
            this.m_xtraTabControl_Match.SelectedTabPage = this.xtraTabPage_Generic;
            this.m_xtraTabControl_Match.Size = new System.Drawing.Size(886, 508);
            this.m_xtraTabControl_Match.TabIndex = 7;
            this.m_xtraTabControl_Match.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage_Generic,
            this.xtraTabPage_ByGroup,
            this.xtraTabPage_ByRecord});
            this.m_xtraTabControl_Match.Text = "xtraTabControl1";
            // 
            // xtraTabPage_Generic
            // 
            this.xtraTabPage_Generic.Controls.Add(this.splitterControl1);
            this.xtraTabPage_Generic.Controls.Add(this.gridControl_Leaders);
            this.xtraTabPage_Generic.Controls.Add(this.m_gridControl_MatchGroup);
            this.xtraTabPage_Generic.Name = "xtraTabPage_Generic";
            this.xtraTabPage_Generic.Size = new System.Drawing.Size(856, 499);
            this.xtraTabPage_Generic.Text = "Records";
            // 
            // splitterControl1
            // 
            this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterControl1.Location = new System.Drawing.Point(0, 180);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(856, 6);
            this.toolTipController1.SetSuperTip(this.splitterControl1, null);
            this.splitterControl1.TabIndex = 7;
            this.splitterControl1.TabStop = false;
            // 
            // gridControl_Leaders
            // 
            this.gridControl_Leaders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_Leaders.EmbeddedNavigator.Name = "";
            this.gridControl_Leaders.Location = new System.Drawing.Point(0, 180);
            this.gridControl_Leaders.MainView = this.gridView_Leaders;
            this.gridControl_Leaders.Name = "gridControl_Leaders";
            this.gridControl_Leaders.Size = new System.Drawing.Size(856, 319);
            this.gridControl_Leaders.TabIndex = 2;
            this.gridControl_Leaders.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_Leaders});
            // 
            // gridView_Leaders
            // 
            this.gridView_Leaders.GridControl = this.gridControl_Leaders;
            this.gridView_Leaders.Name = "gridView_Leaders";
            this.gridView_Leaders.OptionsView.ColumnAutoWidth = false;
            this.gridView_Leaders.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_Leaders_CellValueChanging);
            // 
            // m_gridControl_MatchGroup
            // 
            this.m_gridControl_MatchGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gridControl_MatchGroup.EmbeddedNavigator.Name = "";
            this.m_gridControl_MatchGroup.Location = new System.Drawing.Point(0, 0);
            this.m_gridControl_MatchGroup.MainView = this.gridView_GroupCounts;
            this.m_gridControl_MatchGroup.Name = "m_gridControl_MatchGroup";
            this.m_gridControl_MatchGroup.Size = new System.Drawing.Size(856, 180);
            this.m_gridControl_MatchGroup.TabIndex = 5;
            this.m_gridControl_MatchGroup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_GroupCounts});
            // 
            // gridView_GroupCounts
            // 
            this.gridView_GroupCounts.GridControl = this.m_gridControl_MatchGroup;
            this.gridView_GroupCounts.Name = "gridView_GroupCounts";
            this.gridView_GroupCounts.OptionsView.ColumnAutoWidth = false;
            this.gridView_GroupCounts.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_GroupCounts_FocusedRowChanged);
            // 
            // xtraTabPage_ByGroup
            // 
            this.xtraTabPage_ByGroup.Controls.Add(this.m_gridControl_Records);
            this.xtraTabPage_ByGroup.Name = "xtraTabPage_ByGroup";
            this.xtraTabPage_ByGroup.Size = new System.Drawing.Size(856, 499);
            this.xtraTabPage_ByGroup.Text = "Each Record";
            // 
            // m_gridControl_Records
            // 
            this.m_gridControl_Records.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridControl_Records.EmbeddedNavigator.Name = "";
            this.m_gridControl_Records.Location = new System.Drawing.Point(0, 0);
            this.m_gridControl_Records.MainView = this.m_gridView_Records;
            this.m_gridControl_Records.Name = "m_gridControl_Records";
            this.m_gridControl_Records.Size = new System.Drawing.Size(856, 499);
            this.m_gridControl_Records.TabIndex = 0;
            this.m_gridControl_Records.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridView_Records});
            // 
            // m_gridView_Records
            // 
            this.m_gridView_Records.GridControl = this.m_gridControl_Records;
            this.m_gridView_Records.Name = "m_gridView_Records";
            this.m_gridView_Records.OptionsView.ColumnAutoWidth = false;
            this.m_gridView_Records.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_Records_CellValueChanging);
            // 
            // xtraTabPage_ByRecord
            // 
            this.xtraTabPage_ByRecord.Controls.Add(this.m_gridControl_Pairs);
            this.xtraTabPage_ByRecord.Name = "xtraTabPage_ByRecord";
            this.xtraTabPage_ByRecord.Size = new System.Drawing.Size(856, 499);
            this.xtraTabPage_ByRecord.Text = "Match Pairs";
            // 
            // m_gridControl_Pairs
            // 
            this.m_gridControl_Pairs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridControl_Pairs.EmbeddedNavigator.Name = "";
            this.m_gridControl_Pairs.Location = new System.Drawing.Point(0, 0);
            this.m_gridControl_Pairs.MainView = this.m_gridView_Pairs;
            this.m_gridControl_Pairs.Name = "m_gridControl_Pairs";
            this.m_gridControl_Pairs.Size = new System.Drawing.Size(856, 499);
            this.m_gridControl_Pairs.TabIndex = 0;
            this.m_gridControl_Pairs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridView_Pairs});
            // 
            // m_gridView_Pairs
            // 
            this.m_gridView_Pairs.GridControl = this.m_gridControl_Pairs;
            this.m_gridView_Pairs.Name = "m_gridView_Pairs";
            this.m_gridView_Pairs.OptionsView.ColumnAutoWidth = false;
            this.m_gridView_Pairs.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_Pairs_CellValueChanging);
            this.m_gridView_Pairs.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_Pairs_CustomDrawCell);
            // 
            // m_labelControl_Disclaimer
            // 
            this.m_labelControl_Disclaimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_labelControl_Disclaimer.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_labelControl_Disclaimer.Appearance.ForeColor = System.Drawing.Color.Green;
            this.m_labelControl_Disclaimer.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("m_labelControl_Disclaimer.Appearance.Image")));
            this.m_labelControl_Disclaimer.Appearance.Options.UseFont = true;
            this.m_labelControl_Disclaimer.Appearance.Options.UseForeColor = true;
            this.m_labelControl_Disclaimer.Appearance.Options.UseImage = true;
            this.m_labelControl_Disclaimer.Appearance.Options.UseTextOptions = true;
            this.m_labelControl_Disclaimer.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_labelControl_Disclaimer.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.m_labelControl_Disclaimer.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_labelControl_Disclaimer.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.m_labelControl_Disclaimer.Location = new System.Drawing.Point(130, 3);
            this.m_labelControl_Disclaimer.Name = "m_labelControl_Disclaimer";
            this.m_labelControl_Disclaimer.Size = new System.Drawing.Size(763, 38);
            this.m_labelControl_Disclaimer.TabIndex = 4;
            this.m_labelControl_Disclaimer.Text = "discliamer";
            // 
            // MatchResultsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_xtraTabControl_Main);
            this.Controls.Add(this.m_labelControl_Disclaimer);
            this.Controls.Add(this.m_barDockControlLeft);
            this.Controls.Add(this.m_barDockControlRight);
            this.Controls.Add(this.m_barDockControlBottom);
            this.Controls.Add(this.m_barDockControlTop);
            this.Name = "MatchResultsControl";
            this.Size = new System.Drawing.Size(895, 665);
            this.toolTipController1.SetSuperTip(this, null);
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_xtraTabControl_Main)).EndInit();
            this.m_xtraTabControl_Main.ResumeLayout(false);
            this.m_xtraTabPage_Matching.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl_Status)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView_Status)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControl_Progress)).EndInit();
            this.m_panelControl_Progress.ResumeLayout(false);
            this.m_panelControl_Progress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_Pass.Properties)).EndInit();
            this.m_xtraTabPage_Results.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_xtraTabControl_Match)).EndInit();
            this.m_xtraTabControl_Match.ResumeLayout(false);
            this.xtraTabPage_Generic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Leaders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Leaders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl_MatchGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_GroupCounts)).EndInit();
            this.xtraTabPage_ByGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl_Records)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView_Records)).EndInit();
            this.xtraTabPage_ByRecord.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl_Pairs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView_Pairs)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarDockControl m_barDockControlTop;
        private DevExpress.XtraBars.BarDockControl m_barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl m_barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl m_barDockControlRight;
        private DevExpress.XtraTab.XtraTabControl m_xtraTabControl_Main;
        private DevExpress.XtraTab.XtraTabPage m_xtraTabPage_Matching;
        private DevExpress.XtraTab.XtraTabPage m_xtraTabPage_Results;
        private DevExpress.XtraEditors.PanelControl m_panelControl_Progress;
        private DevExpress.XtraEditors.ProgressBarControl progressBar_Pass;
        private DevExpress.XtraEditors.LabelControl labelControl_Pass;
        private DevExpress.XtraEditors.LabelControl labelControl_Count;
        private DevExpress.XtraGrid.GridControl m_gridControl_Status;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView_Status;
        private DevExpress.XtraGrid.GridControl gridControl_Leaders;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_Leaders;
        public DevExpress.XtraBars.BarManager ToolbarManager;
        private DevExpress.XtraGrid.GridControl m_gridControl_MatchGroup;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_GroupCounts;
        private DevExpress.XtraTab.XtraTabControl m_xtraTabControl_Match;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_Generic;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_ByGroup;
        private DevExpress.XtraGrid.GridControl m_gridControl_Records;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView_Records;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_ByRecord;
        private DevExpress.XtraGrid.GridControl m_gridControl_Pairs;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView_Pairs;
        private DevExpress.XtraEditors.LabelControl labelControl_Time;
        private DevExpress.XtraBars.BarButtonItem barButton_Match;
        private DevExpress.XtraEditors.CheckButton sButton_Abort;
        private DevExpress.XtraBars.BarCheckItem barCheck_SelectAll;
        private DevExpress.XtraBars.BarButtonItem barButton_SelectLeaders;
        private DevExpress.XtraBars.BarButtonItem barButton_Save;
        private DevExpress.XtraBars.BarButtonItem barButton_SelectAll;
        private DevExpress.XtraEditors.LabelControl m_labelControl_Disclaimer;
        private DevExpress.XtraBars.BarButtonItem barButton_Toggle;
        private DevExpress.Utils.ToolTipController toolTipController1;
        public DevExpress.XtraBars.Bar ItemsBar;
        public DevExpress.XtraBars.Bar MainBar;
    }
}
