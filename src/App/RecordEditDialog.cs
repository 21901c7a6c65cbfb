/*
 * Lets the user pick a schema and table from a grid bound to the given DataTable or, when allowed,
 * type SQL on a second tab. OK and a grid double-click both run CloseForm, which reads the focused
 * row into SchemaName and TableName and passes these values and the SQL text to a SchemaDatabase
 * parent before setting DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace App
{
    public class RecordEditDialog : BaseDialog
    {
        #region private members

        /// <summary>
        /// The same table the grid shows; getSelectedRow reads the focused row's cells from it.
        /// </summary>
        private DataTable table;
        /// <summary>
        /// Receives the chosen values in CloseForm, but only when it is a SchemaDatabase.
        /// </summary>
        private IFileDataSource parent;
        private string selectedSchema;
        private string selectedTable;

        #endregion

        private IContainer components = null;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage tabTables;
        private XtraTabPage tabSQL;
        private MemoEdit memoEdit1;
        private SimpleButton extraButton;

        public RecordEditDialog(IFileDataSource Parent, DataTable Schemas, Boolean allow_SQL_edit)
        {
            table = Schemas;
            parent = Parent;
            InitializeComponent();

            this.tabSQL.PageVisible = allow_SQL_edit;
            gridControl1.DataSource = Schemas;
        }

        public string SchemaName
        {
            get { return selectedSchema; }
            set { selectedSchema = value; }
        }

        public string TableName
        {
            get { return selectedTable; }
            set { selectedTable = value; }
        }

        public string QualifiedName
        {
            // Wraps each part in brackets and doubles any closing bracket, so schema a]b and table
            // t give [a]]b].[t]; a null part becomes empty, as in [].[t].
            get { return "[" + EscapeIdentifier(this.SchemaName) + "].[" + EscapeIdentifier(this.TableName) + "]"; }
        }

        public string MemoText
        {
            get {return this.memoEdit1.EditValue.ToString(); }
            set { this.memoEdit1.EditValue = value; }
        }

        public bool HasMemoText
        {
            get {return (this.MemoText != "");}
        }

        private static string EscapeIdentifier(string name)
        {
            return name == null ? null : name.Replace("]", "]]");
        }

        private void getSelectedRow()
        {
            // With no focused row, SchemaName and TableName keep their earlier values.
            if (this.gridView1.FocusedRowHandle != GridControl.InvalidRowHandle)
            {
                // Maps the view's row handle back to the data source row, since sorting or
                // filtering in the view can change the row order.
                int selected = this.gridView1.GetDataSourceRowIndex(this.gridView1.FocusedRowHandle);
                Object objSchema = this.table.Rows[selected][Localizer.C("TABLE_SCHEMA")];
                Object objTable = this.table.Rows[selected][Localizer.C("TABLE_NAME")];
                // A DBNull cell becomes an empty string.
                this.selectedSchema = objSchema != DBNull.Value ? (string)objSchema : "";
                this.selectedTable = objTable != DBNull.Value ? (string)objTable : "";
            }
        }

        private void CloseForm()
        {
            // Only the tables tab refreshes the selection; from the SQL tab the names already set
            // are passed on unchanged.
            if (this.xtraTabControl1.SelectedTabPage == this.tabTables)
            {
                // Yes clears the SQL text; No keeps it, and it is passed on along with the grid
                // selection.
                if (
                    HasMemoText &&
                    MessageBox.Show(Localizer.C("Clear SQL text box?\nClick No to use the SQL text."), Localizer.C("SQL"),
                                    MessageBoxButtons.YesNo) == DialogResult.Yes
                    )
                {
                    this.MemoText = "";
                }
                getSelectedRow();
            }

            //save things here
            if (this.parent is SchemaDatabase)
            {
                (parent as SchemaDatabase).SetSchemaName(this.SchemaName);
                (parent as SchemaDatabase).SetFilter(this.TableName);
                (parent as SchemaDatabase).SetTableName(this.MemoText);
            }
            // Closes the form when it is shown modally.
            this.DialogResult = DialogResult.OK;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            CloseForm();
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            CloseForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adjusts the inherited buttons and panel, adds the tabs, grid and memo, and brings the
        /// tab control to the front of the z-order so it is docked last and fills the space above
        /// the button panel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RecordEditDialog));
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.gridColumn1 = new GridColumn();
            this.gridColumn2 = new GridColumn();
            this.gridColumn3 = new GridColumn();
            this.xtraTabControl1 = new XtraTabControl();
            this.tabTables = new XtraTabPage();
            this.tabSQL = new XtraTabPage();
            this.memoEdit1 = new MemoEdit();
            this.extraButton = new SimpleButton();
            ((ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((ISupportInitialize)(this.gridControl1)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            ((ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabTables.SuspendLayout();
            this.tabSQL.SuspendLayout();
            ((ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new Point(423, 6);
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(173, 6);
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.extraButton);
            this.buttonPanel.Location = new Point(0, 329);
            this.buttonPanel.Size = new Size(510, 41);
            this.buttonPanel.Controls.SetChildIndex(this.extraButton, 0);
            this.buttonPanel.Controls.SetChildIndex(this.okButton, 0);
            this.buttonPanel.Controls.SetChildIndex(this.cancelButton, 0);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = Localizer.C("");
            this.gridControl1.Size = new Size(501, 298);
            this.gridControl1.TabIndex = 2;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = Localizer.C("");
            this.gridView1.DoubleClick += new EventHandler(this.gridView1_DoubleClick);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = Localizer.C("");
            this.gridColumn1.FieldName = Localizer.C("");
            this.gridColumn1.Name = Localizer.C("");
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowFocus = false;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = Localizer.C("");
            this.gridColumn2.FieldName = Localizer.C("");
            this.gridColumn2.Name = Localizer.C("");
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.AllowFocus = false;
            this.gridColumn2.OptionsColumn.ReadOnly = true;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = Localizer.C("");
            this.gridColumn3.FieldName = Localizer.C("");
            this.gridColumn3.Name = Localizer.C("");
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.AllowFocus = false;
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.xtraTabControl1.Location = new Point(0, 0);
            this.xtraTabControl1.Name = Localizer.C("");
            this.xtraTabControl1.SelectedTabPage = this.tabTables;
            this.xtraTabControl1.Size = new Size(510, 329);
            this.xtraTabControl1.TabIndex = 3;
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] {
            this.tabTables,
            this.tabSQL});
            this.xtraTabControl1.Text = Localizer.C("");
            // 
            // tabTables
            // 
            this.tabTables.Controls.Add(this.gridControl1);
            this.tabTables.Name = Localizer.C("");
            this.tabTables.Size = new Size(501, 298);
            this.tabTables.Text = Localizer.C("");
            // 
            // tabSQL
            // 
            this.tabSQL.Controls.Add(this.memoEdit1);
            this.tabSQL.Name = Localizer.C("");
            this.tabSQL.Size = new Size(501, 298);
            this.tabSQL.Text = Localizer.C("");
            // 
            // memoEdit1
            // 
            this.memoEdit1.Dock = DockStyle.Fill;
            this.memoEdit1.EditValue = "";
            this.memoEdit1.Location = new Point(0, 0);
            this.memoEdit1.Name = Localizer.C("");
            this.memoEdit1.Size = new Size(501, 298);
            this.memoEdit1.TabIndex = 0;
            // 
            // extraButton
            // 
            this.extraButton.ButtonStyle = BorderStyles.Office2003;
            this.extraButton.Location = new Point(29, 6);
            this.extraButton.Name = Localizer.C("");
            this.extraButton.Size = new Size(102, 23);
            this.extraButton.TabIndex = 12;
            this.extraButton.Text = Localizer.C("");
            // 
            // RecordEditDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(510, 370);
            this.Controls.Add(this.xtraTabControl1);
            this.Icon = ((Icon)(resources.GetObject(Localizer.C(""))));
            this.Name = Localizer.C("");
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Localizer.C("");
            this.Controls.SetChildIndex(this.buttonPanel, 0);
            this.Controls.SetChildIndex(this.xtraTabControl1, 0);
            ((ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.gridControl1)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            ((ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabTables.ResumeLayout(false);
            this.tabSQL.ResumeLayout(false);
            ((ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
