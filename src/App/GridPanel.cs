/*
 * A user control docked full-size with one DevExpress grid view, which shows whatever
 * BindableRowList is assigned to DataSource.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Analysis;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;

namespace App
{
	public class GridPanel : XtraUserControl
	{
		private IContainer components;

		private DevExpress.XtraGrid.GridControl gridControl;

		private GridView gridView1;

		private BindableRowList dataSource;

		public GridPanel()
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
			gridControl = new DevExpress.XtraGrid.GridControl();
			gridView1 = new GridView();
			((ISupportInitialize)gridControl).BeginInit();
			((ISupportInitialize)gridView1).BeginInit();
			SuspendLayout();
			gridControl.Dock = DockStyle.Fill;
			gridControl.EmbeddedNavigator.Name = "";
			gridControl.Location = new Point(0, 0);
			gridControl.MainView = gridView1;
			gridControl.Name = Localizer.C("1a338n22b74129lb9f198l8l26181c8i89105c25d10199n26175d20b20172k1a68b153b11e9h8h142i2l71b50a111k5a168i28118i11b53g172g113g124508f");
			gridControl.Size = new Size(730, 620);
			gridControl.TabIndex = 4;
			gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1]
			{
				gridView1
			});
			gridView1.GridControl = gridControl;
			gridView1.Name = Localizer.C("195d131e45c54k30a3i");
			gridView1.OptionsView.ColumnAutoWidth = false;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(gridControl);
			base.Name = Localizer.C("3k210f24e33156d242d149a31b5c203h200i109a175b214d136j28b251g86e217");
			base.Size = new Size(730, 620);
			((ISupportInitialize)gridControl).EndInit();
			((ISupportInitialize)gridView1).EndInit();
			ResumeLayout(false);
		}

		public BindableRowList DataSource
		{
			get
			{
				return dataSource;
			}
			set
			{
				dataSource = value;
				// Clears the previous list's columns before binding the new list, so they do not
				// carry over.
				gridView1.Columns.Clear();
				gridControl.DataSource = dataSource;
			}
		}
	}
}
