using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using App;
using NodeCollection = Analysis.NodeCollection;
using BindableRowList = Analysis.BindableRowList;
using System.ComponentModel;

namespace App2
{
	/// <summary>
	/// Word equivalents of the focused field collection and its word list fields (S rows) with their word lists.
	/// </summary>
	public class DocumentEditorForm : App.ModelHostControl
	{
		private IContainer components;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.Bar toolBar;
		private DevExpress.XtraBars.BarButtonItem addWordButton;
		private DevExpress.XtraBars.BarButtonItem removeWordButton;
		private DevExpress.XtraBars.BarButtonItem addListButton;
		private DevExpress.XtraBars.BarButtonItem openListButton;
		private DevExpress.XtraBars.BarButtonItem saveListButton;
		private DevExpress.XtraGrid.GridControl wordGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView wordView;
		private DevExpress.XtraGrid.GridControl fieldGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView fieldView;
		private DevExpress.XtraGrid.GridControl listGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView listView;
		private TextEdit listNameEdit;
		public DevExpress.XtraBars.BarManager barManager;

		// word equivalents of the collection
		private WordEquivalents session;
		// the word list fields of the collection
		private NodeCollection listFields;

		public delegate void RefreshHandler();
		public DocumentEditorForm.RefreshHandler RefreshRequested;
		public delegate void FileOpenedHandler();
		public DocumentEditorForm.FileOpenedHandler FileOpened;

