/*
 * Builds an options screen for a matching run. It has an upper grid that edits the rows of the
 * project's current options, a slider and spin box for each of two levels, two flag check boxes, a
 * run button and a lower grid for results. SetModel stores a project, refreshes its current
 * options and calls LoadModel. LoadModel binds the upper grid, rebuilds one combo editor per
 * source and copies the project's flags and levels into the controls. After that, each control
 * handler writes its value straight back into the project, and the grid handlers write cell edits
 * into the options and paint incomplete cells red. The run button only invokes the onRefresh
 * delegate, and results reach the lower grid through BindSecondGrid or are removed with
 * ClearSecondGrid.
 */
using System.ComponentModel;
using System;
using System.Collections.Generic;
namespace App {
	/// <summary>
	/// Apart from its child controls, the control's own state is the bound project, a lazily
	/// created bold font and the onRefresh callback.
	/// </summary>
	public class OptionsPanel : DevExpress.XtraEditors.XtraUserControl {
		// Methods
		public OptionsPanel ( ) {
			// InitializeComponent has to run first, because the next line reads gridResults and
			// viewResults, which exist only after it.
			this.InitializeComponent ( );
			// Only the results view gets the larger font; the fields grid keeps its own. The font
			// name comes from gridResults and the size is doubled, so a 9 pt grid font becomes 18
			// pt in the results view.
			GridHelper.SetFont ( this.viewResults, new System.Drawing.Font ( this.gridResults.Font.Name, this.gridResults.Font.Size * 2f ) );
		}
		
		/// <summary>
		/// The components container owns the tooltip controller, which is created with it below, so
		/// disposing the container releases it. Child controls are disposed by the base class.
		/// </summary>
		protected override void Dispose ( bool disposing ) {
			if ( disposing && this.components != null ) {
				this.components.Dispose ( );
			}
			base.Dispose ( disposing );
		}
		
