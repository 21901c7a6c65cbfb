/*
 * A user control whose whole area is a grid panel bound to a RecordCollection given through
 * SetModel, with a BarManager attached to the control and exposed as a public field.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using App;
using Import;

namespace App2
{
    /// <summary>
    /// The page of scheduled runs: a grid over the runs list.
    /// </summary>
    public class RecordsControl : XtraUserControl
    {
        private IContainer components;
        public BarManager barManager;
        private GridPanel gridRecords;
        private RecordCollection model;

        public RecordsControl()
        {
            InitializeComponent();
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
            components = new Container();
            barManager = new BarManager(components);
            gridRecords = new GridPanel();
            ((ISupportInitialize)barManager).BeginInit();
            SuspendLayout();
            barManager.Form = this;
            gridRecords.Dock = DockStyle.Fill;
            gridRecords.Name = "gridRecords";
            Controls.Add(gridRecords);
            Name = "RecordsControl";
            Size = new Size(600, 400);
            ((ISupportInitialize)barManager).EndInit();
            ResumeLayout(false);
        }

        public RecordCollection GetModel()
        {
            return model;
        }

        /// <summary>
        /// Loads the collection before binding, so the grid shows its loaded rows. Each call
        /// replaces the grid's data source, and a null value throws at Load. Until the first call,
        /// GetModel gives null.
        /// </summary>
        public void SetModel(RecordCollection value)
        {
            model = value;
            model.Load();
            gridRecords.DataSource = new Analysis.BindableRowList(model);
        }
    }
}
