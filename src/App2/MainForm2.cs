using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using App;
using Analysis;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace App2
{
    /// <summary>
    /// A review list: the rows of the current document that its Options filter lets through.
    /// </summary>
    public class MainForm2 : XtraUserControl
    {
        private IContainer components;
        private BarManager itemManager;
        private GridPanel gridPanel;
        private Project session;
        private Document document;

        /// <summary>
        /// Raised for each row of the document; the rows it accepts are listed.
        /// </summary>
        public Document.RowFilter Options;

        public MainForm2()
        {
            InitializeComponent();
        }

        public Project CurrentSession
        {
            get { return session; }
            set { session = value; }
        }

        public Document CurrentDocument
        {
            get { return document; }
            set { document = value; }
        }

        public BarManager ItemManager
        {
            get { return itemManager; }
        }

        public void LoadData()
        {
            List<DataRow> rows = new List<DataRow>();
            if (document != null)
            {
                foreach (DataRow row in document.Rows())
                {
                    // A null Options lets every row through. Otherwise each row is kept only when
                    // the filter returns true for a RowData built from that row's ItemArray.
                    if (Options == null || Options(new RowData(row.ItemArray)))
                    {
                        rows.Add(row);
                    }
                }
                // A scale of zero or below leaves the grid font as it is. Otherwise the size is
                // multiplied, so a 9pt font with Scale 1.5 gives 13.5pt.
                if (document.Scale > 0)
                {
                    gridPanel.Font = new Font(Font.FontFamily, Font.Size * document.Scale);
                }
            }
            // With no document the grid is still bound, to an empty list.
            gridPanel.DataSource = new BindableRowList(new RowSet(rows));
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
            itemManager = new BarManager(components);
            gridPanel = new GridPanel();
            SuspendLayout();
            itemManager.Form = this;
            gridPanel.Dock = DockStyle.Fill;
            gridPanel.Location = new Point(0, 0);
            gridPanel.Name = "gridPanel";
            gridPanel.TabIndex = 0;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gridPanel);
            Name = "MainForm2";
            Size = new Size(730, 620);
            ResumeLayout(false);
        }
    }
}
