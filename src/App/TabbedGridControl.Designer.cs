using DevExpress.XtraBars;
using System;


namespace App
{
    partial class TabbedGridControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Bar bar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerC;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerDetail;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        private global::Analysis.MainView mainView;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraGrid.GridControl dataGridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView dataGridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cCheckEdit1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraGrid.GridControl dataLinkGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView dataLinkGridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit g_CheckEdit;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraGrid.GridControl dataGridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView view3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private BarButtonItem BarButtonItem1;
        public BarManager barManager;
        private DevExpress.XtraEditors.LabelControl spanLabel1;
        private global::App2.SelectionPanel footerPanel1;
        private global::App2.Project dataDictionary = null;
        private int currentTableIndex = 0;

        public TabbedGridControl()
        {
            this.InitializeComponent();

            BarStyler.ConfigureBar(bar);
            mainView.SelectionChanged += new global::Analysis.MainView.SelectionHandler(this.UpdateCurrentView);
            mainView.RecordChanged += new global::Analysis.MainView.RecordHandler(this.HighlightView);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabbedGridControl));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar = new DevExpress.XtraBars.Bar();
            this.BarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.splitContainerC = new DevExpress.XtraEditors.SplitContainerControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerDetail = new DevExpress.XtraEditors.SplitContainerControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.dataGridControl1 = new DevExpress.XtraGrid.GridControl();
            this.dataGridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.footerPanel1 = new global::App2.SelectionPanel();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.dataLinkGrid = new DevExpress.XtraGrid.GridControl();
            this.dataLinkGridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.g_CheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.dataGridControl2 = new DevExpress.XtraGrid.GridControl();
            this.view3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.mainView = new global::Analysis.MainView();
            this.spanLabel1 = new DevExpress.XtraEditors.LabelControl();

            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerC)).BeginInit();
            this.splitContainerC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDetail)).BeginInit();
            this.splitContainerDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataLinkGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataLinkGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.g_CheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.view3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();            

            // Add Controls 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.bar });
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.BarButtonItem1 });
            this.barManager.MaxItemId = 4;

            // bar1 
            this.bar.BarName = global::Localizer.GetString("");
            this.bar.DockCol = 0;
            this.bar.DockRow = 0;
            this.bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItem1) });
            this.bar.OptionsBar.AllowRename = true;
            this.bar.Text = global::Localizer.GetString("");

            // BarButtonItem1
            this.BarButtonItem1.Caption = global::Localizer.GetString("");
            this.BarButtonItem1.Glyph = ((System.Drawing.Image)(resources.GetObject(global::Localizer.GetString(""))));
            this.BarButtonItem1.Hint = global::Localizer.GetString("");
            this.BarButtonItem1.Id = 1;
            this.BarButtonItem1.Name = global::Localizer.GetString("");
            this.BarButtonItem1.OwnFont = new System.Drawing.Font(global::Localizer.GetString(""), 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.BarButtonItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.BarButtonItem1.UseOwnFont = true;
            this.BarButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem1_ItemClick);

            // xtraTabControl1
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = global::Localizer.GetString("");
            this.xtraTabControl1.SelectedTabPage = this.tabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(884, 192);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.tabPage1});
            this.xtraTabControl1.Text = global::Localizer.GetString("");
            // tabPage1
            this.tabPage1.Name = global::Localizer.GetString("");
            this.tabPage1.Size = new System.Drawing.Size(875, 162);
            this.tabPage1.Text = global::Localizer.GetString("");

            // splitContainerControl1
            this.splitContainerC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerC.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerC.Horizontal = false;
            this.splitContainerC.Location = new System.Drawing.Point(0, 62);
            this.splitContainerC.Name = global::Localizer.GetString("");
            this.splitContainerC.Panel1.Controls.Add(this.xtraTabControl1);
            this.splitContainerC.Panel1.Text = global::Localizer.GetString("");
            this.splitContainerC.Panel2.Controls.Add(this.splitContainerDetail);
            this.splitContainerC.Panel2.Text = global::Localizer.GetString("");
            this.splitContainerC.Size = new System.Drawing.Size(888, 545);
            this.splitContainerC.SplitterPosition = 196;
            this.splitContainerC.TabIndex = 4;
            this.splitContainerC.Text = global::Localizer.GetString("");

            // splitContainerDetail
            this.splitContainerDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerDetail.Location = new System.Drawing.Point(0, 0);
            this.splitContainerDetail.Name = global::Localizer.GetString("");
            this.splitContainerDetail.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.splitContainerDetail.Panel1.Controls.Add(this.groupControl1);
            this.splitContainerDetail.Panel1.Controls.Add(this.groupControl2);
            this.splitContainerDetail.Panel1.Controls.Add(this.groupControl3);
            this.splitContainerDetail.Panel1.Text = global::Localizer.GetString("");            
            this.splitContainerDetail.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.splitContainerDetail.Panel2.Controls.Add(this.mainView);
            this.splitContainerDetail.Panel2.Text = global::Localizer.GetString("");
            this.splitContainerDetail.Size = new System.Drawing.Size(884, 339);
            this.splitContainerDetail.SplitterPosition = 261;
            this.splitContainerDetail.TabIndex = 0;
            this.splitContainerDetail.Text = global::Localizer.GetString("");
            
            // groupControl1
            this.groupControl1.Controls.Add(this.dataGridControl1);
            this.groupControl1.Controls.Add(this.footerPanel1);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 132);
            this.groupControl1.Name = global::Localizer.GetString("");
            this.groupControl1.Size = new System.Drawing.Size(261, 207);
            this.groupControl1.TabIndex = 6;
            this.groupControl1.Text = global::Localizer.GetString("");
            // dataGridControl1
            this.dataGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridControl1.EmbeddedNavigator.Name = "";
            this.dataGridControl1.Location = new System.Drawing.Point(2, 20);
            this.dataGridControl1.MainView = this.dataGridView1;
            this.dataGridControl1.Name = global::Localizer.GetString("");
            this.dataGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.cCheckEdit1 });
            this.dataGridControl1.Size = new System.Drawing.Size(257, 110);
            this.dataGridControl1.TabIndex = 2;
            this.dataGridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.dataGridView1 });
            this.dataGridControl1.Enter += new System.EventHandler(this.dataGridControl1_Enter);
            // dataGridView1
            this.dataGridView1.GridControl = this.dataGridControl1;
            this.dataGridView1.Name = global::Localizer.GetString("");
            this.dataGridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.dataGridView1.OptionsView.ShowColumnHeaders = false;
            this.dataGridView1.OptionsView.ShowGroupPanel = false;
            this.dataGridView1.OptionsView.ShowIndicator = false;
            this.dataGridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.dataGridView1_FocusedRowChanged);
            this.dataGridView1.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.dataGridView1_CellValueChanging);
            // cCheckEdit1
            this.cCheckEdit1.AutoHeight = false;
            this.cCheckEdit1.Name = global::Localizer.GetString("");
            // footerPanel1
            this.footerPanel1.SelectedIndices = (System.Collections.Generic.List<int>)(resources.GetObject(global::Localizer.GetString("")));

            this.footerPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerPanel1.View = this.dataGridView1;
            this.footerPanel1.Location = new System.Drawing.Point(2, 130);
            this.footerPanel1.Name = global::Localizer.GetString("");
            this.footerPanel1.Size = new System.Drawing.Size(257, 75);
            this.footerPanel1.TabIndex = 3;

            // groupControl2
            this.groupControl2.Controls.Add(this.dataLinkGrid);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl2.Location = new System.Drawing.Point(0, 86);
            this.groupControl2.Name = global::Localizer.GetString("");
            this.groupControl2.Size = new System.Drawing.Size(261, 46);
            this.groupControl2.TabIndex = 5;
            this.groupControl2.Text = global::Localizer.GetString("");
            // dataLinkGrid
            this.dataLinkGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataLinkGrid.EmbeddedNavigator.Name = "";
            this.dataLinkGrid.Location = new System.Drawing.Point(2, 20);
            this.dataLinkGrid.MainView = this.dataLinkGridView1;
            this.dataLinkGrid.Name = global::Localizer.GetString("");
            this.dataLinkGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.g_CheckEdit });
            this.dataLinkGrid.Size = new System.Drawing.Size(257, 24);
            this.dataLinkGrid.TabIndex = 1;
            this.dataLinkGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.dataLinkGridView1});
            this.dataLinkGrid.Enter += new System.EventHandler(this.dataLinkGrid_Enter);
            // dataLinkGridView1
            this.dataLinkGridView1.GridControl = this.dataLinkGrid;
            this.dataLinkGridView1.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.dataLinkGridView1.Name = global::Localizer.GetString("");
            this.dataLinkGridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.dataLinkGridView1.OptionsView.ShowColumnHeaders = false;
            this.dataLinkGridView1.OptionsView.ShowGroupPanel = false;
            this.dataLinkGridView1.OptionsView.ShowIndicator = false;
            this.dataLinkGridView1.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.dataLinkGridView1.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.dataLinkGridView1_CellValueChanging);
            // g_CheckEdit
            this.g_CheckEdit.AutoHeight = false;
            this.g_CheckEdit.Name = global::Localizer.GetString("");

            // groupControl3
            this.groupControl3.Controls.Add(this.dataGridControl2);
            this.groupControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl3.Location = new System.Drawing.Point(0, 0);
            this.groupControl3.Name = global::Localizer.GetString("");
            this.groupControl3.Size = new System.Drawing.Size(261, 86);
            this.groupControl3.TabIndex = 4;
            this.groupControl3.Text = global::Localizer.GetString("");
            // dataGridControl2
            this.dataGridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridControl2.EmbeddedNavigator.Name = "";
            this.dataGridControl2.Location = new System.Drawing.Point(2, 20);
            this.dataGridControl2.MainView = this.view3;
            this.dataGridControl2.Name = global::Localizer.GetString("");
            this.dataGridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemCheckEdit1 });
            this.dataGridControl2.Size = new System.Drawing.Size(257, 64);
            this.dataGridControl2.TabIndex = 0;
            this.dataGridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.view3});
            this.dataGridControl2.Enter += new System.EventHandler(this.dataGridControl2_Enter);
            // view3
            this.view3.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.view3.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.view3.ColumnPanelRowHeight = 40;
            this.view3.GridControl = this.dataGridControl2;
            this.view3.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.view3.Name = global::Localizer.GetString("");
            this.view3.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.view3.OptionsView.ShowGroupPanel = false;
            this.view3.OptionsView.ShowIndicator = false;
            this.view3.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.view3.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.view3_CellValueChanging);
            // repositoryItemCheckEdit1
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = global::Localizer.GetString("");

            // mainView
            this.mainView.CurrentItem = null;
            this.mainView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainView.Location = new System.Drawing.Point(0, 0);
            this.mainView.Name = global::Localizer.GetString("");
            this.mainView.ActiveModel = null;
            this.mainView.Size = new System.Drawing.Size(617, 339);
            this.mainView.TabIndex = 0;

            // spanLabel1
            this.spanLabel1.Appearance.Font = new System.Drawing.Font(global::Localizer.GetString("EqIYSJ8qFWgK2m9BP7+n2zyF"), 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))));
            this.spanLabel1.Appearance.ForeColor = System.Drawing.Color.Green;
            this.spanLabel1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(global::Localizer.GetString(""))));
            this.spanLabel1.Appearance.Options.UseFont = true;
            this.spanLabel1.Appearance.Options.UseForeColor = true;
            this.spanLabel1.Appearance.Options.UseImage = true;
            this.spanLabel1.Appearance.Options.UseTextOptions = true;
            this.spanLabel1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.spanLabel1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.spanLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.spanLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.spanLabel1.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.spanLabel1.Location = new System.Drawing.Point(0, 42);
            this.spanLabel1.Name = global::Localizer.GetString("");
            this.spanLabel1.Size = new System.Drawing.Size(888, 20);
            this.spanLabel1.TabIndex = 9;
            this.spanLabel1.Text = global::Localizer.GetString("") + global::Localizer.GetString("");

            // UserControl1
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerC);
            this.Controls.Add(this.spanLabel1);         
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
           
            this.Name = global::Localizer.GetString("");
            this.Size = new System.Drawing.Size(888, 607);
         
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerC)).EndInit();
            this.splitContainerC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDetail)).EndInit();
            this.splitContainerDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataLinkGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataLinkGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.g_CheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.view3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

            
        }
    }
}
