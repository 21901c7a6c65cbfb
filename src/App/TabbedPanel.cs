/*
 * A user control with a toolbar above three tabs, each holding a MainForm2 panel that shows one
 * shared Analysis.Document through its own row filter. Setting Model builds a new Document, and
 * the Document setter hands it to all three panels. Scale reads and writes through that document.
 * The constructor attaches one filter per panel, and each toolbar button reloads its panel's data
 * before switching to that panel's tab. BarController pushes one controller to this control's bar
 * manager and to each panel's item manager.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace App
{
	public class TabbedPanel : XtraUserControl
	{
		#region Properties
		public global::Analysis.DataMatchProcess Model
		{
			get {return model;}
			// Assigning Model always replaces Document, so any Document set earlier is dropped
			// from all three panels.
			set {model = value; Document = new global::Analysis.Document(value);}
		}

		public float Scale
		{
			get 
			{
				// Returns 0 when no document exists yet, and the setter then ignores the value.
				float result = 0;  
				if(Document != null)
				{ 
					result = Document.Scale; 
				}
				return result; 
			}
			set 
			{
				if(Document != null)
				{ 
					Document.Scale = value; 
				}
			}
		}
				
		public global::Analysis.Document Document
		{
			get {return document;}
			set 
			{
				document = value;
				// All three panels get the same document instance.
				mainPanel.CurrentDocument = document;
				matchPanel.CurrentDocument = document;
				suspectPanel.CurrentDocument = document;
			}
		}
		
		public RowSet Options
		{
			get {return options;}
			set {options = value;}
		}
		public BarAndDockingController BarController
		{
			set
			{
				barManager.Controller = value;
				mainPanel.ItemManager.Controller = value;
				matchPanel.ItemManager.Controller = value;
				suspectPanel.ItemManager.Controller = value;
			}
		}
		#endregion
		#region Constructor
		public TabbedPanel()
		{
			InitializeComponent(); 
			BarStyler.ConfigureBar(toolsBar);
			// This must run after InitializeComponent, which creates the panels and sets their
			// Options to null.
			mainPanel.Options += new global::Analysis.Document.RowFilter(MainFilter);
			matchPanel.Options += new global::Analysis.Document.RowFilter(MatchFilter);
			suspectPanel.Options += new global::Analysis.Document.RowFilter(SuspectFilter);
		}
		#endregion
		#region Filters
		private bool MainFilter (global::Analysis.RowData row)
		{
			bool result = true;
			// A row whose Values is null passes every filter. Otherwise the cast needs the indexed
			// slot to hold a bool.
			if(row.Values != null)
			{
				// Main and Match split rows by the Master flag: a row with Master false shows only
				// in Match.
				result = (bool) row.Values[(int) global::Analysis.MatchField.Master];
			}
			return result;
		}
		private bool MatchFilter(global::Analysis.RowData row)
		{
			bool result = true;
			if(row.Values != null)
			{
				result = !(bool) row.Values[(int) global::Analysis.MatchField.Master];
			}
			return result;
		}
		private bool SuspectFilter(global::Analysis.RowData row)
		{
			bool result = true;
			if(row.Values != null)
			{
				// Suspect keeps rows whose Selected flag is false, whatever Master holds, so a row
				// can also show in Main or Match.
				result = !(bool) row.Values[(int) global::Analysis.MatchField.Selected];
			}
			return result;
		}
		#endregion

		private void MainItemClick (object sender, ItemClickEventArgs e)
		{
			// The data is reloaded on every click, even when this tab is already selected.
			mainPanel.LoadData();
			tabControl.SelectedTabPage = mainTabPage;
		}
		private void MatchItemClick(object sender, ItemClickEventArgs e)
		{
			matchPanel.LoadData();
			tabControl.SelectedTabPage = matchTabPage;
		}
		private void SuspectItemClick(object sender, ItemClickEventArgs e)
		{
			suspectPanel.LoadData();
			tabControl.SelectedTabPage = suspectTabPage;
		}
		#region dispose
		protected override void Dispose( bool disposing )
		{
			// components owns the bar manager and the tooltip controller, which were built with
			// it.
			if( disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region components and variables
		private global::Analysis.DataMatchProcess model;
		private global::Analysis.Document document;
		private RowSet options;
		private System.ComponentModel.IContainer components;
		private global::DevExpress.XtraBars.BarDockControl barDockControlTop;
		private global::DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private global::DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private global::DevExpress.XtraBars.BarDockControl barDockControlRight;
		private global::DevExpress.XtraBars.Bar toolsBar;
		private global::DevExpress.XtraTab.XtraTabControl tabControl;
		private global::DevExpress.XtraTab.XtraTabPage mainTabPage;
		private global::DevExpress.XtraTab.XtraTabPage matchTabPage;
		private global::DevExpress.XtraTab.XtraTabPage suspectTabPage;
		private global::App2.MainForm2 mainPanel;
		private global::App2.MainForm2 matchPanel;
		private global::App2.MainForm2 suspectPanel;
		public global::DevExpress.XtraBars.BarManager barManager;
		private global::DevExpress.XtraBars.BarButtonItem mainItem;
		private global::DevExpress.XtraBars.BarButtonItem matchItem;
		private global::DevExpress.XtraBars.BarButtonItem suspectItem;
		private global::DevExpress.XtraEditors.LabelControl titleLabel;
		private global::DevExpress.Utils.ToolTipController toolTipController;
		#region code created by designer
		#region "InitializeComponent()"
		/// <summary>
		/// The item Ids 2 to 4 stay below the bar manager's MaxItemId of 6.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(TabbedPanel));
			global::DevExpress.Utils.SuperToolTip superToolTip1 = new global::DevExpress.Utils.SuperToolTip();
			global::DevExpress.Utils.ToolTipItem toolTipItem1 = new global::DevExpress.Utils.ToolTipItem();
			global::DevExpress.Utils.SuperToolTip superToolTip2 = new global::DevExpress.Utils.SuperToolTip();
			global::DevExpress.Utils.ToolTipItem toolTipItem2 = new global::DevExpress.Utils.ToolTipItem();
			global::DevExpress.Utils.SuperToolTip superToolTip3 = new global::DevExpress.Utils.SuperToolTip();
			global::DevExpress.Utils.ToolTipItem toolTipItem3 = new global::DevExpress.Utils.ToolTipItem();
			this.barManager = new global::DevExpress.XtraBars.BarManager(this.components);
			this.toolsBar = new global::DevExpress.XtraBars.Bar();
			this.mainItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.matchItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.suspectItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new global::DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new global::DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new global::DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new global::DevExpress.XtraBars.BarDockControl();
			this.tabControl = new global::DevExpress.XtraTab.XtraTabControl();
			this.mainTabPage = new global::DevExpress.XtraTab.XtraTabPage();
			this.mainPanel = new global::App2.MainForm2();
			this.matchTabPage = new global::DevExpress.XtraTab.XtraTabPage();
			this.matchPanel = new global::App2.MainForm2();
			this.suspectTabPage = new global::DevExpress.XtraTab.XtraTabPage();
			this.suspectPanel = new global::App2.MainForm2();
			this.titleLabel = new global::DevExpress.XtraEditors.LabelControl();
			this.toolTipController = new global::DevExpress.Utils.ToolTipController(this.components);
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.mainTabPage.SuspendLayout();
			this.matchTabPage.SuspendLayout();
			this.suspectTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// barManager
			// 
			this.barManager.Bars.AddRange(new global::DevExpress.XtraBars.Bar[] {
            this.toolsBar});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new global::DevExpress.XtraBars.BarItem[] {
            this.mainItem,
            this.matchItem,
            this.suspectItem});
			this.barManager.MaxItemId = 6;
			// 
			// toolsBar
			// 
			this.toolsBar.BarName = "Tools";
			this.toolsBar.DockCol = 0;
			this.toolsBar.DockRow = 0;
			this.toolsBar.DockStyle = global::DevExpress.XtraBars.BarDockStyle.Top;
			this.toolsBar.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[] {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.mainItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.matchItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.suspectItem)});
			this.toolsBar.OptionsBar.AllowRename = true;
			this.toolsBar.OptionsBar.MultiLine = true;
			this.toolsBar.Text = "Tools";
			// 
			// mainItem
			// 
			this.mainItem.Caption = "Main";
			this.mainItem.Glyph = ((global::System.Drawing.Image)(componentResourceManager.GetObject("cf.Glyph")));
			this.mainItem.Id = 2;
			this.mainItem.Name = "itm_main";
			this.mainItem.OwnFont = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.mainItem.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			toolTipItem1.Text = "Main data";
			superToolTip1.Items.Add(toolTipItem1);
			this.mainItem.SuperTip = superToolTip1;
			this.mainItem.UseOwnFont = true;
			this.mainItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.MainItemClick);
			// 
			// matchItem
			// 
			this.matchItem.Caption = "Match";
			this.matchItem.Glyph = ((global::System.Drawing.Image)(componentResourceManager.GetObject("cg.Glyph")));
			this.matchItem.Id = 3;
			this.matchItem.Name = "itm_match";
			this.matchItem.OwnFont = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.matchItem.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			toolTipItem2.Text = "Maatched data";
			superToolTip2.Items.Add(toolTipItem2);
			this.matchItem.SuperTip = superToolTip2;
			this.matchItem.UseOwnFont = true;
			this.matchItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.MatchItemClick);
			// 
			// suspectItem
			// 
			this.suspectItem.Caption = "Suspect";
			this.suspectItem.Glyph = ((global::System.Drawing.Image)(componentResourceManager.GetObject("ch.Glyph")));
			this.suspectItem.Id = 4;
			this.suspectItem.Name = "itm_suspect";
			this.suspectItem.OwnFont = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.suspectItem.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			toolTipItem3.Text = "Suspicious data";
			superToolTip3.Items.Add(toolTipItem3);
			this.suspectItem.SuperTip = superToolTip3;
			this.suspectItem.UseOwnFont = true;
			this.suspectItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.SuspectItemClick);
			// 
			// barDockControlTop
			// 
			this.toolTipController.SetSuperTip(this.barDockControlTop, null);
			// 
			// barDockControlBottom
			// 
			this.toolTipController.SetSuperTip(this.barDockControlBottom, null);
			// 
			// barDockControlLeft
			// 
			this.toolTipController.SetSuperTip(this.barDockControlLeft, null);
			// 
			// barDockControlRight
			// 
			this.toolTipController.SetSuperTip(this.barDockControlRight, null);
			// 
			// tabControl
			// 
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 103);
			this.tabControl.Name = "bw";
			this.tabControl.SelectedTabPage = this.mainTabPage;
			this.tabControl.Size = new System.Drawing.Size(895, 562);
			this.tabControl.TabIndex = 4;
			this.tabControl.TabPages.AddRange(new global::DevExpress.XtraTab.XtraTabPage[] {
            this.mainTabPage,
            this.matchTabPage,
            this.suspectTabPage});
			this.tabControl.Text = "xtraTabControl_";
			// 
			// mainTabPage
			// 
			this.mainTabPage.Controls.Add(this.mainPanel);
			this.mainTabPage.Name = "bxb";
			this.mainTabPage.Size = new System.Drawing.Size(886, 532);
			this.mainTabPage.Text = "xtraTabPage_";
			this.mainTabPage.Tooltip = "Main table";
			// 
			// mainPanel
			// 
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.CurrentSession = null;
            this.mainPanel.CurrentDocument = null;
			this.mainPanel.Location = new System.Drawing.Point(0, 0);
			this.mainPanel.Name = "cb";
			this.mainPanel.Options = null;
			this.mainPanel.Size = new System.Drawing.Size(886, 532);
			this.toolTipController.SetSuperTip(this.mainPanel, null);
			this.mainPanel.TabIndex = 0;
			// 
			// matchTabPage
			// 
			this.matchTabPage.Controls.Add(this.matchPanel);
			this.matchTabPage.Name = "bzb";
			this.matchTabPage.Size = new System.Drawing.Size(886, 531);
			this.matchTabPage.Text = "xtraTabPage_";
			this.matchTabPage.Tooltip = "Matched table";
			// 
			// matchPanel
			// 
			this.matchPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.matchPanel.CurrentSession = null;
            this.matchPanel.CurrentDocument = null;
			this.matchPanel.Location = new System.Drawing.Point(0, 0);
			this.matchPanel.Name = "cc";
			this.matchPanel.Options = null;
			this.matchPanel.Size = new System.Drawing.Size(886, 531);
			this.toolTipController.SetSuperTip(this.matchPanel, null);
			this.matchPanel.TabIndex = 1;
			// 
			// suspectTabPage
			// 
			this.suspectTabPage.Controls.Add(this.suspectPanel);
			this.suspectTabPage.Name = "caa";
			this.suspectTabPage.Size = new System.Drawing.Size(886, 531);
			this.suspectTabPage.Text = "xtraTabControl_";
			this.suspectTabPage.Tooltip = "Suspect records legend";
			// 
			// suspectPanel
			// 
			this.suspectPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.suspectPanel.CurrentSession = null;
            this.suspectPanel.CurrentDocument = null;
			this.suspectPanel.Location = new System.Drawing.Point(0, 0);
			this.suspectPanel.Name = "cd";
			this.suspectPanel.Options = null;
			this.suspectPanel.Size = new System.Drawing.Size(886, 531);
			this.toolTipController.SetSuperTip(this.suspectPanel, null);
			this.suspectPanel.TabIndex = 1;
			// 
			// titleLabel
			// 
			this.titleLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.titleLabel.Appearance.ForeColor = System.Drawing.Color.Green;
			this.titleLabel.Appearance.Image = ((global::System.Drawing.Image)(componentResourceManager.GetObject("ci.Appearance.Image")));
			this.titleLabel.Appearance.Options.UseFont = true;
			this.titleLabel.Appearance.Options.UseForeColor = true;
			this.titleLabel.Appearance.Options.UseImage = true;
			this.titleLabel.Appearance.Options.UseTextOptions = true;
			this.titleLabel.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			this.titleLabel.AutoSizeMode = global::DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.titleLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.titleLabel.ImageAlignToText = global::DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.titleLabel.Location = new System.Drawing.Point(0, 84);
			this.titleLabel.Name = "ci";
			this.titleLabel.Size = new System.Drawing.Size(895, 19);
			this.titleLabel.TabIndex = 5;
			this.titleLabel.Text = "xtraTabControl_";
			// 
			// TabbedPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "xue";
			this.Size = new System.Drawing.Size(895, 665);
			this.toolTipController.SetSuperTip(this, null);
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.mainTabPage.ResumeLayout(false);
			this.matchTabPage.ResumeLayout(false);
			this.suspectTabPage.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
		#endregion
	}
}