		public DocumentEditorForm()
		{
			this.InitializeComponent();
			BarStyler.ConfigureBar(this.toolBar);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && !(this.components == null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.barManager = new BarManager(this.components);
			this.toolBar = new Bar();
			this.addWordButton = new BarButtonItem();
			this.removeWordButton = new BarButtonItem();
			this.addListButton = new BarButtonItem();
			this.openListButton = new BarButtonItem();
			this.saveListButton = new BarButtonItem();
			this.barDockControlTop = new BarDockControl();
			this.barDockControlBottom = new BarDockControl();
			this.barDockControlLeft = new BarDockControl();
			this.barDockControlRight = new BarDockControl();
			this.wordGrid = new DevExpress.XtraGrid.GridControl();
			this.wordView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.fieldGrid = new DevExpress.XtraGrid.GridControl();
			this.fieldView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.listGrid = new DevExpress.XtraGrid.GridControl();
			this.listView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.listNameEdit = new TextEdit();
			this.barManager.BeginInit();
			base.SuspendLayout();
			this.barManager.Bars.AddRange(new Bar[] { this.toolBar });
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new BarItem[] { this.addWordButton, this.removeWordButton, this.addListButton, this.openListButton, this.saveListButton });
			this.toolBar.BarName = "Words";
			this.toolBar.DockStyle = BarDockStyle.Top;
			this.toolBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.addWordButton),
				new LinkPersistInfo(this.removeWordButton),
				new LinkPersistInfo(this.addListButton),
				new LinkPersistInfo(this.openListButton),
				new LinkPersistInfo(this.saveListButton)
			});
			this.addWordButton.Caption = "Add equivalent";
			this.addWordButton.Hint = "Add a word and the word that replaces it in the values";
			this.addWordButton.ItemClick += this.OnAddWordClick;
			this.removeWordButton.Caption = "Remove equivalent";
			this.removeWordButton.ItemClick += this.OnRemoveWordClick;
			this.addListButton.Caption = "Add list field";
			this.addListButton.Hint = "Add a field holding the first word of the value found in a word list";
			this.addListButton.ItemClick += this.OnAddListClick;
			this.openListButton.Caption = "Open list";
			this.openListButton.Hint = "Use the word list named in the box for the focused list field";
			this.openListButton.ItemClick += this.OnOpenListClick;
			this.saveListButton.Caption = "Save list";
			this.saveListButton.ItemClick += this.OnSaveListClick;
			this.wordGrid.Dock = DockStyle.Top;
			this.wordGrid.Height = 120;
			this.wordGrid.MainView = this.wordView;
			this.wordGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.wordView });
			this.wordView.GridControl = this.wordGrid;
			this.wordView.OptionsView.ShowGroupPanel = false;
			this.wordView.CellValueChanging += this.OnWordValueChanging;
			this.listNameEdit.Dock = DockStyle.Top;
			this.fieldGrid.Dock = DockStyle.Top;
			this.fieldGrid.Height = 100;
			this.fieldGrid.MainView = this.fieldView;
			this.fieldGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.fieldView });
			this.fieldView.GridControl = this.fieldGrid;
			this.fieldView.OptionsView.ShowGroupPanel = false;
			this.fieldView.CellValueChanging += this.OnFieldValueChanging;
			this.fieldView.FocusedRowChanged += this.OnFieldFocusChanged;
			this.listGrid.Dock = DockStyle.Fill;
			this.listGrid.MainView = this.listView;
			this.listGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.listView });
			this.listView.GridControl = this.listGrid;
			this.listView.OptionsView.ShowGroupPanel = false;
			this.listView.CellValueChanging += this.OnListValueChanging;
			base.Controls.Add(this.listGrid);
			base.Controls.Add(this.listNameEdit);
			base.Controls.Add(this.fieldGrid);
			base.Controls.Add(this.wordGrid);
			base.Controls.Add(this.barDockControlLeft);
			base.Controls.Add(this.barDockControlRight);
			base.Controls.Add(this.barDockControlBottom);
			base.Controls.Add(this.barDockControlTop);
			base.Name = "DocumentEditorForm";
			this.barManager.EndInit();
			base.ResumeLayout(false);
		}

		public override Project ActiveModel
		{
			set
			{
				Model = value;
				// The word list fields are replaced on every model change, so SetSession must run
				// again to fill them.
				listFields = new NodeCollection(ActiveModel, "word lists", false);
			}
		}

		// the word equivalents and word list fields of the focused collection
		public void SetSession(WordEquivalents session)
		{
			// The session is stored even when null, but the grids keep their old data until a
			// non-null session arrives.
			this.session = session;
			if (session != null && listFields != null)
			{
				wordGrid.DataSource = new BindableRowList(session);
				// Only ProjectFieldSet rows of the collection are kept, in collection order. A
				// fieldView row handle is therefore an index into listFields.
				listFields.ClearItems();
				for (int i = 0; i < session.Collection().RowCount(); i++)
				{
					if (session.Collection()[i] is ProjectFieldSet)
					{
						listFields.AddItem(session.Collection()[i]);
					}
				}
				fieldGrid.DataSource = new BindableRowList(listFields);
				this.ShowList();
			}
		}

		// every word list is saved: the user can go on without losing words
		public bool CanEdit
		{
			// True when there are no list fields, and false if any one word list is unsaved.
			get
			{
				bool saved = true;
				for (int i = 0; listFields != null && i < listFields.RowCount(); i++)
				{
					if (!((ProjectFieldSet)listFields[i]).Words().IsSaved())
					{
						saved = false;
					}
				}
				return saved;
			}
		}

		private ProjectFieldSet FocusedField()
		{
			ProjectFieldSet field = null;
			// Negative handles and handles past the list give null.
			if (listFields != null && fieldView.FocusedRowHandle >= 0 && fieldView.FocusedRowHandle < listFields.RowCount())
			{
				field = listFields[fieldView.FocusedRowHandle] as ProjectFieldSet;
			}
			return field;
		}

		private void ShowList()
		{
			ProjectFieldSet field = this.FocusedField();
			// With no focused field, both the list grid and the name box are cleared.
			listGrid.DataSource = field == null ? null : new BindableRowList(field.Words());
			listNameEdit.Text = field == null ? "" : field.Words().FilePath();
		}

		private void Reload()
		{
			if (RefreshRequested != null)
			{
				RefreshRequested();
			}
		}

		// the fields of the collection changed: the output fields are built again
		private void Rebuild()
		{
			if (FileOpened != null)
			{
				FileOpened();
			}
		}

		private void OnAddWordClick(object sender, ItemClickEventArgs e)
		{
			if (session != null)
			{
				// A blank pair is added and the grid is rebound so the new row shows.
				session.Add("", "");
				wordGrid.DataSource = new BindableRowList(session);
				this.Reload();
			}
		}

		private void OnRemoveWordClick(object sender, ItemClickEventArgs e)
		{
			if (session != null && wordView.FocusedRowHandle >= 0 && wordView.FocusedRowHandle < session.RowCount())
			{
				session.RemoveAt(wordView.FocusedRowHandle);
				wordGrid.DataSource = new BindableRowList(session);
				this.Reload();
			}
		}

		private void OnWordValueChanging(object sender, CellValueChangedEventArgs e)
		{
			session.WriteValue(e.Value, e.RowHandle, e.Column.ColumnHandle);
			this.Reload();
		}

		private void OnAddListClick(object sender, ItemClickEventArgs e)
		{
			if (session != null)
			{
				// The new field is added to the collection first. SetSession then rebuilds
				// listFields so the field appears, and Rebuild is raised because the collection's
				// fields changed.
				ProjectFieldSet field = new ProjectFieldSet(ActiveModel, session.Collection());
				session.Collection().AddItem(field);
				this.SetSession(session);
				this.Rebuild();
			}
		}

		// the value typed in a list field is a word of its list
		private void OnFieldValueChanging(object sender, CellValueChangedEventArgs e)
		{
			listFields.WriteValue(e.Value, e.RowHandle, e.Column.ColumnHandle);
			ProjectFieldSet field = listFields[e.RowHandle] as ProjectFieldSet;
			// Only an edit to the Value column with non-blank text adds the trimmed text to the
			// field's own word list. For example, "  Red " adds "Red".
			if (e.Column.ColumnHandle == (int)NodeCollection.ItemField.Value && field.Text().Trim() != "")
			{
				field.Words().Add(field.Text().Trim());
			}
			this.ShowList();
			this.Rebuild();
		}

		private void OnFieldFocusChanged(object sender, FocusedRowChangedEventArgs e)
		{
			this.ShowList();
		}

		private void OnListValueChanging(object sender, CellValueChangedEventArgs e)
		{
			// The list grid is bound only while a field is focused, so an edit here has a field.
			ProjectFieldSet field = this.FocusedField();
			field.Words().WriteValue(e.Value, e.RowHandle, e.Column.ColumnHandle);
			this.Reload();
		}

		private void OnOpenListClick(object sender, ItemClickEventArgs e)
		{
			ProjectFieldSet field = this.FocusedField();
			// A blank list name is ignored.
			if (field != null && listNameEdit.Text.Trim() != "")
			{
				field.Words().SetFilePath(listNameEdit.Text.Trim());
				this.ShowList();
				this.Rebuild();
			}
		}

		private void OnSaveListClick(object sender, ItemClickEventArgs e)
		{
			ProjectFieldSet field = this.FocusedField();
			if (field != null && field.Words().FilePath() != "")
			{
				field.Words().Save();
			}
		}
	}
}
