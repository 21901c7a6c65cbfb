namespace App2
{
    partial class ReportDashboard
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportDashboard));
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraCharts.XYDiagram xyDiagram3 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointOptions pointOptions3 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.XYDiagram xyDiagram4 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.HatchFillOptions hatchFillOptions1 = new DevExpress.XtraCharts.HatchFillOptions();
            DevExpress.XtraCharts.HatchFillOptions hatchFillOptions2 = new DevExpress.XtraCharts.HatchFillOptions();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel1 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            DevExpress.XtraCharts.PointOptions pointOptions4 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.ToolbarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barLinkContainerItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.chartControlFocusedRow = new DevExpress.XtraCharts.ChartControl();
            this.chartControlFocusdColumn = new DevExpress.XtraCharts.ChartControl();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.labelControlUsabilidade = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControlColor = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlFocusedRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlFocusdColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolbarManager
            // 
            this.ToolbarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.ToolbarManager.DockControls.Add(this.barDockControl1);
            this.ToolbarManager.DockControls.Add(this.barDockControl2);
            this.ToolbarManager.DockControls.Add(this.barDockControl3);
            this.ToolbarManager.DockControls.Add(this.barDockControl4);
            this.ToolbarManager.Form = this;
            this.ToolbarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barLinkContainerItem1});
            this.ToolbarManager.MaxItemId = 8;
            // 
            // bar1
            // 
            this.bar1.BarName = "global::A.F.D(\"\")";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLinkContainerItem1)});
            this.bar1.OptionsBar.AllowRename = true;
            this.bar1.Text = "global::A.F.D(\"\")";
            // 
            // barLinkContainerItem1
            // 
            this.barLinkContainerItem1.Caption = "global::A.F.D(\"\")";
            this.barLinkContainerItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("barLinkContainerItem1.Glyph")));
            this.barLinkContainerItem1.Hint = "global::A.F.D(\"\")";
            this.barLinkContainerItem1.Id = 2;
            this.barLinkContainerItem1.Name = "global::A.F.D(\"\")";
            this.barLinkContainerItem1.OwnFont = new System.Drawing.Font("global::A.F.D(\"\")", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.barLinkContainerItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipItem3.Text = "global::A.F.D(\"\")";
            superToolTip3.Items.Add(toolTipItem3);
            this.barLinkContainerItem1.SuperTip = superToolTip3;
            this.barLinkContainerItem1.UseOwnFont = true;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.splitContainerControl2);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "global::A.F.D(\"\")";
            this.groupControl1.Size = new System.Drawing.Size(557, 244);
            this.groupControl1.TabIndex = 6;
            this.groupControl1.Text = "global::A.F.D(\"\")";
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl2.Location = new System.Drawing.Point(2, 20);
            this.splitContainerControl2.Name = "global::A.F.D(\"\")";
            this.splitContainerControl2.Panel1.Controls.Add(this.chartControlFocusedRow);
            this.splitContainerControl2.Panel1.ShowCaption = true;
            this.splitContainerControl2.Panel1.Text = "global::A.F.D(\"\")";
            this.splitContainerControl2.Panel2.Controls.Add(this.chartControlFocusdColumn);
            this.splitContainerControl2.Panel2.ShowCaption = true;
            this.splitContainerControl2.Panel2.Text = "global::A.F.D(\"\")";
            this.splitContainerControl2.Size = new System.Drawing.Size(553, 222);
            this.splitContainerControl2.SplitterPosition = 273;
            this.splitContainerControl2.TabIndex = 2;
            this.splitContainerControl2.Text = "global::A.F.D(\"\")";
            // 
            // chartControlFocusedRow
            // 
            xyDiagram3.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram3.AxisY.Visible = false;
            xyDiagram3.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram3.Rotated = true;
            xyDiagram3.Shadow.Size = 10;
            xyDiagram3.Shadow.Visible = true;
            this.chartControlFocusedRow.Diagram = xyDiagram3;
            this.chartControlFocusedRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControlFocusedRow.Legend.Visible = false;
            this.chartControlFocusedRow.Location = new System.Drawing.Point(0, 0);
            this.chartControlFocusedRow.Name = "global::A.F.D(\"\")";
            this.chartControlFocusedRow.PaletteBaseColorNumber = 4;
            this.chartControlFocusedRow.PaletteName = "global::A.F.D(\"\")";
            series3.Name = "global::A.F.D(\"\")";
            pointOptions3.HiddenSerializableString = "global::A.F.D(\"\")";
            pointOptions3.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
            pointOptions3.ValueNumericOptions.Precision = 1;
            series3.PointOptions = pointOptions3;
            series3.PointOptionsTypeName = "global::A.F.D(\"\")";
            this.chartControlFocusedRow.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series3};
            this.chartControlFocusedRow.SeriesTemplate.PointOptionsTypeName = "global::A.F.D(\"\")";
            this.chartControlFocusedRow.Size = new System.Drawing.Size(269, 200);
            this.chartControlFocusedRow.TabIndex = 1;
            this.chartControlFocusedRow.CustomDrawSeriesPoint += new DevExpress.XtraCharts.CustomDrawSeriesPointEventHandler(this.chart_CustomDrawSeriesPoint);
            chartTitle1.Font = new System.Drawing.Font("global::A.F.D(\"\")", 12F);
            chartTitle1.Text = "";
            this.chartControlFocusedRow.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
            // 
            // chartControlFocusdColumn
            // 
            xyDiagram4.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram4.AxisY.Visible = false;
            xyDiagram4.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram4.Rotated = true;
            xyDiagram4.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Hatch;
            xyDiagram4.FillStyle.Options = hatchFillOptions1;
            xyDiagram4.Shadow.Size = 10;
            xyDiagram4.Shadow.Visible = true;
            xyDiagram4.EnableZooming = true;
            xyDiagram4.EnableScrolling = true;
            this.chartControlFocusdColumn.Diagram = xyDiagram4;
            this.chartControlFocusdColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControlFocusdColumn.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Hatch;
            hatchFillOptions2.HatchStyle = System.Drawing.Drawing2D.HatchStyle.DiagonalCross;
            this.chartControlFocusdColumn.FillStyle.Options = hatchFillOptions2;
            this.chartControlFocusdColumn.Legend.Visible = false;
            this.chartControlFocusdColumn.Location = new System.Drawing.Point(0, 0);
            this.chartControlFocusdColumn.Name = "global::A.F.D(\"\")";
            this.chartControlFocusdColumn.PaletteBaseColorNumber = 4;
            this.chartControlFocusdColumn.PaletteName = "global::A.F.D(\"\")";
            series4.Name = "global::A.F.D(\"\")";
            sideBySideBarSeriesLabel1.HiddenSerializableString = "global::A.F.D(\"\")";
            sideBySideBarSeriesLabel1.Antialiasing = true;
            series4.Label = sideBySideBarSeriesLabel1;
            pointOptions4.HiddenSerializableString = "global::A.F.D(\"\")";
            pointOptions4.Separator = "";
            pointOptions4.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            pointOptions4.ValueNumericOptions.Precision = 0;
            series4.PointOptions = pointOptions4;
            series4.PointOptionsTypeName = "global::A.F.D(\"\")";
            this.chartControlFocusdColumn.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series4};
            this.chartControlFocusdColumn.SeriesTemplate.PointOptionsTypeName = "global::A.F.D(\"\")";
            this.chartControlFocusdColumn.Size = new System.Drawing.Size(270, 200);
            this.chartControlFocusdColumn.TabIndex = 1;
            // 
            // tabControl
            // 
            this.tabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 18);
            this.tabControl.Name = "global::A.F.D(\"\")";
            this.tabControl.Size = new System.Drawing.Size(557, 304);
            this.tabControl.TabIndex = 7;
            this.tabControl.Text = "global::A.F.D(\"\")";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 42);
            this.splitContainerControl1.Name = "global::A.F.D(\"\")";
            this.splitContainerControl1.Panel1.Controls.Add(this.tabControl);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControlUsabilidade);
            this.splitContainerControl1.Panel1.Controls.Add(this.panelControl1);
            this.splitContainerControl1.Panel1.Text = "global::A.F.D(\"\")";
            this.splitContainerControl1.Panel2.Controls.Add(this.groupControl1);
            this.splitContainerControl1.Panel2.Text = "global::A.F.D(\"\")";
            this.splitContainerControl1.Size = new System.Drawing.Size(561, 611);
            this.splitContainerControl1.SplitterPosition = 357;
            this.splitContainerControl1.TabIndex = 8;
            this.splitContainerControl1.Text = "global::A.F.D(\"\")";
            // 
            // labelControlUsabilidade
            // 
            this.labelControlUsabilidade.Appearance.Font = new System.Drawing.Font("global::A.F.D(\"\")", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControlUsabilidade.Appearance.ForeColor = System.Drawing.Color.Green;
            this.labelControlUsabilidade.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControlUsabilidade.Appearance.Image")));
            this.labelControlUsabilidade.Appearance.Options.UseFont = true;
            this.labelControlUsabilidade.Appearance.Options.UseForeColor = true;
            this.labelControlUsabilidade.Appearance.Options.UseImage = true;
            this.labelControlUsabilidade.Appearance.Options.UseTextOptions = true;
            this.labelControlUsabilidade.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControlUsabilidade.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControlUsabilidade.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControlUsabilidade.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControlUsabilidade.Location = new System.Drawing.Point(0, 0);
            this.labelControlUsabilidade.Name = "global::A.F.D(\"\")";
            this.labelControlUsabilidade.Size = new System.Drawing.Size(557, 18);
            this.labelControlUsabilidade.TabIndex = 9;
            this.labelControlUsabilidade.Text = "global::A.F.D(\"\")";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.panelControlColor);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 322);
            this.panelControl1.Name = "global::A.F.D(\"\")";
            this.panelControl1.Size = new System.Drawing.Size(557, 31);
            this.panelControl1.TabIndex = 8;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(26, 9);
            this.labelControl1.Name = "global::A.F.D(\"\")";
            this.labelControl1.Size = new System.Drawing.Size(143, 13);
            toolTipItem2.Text = "global::A.F.D(\"\")";
            superToolTip2.Items.Add(toolTipItem2);
            this.labelControl1.SuperTip = superToolTip2;
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "global::A.F.D(\"\")";
            // 
            // panelControlColor
            // 
            this.panelControlColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelControlColor.BackColor = System.Drawing.Color.Transparent;
            this.panelControlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelControlColor.Location = new System.Drawing.Point(6, 8);
            this.panelControlColor.Name = "global::A.F.D(\"\")";
            this.panelControlColor.Size = new System.Drawing.Size(15, 15);
            this.panelControlColor.TabIndex = 0;
            // 
            // ReportDashboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "global::A.F.D(\"\")";
            this.Size = new System.Drawing.Size(561, 653);
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlFocusedRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlFocusdColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barLinkContainerItem1;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraCharts.ChartControl chartControlFocusedRow;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        public DevExpress.XtraBars.BarManager ToolbarManager;
        private DevExpress.XtraCharts.ChartControl chartControlFocusdColumn;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Panel panelControlColor;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControlUsabilidade;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;




    }
}
