using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Analysis;
using App;
using NodeCollection = Analysis.NodeCollection;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;

namespace App2
{
	public class RecordForm : App.ModelHostControl
	{
		private IContainer components;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.Bar toolBar;
		private DevExpress.XtraBars.BarButtonItem addButton;
		private DevExpress.XtraBars.BarButtonItem removeButton;
		private DevExpress.XtraGrid.GridControl gridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		public DevExpress.XtraBars.BarManager Manager;


		// основной обьект правил
		private NodeCollection records;
		// правила просмотра
		private NodeCollection visibleRecords;


		// уведомление главного окна о необходимости сохранения правил сопоставления
		public delegate void ChangedHandler();
		/// <summary>
		/// Raised after every add, remove and cell edit. When it is null, nobody is notified.
		/// </summary>
		public RecordForm.ChangedHandler Changed;

		// конструктор
		public RecordForm()
		{
			this.InitializeComponent();
			// Needs toolBar, which exists only after InitializeComponent.
			BarStyler.ConfigureBar(this.toolBar);
		}

		// деструктор
		protected override void Dispose(bool disposing)
		{
			if (disposing && !(this.components == null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		//генерация графического интерфейса
		private void InitializeComponent()
		{
			this.components = new Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(RecordForm));
			this.Manager = new BarManager(this.components);
			this.toolBar = new Bar();
			this.addButton = new DevExpress.XtraBars.BarButtonItem();
			this.removeButton = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.gridControl = new DevExpress.XtraGrid.GridControl();
			this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.Manager.BeginInit();
			this.gridControl.BeginInit();
			this.gridView.BeginInit();
			base.SuspendLayout();
			this.Manager.Bars.AddRange(new Bar[]
			{
				this.toolBar
			});
			this.Manager.DockControls.Add(this.barDockControlTop);
			this.Manager.DockControls.Add(this.barDockControlBottom);
			this.Manager.DockControls.Add(this.barDockControlLeft);
			this.Manager.DockControls.Add(this.barDockControlRight);
			this.Manager.Form = this;
			this.Manager.Items.AddRange(new DevExpress.XtraBars.BarItem[]
			{
				this.addButton,
				this.removeButton
			});
			this.Manager.MaxItemId = 3;
			this.toolBar.BarName = Resources2.C("");
			this.toolBar.DockCol = 0;
			this.toolBar.DockRow = 0;
			this.toolBar.DockStyle = BarDockStyle.Top;
			this.toolBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(this.addButton),
				new DevExpress.XtraBars.LinkPersistInfo(this.removeButton)
			});
			this.toolBar.OptionsBar.AllowRename = true;
			this.toolBar.Text = Resources2.C("");
			this.addButton.Caption = Resources2.C("");
			this.addButton.Glyph = (Image)componentResourceManager.GetObject(Resources2.C(""));
			this.addButton.Hint = Resources2.C("");
			this.addButton.Id = 0;
			this.addButton.Name = Resources2.C("");
			this.addButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			this.addButton.ItemClick += this.OnAddClick;
			this.removeButton.Caption = Resources2.C("");
			this.removeButton.Glyph = (Image)componentResourceManager.GetObject(Resources2.C(""));
			this.removeButton.Hint = Resources2.C("");
			this.removeButton.Id = 1;
			this.removeButton.Name = Resources2.C("");
			this.removeButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			this.removeButton.ItemClick += this.OnRemoveClick;
			this.gridControl.Dock = DockStyle.Fill;
			this.gridControl.EmbeddedNavigator.Name = "";
			this.gridControl.Location = new System.Drawing.Point(0, 26);
			this.gridControl.MainView = this.gridView;
			this.gridControl.Name = Resources2.C("");
			this.gridControl.Size = new System.Drawing.Size(342, 223);
			this.gridControl.TabIndex = 4;
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
			{
				this.gridView
			});
			this.gridView.GridControl = this.gridControl;
			this.gridView.Name = Resources2.C("");
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.CellValueChanging += this.OnCellValueChanging;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.gridControl);
			base.Controls.Add(this.barDockControlLeft);
			base.Controls.Add(this.barDockControlRight);
			base.Controls.Add(this.barDockControlBottom);
			base.Controls.Add(this.barDockControlTop);
			base.Name = Resources2.C("");
			base.Size = new System.Drawing.Size(342, 249);
			this.Manager.EndInit();
			this.gridControl.EndInit();
			this.gridView.EndInit();
			base.ResumeLayout(false);
		}

		public override Project ActiveModel
		{
			set
			{
				Model = value;
				// visibleRecords is created only here. ActiveModel must therefore be set before
				// Records, whose setter clears and fills visibleRecords.
				visibleRecords = new NodeCollection(ActiveModel, Resources2.C(""), false);
			}
		}

		// загрузка к нам основного обьекта правил
		public NodeCollection Records
		{
			get
			{
				return records;
			}
			set
			{
				records = value;
				if (records != null)
				{
					// Only HashFieldSet entries of records are shown. Grid rows index into
					// visibleRecords, not records.
					visibleRecords.ClearItems();
					for (int i = 0; i < records.RowCount(); i++)
					{
						if (records[i] is HashFieldSet)
						{
							visibleRecords.AddItem(records[i]);
						}
					}
					gridControl.DataSource = new BindableRowList(visibleRecords);
				}
			}
		}

		// получить обьект программы просмотра
		public NodeCollection VisibleRecords
		{
			get
			{
				return visibleRecords;
			}
		}

		// добавить новое правило
		private void OnAddClick(object sender, ItemClickEventArgs e)
		{
			HashFieldSet newRule = new HashFieldSet(records);
			// The new rule goes into both lists so the view and the rule set stay in step. Removal
			// does the same.
			visibleRecords.AddItem(newRule);
			records.AddItem(newRule);
			GridHelper.AddCheckEditors(this.gridView);
			this.gridView.RefreshData();
			if (Changed != null)
			{
				Changed();
			}
		}

		// удалить правило
		private void OnRemoveClick(object sender, ItemClickEventArgs e)
		{
			if (this.gridView.FocusedRowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
			{
				// The focused row handle is taken directly as the index into visibleRecords.
				HashFieldSet rule = visibleRecords[this.gridView.FocusedRowHandle] as HashFieldSet;
				visibleRecords.RemoveItem(rule);
				records.RemoveItem(rule);
				this.gridView.RefreshData();
				if (Changed != null)
				{
					Changed();
				}
			}
		}

		// пользователь изменил значения ячейки
		private void OnCellValueChanging(object sender, CellValueChangedEventArgs e)
		{
			// Written while the cell is still being edited, so a change applies at once. Only
			// check-box columns force a refresh of the view.
			visibleRecords.WriteValue(e.Value, e.RowHandle, e.Column.ColumnHandle);
			if (e.Column.ColumnEdit is RepositoryItemCheckEdit)
			{
				this.gridView.RefreshData();
			}
			if (Changed != null)
			{
				Changed();
			}
		}
	}
}