		private void InitializeComponent ( ) {
			// The container is created before anything else because the tooltip controller is
			// constructed with it and must be registered for Dispose to release it.
			this.components = new System.ComponentModel.Container ( );
			// The resource manager keyed to this type supplies the run button image, the hint
			// label image, the fast slider tooltip and the selection panel's initial index list.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager ( typeof ( OptionsPanel ) );
			this.gridFields = new DevExpress.XtraGrid.GridControl ( );
			this.viewFields = new DevExpress.XtraGrid.Views.Grid.GridView ( );
			this.groupMatching = new DevExpress.XtraEditors.GroupControl ( );
			this.panelLevels = new DevExpress.XtraEditors.PanelControl ( );
			this.panelFast = new DevExpress.XtraEditors.PanelControl ( );
			this.labelFastTitle = new DevExpress.XtraEditors.LabelControl ( );
			this.labelFastLeft = new DevExpress.XtraEditors.LabelControl ( );
			this.spinFast = new DevExpress.XtraEditors.SpinEdit ( );
			this.trackFast = new DevExpress.XtraEditors.TrackBarControl ( );
			this.labelFastMiddle = new DevExpress.XtraEditors.LabelControl ( );
			this.labelFastRight = new DevExpress.XtraEditors.LabelControl ( );
			this.panelFuzzy = new DevExpress.XtraEditors.PanelControl ( );
			this.labelFuzzyTitle = new DevExpress.XtraEditors.LabelControl ( );
			this.labelFuzzyLeft = new DevExpress.XtraEditors.LabelControl ( );
			this.spinFuzzy = new DevExpress.XtraEditors.SpinEdit ( );
			this.labelFuzzyRight = new DevExpress.XtraEditors.LabelControl ( );
			this.trackFuzzy = new DevExpress.XtraEditors.TrackBarControl ( );
			this.checkShowFast = new DevExpress.XtraEditors.CheckEdit ( );
			this.checkExcludeZero = new DevExpress.XtraEditors.CheckEdit ( );
			this.panelTop = new DevExpress.XtraEditors.PanelControl ( );
			this.buttonRun = new DevExpress.XtraEditors.SimpleButton ( );
			this.checkAcrossTables = new DevExpress.XtraEditors.CheckEdit ( );
			this.splitMain = new DevExpress.XtraEditors.SplitContainerControl ( );
			this.selectionPanel = new global::App2.SelectionPanel ( );
			this.groupResults = new DevExpress.XtraEditors.GroupControl ( );
			this.gridResults = new DevExpress.XtraGrid.GridControl ( );
			this.viewResults = new DevExpress.XtraGrid.Views.Grid.GridView ( );
			this.labelHint = new DevExpress.XtraEditors.LabelControl ( );
			this.toolTipController = new DevExpress.Utils.ToolTipController ( this.components );
			((System.ComponentModel.ISupportInitialize)(this.gridFields)).BeginInit ( );
			((System.ComponentModel.ISupportInitialize)(this.viewFields)).BeginInit ( );
			((System.ComponentModel.ISupportInitialize)(this.groupMatching)).BeginInit ( );
			// Every BeginInit and SuspendLayout here has a matching EndInit and ResumeLayout near
			// the end of the method, so validation and layout are held back until all properties
			// are set.
			this.groupMatching.SuspendLayout ( );
			((System.ComponentModel.ISupportInitialize)(this.panelLevels)).BeginInit ( );
			this.panelLevels.SuspendLayout ( );
			((System.ComponentModel.ISupportInitialize)(this.panelFast)).BeginInit ( );
			this.panelFast.SuspendLayout ( );
			((System.ComponentModel.ISupportInitialize)(this.spinFast.Properties)).BeginInit ( );
			((System.ComponentModel.ISupportInitialize)(this.trackFast)).BeginInit ( );
			((System.ComponentModel.ISupportInitialize)(this.trackFast.Properties)).BeginInit ( );
			((System.ComponentModel.ISupportInitialize)(this.panelFuzzy)).BeginInit ( );
			this.panelFuzzy.SuspendLayout ( );
			((System.ComponentModel.ISupportInitialize)(this.spinFuzzy.Properties)).BeginInit ( );
			((System.ComponentModel.ISupportInitialize)(this.trackFuzzy)).BeginInit ( );
			((System.ComponentModel.ISupportInitialize)(this.trackFuzzy.Properties)).BeginInit ( );
			((System.ComponentModel.ISupportInitialize)(this.checkShowFast.Properties)).BeginInit ( );
			((System.ComponentModel.ISupportInitialize)(this.checkExcludeZero.Properties)).BeginInit ( );
			((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit ( );
			this.panelTop.SuspendLayout ( );
			((System.ComponentModel.ISupportInitialize)(this.checkAcrossTables.Properties)).BeginInit ( );
			((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit ( );
			this.splitMain.SuspendLayout ( );
			((System.ComponentModel.ISupportInitialize)(this.groupResults)).BeginInit ( );
			this.groupResults.SuspendLayout ( );
			((System.ComponentModel.ISupportInitialize)(this.gridResults)).BeginInit ( );
			((System.ComponentModel.ISupportInitialize)(this.viewResults)).BeginInit ( );
			// This control's own layout is suspended as well, so that docking is worked out once,
			// after all three top-level children have been added.
			this.SuspendLayout ( );
			// gridFields fills the upper split panel, and selectionPanel takes a strip docked at
			// its bottom.
			this.gridFields.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridFields.EmbeddedNavigator.Name = "";
			this.gridFields.Location = new System.Drawing.Point ( 0, 0 );
			this.gridFields.MainView = this.viewFields;
			this.gridFields.Name = Localizer.Get("");
			this.gridFields.Size = new System.Drawing.Size ( 705, 204 );
			this.gridFields.TabIndex = 4;
			// Registering the view in ViewCollection makes the grid own it, alongside setting it
			// as MainView above.
			this.gridFields.ViewCollection.AddRange ( new DevExpress.XtraGrid.Views.Base.BaseView[] { this.viewFields } );
			this.viewFields.GridControl = this.gridFields;
			this.viewFields.Name = Localizer.Get("");
			// Grouping and sorting are turned off. This keeps a row handle equal to the row's
			// position in the bound list, which the cell handlers pass directly to the options
			// model as a row number.
			this.viewFields.OptionsCustomization.AllowGroup = false;
			this.viewFields.OptionsCustomization.AllowSort = false;
			// With auto width off, columns keep the widths LoadModel gives them (best fit, then
			// 135 for source columns) and the grid scrolls horizontally instead of squeezing them.
			this.viewFields.OptionsView.ColumnAutoWidth = false;
			this.viewFields.OptionsView.ShowGroupPanel = false;
			// CellValueChanging fires while a value is being edited, before it is committed, so
			// the model receives each change immediately.
			this.viewFields.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler ( this.viewFields_CellValueChanging );
			this.viewFields.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler ( this.viewFields_CustomDrawCell );
			// The group is anchored left and right so it stretches with panelTop. Its Resize
			// handler then rebalances the two level panels.
			this.groupMatching.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right;
			this.groupMatching.Controls.Add ( this.panelLevels );
			this.groupMatching.Controls.Add ( this.checkShowFast );
			this.groupMatching.Location = new System.Drawing.Point ( 218, 7 );
			this.groupMatching.Name = Localizer.Get("");
			this.groupMatching.Size = new System.Drawing.Size ( 487, 123 );
			this.toolTipController.SetSuperTip ( this.groupMatching, null );
			this.groupMatching.TabIndex = 5;
			this.groupMatching.Text = Localizer.Get("");
			this.toolTipController.SetToolTip ( this.groupMatching, Localizer.Get("") );
			this.groupMatching.Resize += new System.EventHandler ( this.groupMatching_Resize );
			this.panelLevels.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			// panelFast is docked Fill and is added before panelFuzzy, which is docked Left. The
			// left panel claims its width first and the fast panel takes whatever remains.
			this.panelLevels.Controls.Add ( this.panelFast );
			this.panelLevels.Controls.Add ( this.panelFuzzy );
			this.panelLevels.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelLevels.Location = new System.Drawing.Point ( 2, 39 );
			this.panelLevels.Name = Localizer.Get("");
			this.panelLevels.Size = new System.Drawing.Size ( 483, 82 );
			this.toolTipController.SetSuperTip ( this.panelLevels, null );
			this.panelLevels.TabIndex = 10;
			this.panelFast.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelFast.Controls.Add ( this.labelFastTitle );
			this.panelFast.Controls.Add ( this.labelFastLeft );
			this.panelFast.Controls.Add ( this.spinFast );
			this.panelFast.Controls.Add ( this.trackFast );
			this.panelFast.Controls.Add ( this.labelFastMiddle );
			this.panelFast.Controls.Add ( this.labelFastRight );
			this.panelFast.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelFast.Location = new System.Drawing.Point ( 240, 0 );
			this.panelFast.Name = Localizer.Get("");
			this.panelFast.Size = new System.Drawing.Size ( 243, 82 );
			this.toolTipController.SetSuperTip ( this.panelFast, null );
			this.panelFast.TabIndex = 8;
			// The fast level panel starts hidden, and checkShowFast_CheckedChanged toggles it.
			this.panelFast.Visible = false;
			this.labelFastTitle.Location = new System.Drawing.Point ( 13, 3 );
			this.labelFastTitle.Name = Localizer.Get("");
			this.labelFastTitle.Size = new System.Drawing.Size ( 104, 13 );
			this.labelFastTitle.TabIndex = 6;
			this.labelFastTitle.Text = Localizer.Get("");
			this.labelFastLeft.Location = new System.Drawing.Point ( 13, 65 );
			this.labelFastLeft.Name = Localizer.Get("");
			this.labelFastLeft.Size = new System.Drawing.Size ( 22, 13 );
			this.labelFastLeft.TabIndex = 4;
			this.labelFastLeft.Text = Localizer.Get("");
			// A decimal built from an array of four zero ints is zero, so the spin box reads 0
			// until the slider or the model sets it.
			this.spinFast.EditValue = new decimal ( new int[4] );
			this.spinFast.Location = new System.Drawing.Point ( 162, 1 );
			this.spinFast.Name = Localizer.Get("");
			this.spinFast.Properties.Buttons.AddRange ( new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton ( ) } );
			this.spinFast.Size = new System.Drawing.Size ( 60, 20 );
			this.spinFast.TabIndex = 5;
			this.spinFast.EditValueChanged += new System.EventHandler ( this.spinFast_EditValueChanged );
			this.trackFast.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right;
			// The design-time value of 50 is replaced by the model's level when LoadModel runs.
			this.trackFast.EditValue = 50;
			this.trackFast.Location = new System.Drawing.Point ( 3, 21 );
			this.trackFast.Name = Localizer.Get("");
			this.trackFast.Properties.Appearance.Options.UseFont = true;
			this.trackFast.Properties.Appearance.Options.UseTextOptions = true;
			this.trackFast.Properties.LargeChange = 10;
			this.trackFast.Properties.Maximum = 100;
			// The fast slider runs from 30 to 100. The handlers divide by 100, so the fast level
			// stays between 0.30 and 1.00 when it is set through the slider.
			this.trackFast.Properties.Minimum = 30;
			this.trackFast.Properties.TickFrequency = 2;
			this.trackFast.Size = new System.Drawing.Size ( 219, 42 );
			this.trackFast.TabIndex = 3;
			// Unlike the fuzzy slider, this tooltip is read from the resource file, using the key
			// returned by Localizer.Get.
			this.trackFast.ToolTip = resources.GetString ( Localizer.Get("") );
			this.trackFast.Value = 50;
			// The handler is attached after Value is set, so the design-time value never reaches
			// it. The handler also does nothing while no model is bound.
			this.trackFast.EditValueChanged += new System.EventHandler ( this.trackFast_EditValueChanged );
			this.labelFastMiddle.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.labelFastMiddle.Location = new System.Drawing.Point ( 104, 65 );
			this.labelFastMiddle.Name = Localizer.Get("");
			this.labelFastMiddle.Size = new System.Drawing.Size ( 36, 13 );
			this.labelFastMiddle.TabIndex = 4;
			this.labelFastMiddle.Text = Localizer.Get("");
			this.labelFastRight.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.labelFastRight.Location = new System.Drawing.Point ( 199, 65 );
			this.labelFastRight.Name = Localizer.Get("");
			this.labelFastRight.Size = new System.Drawing.Size ( 21, 13 );
			this.labelFastRight.TabIndex = 4;
			this.labelFastRight.Text = Localizer.Get("");
			this.panelFuzzy.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelFuzzy.Controls.Add ( this.labelFuzzyTitle );
			this.panelFuzzy.Controls.Add ( this.labelFuzzyLeft );
			this.panelFuzzy.Controls.Add ( this.spinFuzzy );
			this.panelFuzzy.Controls.Add ( this.labelFuzzyRight );
			this.panelFuzzy.Controls.Add ( this.trackFuzzy );
			// The fuzzy panel is docked Left at 240 pixels. groupMatching_Resize changes this
			// width to split the space with the fast panel or to take all of it.
			this.panelFuzzy.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelFuzzy.Location = new System.Drawing.Point ( 0, 0 );
			this.panelFuzzy.Name = Localizer.Get("");
			this.panelFuzzy.Size = new System.Drawing.Size ( 240, 82 );
			this.toolTipController.SetSuperTip ( this.panelFuzzy, null );
			this.panelFuzzy.TabIndex = 7;
			this.labelFuzzyTitle.Location = new System.Drawing.Point ( 13, 3 );
			this.labelFuzzyTitle.Name = Localizer.Get("");
			this.labelFuzzyTitle.Size = new System.Drawing.Size ( 134, 13 );
			this.labelFuzzyTitle.TabIndex = 6;
			this.labelFuzzyTitle.Text = Localizer.Get("");
			this.labelFuzzyLeft.Location = new System.Drawing.Point ( 13, 65 );
			this.labelFuzzyLeft.Name = Localizer.Get("");
			this.labelFuzzyLeft.Size = new System.Drawing.Size ( 67, 13 );
			this.labelFuzzyLeft.TabIndex = 4;
			this.labelFuzzyLeft.Text = Localizer.Get("");
			this.spinFuzzy.EditValue = new decimal ( new int[4] );
			this.spinFuzzy.Location = new System.Drawing.Point ( 166, 1 );
			this.spinFuzzy.Name = Localizer.Get("");
			this.spinFuzzy.Properties.Buttons.AddRange ( new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton ( ) } );
			this.spinFuzzy.Size = new System.Drawing.Size ( 60, 20 );
			this.spinFuzzy.TabIndex = 5;
			this.spinFuzzy.EditValueChanged += new System.EventHandler ( this.spinFuzzy_EditValueChanged );
			this.labelFuzzyRight.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.labelFuzzyRight.Location = new System.Drawing.Point ( 162, 65 );
			this.labelFuzzyRight.Name = Localizer.Get("");
			this.labelFuzzyRight.Size = new System.Drawing.Size ( 64, 13 );
			this.labelFuzzyRight.TabIndex = 4;
			this.labelFuzzyRight.Text = Localizer.Get("");
			this.trackFuzzy.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right;
			this.trackFuzzy.EditValue = 50;
			this.trackFuzzy.Location = new System.Drawing.Point ( 3, 21 );
			this.trackFuzzy.Name = Localizer.Get("");
			this.trackFuzzy.Properties.Appearance.Options.UseFont = true;
			this.trackFuzzy.Properties.Appearance.Options.UseTextOptions = true;
			this.trackFuzzy.Properties.LargeChange = 10;
			// Only Maximum is set on the fuzzy slider, so its lower bound stays at the control's
			// default.
			this.trackFuzzy.Properties.Maximum = 100;
			this.trackFuzzy.Properties.TickFrequency = 2;
			this.trackFuzzy.Size = new System.Drawing.Size ( 234, 42 );
			this.trackFuzzy.TabIndex = 3;
			this.trackFuzzy.ToolTip = Localizer.Get("");
			this.trackFuzzy.Value = 50;
			this.trackFuzzy.EditValueChanged += new System.EventHandler ( this.trackFuzzy_EditValueChanged );
			// The check box docks at the top of groupMatching, and panelLevels fills the space
			// below it.
			this.checkShowFast.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkShowFast.Location = new System.Drawing.Point ( 2, 20 );
			this.checkShowFast.Name = Localizer.Get("");
			this.checkShowFast.Properties.Caption = Localizer.Get("");
			this.checkShowFast.Size = new System.Drawing.Size ( 483, 19 );
			this.checkShowFast.TabIndex = 9;
			this.checkShowFast.CheckedChanged += new System.EventHandler ( this.checkShowFast_CheckedChanged );
			this.checkExcludeZero.Location = new System.Drawing.Point ( 5, 44 );
			this.checkExcludeZero.Name = Localizer.Get("");
			this.checkExcludeZero.Properties.Appearance.Options.UseTextOptions = true;
			// The caption wraps across the fixed 30-pixel height. AutoHeight is off so that this
			// height is kept.
			this.checkExcludeZero.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.checkExcludeZero.Properties.AutoHeight = false;
			this.checkExcludeZero.Properties.Caption = Localizer.Get("");
			this.checkExcludeZero.Size = new System.Drawing.Size ( 203, 30 );
			this.checkExcludeZero.TabIndex = 6;
			this.checkExcludeZero.ToolTip = Localizer.Get("");
			this.checkExcludeZero.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
			this.checkExcludeZero.CheckedChanged += new System.EventHandler ( this.checkExcludeZero_CheckedChanged );
			this.panelTop.Controls.Add ( this.buttonRun );
			this.panelTop.Controls.Add ( this.checkAcrossTables );
			this.panelTop.Controls.Add ( this.checkExcludeZero );
			this.panelTop.Controls.Add ( this.groupMatching );
			// The top panel is docked at the top, 132 pixels high, beneath the hint label. It
			// holds the run button, both flag check boxes and the matching group.
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point ( 0, 26 );
			this.panelTop.Name = Localizer.Get("");
			this.panelTop.Size = new System.Drawing.Size ( 709, 132 );
			this.toolTipController.SetSuperTip ( this.panelTop, null );
			this.panelTop.TabIndex = 6;
			this.buttonRun.Appearance.Font = new System.Drawing.Font ( Localizer.Get(""), 16.5f );
			this.buttonRun.Appearance.Options.UseFont = true;
			this.buttonRun.Image = ( System.Drawing.Image ) resources.GetObject ( Localizer.Get("") );
			this.buttonRun.Location = new System.Drawing.Point ( 5, 5 );
			this.buttonRun.Name = Localizer.Get("");
			this.buttonRun.Size = new System.Drawing.Size ( 208, 42 );
			this.buttonRun.TabIndex = 0;
			this.buttonRun.Text = Localizer.Get("");
			this.buttonRun.ToolTip = Localizer.Get("");
			this.buttonRun.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
			this.buttonRun.Click += new System.EventHandler ( this.buttonRun_Click );
			this.checkAcrossTables.Location = new System.Drawing.Point ( 5, 74 );
			this.checkAcrossTables.Name = Localizer.Get("");
			this.checkAcrossTables.Properties.Appearance.Options.UseTextOptions = true;
			this.checkAcrossTables.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.checkAcrossTables.Properties.AutoHeight = false;
			this.checkAcrossTables.Properties.Caption = Localizer.Get("");
			this.checkAcrossTables.Size = new System.Drawing.Size ( 202, 17 );
			this.checkAcrossTables.TabIndex = 6;
			this.checkAcrossTables.ToolTip = Localizer.Get("");
			this.checkAcrossTables.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
			this.checkAcrossTables.CheckedChanged += new System.EventHandler ( this.checkAcrossTables_CheckedChanged );
			// Horizontal is false, so Panel1 (fields grid) sits above Panel2 (results). The
			// splitter starts at 233 pixels.
			this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitMain.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
			this.splitMain.Horizontal = false;
			this.splitMain.Location = new System.Drawing.Point ( 0, 158 );
			this.splitMain.Name = Localizer.Get("");
			this.splitMain.Panel1.Controls.Add ( this.gridFields );
			// gridFields is added before the bottom-docked selectionPanel, so the strip takes its
			// 25 pixels first and the Fill grid gets the rest.
			this.splitMain.Panel1.Controls.Add ( this.selectionPanel );
			this.splitMain.Panel1.Text = Localizer.Get("");
			this.splitMain.Panel2.Controls.Add ( this.groupResults );
			this.splitMain.Panel2.Text = Localizer.Get("");
			this.splitMain.Size = new System.Drawing.Size ( 709, 359 );
			this.splitMain.SplitterPosition = 233;
			this.toolTipController.SetSuperTip ( this.splitMain, null );
			this.splitMain.TabIndex = 7;
			this.splitMain.Text = Localizer.Get("");
			// The initial selection list is deserialized from the resources and cast to List<int>.
			// The cast throws if the stored object has any other type.
			this.selectionPanel.SelectedIndices = ( System.Collections.Generic.List<int> ) resources.GetObject ( Localizer.Get("") );
			this.selectionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			// The selection panel works on the fields view, not the results view.
			this.selectionPanel.View = this.viewFields;
			this.selectionPanel.Location = new System.Drawing.Point ( 0, 204 );
			this.selectionPanel.Name = Localizer.Get("");
			this.selectionPanel.Size = new System.Drawing.Size ( 705, 25 );
			this.toolTipController.SetSuperTip ( this.selectionPanel, null );
			this.selectionPanel.TabIndex = 5;
			this.groupResults.AppearanceCaption.Font = new System.Drawing.Font ( Localizer.Get(""), 16.5f );
			this.groupResults.AppearanceCaption.Options.UseFont = true;
			this.groupResults.Controls.Add ( this.gridResults );
			this.groupResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupResults.Location = new System.Drawing.Point ( 0, 0 );
			this.groupResults.Name = Localizer.Get("");
			this.groupResults.Size = new System.Drawing.Size ( 705, 116 );
			this.toolTipController.SetSuperTip ( this.groupResults, null );
			this.groupResults.TabIndex = 6;
			this.groupResults.Text = Localizer.Get("");
			this.toolTipController.SetToolTip ( this.groupResults, Localizer.Get("") );
			this.toolTipController.SetToolTipIconType ( this.groupResults, DevExpress.Utils.ToolTipIconType.Information );
			this.gridResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridResults.EmbeddedNavigator.Name = "";
			this.gridResults.Location = new System.Drawing.Point ( 2, 33 );
			this.gridResults.MainView = this.viewResults;
			this.gridResults.Name = Localizer.Get("");
			this.gridResults.Size = new System.Drawing.Size ( 701, 81 );
			this.gridResults.TabIndex = 5;
			this.gridResults.ViewCollection.AddRange ( new DevExpress.XtraGrid.Views.Base.BaseView[] { this.viewResults } );
			this.viewResults.GridControl = this.gridResults;
			this.viewResults.Name = Localizer.Get("");
			this.viewResults.OptionsCustomization.AllowGroup = false;
			this.viewResults.OptionsCustomization.AllowSort = false;
			this.viewResults.OptionsView.ColumnAutoWidth = false;
			this.viewResults.OptionsView.ShowGroupPanel = false;
			// The hint label is bold and green, with its image left of the text. Vertical autosize
			// with word wrap lets the text grow in height to fit the panel's full width.
			this.labelHint.Appearance.Font = new System.Drawing.Font ( Localizer.Get(""), 8.25f, System.Drawing.FontStyle.Bold );
			this.labelHint.Appearance.ForeColor = System.Drawing.Color.Green;
			this.labelHint.Appearance.Image = ( System.Drawing.Image ) resources.GetObject ( Localizer.Get("") );
			this.labelHint.Appearance.Options.UseFont = true;
			this.labelHint.Appearance.Options.UseForeColor = true;
			this.labelHint.Appearance.Options.UseImage = true;
			this.labelHint.Appearance.Options.UseTextOptions = true;
			this.labelHint.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.labelHint.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelHint.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelHint.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelHint.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.labelHint.Location = new System.Drawing.Point ( 0, 0 );
			this.labelHint.Name = Localizer.Get("");
			this.labelHint.Size = new System.Drawing.Size ( 709, 26 );
			this.labelHint.TabIndex = 8;
			this.labelHint.Text = Localizer.Get("") + Localizer.Get("");
			base.AutoScaleDimensions = new System.Drawing.SizeF ( 6f, 13f );
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			// splitMain is added first and labelHint last. Under WinForms dock order, the two
			// top-docked controls then claim their strips, hint above panel, before the Fill
			// control takes the rest.
			base.Controls.Add ( this.splitMain );
			base.Controls.Add ( this.panelTop );
			base.Controls.Add ( this.labelHint );
			base.Name = Localizer.Get("");
			base.Size = new System.Drawing.Size ( 709, 517 );
			this.toolTipController.SetSuperTip ( this, null );
			((System.ComponentModel.ISupportInitialize)(this.gridFields)).EndInit ( );
			((System.ComponentModel.ISupportInitialize)(this.viewFields)).EndInit ( );
			((System.ComponentModel.ISupportInitialize)(this.groupMatching)).EndInit ( );
			// ResumeLayout(false) re-enables layout without forcing an immediate pass. The two
			// level panels also call PerformLayout so their labels and editors are positioned.
			this.groupMatching.ResumeLayout ( false );
			((System.ComponentModel.ISupportInitialize)(this.panelLevels)).EndInit ( );
			this.panelLevels.ResumeLayout ( false );
			((System.ComponentModel.ISupportInitialize)(this.panelFast)).EndInit ( );
			this.panelFast.ResumeLayout ( false );
			this.panelFast.PerformLayout ( );
			((System.ComponentModel.ISupportInitialize)(this.spinFast.Properties)).EndInit ( );
			((System.ComponentModel.ISupportInitialize)(this.trackFast.Properties)).EndInit ( );
			((System.ComponentModel.ISupportInitialize)(this.trackFast)).EndInit ( );
			((System.ComponentModel.ISupportInitialize)(this.panelFuzzy)).EndInit ( );
			this.panelFuzzy.ResumeLayout ( false );
			this.panelFuzzy.PerformLayout ( );
			((System.ComponentModel.ISupportInitialize)(this.spinFuzzy.Properties)).EndInit ( );
			((System.ComponentModel.ISupportInitialize)(this.trackFuzzy.Properties)).EndInit ( );
			((System.ComponentModel.ISupportInitialize)(this.trackFuzzy)).EndInit ( );
			((System.ComponentModel.ISupportInitialize)(this.checkShowFast.Properties)).EndInit ( );
			((System.ComponentModel.ISupportInitialize)(this.checkExcludeZero.Properties)).EndInit ( );
			((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit ( );
			this.panelTop.ResumeLayout ( false );
			((System.ComponentModel.ISupportInitialize)(this.checkAcrossTables.Properties)).EndInit ( );
			((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit ( );
			this.splitMain.ResumeLayout ( false );
			((System.ComponentModel.ISupportInitialize)(this.groupResults)).EndInit ( );
			this.groupResults.ResumeLayout ( false );
			((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit ( );
			((System.ComponentModel.ISupportInitialize)(this.viewResults)).EndInit ( );
			// The control's own layout resumes last, after all of its children have finished
			// initializing.
			base.ResumeLayout ( false );
		}
		
		/// <summary>
		/// Returns the bound project, which is null until SetModel receives a non-null value. The
		/// handlers below check this before writing.
		/// </summary>
		public global::App2.Project Model ( ) {
			return this.model;
		}
		
		/// <summary>
		/// Passing null only clears the stored model. The grids keep their last binding, and the
		/// check box, slider and spin handlers stop writing. A non-null project has its current
		/// options refreshed before LoadModel binds them, so the grid shows refreshed rows.
		/// </summary>
		public void SetModel ( global::App2.Project value ) {
			this.model = value;
			if ( this.model != null ) {
				this.model.CurrentOptions ( ).Refresh ( );
				this.LoadModel ( );
			}
		}
		
		/// <summary>
		/// Each column index is cast to the column-kind enum. This relies on the enum's underlying
		/// values matching the column order produced by the bound row list. Source columns, whose
		/// index matches none of the listed members, fall to the default tooltip.
		/// </summary>
		private void SetFieldToolTips ( ) {
			for ( int column = 0; column < this.viewFields.Columns.Count; column++ ) {
				string toolTip = "";
				switch ( ( global::App2.FirstColumnSet.FirstColumnKind ) column ) {
					case global::App2.FirstColumnSet.FirstColumnKind.FieldName:
						toolTip = "";
						break;
					case global::App2.FirstColumnSet.FirstColumnKind.FieldKey:
						toolTip = "";
						break;
					case global::App2.FirstColumnSet.FirstColumnKind.UseForMatch:
						toolTip = Localizer.Get("");
						break;
					case global::App2.FirstColumnSet.FirstColumnKind.UseForGroup:
						toolTip = Localizer.Get("");
						break;
					case global::App2.FirstColumnSet.FirstColumnKind.Weight:
						toolTip = Localizer.Get("");
						break;
					case global::App2.FirstColumnSet.FirstColumnKind.Method:
						toolTip = Localizer.Get("");
						break;
					default:
						toolTip = Localizer.Get("");
						break;
				}
				this.viewFields.Columns[ column ].ToolTip = toolTip;
			}
		}
		
		/// <summary>
		/// There is no default branch, so any result column past the four listed kinds gets the
		/// empty tooltip set before the switch.
		/// </summary>
		private void SetResultToolTips ( ) {
			for ( int column = 0; column < this.viewResults.Columns.Count; column++ ) {
				string toolTip = "";
				switch ( ( global::App2.RunCompletedArgs.SecondColumnKind ) column ) {
					case global::App2.RunCompletedArgs.SecondColumnKind.Name:
						toolTip = "";
						break;
					case global::App2.RunCompletedArgs.SecondColumnKind.Records:
						toolTip = Localizer.Get("");
						break;
					case global::App2.RunCompletedArgs.SecondColumnKind.Matches:
						toolTip = Localizer.Get("");
						break;
					case global::App2.RunCompletedArgs.SecondColumnKind.Duplicates:
						toolTip = Localizer.Get("");
						break;
				}
				this.viewResults.Columns[ column ].ToolTip = toolTip;
			}
		}
		
		/// <summary>
		/// LoadModel is public and can be called again to rebuild the grid for the current options.
		/// It does nothing while no model is bound.
		/// </summary>
		public void LoadModel ( ) {
			if ( this.Model ( ) != null ) {
				((System.ComponentModel.ISupportInitialize)(this.viewFields)).BeginInit ( );
				// Clearing the columns before setting the data source makes the grid build a fresh
				// column set from the current options. This matters because the number of source
				// columns can differ between loads.
				this.viewFields.Columns.Clear ( );
				this.gridFields.DataSource = new global::Analysis.BindableRowList ( this.Model ( ).CurrentOptions ( ) );
				// Tooltips, check editors, combo editors and widths all address columns by index,
				// so they must come after binding has created the columns.
				this.SetFieldToolTips ( );
				GridHelper.AddCheckEditors ( this.viewFields );
				// Column 0 is not marked read-only, but in-place editing is disabled, so its value
				// is shown and cannot be edited in the grid.
				this.viewFields.Columns[ 0 ].OptionsColumn.ReadOnly = false;
				this.viewFields.Columns[ 0 ].OptionsColumn.AllowEdit = false;
				this.viewFields.Columns[ 1 ].Visible = false;
				this.FillComboEditors ( );
				// Best fit runs first, and the loop then overrides every source column with a
				// fixed 135 pixels. With k fixed columns and two sources, columns k and k+1 end up
				// 135 wide.
				this.viewFields.BestFitColumns ( );
				for ( int i = 0; i < this.Model ( ).CurrentOptions ( ).Sources ( ).Count; i++ ) {
					int column = i + global::App2.FirstColumnSet.FixedColumnCount ( );
					this.viewFields.Columns[ column ].Width = 135;
				}
				((System.ComponentModel.ISupportInitialize)(this.viewFields)).EndInit ( );
				// Assigning Checked raises CheckedChanged, whose handler writes the same flag back
				// into the project.
				this.checkExcludeZero.Checked = this.Model ( ).ExcludeZeroScores ( );
				this.checkAcrossTables.Checked = this.Model ( ).FindDuplicatesAcrossTables ( );
				// Levels are stored as fractions and shown as whole percentages, and the int cast
				// truncates: 0.756 becomes 75.6 and then 75. If this changes the slider, its
				// handler runs and stores 0.75 in the project, then moves the spin box to match.
				this.trackFuzzy.Value = ( int ) ( this.Model ( ).FuzzyLevel ( ) * 100f );
				this.trackFast.Value = ( int ) ( this.Model ( ).FastCandidateLevel ( ) * 100f );
			}
		}
		
		/// <summary>
		/// Rebuilds the per-source drop-down editors. It is called from LoadModel and again after
		/// every cell edit, so the lists always reflect the current output mappings.
		/// </summary>
		private void FillComboEditors ( ) {
			// Combo items are removed from the end backwards so that RemoveAt does not shift items
			// not yet visited. Other repository items, such as the check editors, are kept.
			for ( int i = this.gridFields.RepositoryItems.Count - 1; i >= 0; i-- ) {
				if ( this.gridFields.RepositoryItems[ i ] is DevExpress.XtraEditors.Repository.RepositoryItemComboBox ) {
					this.gridFields.RepositoryItems.RemoveAt ( i );
				}
			}
			// Source i gets its own combo, attached to column i + FixedColumnCount. The source
			// order here must match the column order of the bound rows.
			for ( int i = 0; i < this.Model ( ).CurrentOptions ( ).Sources ( ).Count; i++ ) {
				DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox ( );
				this.gridFields.RepositoryItems.Add ( repositoryItemComboBox );
				this.viewFields.Columns[ i + global::App2.FirstColumnSet.FixedColumnCount ( ) ].ColumnEdit = repositoryItemComboBox;
				global::Analysis.DataSourceManager source = this.Model ( ).CurrentOptions ( ).Sources ( )[ i ];
				for ( int j = 0; j < source.ExportOptions ( ).OutputMapping ( ).RowCount ( ); j++ ) {
					ItemState item = source.ExportOptions ( ).OutputMapping ( )[ j ];
					// Names are added only if they are not already present, so mapping rows named
					// A, B, A yield two items, A and B, in first-seen order.
					if ( repositoryItemComboBox.Items.IndexOf ( item.Name ( ) ) == -1 ) {
						repositoryItemComboBox.Items.Add ( item.Name ( ) );
					}
				}
			}
		}
		
		/// <summary>
		/// Unbinds the results and refreshes the view so the old rows disappear.
		/// </summary>
		public void ClearSecondGrid ( ) {
			this.gridResults.DataSource = null;
			this.viewResults.RefreshData ( );
		}
		
		/// <summary>
		/// Each call replaces the previous results binding. Tooltips and best-fit widths are
		/// reapplied because the new binding creates new columns.
		/// </summary>
		public void BindSecondGrid ( global::App2.RunCompletedArgs results ) {
			this.gridResults.DataSource = new global::Analysis.BindableRowList ( results );
			this.SetResultToolTips ( );
			this.viewResults.BestFitColumns ( );
		}
		
		/// <summary>
		/// The pending value goes into the options model at once, using the grid row handle as the
		/// model row and ColumnHandle as the model column. The refresh then shows any cells the
		/// model derived from it, and the combos are rebuilt so their item lists follow the change.
		/// </summary>
		private void viewFields_CellValueChanging ( object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e ) {
			this.Model ( ).CurrentOptions ( ).SetValue ( e.Value, e.RowHandle, e.Column.ColumnHandle );
			this.viewFields.RefreshData ( );
			this.FillComboEditors ( );
		}
		
		/// <summary>
		/// Marks incomplete setup in red while the grid draws. The UseForMatch column is flagged
		/// when no row is marked for matching, and a source column cell is flagged when its row is
		/// used for matching or grouping but has no mapped field.
		/// </summary>
		private void viewFields_CustomDrawCell ( object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e ) {
			// Nothing is painted while the options have no master source or while the handle is
			// not a real row.
			if ( this.Model ( ).CurrentOptions ( ).MasterSource ( ) != null && e.RowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle ) {
				bool missing = false;
				string text;
				// When no row is marked, every cell in the UseForMatch column is painted red,
				// because the test does not depend on the row.
				if ( e.Column.AbsoluteIndex == ( int ) global::App2.FirstColumnSet.FirstColumnKind.UseForMatch ) {
					missing = ( this.Model ( ).CurrentOptions ( ).MarkedRowCount ( ) == 0 );
				} else {
					// Columns before the source columns give a negative index and are skipped.
					// With k fixed columns, column k+1 maps to source 1.
					int sourceIndex = e.Column.AbsoluteIndex - global::App2.FirstColumnSet.FixedColumnCount ( );
					if ( sourceIndex >= 0 && sourceIndex < this.Model ( ).CurrentOptions ( ).Sources ( ).Count ) {
						global::Analysis.DataSourceManager source = this.Model ( ).CurrentOptions ( ).Sources ( )[ sourceIndex ];
						// The casts require the model to return bool for both flag columns and a
						// string (or null) for source columns.
						bool useForMatch = ( bool ) this.Model ( ).CurrentOptions ( ).GetValue ( e.RowHandle, ( int ) global::App2.FirstColumnSet.FirstColumnKind.UseForMatch );
						bool useForGroup = ( bool ) this.Model ( ).CurrentOptions ( ).GetValue ( e.RowHandle, ( int ) global::App2.FirstColumnSet.FirstColumnKind.UseForGroup );
						text = ( string ) this.Model ( ).CurrentOptions ( ).GetValue ( e.RowHandle, e.Column.AbsoluteIndex );
						// A row used for neither matching nor grouping is never flagged, even with
						// an empty mapping. A flagged cell also gets its display text replaced.
						missing = ( ( useForMatch || useForGroup ) && string.IsNullOrEmpty ( text ) );
						if ( missing ) {
							e.DisplayText = Localizer.Get("");
						}
					}
				}
				if ( missing ) {
					e.Appearance.BackColor = System.Drawing.Color.Red;
					e.Appearance.ForeColor = System.Drawing.Color.White;
					// The bold font is created once, from the first flagged cell's font, and
					// reused for every later flagged cell.
					e.Appearance.Font = this.boldFont ?? ( this.boldFont = new System.Drawing.Font ( e.Appearance.Font, System.Drawing.FontStyle.Bold ) );
				}
			}
		}
		
		/// <summary>
		/// The slider writes the level as a fraction, so 64 is stored as 0.64, and then moves the
		/// spin box. Setting the spin box runs its handler, which finds the two values equal and
		/// stops. Without the equality checks the two handlers would keep calling each other.
		/// </summary>
		private void trackFuzzy_EditValueChanged ( object sender, System.EventArgs e ) {
			if ( this.Model ( ) != null ) {
				this.Model ( ).FuzzyLevel ( this.trackFuzzy.Value / 100f );
				if ( this.spinFuzzy.Value != this.trackFuzzy.Value ) {
					this.spinFuzzy.Value = this.trackFuzzy.Value;
				}
			}
		}
		
		/// <summary>
		/// Same two-way sync as the fuzzy pair, for the fast candidate level and its slider and
		/// spin box.
		/// </summary>
		private void trackFast_EditValueChanged ( object sender, System.EventArgs e ) {
			if ( this.Model ( ) != null ) {
				this.Model ( ).FastCandidateLevel ( this.trackFast.Value / 100f );
				if ( this.spinFast.Value != this.trackFast.Value ) {
					this.spinFast.Value = this.trackFast.Value;
				}
			}
		}
		
		/// <summary>
		/// Running is delegated entirely to whoever assigned onRefresh. With no callback assigned
		/// the click does nothing.
		/// </summary>
		private void buttonRun_Click ( object sender, System.EventArgs e ) {
			if ( this.onRefresh != null ) {
				this.onRefresh ( );
			}
		}
		
		/// <summary>
		/// Convert.ToInt32 rounds a decimal to the nearest integer, with halves going to the even
		/// one. A spin value of 62.5 first stores 0.625 and moves the slider to 62. The slider
		/// handler then stores 0.62 and sets the spin box to 62, where the chain stops.
		/// </summary>
		private void spinFuzzy_EditValueChanged ( object sender, System.EventArgs e ) {
			if ( this.Model ( ) != null ) {
				this.Model ( ).FuzzyLevel ( ( float ) this.spinFuzzy.Value / 100f );
				if ( this.spinFuzzy.Value != this.trackFuzzy.Value ) {
					this.trackFuzzy.Value = System.Convert.ToInt32 ( this.spinFuzzy.Value );
				}
			}
		}
		
		/// <summary>
		/// Mirrors spinFuzzy_EditValueChanged for the fast level.
		/// </summary>
		private void spinFast_EditValueChanged ( object sender, System.EventArgs e ) {
			if ( this.Model ( ) != null ) {
				this.Model ( ).FastCandidateLevel ( ( float ) this.spinFast.Value / 100f );
				if ( this.spinFast.Value != this.trackFast.Value ) {
					this.trackFast.Value = System.Convert.ToInt32 ( this.spinFast.Value );
				}
			}
		}
		
		/// <summary>
		/// The flag is written only while a model is bound. Ticks made before SetModel are replaced
		/// by the model's value when LoadModel runs.
		/// </summary>
		private void checkExcludeZero_CheckedChanged ( object sender, System.EventArgs e ) {
			if ( this.Model ( ) != null ) {
				this.Model ( ).ExcludeZeroScores ( this.checkExcludeZero.Checked );
			}
		}
		
		/// <summary>
		/// Same pattern as the exclude-zero flag, for finding duplicates across tables.
		/// </summary>
		private void checkAcrossTables_CheckedChanged ( object sender, System.EventArgs e ) {
			if ( this.Model ( ) != null ) {
				this.Model ( ).FindDuplicatesAcrossTables ( this.checkAcrossTables.Checked );
			}
		}
		
		/// <summary>
		/// The resize logic is called directly, because showing or hiding the fast panel does not
		/// resize groupMatching and so does not raise its Resize event.
		/// </summary>
		private void checkShowFast_CheckedChanged ( object sender, System.EventArgs e ) {
			this.panelFast.Visible = this.checkShowFast.Checked;
			this.groupMatching_Resize ( sender, e );
		}
		
		/// <summary>
		/// When the fast panel is visible, the fuzzy panel takes half of the combined width, and
		/// the Fill-docked fast panel gets the rest. For example, 240 + 243 = 483 gives the fuzzy
		/// panel 241 pixels and leaves 242 for the fast panel. When the fast panel is hidden, the
		/// fuzzy panel takes the full width of panelLevels.
		/// </summary>
		private void groupMatching_Resize ( object sender, System.EventArgs e ) {
			if ( this.panelFast.Visible ) {
				int totalWidth = this.panelFuzzy.Width + this.panelFast.Width;
				this.panelFuzzy.Width = totalWidth / 2;
				return;
			}
			this.panelFuzzy.Width = this.panelLevels.Width;
		}
		
		// Nested Types
		public delegate void RefreshHandler ( );
		
		// Fields
		private System.ComponentModel.IContainer components;
		
		private DevExpress.XtraGrid.GridControl gridFields;
		
		/// <summary>
		/// The fields view's columns are rebuilt on every LoadModel. Code below addresses them by
		/// index: the fixed kinds first, then one column per source.
		/// </summary>
		private DevExpress.XtraGrid.Views.Grid.GridView viewFields;
		
		private DevExpress.XtraEditors.GroupControl groupMatching;
		
		/// <summary>
		/// Slider for the fuzzy level as a whole percentage, kept in step with spinFuzzy by their
		/// change handlers.
		/// </summary>
		private DevExpress.XtraEditors.TrackBarControl trackFuzzy;
		
		private DevExpress.XtraEditors.LabelControl labelFuzzyRight;
		
		private DevExpress.XtraEditors.LabelControl labelFuzzyLeft;
		
		private DevExpress.XtraEditors.SpinEdit spinFuzzy;
		
		private DevExpress.XtraEditors.CheckEdit checkExcludeZero;
		
		private DevExpress.XtraEditors.PanelControl panelTop;
		
		private DevExpress.XtraEditors.SimpleButton buttonRun;
		
		private DevExpress.XtraEditors.SplitContainerControl splitMain;
		
		private DevExpress.XtraEditors.GroupControl groupResults;
		
		private DevExpress.XtraGrid.GridControl gridResults;
		
		private DevExpress.XtraGrid.Views.Grid.GridView viewResults;
		
		private DevExpress.XtraEditors.LabelControl labelHint;
		
		private DevExpress.XtraEditors.CheckEdit checkAcrossTables;
		
		private DevExpress.XtraEditors.LabelControl labelFastTitle;
		
		/// <summary>
		/// Slider for the fast candidate level as a percentage from 30 to 100, kept in step with
		/// spinFast.
		/// </summary>
		private DevExpress.XtraEditors.TrackBarControl trackFast;
		
		private DevExpress.XtraEditors.LabelControl labelFuzzyTitle;
		
		private DevExpress.XtraEditors.LabelControl labelFastRight;
		
		private DevExpress.XtraEditors.SpinEdit spinFast;
		
		private DevExpress.XtraEditors.LabelControl labelFastLeft;
		
		/// <summary>
		/// Hidden at start. Its visibility decides how groupMatching_Resize splits the width with
		/// panelFuzzy.
		/// </summary>
		private DevExpress.XtraEditors.PanelControl panelFast;
		
		private DevExpress.XtraEditors.PanelControl panelFuzzy;
		
		private DevExpress.XtraEditors.PanelControl panelLevels;
		
		private DevExpress.XtraEditors.CheckEdit checkShowFast;
		
		private DevExpress.XtraEditors.LabelControl labelFastMiddle;
		
		/// <summary>
		/// Strip below the fields grid, bound to viewFields, whose initial selection comes from the
		/// resources.
		/// </summary>
		private global::App2.SelectionPanel selectionPanel;
		
		/// <summary>
		/// Supplies the tooltips set on the group and panel controls. It is owned by the components
		/// container.
		/// </summary>
		private DevExpress.Utils.ToolTipController toolTipController;
		
		/// <summary>
		/// Bound project, or null before SetModel. The grid cell handlers call into it without a
		/// null check, while the other handlers check first.
		/// </summary>
		private global::App2.Project model;
		
		/// <summary>
		/// Bold variant of the cell font, created on the first red cell and reused after that.
		/// </summary>
		private System.Drawing.Font boldFont;
		
		/// <summary>
		/// Public callback invoked by the run button. It may be null, in which case the click does
		/// nothing.
		/// </summary>
		public OptionsPanel.RefreshHandler onRefresh;
	}
}
