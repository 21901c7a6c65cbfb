// Stand-in for DevExpress.XtraGrid (GridControl, GridView, GridColumn and their events), built on the Windows Forms
// DataGridView. Not the DevExpress product. The GridControl hosts a DataGridView in virtual mode; its GridView reads the
// bound list (DataTable/DataView, BindingSource, IList or ITypedList) through property descriptors, keeps a row map for
// sorting, edits cells through the column's repository item and raises the DevExpress-style events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        internal readonly GridDataGridView Grid = new GridDataGridView();
        internal readonly Label Footer = new Label();
        private readonly ViewRepositoryCollection viewCollection;
        private readonly GridLevelTree levelTree = new GridLevelTree();
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private readonly ControlNavigator embeddedNavigator = new ControlNavigator();
        private object dataSource;
        private BaseView mainView;
        private int initCount;

        public GridControl()
        {
            viewCollection = new ViewRepositoryCollection(this);
            Grid.Dock = DockStyle.Fill;
            Footer.Dock = DockStyle.Bottom;
            Footer.Visible = false;
            Footer.BorderStyle = BorderStyle.FixedSingle;
            Footer.AutoEllipsis = true;
            Footer.Height = Font.Height + 8;
            Footer.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(Grid);
            Controls.Add(Footer);
            Size = new Size(400, 200);
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                GridView view = mainView as GridView;
                if (view != null) view.OnDataSourceChanged();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value) return;
                GridView old = mainView as GridView;
                mainView = value;
                if (value == null) { if (old != null) old.Detach(); return; }
                if (!viewCollection.Contains(value)) viewCollection.Add(value);
                if (value.GridControl != this) value.GridControl = this;
                GridView view = value as GridView;
                if (view != null) view.OnDataSourceChanged();
            }
        }

        /// <summary>The views made for this grid; the same collection as Views.</summary>
        public ViewRepositoryCollection ViewCollection { get { return viewCollection; } }
        public ViewRepositoryCollection Views { get { return viewCollection; } }
        public GridLevelTree LevelTree { get { return levelTree; } }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        public ControlNavigator EmbeddedNavigator { get { return embeddedNavigator; } }
        /// <summary>
        /// ToolTipController is only stored. This stub never reads it, unlike DevExpress, which
        /// shows the grid's hints through the assigned controller. Column hints here come only from
        /// the DataGridView's own ToolTipText.
        /// </summary>
        public ToolTipController ToolTipController { get; set; }

        internal bool IsInitializing { get { return initCount > 0; } }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
            {
                GridView view = mainView as GridView;
                if (view != null) view.SyncControl();
            }
        }

        /// <summary>Runs an action on the UI thread, later if the DataGridView is busy with one of its own events.</summary>
        internal void RunSafe(MethodInvoker action, bool defer)
        {
            if (IsHandleCreated && (defer || InvokeRequired)) BeginInvoke(action);
            else action();
        }
    }

    /// <summary>The navigator bar; not shown by the stand-in, kept for designer settings.</summary>
    public class ControlNavigator
    {
        public string Name { get; set; }
    }

    public class GridLevelNode
    {
        public string RelationName { get; set; }
    }

    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { foreach (GridLevelNode n in nodes) Add(n); }
    }

    /// <summary>
    /// The level tree only holds nodes. This stub never opens a detail view for a relation, unlike
    /// DevExpress, where a level node ties a relation name to the detail view of a master-detail
    /// grid.
    /// </summary>
    public class GridLevelTree
    {
        private readonly GridLevelNodeCollection nodes = new GridLevelNodeCollection();
        public GridLevelNodeCollection Nodes { get { return nodes; } }
    }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        private readonly GridControl owner;
        internal ViewRepositoryCollection(GridControl owner) { this.owner = owner; }

        public void AddRange(BaseView[] views) { foreach (BaseView v in views) Add(v); }

        protected override void InsertItem(int index, BaseView item)
        {
            if (Contains(item)) return;
            base.InsertItem(index, item);
            if (item.GridControl != owner) item.GridControl = owner;
        }

        protected override void RemoveItem(int index)
        {
            BaseView view = this[index];
            base.RemoveItem(index);
            if (owner.MainView == view) owner.MainView = Count > 0 ? this[0] : null;
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.MainView = null;
        }
    }

    /// <summary>DataGridView with double buffering that tells user moves (mouse, keys) from its own current-cell resets,
    /// and posts check box clicks at once (Mono's check box cell does not report itself dirty).</summary>
    internal class GridDataGridView : DataGridView
    {
        internal int UserInput;

        /// <summary>
        /// Mono makes a container's BindingContext on its first use and rebinds the grid, ending an edit; a combo cell's
        /// editor first asks for it while it opens (the cell got an empty value), so it is made here, before any edit.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            BindingContext context = BindingContext;
        }

        protected override void OnMouseDown(MouseEventArgs e) { UserInput++; try { base.OnMouseDown(e); } finally { UserInput--; } }
        protected override void OnMouseUp(MouseEventArgs e) { UserInput++; try { base.OnMouseUp(e); } finally { UserInput--; } }
        protected override void OnKeyDown(KeyEventArgs e) { UserInput++; try { base.OnKeyDown(e); } finally { UserInput--; } }
        protected override bool ProcessDialogKey(Keys keyData) { UserInput++; try { return base.ProcessDialogKey(keyData); } finally { UserInput--; } }
        protected override bool ProcessDataGridViewKey(KeyEventArgs e) { UserInput++; try { return base.ProcessDataGridViewKey(e); } finally { UserInput--; } }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            UserInput++;
            try { base.OnKeyUp(e); } finally { UserInput--; }
            if (e.KeyCode == Keys.Space) PostCheckBox();
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            PostCheckBox();
        }

        /// <summary>A value picked in a combo box cell is posted at once.</summary>
        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            ComboBox combo = e.Control as ComboBox;
            if (combo == null) return;
            combo.SelectionChangeCommitted -= OnComboCommitted;
            combo.SelectionChangeCommitted += OnComboCommitted;
        }

        private void OnComboCommitted(object sender, EventArgs e)
        {
            if (IsHandleCreated) BeginInvoke((MethodInvoker)delegate { if (IsCurrentCellInEditMode) EndEdit(); });
        }

        private void PostCheckBox()
        {
            if (CurrentCell is DataGridViewCheckBoxCell && IsCurrentCellInEditMode) EndEdit();
        }

        public GridDataGridView()
        {
            DoubleBuffered = true;
            VirtualMode = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            // Users can't drag column headers to a new order here, unlike a DevExpress GridView,
            // which lets users move columns by default.
            AllowUserToOrderColumns = false;
            AutoGenerateColumns = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            RowHeadersWidth = 24;
            RowTemplate.Height = Font.Height + 7;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ColumnHeadersHeight = Font.Height + 9;
            StandardTab = true;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        private readonly Action changed;
        private bool allowEdit = true, allowFocus = true, readOnly;
        internal OptionsColumn(Action changed) { this.changed = changed; }
        public bool AllowEdit { get { return allowEdit; } set { allowEdit = value; changed(); } }
        /// <summary>
        /// AllowFocus is stored and causes a relayout, but nothing reads it. A column with
        /// AllowFocus off still takes the current cell here, unlike DevExpress, which skips such a
        /// column when focus moves.
        /// </summary>
        public bool AllowFocus { get { return allowFocus; } set { allowFocus = value; changed(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; changed(); } }
    }

    public class GridSummaryItem
    {
        private readonly Action changed;
        private string displayFormat = "";
        private SummaryItemType summaryType = SummaryItemType.None;
        internal GridSummaryItem(Action changed) { this.changed = changed; }
        public string DisplayFormat { get { return displayFormat; } set { displayFormat = value ?? ""; changed(); } }
        public SummaryItemType SummaryType { get { return summaryType; } set { summaryType = value; changed(); } }
    }

    public class GridColumn
    {
        private readonly OptionsColumn optionsColumn;
        private readonly GridSummaryItem summaryItem;
        private readonly AppearanceObject appearanceCell = new AppearanceObject();
        private string caption, fieldName = "", toolTip;
        private int visibleIndex = -1, width = 75;
        private RepositoryItem columnEdit;
        private ColumnSortOrder sortOrder;
        private int groupIndex = -1;
        internal ColumnView view;

        public GridColumn()
        {
            optionsColumn = new OptionsColumn(delegate { Changed(true); });
            summaryItem = new GridSummaryItem(delegate { if (view != null) view.OnSummaryChanged(); });
            appearanceCell.Changed += delegate { Changed(false); };
        }

        public string Name { get; set; }

        public string Caption { get { return caption ?? fieldName; } set { caption = value; Changed(false); } }
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(true); } }
        public string ToolTip { get { return toolTip; } set { toolTip = value; Changed(false); } }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                visibleIndex = value ? (view == null ? 0 : view.NextVisibleIndex()) : -1;
                Changed(true);
            }
        }

        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = Math.Max(-1, value); Changed(true); } }

        public int Width
        {
            get { return width; }
            set { width = Math.Max(1, value); if (view != null) view.OnColumnWidthChanged(this); }
        }

        internal void SetWidthFromGrid(int value) { width = value; }

        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set
            {
                if (columnEdit != null) columnEdit.PropertiesChanged -= OnEditChanged;
                columnEdit = value;
                if (value != null) value.PropertiesChanged += OnEditChanged;
                Changed(true);
            }
        }

        private void OnEditChanged(object sender, EventArgs e) { Changed(true); }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set { sortOrder = value; if (view != null) view.OnSortChanged(); }
        }

        /// <summary>Grouping level of the column (-1: not grouped). Grouped columns are not shown as columns.</summary>
        public int GroupIndex { get { return groupIndex; } set { groupIndex = Math.Max(-1, value); Changed(true); } }

        /// <summary>Width the column has on screen (0 when hidden).</summary>
        public int VisibleWidth { get { return view == null ? (Visible ? width : 0) : view.GetVisibleWidth(this); } }
        public OptionsColumn OptionsColumn { get { return optionsColumn; } }
        public GridSummaryItem SummaryItem { get { return summaryItem; } }
        public AppearanceObject AppearanceCell { get { return appearanceCell; } }

        /// <summary>Position of the column in the view's Columns collection.</summary>
        public int AbsoluteIndex { get { return view == null ? -1 : view.Columns.IndexOf(this); } }

        /// <summary>Index of the bound field in the data source, or -1 when the field is not there.</summary>
        public int ColumnHandle { get { return view == null ? -1 : view.FieldIndex(fieldName); } }

        /// <summary>Type of the bound field (typeof(object) when unbound).</summary>
        public Type ColumnType
        {
            get
            {
                PropertyDescriptor p = view == null ? null : view.FieldDescriptor(fieldName);
                return p == null ? typeof(object) : p.PropertyType;
            }
        }

        private void Changed(bool structure) { if (view != null) view.OnColumnChanged(this, structure); }

        public override string ToString() { return Caption; }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }

        /// <summary>Column bound to the field (or, failing that, with that Name); null if none.</summary>
        public GridColumn this[string fieldName]
        {
            get
            {
                GridColumn c = ColumnByFieldName(fieldName);
                return c ?? ColumnByName(fieldName);
            }
        }

        internal GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn c in this) if (c.FieldName == fieldName) return c;
            return null;
        }

        private GridColumn ColumnByName(string name)
        {
            foreach (GridColumn c in this) if (c.Name == name) return c;
            return null;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn c in columns) { base.InsertItem(Count, c); c.view = view; }
            view.OnColumnsChanged();
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.view = view;
            view.OnColumnsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].view = null;
            base.RemoveItem(index);
            view.OnColumnsChanged();
        }

        protected override void ClearItems()
        {
            foreach (GridColumn c in this) c.view = null;
            base.ClearItems();
            view.OnColumnsChanged();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// Only Auto and Never exist in this stub, while DevExpress also has Always. Any value other
    /// than Never turns the matching DataGridView scroll bar on, and the DataGridView shows it only
    /// when needed.
    /// </summary>
    public enum ScrollVisibility { Auto, Never }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int focusedRowHandle) { FocusedRowHandle = focusedRowHandle; }
        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn focusedColumn) { FocusedColumn = focusedColumn; }
        public GridColumn FocusedColumn { get; private set; }
    }

    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    /// <summary>
    /// A handler can only change Appearance and DisplayText, because these args have no Handled
    /// flag, Graphics or Bounds. The stub therefore always paints the cell itself after the event,
    /// unlike DevExpress, where a handler may draw the cell and set Handled to skip the default
    /// painting.
    /// </summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText)
        {
            Appearance = appearance; RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText;
        }
        public AppearanceObject Appearance { get; private set; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string DisplayText { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        private int initCount;
        public event EventHandler DoubleClick;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (value == null) return;
                if (!value.ViewCollection.Contains(this)) value.ViewCollection.Add(this);
                if (value.MainView == null) value.MainView = this;
            }
        }

        /// <summary>The object bound to the grid control.</summary>
        public object DataSource { get { return gridControl == null ? null : gridControl.DataSource; } }

        protected bool IsInitializing { get { return initCount > 0 || (gridControl != null && gridControl.IsInitializing); } }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0) OnEndInit();
        }

        protected virtual void OnEndInit() { }

        public abstract void RefreshData();

        protected internal void OnDoubleClick(EventArgs e) { if (DoubleClick != null) DoubleClick(this, e); }
    }

    /// <summary>A view that shows the bound list as rows and columns; holds the data access, columns, focus and events.</summary>
    public abstract class ColumnView : BaseView
    {
        private readonly GridColumnCollection columns;
        private IList list;
        private IBindingList notifyingList;
        private PropertyDescriptorCollection fields = new PropertyDescriptorCollection(null);
        private int[] rowMap = new int[0];
        private int focusedRowHandle = GridControl.InvalidRowHandle;
        private GridColumn focusedColumn;

        public event CellValueChangedEventHandler CellValueChanging;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event EventHandler ColumnChanged;

        protected ColumnView() { columns = new GridColumnCollection(this); }

        public GridColumnCollection Columns { get { return columns; } }

        /// <summary>Number of rows shown.</summary>
        public int RowCount { get { return rowMap.Length; } }

        internal IList List { get { return list; } }

        #region data access

        /// <summary>Reads the list and its fields from the grid's DataSource (DataTable -> DataView etc.).</summary>
        protected void LoadList()
        {
            if (notifyingList != null) notifyingList.ListChanged -= OnListChanged;
            object source = DataSource;
            IListSource listSource = source as IListSource;
            list = listSource != null ? listSource.GetList() : source as IList;
            notifyingList = list as IBindingList;
            if (notifyingList != null) notifyingList.ListChanged += OnListChanged;
            fields = GetFields(list);
        }

        private static PropertyDescriptorCollection GetFields(IList list)
        {
            if (list == null) return new PropertyDescriptorCollection(null);
            ITypedList typed = list as ITypedList;
            if (typed != null) return typed.GetItemProperties(null);
            if (list.Count > 0 && list[0] != null) return TypeDescriptor.GetProperties(list[0]);
            foreach (System.Reflection.PropertyInfo p in list.GetType().GetProperties())
                if (p.Name == "Item" && p.GetIndexParameters().Length == 1 && p.PropertyType != typeof(object))
                    return TypeDescriptor.GetProperties(p.PropertyType);
            return new PropertyDescriptorCollection(null);
        }

        internal int FieldIndex(string fieldName)
        {
            for (int i = 0; i < fields.Count; i++) if (fields[i].Name == fieldName) return i;
            return -1;
        }

        internal PropertyDescriptor FieldDescriptor(string fieldName)
        {
            int i = FieldIndex(fieldName);
            return i < 0 ? null : fields[i];
        }

        /// <summary>Makes one visible column per field of the data source.</summary>
        internal void PopulateColumns()
        {
            BeginUpdateColumns();
            try
            {
                columns.Clear();
                for (int i = 0; i < fields.Count; i++)
                {
                    if (!fields[i].IsBrowsable) continue;
                    GridColumn c = new GridColumn();
                    c.FieldName = fields[i].Name;
                    c.Caption = fields[i].DisplayName;
                    c.Name = "col" + fields[i].Name;
                    columns.Add(c);
                    c.VisibleIndex = columns.Count - 1;
                }
            }
            finally { EndUpdateColumns(); }
        }

        /// <summary>Rebuilds the row map (list order, then the columns' sort order).</summary>
        protected void BuildRowMap()
        {
            int count = list == null ? 0 : list.Count;
            int[] map = new int[count];
            for (int i = 0; i < count; i++) map[i] = i;
            List<GridColumn> sortColumns = GroupedColumns();
            foreach (GridColumn c in columns) if (c.SortOrder != ColumnSortOrder.None && c.GroupIndex < 0 && FieldIndex(c.FieldName) >= 0) sortColumns.Add(c);
            if (sortColumns.Count > 0 && count > 1)
            {
                object[][] keys = new object[sortColumns.Count][];
                for (int k = 0; k < sortColumns.Count; k++)
                {
                    keys[k] = new object[count];
                    for (int i = 0; i < count; i++) keys[k][i] = ReadValue(i, sortColumns[k]);
                }
                Array.Sort(map, delegate(int a, int b)
                {
                    for (int k = 0; k < sortColumns.Count; k++)
                    {
                        int r = CompareValues(keys[k][a], keys[k][b]);
                        if (r != 0) return sortColumns[k].SortOrder == ColumnSortOrder.Descending ? -r : r;
                    }
                    return a.CompareTo(b);
                });
            }
            rowMap = map;
        }

        /// <summary>Columns the rows are grouped by, outermost first.</summary>
        internal List<GridColumn> GroupedColumns()
        {
            List<GridColumn> grouped = new List<GridColumn>();
            foreach (GridColumn c in columns) if (c.GroupIndex >= 0 && FieldIndex(c.FieldName) >= 0) grouped.Add(c);
            grouped.Sort(delegate(GridColumn a, GridColumn b) { return a.GroupIndex.CompareTo(b.GroupIndex); });
            return grouped;
        }

        internal static int CompareValues(object a, object b)
        {
            bool na = a == null || a == DBNull.Value, nb = b == null || b == DBNull.Value;
            if (na || nb) return na == nb ? 0 : na ? -1 : 1;
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        internal static bool IsNumber(object o)
        {
            return o is int || o is long || o is double || o is float || o is decimal || o is short || o is byte;
        }

        /// <summary>Index in the data source of the row shown at the handle; -1 for an invalid handle.</summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < rowMap.Length ? rowMap[rowHandle] : -1;
        }

        internal int GetRowHandle(int dataSourceIndex)
        {
            for (int i = 0; i < rowMap.Length; i++) if (rowMap[i] == dataSourceIndex) return i;
            return GridControl.InvalidRowHandle;
        }

        internal bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < rowMap.Length; }

        private object ReadValue(int dataIndex, GridColumn column)
        {
            return column == null ? null : ReadValue(dataIndex, column.FieldName);
        }

        private object ReadValue(int dataIndex, string fieldName)
        {
            PropertyDescriptor p = FieldDescriptor(fieldName);
            if (p == null || list == null || dataIndex < 0 || dataIndex >= list.Count) return null;
            return p.GetValue(list[dataIndex]);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return ReadValue(GetDataSourceRowIndex(rowHandle), column);
        }

        /// <summary>Writes a value to the data source.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            PropertyDescriptor p = column == null ? null : FieldDescriptor(column.FieldName);
            int i = GetDataSourceRowIndex(rowHandle);
            if (p == null || i < 0 || p.IsReadOnly) return;
            object item = list[i];
            p.SetValue(item, value);
            IEditableObject editable = item as IEditableObject;
            if (editable != null) editable.EndEdit();
            InvalidateRow(rowHandle);
        }

        /// <summary>A value typed by the user: CellValueChanging, then write (as DevExpress posts an editor value).</summary>
        internal void PostEditorValue(int rowHandle, GridColumn column, object value)
        {
            // CellValueChanging is raised once, just before the value is written. In DevExpress it
            // fires while the in-place editor's value changes, and CellValueChanged follows the
            // write, including writes made through SetRowCellValue. No CellValueChanged event
            // exists in this stub.
            OnCellValueChanging(new CellValueChangedEventArgs(rowHandle, column, value));
            SetRowCellValue(rowHandle, column, value);
        }

        internal static string FormatValue(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            IFormattable f = value as IFormattable;
            return f != null ? f.ToString(null, CultureInfo.CurrentCulture) : value.ToString();
        }

        /// <summary>Converts edited text to the type of the field; false when it can't.</summary>
        internal bool TryConvert(GridColumn column, object value, out object result)
        {
            result = value;
            Type type = column.ColumnType;
            if (value == null || type == typeof(object) || type.IsInstanceOfType(value)) return true;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            string text = value as string;
            if (text != null && text.Length == 0 && (target != typeof(string))) { result = DBNull.Value; return !type.IsValueType || target != type; }
            try
            {
                TypeConverter converter = TypeDescriptor.GetConverter(target);
                result = text != null && converter.CanConvertFrom(typeof(string)) ? converter.ConvertFromString(null, CultureInfo.CurrentCulture, text) : Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
                return true;
            }
            catch (Exception) { return false; }
        }

        #endregion

        #region focus

        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set
            {
                int handle = IsFocusableHandle(value) ? value : rowMap.Length > 0 && value >= rowMap.Length ? rowMap.Length - 1 : GridControl.InvalidRowHandle;
                MakeRowVisible(handle);
                SetFocusedRow(handle, true);
            }
        }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn; }
            set { SetFocusedColumn(value, true); }
        }

        internal void SetFocusedRow(int rowHandle, bool moveControl)
        {
            int prev = focusedRowHandle;
            focusedRowHandle = rowHandle;
            if (moveControl) MoveControlFocus();
            if (prev != rowHandle) OnFocusedRowChanged(new FocusedRowChangedEventArgs(rowHandle));
        }

        internal void SetFocusedColumn(GridColumn column, bool moveControl)
        {
            GridColumn prev = focusedColumn;
            focusedColumn = column;
            if (moveControl) MoveControlFocus();
            if (prev != column) OnFocusedColumnChanged(new FocusedColumnChangedEventArgs(column));
        }

        protected virtual bool IsFocusableHandle(int rowHandle) { return IsValidRowHandle(rowHandle); }
        protected virtual void MakeRowVisible(int rowHandle) { }
        protected virtual void MoveControlFocus() { }
        protected virtual void InvalidateRow(int rowHandle) { }

        #endregion

        #region notifications

        private int columnUpdateCount;
        private bool columnsDirty;

        protected void BeginUpdateColumns() { columnUpdateCount++; }

        protected void EndUpdateColumns()
        {
            if (--columnUpdateCount == 0 && columnsDirty) { columnsDirty = false; OnColumnsChanged(); }
        }

        internal void OnColumnsChanged()
        {
            if (columnUpdateCount > 0) { columnsDirty = true; return; }
            if (focusedColumn != null && !columns.Contains(focusedColumn)) SetFocusedColumn(null, false);
            OnColumnLayoutChanged();
            if (ColumnChanged != null) ColumnChanged(this, EventArgs.Empty);
        }

        internal void OnColumnChanged(GridColumn column, bool structure)
        {
            if (columnUpdateCount > 0) { columnsDirty = true; return; }
            if (structure) OnColumnLayoutChanged(); else OnColumnLookChanged(column);
        }

        internal int NextVisibleIndex()
        {
            int max = -1;
            foreach (GridColumn c in columns) max = Math.Max(max, c.VisibleIndex);
            return max + 1;
        }

        protected virtual void OnColumnLayoutChanged() { }
        protected virtual void OnColumnLookChanged(GridColumn column) { }
        internal virtual void OnColumnWidthChanged(GridColumn column) { }
        internal virtual int GetVisibleWidth(GridColumn column) { return column.Visible ? column.Width : 0; }
        internal virtual void OnSummaryChanged() { }
        internal virtual void OnSortChanged() { RefreshData(); }
        protected virtual void OnListChanged(object sender, ListChangedEventArgs e) { }

        protected virtual void OnCellValueChanging(CellValueChangedEventArgs e) { if (CellValueChanging != null) CellValueChanging(this, e); }
        protected virtual void OnFocusedRowChanged(FocusedRowChangedEventArgs e) { if (FocusedRowChanged != null) FocusedRowChanged(this, e); }
        protected virtual void OnFocusedColumnChanged(FocusedColumnChangedEventArgs e) { if (FocusedColumnChanged != null) FocusedColumnChanged(this, e); }

        #endregion
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        private readonly Action changed;
        private bool showGroupPanel = true, showIndicator = true, showColumnHeaders = true, columnAutoWidth = true, showFooter;
        internal GridOptionsView(Action changed) { this.changed = changed; }
        /// <summary>
        /// ShowGroupPanel is stored but has no effect, and unlike the other options it doesn't call
        /// changed. No group panel is drawn here, unlike DevExpress, whose panel above the headers
        /// lets users group rows by dragging a column header into it.
        /// </summary>
        public bool ShowGroupPanel { get { return showGroupPanel; } set { showGroupPanel = value; } }
        public bool ShowIndicator { get { return showIndicator; } set { showIndicator = value; changed(); } }
        public bool ShowColumnHeaders { get { return showColumnHeaders; } set { showColumnHeaders = value; changed(); } }
        public bool ColumnAutoWidth { get { return columnAutoWidth; } set { columnAutoWidth = value; changed(); } }
        public bool ShowFooter { get { return showFooter; } set { showFooter = value; changed(); } }
    }

    public class GridOptionsCustomization
    {
        public GridOptionsCustomization() { AllowGroup = true; AllowSort = true; }
        /// <summary>
        /// AllowGroup is not read anywhere. Rows are grouped only by a GroupIndex set in code,
        /// since this stub offers no way for the user to group by a column.
        /// </summary>
        public bool AllowGroup { get; set; }
        public bool AllowSort { get; set; }
    }

    public class GridOptionsSelection
    {
        private readonly Action changed;
        private bool enableAppearanceFocusedRow = true;
        internal GridOptionsSelection(Action changed) { this.changed = changed; }
        public bool EnableAppearanceFocusedRow { get { return enableAppearanceFocusedRow; } set { enableAppearanceFocusedRow = value; changed(); } }
    }

    /// <summary>The view's appearances; enumerable so that all can be set at once.</summary>
    public class GridViewAppearances : IEnumerable
    {
        /// <summary>
        /// Only HeaderPanel, Row and FooterPanel exist here, while a DevExpress GridView has many
        /// more appearances, such as EvenRow, OddRow, FocusedRow and GroupRow. Enumerating gives
        /// just these three.
        /// </summary>
        private readonly AppearanceObject[] all;

        internal GridViewAppearances(EventHandler changed)
        {
            HeaderPanel = new AppearanceObject();
            Row = new AppearanceObject();
            FooterPanel = new AppearanceObject();
            all = new AppearanceObject[] { HeaderPanel, Row, FooterPanel };
            foreach (AppearanceObject a in all) a.Changed += changed;
        }

        public AppearanceObject HeaderPanel { get; private set; }
        public AppearanceObject Row { get; private set; }
        public AppearanceObject FooterPanel { get; private set; }

        public IEnumerator GetEnumerator() { return all.GetEnumerator(); }
    }

    /// <summary>The table view: shows the bound rows in the grid control's DataGridView.</summary>
    public class GridView : ColumnView
    {
        private readonly GridOptionsView optionsView;
        private readonly GridOptionsCustomization optionsCustomization = new GridOptionsCustomization();
        private readonly GridOptionsSelection optionsSelection;
        private readonly GridViewAppearances appearance;
        private GridControl attached;
        private BindingSource bindingSource;
        private int[] displayRows = new int[0];
        private readonly List<GroupRow> groups = new List<GroupRow>();
        private readonly Dictionary<string, bool> groupExpanded = new Dictionary<string, bool>();
        private bool allGroupsExpanded;

        /// <summary>A group row: the rows (handles FirstHandle..FirstHandle+Count-1) sharing the grouped columns' values.</summary>
        private class GroupRow
        {
            public string Key, Text;
            public int FirstHandle, Count;
        }
        private int columnPanelRowHeight = -1;
        private ScrollVisibility horzScrollVisibility, vertScrollVisibility;
        private int gridEventDepth;
        private bool syncing, layoutPending;
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public GridView()
        {
            optionsView = new GridOptionsView(ApplyOptions);
            optionsSelection = new GridOptionsSelection(ApplyOptions);
            appearance = new GridViewAppearances(delegate { ApplyOptions(); });
        }

        public GridView(GridControl grid) : this() { GridControl = grid; }

        public GridOptionsView OptionsView { get { return optionsView; } }
        public GridOptionsCustomization OptionsCustomization { get { return optionsCustomization; } }
        public GridOptionsSelection OptionsSelection { get { return optionsSelection; } }
        public GridViewAppearances Appearance { get { return appearance; } }

        public int ColumnPanelRowHeight { get { return columnPanelRowHeight; } set { columnPanelRowHeight = value; ApplyOptions(); } }
        public ScrollVisibility HorzScrollVisibility { get { return horzScrollVisibility; } set { horzScrollVisibility = value; ApplyOptions(); } }
        public ScrollVisibility VertScrollVisibility { get { return vertScrollVisibility; } set { vertScrollVisibility = value; ApplyOptions(); } }

        private DataGridView Grid { get { return attached == null ? null : attached.Grid; } }
        private bool IsShown { get { return GridControl != null && GridControl.MainView == this; } }

        /// <summary>Index of the first row scrolled into view.</summary>
        public int TopRowIndex
        {
            get { return Grid == null || Grid.RowCount == 0 ? 0 : Math.Max(0, Grid.FirstDisplayedScrollingRowIndex); }
            set { topRowIndex = value; ApplyTopRow(); }
        }

        private int topRowIndex = -1;

        /// <summary>Scrolls to the wanted top row once the rows are there (it may be set while the view is initializing).</summary>
        private void ApplyTopRow()
        {
            if (topRowIndex < 0 || Grid == null || Grid.RowCount == 0 || Grid.RowCount != displayRows.Length) return;
            try { Grid.FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(Grid.RowCount - 1, topRowIndex)); topRowIndex = -1; }
            catch (InvalidOperationException) { }
        }

        #region binding

        /// <summary>Called when the grid's DataSource or main view changes: reload fields, columns and rows.</summary>
        internal void OnDataSourceChanged()
        {
            if (!IsShown) return;
            Attach(GridControl);
            if (bindingSource != null) bindingSource.PositionChanged -= OnBindingSourcePositionChanged;
            bindingSource = DataSource as BindingSource;
            if (bindingSource != null) bindingSource.PositionChanged += OnBindingSourcePositionChanged;
            ReloadData(false);
        }

        /// <summary>Reads fields, columns and rows again; focus goes to the first row, or stays (clamped) when keepFocus.</summary>
        private void ReloadData(bool keepFocus)
        {
            int focused = FocusedRowHandle;
            LoadList();
            if (Columns.Count == 0) PopulateColumns();
            BuildRows();
            SyncControl();
            if (RowCount == 0) SetFocusedRow(GridControl.InvalidRowHandle, true);
            else if (bindingSource != null && bindingSource.Position >= 0) SetFocusedRow(GetRowHandle(bindingSource.Position), true);
            else if (keepFocus && IsFocusableHandle(focused)) SetFocusedRow(focused, true);
            else SetFocusedRow(keepFocus && focused >= RowCount ? RowCount - 1 : displayRows[0], true);
        }

        /// <summary>A BindingSource follows the focused row (its Current is the focused item) and vice versa.</summary>
        private void OnBindingSourcePositionChanged(object sender, EventArgs e)
        {
            if (bindingSource.Position >= 0 && bindingSource.Position != GetDataSourceRowIndex(FocusedRowHandle))
            {
                if (RowCount != (List == null ? 0 : List.Count)) RefreshData();
                int handle = GetRowHandle(bindingSource.Position);
                if (handle != GridControl.InvalidRowHandle) SetFocusedRow(handle, true);
            }
        }

        protected override void OnFocusedRowChanged(FocusedRowChangedEventArgs e)
        {
            int index = GetDataSourceRowIndex(e.FocusedRowHandle);
            if (bindingSource != null && index >= 0 && index < bindingSource.Count && bindingSource.Position != index) bindingSource.Position = index;
            base.OnFocusedRowChanged(e);
        }

        public override void RefreshData()
        {
            if (GridControl == null) return;
            if (GridControl.InvokeRequired) { GridControl.BeginInvoke((MethodInvoker)RefreshData); return; }
            BuildRows();
            if (!IsShown || Grid == null) return;
            if (Grid.RowCount != displayRows.Length) GridControl.RunSafe(SyncRows, gridEventDepth > 0);
            Grid.Invalidate();
            UpdateFooter();
        }

        internal void Attach(GridControl grid)
        {
            if (attached == grid) return;
            Detach();
            attached = grid;
            DataGridView g = grid.Grid;
            g.CellValueNeeded += OnCellValueNeeded;
            g.CellValuePushed += OnCellValuePushed;
            g.CurrentCellDirtyStateChanged += OnCurrentCellDirtyStateChanged;
            g.CurrentCellChanged += OnCurrentCellChanged;
            g.CellPainting += OnCellPainting;
            g.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
            g.ColumnWidthChanged += OnGridColumnWidthChanged;
            g.DataError += OnDataError;
            g.DoubleClick += OnGridDoubleClick;
            g.RowPostPaint += OnRowPostPaint;
            g.CellMouseClick += OnCellMouseClick;
            g.CellDoubleClick += OnCellDoubleClick;
            g.CellBeginEdit += OnCellBeginEdit;
        }

        internal void Detach()
        {
            if (attached == null) return;
            DataGridView g = attached.Grid;
            g.CellValueNeeded -= OnCellValueNeeded;
            g.CellValuePushed -= OnCellValuePushed;
            g.CurrentCellDirtyStateChanged -= OnCurrentCellDirtyStateChanged;
            g.CurrentCellChanged -= OnCurrentCellChanged;
            g.CellPainting -= OnCellPainting;
            g.ColumnHeaderMouseClick -= OnColumnHeaderMouseClick;
            g.ColumnWidthChanged -= OnGridColumnWidthChanged;
            g.DataError -= OnDataError;
            g.DoubleClick -= OnGridDoubleClick;
            g.RowPostPaint -= OnRowPostPaint;
            g.CellMouseClick -= OnCellMouseClick;
            g.CellDoubleClick -= OnCellDoubleClick;
            g.CellBeginEdit -= OnCellBeginEdit;
            attached = null;
        }

        /// <summary>Brings the DataGridView in line with the columns, rows and options.</summary>
        internal void SyncControl()
        {
            if (!IsShown || Grid == null) return;
            if (IsInitializing) { layoutPending = true; return; }
            layoutPending = false;
            BuildColumns();
            SyncRows();
            ApplyOptions();
            UpdateFooter();
        }

        protected override void OnEndInit()
        {
            if (layoutPending) SyncControl();
        }

        private void SyncRows()
        {
            DataGridView g = Grid;
            if (g == null) return;
            syncing = true;
            try
            {
                if (g.IsCurrentCellInEditMode) g.CancelEdit();
                int target = g.Columns.Count == 0 ? 0 : displayRows.Length;
                if (g.RowCount != target) g.RowCount = target;
            }
            finally { syncing = false; }
            if (FocusedRowHandle >= RowCount || (FocusedRowHandle == GridControl.InvalidRowHandle && RowCount > 0))
                SetFocusedRow(RowCount > 0 ? Math.Max(0, Math.Min(RowCount - 1, FocusedRowHandle)) : GridControl.InvalidRowHandle, true);
            else MoveControlFocus();
            ApplyTopRow();
        }

        private List<GridColumn> ShownColumns()
        {
            List<GridColumn> shown = new List<GridColumn>();
            foreach (GridColumn c in Columns) if (c.Visible && c.GroupIndex < 0) shown.Add(c);
            shown.Sort(delegate(GridColumn a, GridColumn b)
            {
                int r = a.VisibleIndex.CompareTo(b.VisibleIndex);
                return r != 0 ? r : a.AbsoluteIndex.CompareTo(b.AbsoluteIndex);
            });
            return shown;
        }

        private bool IsCheckColumn(GridColumn c)
        {
            return c.ColumnEdit is RepositoryItemCheckEdit || (c.ColumnEdit == null && c.ColumnType == typeof(bool));
        }

        private void BuildColumns()
        {
            DataGridView g = Grid;
            syncing = true;
            try
            {
                if (g.IsCurrentCellInEditMode) g.CancelEdit();
                g.Columns.Clear();
                foreach (GridColumn c in ShownColumns())
                {
                    DataGridViewColumn col;
                    RepositoryItemComboBox combo = c.ColumnEdit as RepositoryItemComboBox;
                    if (IsCheckColumn(c)) { col = new DataGridViewCheckBoxColumn(); col.ValueType = typeof(bool); }
                    else if (combo != null)
                    {
                        DataGridViewComboBoxColumn cb = new DataGridViewComboBoxColumn();
                        cb.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                        foreach (object item in combo.Items) cb.Items.Add(FormatValue(item));
                        col = cb;
                        col.ValueType = typeof(string);
                    }
                    else { col = new DataGridViewTextBoxColumn(); col.ValueType = typeof(string); }
                    col.Tag = c;
                    col.Name = c.Name ?? c.FieldName;
                    col.SortMode = DataGridViewColumnSortMode.Programmatic;
                    g.Columns.Add(col);
                    ApplyColumnLook(col, c);
                }
            }
            finally { syncing = false; }
        }

        private void ApplyColumnLook(DataGridViewColumn col, GridColumn c)
        {
            col.HeaderText = c.Caption;
            col.ToolTipText = c.ToolTip ?? "";
            PropertyDescriptor field = FieldDescriptor(c.FieldName);
            col.ReadOnly = !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly || field == null || field.IsReadOnly
                || c.ColumnEdit is RepositoryItemProgressBar || (c.ColumnEdit != null && c.ColumnEdit.ReadOnly);
            col.DefaultCellStyle.Alignment = ToCellAlignment(c.AppearanceCell.TextOptions.ToContentAlignment(ContentAlignment.MiddleLeft));
            col.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : c.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
            if (optionsView.ColumnAutoWidth) { col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; col.FillWeight = Math.Max(1, c.Width) / 10f; }
            else { col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None; col.Width = Math.Max(col.MinimumWidth, c.Width); }
        }

        private static DataGridViewContentAlignment ToCellAlignment(ContentAlignment a)
        {
            return (DataGridViewContentAlignment)(int)a;
        }

        private DataGridViewColumn GridColumnOf(GridColumn c)
        {
            if (Grid == null) return null;
            foreach (DataGridViewColumn col in Grid.Columns) if (col.Tag == c) return col;
            return null;
        }

        private void ApplyOptions()
        {
            DataGridView g = Grid;
            if (g == null || !IsShown) return;
            g.RowHeadersVisible = optionsView.ShowIndicator;
            g.ColumnHeadersVisible = optionsView.ShowColumnHeaders;
            g.AutoSizeColumnsMode = optionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            bool horz = horzScrollVisibility != ScrollVisibility.Never, vert = vertScrollVisibility != ScrollVisibility.Never;
            g.ScrollBars = horz && vert ? ScrollBars.Both : horz ? ScrollBars.Horizontal : vert ? ScrollBars.Vertical : ScrollBars.None;
            Font rowFont = appearance.Row.HasFont ? appearance.Row.Font : null;
            if (rowFont != null) g.DefaultCellStyle.Font = rowFont;
            if (rowFont != null && g.RowTemplate.Height != rowFont.Height + 7) { g.RowTemplate.Height = rowFont.Height + 7; GridControl.RunSafe(RebuildRows, gridEventDepth > 0); }
            if (!appearance.Row.BackColor.IsEmpty) g.DefaultCellStyle.BackColor = appearance.Row.BackColor;
            if (!appearance.Row.ForeColor.IsEmpty) g.DefaultCellStyle.ForeColor = appearance.Row.ForeColor;
            DataGridViewCellStyle header = g.ColumnHeadersDefaultCellStyle;
            if (appearance.HeaderPanel.HasFont) header.Font = appearance.HeaderPanel.Font;
            header.WrapMode = appearance.HeaderPanel.TextOptions.WordWrap == WordWrap.Wrap ? DataGridViewTriState.True : DataGridViewTriState.False;
            Font headerFont = header.Font ?? g.Font;
            g.ColumnHeadersHeight = Math.Max(4, columnPanelRowHeight > 0 ? columnPanelRowHeight : headerFont.Height + 9);
            if (appearance.FooterPanel.HasFont) attached.Footer.Font = appearance.FooterPanel.Font;
            attached.Footer.Visible = optionsView.ShowFooter;
            g.Invalidate();
        }

        private void RebuildRows()
        {
            if (Grid == null) return;
            int top = TopRowIndex;
            syncing = true;
            try { Grid.RowCount = 0; Grid.RowCount = Grid.Columns.Count == 0 ? 0 : displayRows.Length; } finally { syncing = false; }
            MoveControlFocus();
            topRowIndex = top;
            ApplyTopRow();
        }

        /// <summary>Sizes the columns to their content (header and shown rows).</summary>
        public void BestFitColumns()
        {
            DataGridView g = Grid;
            if (g == null || optionsView.ColumnAutoWidth) return;
            syncing = true;
            try
            {
                foreach (DataGridViewColumn col in g.Columns)
                {
                    int width = TextRenderer.MeasureText(col.HeaderText ?? "", g.ColumnHeadersDefaultCellStyle.Font ?? g.Font).Width + 24;
                    GridColumn c = (GridColumn)col.Tag;
                    Font font = g.DefaultCellStyle.Font ?? g.Font;
                    int rows = Math.Min(RowCount, 200);
                    for (int r = 0; r < rows; r++)
                        width = Math.Max(width, TextRenderer.MeasureText(FormatValue(GetRowCellValue(r, c)), font).Width + 10);
                    c.SetWidthFromGrid(Math.Min(width, 400));
                    col.Width = c.Width;
                }
            }
            finally { syncing = false; }
        }

        #endregion

        #region grouping

        private void BuildRows()
        {
            BuildRowMap();
            BuildDisplayRows();
        }

        /// <summary>Lays out the shown rows: with grouped columns, a group row before each run of equal values, its rows only when expanded.</summary>
        private void BuildDisplayRows()
        {
            groups.Clear();
            List<GridColumn> grouped = GroupedColumns();
            int count = RowCount;
            if (grouped.Count == 0)
            {
                int[] rows = new int[count];
                for (int i = 0; i < count; i++) rows[i] = i;
                displayRows = rows;
                return;
            }
            List<int> shown = new List<int>(count + 16);
            GroupRow current = null;
            for (int h = 0; h < count; h++)
            {
                StringBuilder key = new StringBuilder(), text = new StringBuilder();
                foreach (GridColumn c in grouped)
                {
                    string value = FormatValue(GetRowCellValue(h, c));
                    key.Append(value).Append('\u0001');
                    if (text.Length > 0) text.Append("; ");
                    text.Append(c.Caption).Append(": ").Append(value);
                }
                if (current == null || current.Key != key.ToString())
                {
                    current = new GroupRow { Key = key.ToString(), Text = text.ToString(), FirstHandle = h };
                    groups.Add(current);
                    shown.Add(-groups.Count);
                }
                current.Count++;
                if (IsExpanded(current)) shown.Add(h);
            }
            displayRows = shown.ToArray();
        }

        private bool IsExpanded(GroupRow group)
        {
            bool expanded;
            return groupExpanded.TryGetValue(group.Key, out expanded) ? expanded : allGroupsExpanded;
        }

        private GroupRow GroupOf(int rowHandle)
        {
            if (rowHandle < 0) return rowHandle != GridControl.InvalidRowHandle && -rowHandle <= groups.Count ? groups[-rowHandle - 1] : null;
            foreach (GroupRow g in groups) if (rowHandle >= g.FirstHandle && rowHandle < g.FirstHandle + g.Count) return g;
            return null;
        }

        private int HandleOfDisplay(int displayIndex)
        {
            return displayIndex >= 0 && displayIndex < displayRows.Length ? displayRows[displayIndex] : GridControl.InvalidRowHandle;
        }

        private int DisplayOfHandle(int rowHandle)
        {
            if (groups.Count == 0) return rowHandle >= 0 && rowHandle < displayRows.Length ? rowHandle : -1;
            return Array.IndexOf(displayRows, rowHandle);
        }

        /// <summary>Opens the group holding a row that code focuses, as DevExpress does.</summary>
        protected override void MakeRowVisible(int rowHandle)
        {
            GroupRow group = rowHandle >= 0 ? GroupOf(rowHandle) : null;
            if (group == null || IsExpanded(group)) return;
            groupExpanded[group.Key] = true;
            BuildDisplayRows();
            if (Grid != null && IsShown) RebuildRows();
        }

        protected override bool IsFocusableHandle(int rowHandle) { return IsValidRowHandle(rowHandle) || (rowHandle < 0 && GroupOf(rowHandle) != null); }

        public void ExpandAllGroups() { allGroupsExpanded = true; groupExpanded.Clear(); RelayoutGroups(); }

        private void SetRowExpanded(int rowHandle, bool expanded)
        {
            GroupRow group = GroupOf(rowHandle);
            if (group == null) return;
            groupExpanded[group.Key] = expanded;
            RelayoutGroups();
        }

        private bool GetRowExpanded(int rowHandle)
        {
            GroupRow group = GroupOf(rowHandle);
            return group != null && IsExpanded(group);
        }

        private void RelayoutGroups()
        {
            BuildDisplayRows();
            if (Grid != null && IsShown) GridControl.RunSafe(delegate { RebuildRows(); }, gridEventDepth > 0);
        }

        private void OnRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            int handle = HandleOfDisplay(e.RowIndex);
            GroupRow group = handle < 0 ? GroupOf(handle) : null;
            if (group == null) return;
            DataGridView g = Grid;
            Rectangle b = e.RowBounds;
            int left = g.RowHeadersVisible ? b.Left + g.RowHeadersWidth : b.Left;
            Rectangle row = new Rectangle(left, b.Top, Math.Max(0, b.Right - left), b.Height);
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0 && optionsSelection.EnableAppearanceFocusedRow;
            using (Brush back = new SolidBrush(selected ? g.DefaultCellStyle.SelectionBackColor : SystemColors.ControlLight)) e.Graphics.FillRectangle(back, row);
            e.Graphics.DrawLine(SystemPens.ControlDark, row.Left, row.Bottom - 1, row.Right, row.Bottom - 1);
            Rectangle glyph = new Rectangle(row.Left + 4, row.Top + (row.Height - 9) / 2, 9, 9);
            e.Graphics.FillRectangle(SystemBrushes.Window, glyph);
            e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, glyph);
            e.Graphics.DrawLine(SystemPens.ControlText, glyph.Left + 2, glyph.Top + 4, glyph.Right - 2, glyph.Top + 4);
            if (!IsExpanded(group)) e.Graphics.DrawLine(SystemPens.ControlText, glyph.Left + 4, glyph.Top + 2, glyph.Left + 4, glyph.Bottom - 2);
            Font font = g.DefaultCellStyle.Font ?? g.Font;
            using (Font bold = new Font(font, FontStyle.Bold))
                TextRenderer.DrawText(e.Graphics, group.Text + " (" + group.Count + ")", bold, new Rectangle(glyph.Right + 6, row.Top, Math.Max(0, row.Right - glyph.Right - 6), row.Height),
                    selected ? g.DefaultCellStyle.SelectionForeColor : SystemColors.ControlText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        }

        private void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int handle = HandleOfDisplay(e.RowIndex);
            if (handle >= 0 || handle == GridControl.InvalidRowHandle || e.Button != MouseButtons.Left) return;
            // a click on the +/- box of a group row (at the left of the first column) opens or closes it
            if (e.ColumnIndex < 0 || (e.ColumnIndex == Grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible).Index && e.X < 18))
                SetRowExpanded(handle, !GetRowExpanded(handle));
        }

        private void OnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            int handle = HandleOfDisplay(e.RowIndex);
            if (handle < 0 && handle != GridControl.InvalidRowHandle) SetRowExpanded(handle, !GetRowExpanded(handle));
        }

        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (HandleOfDisplay(e.RowIndex) < 0) e.Cancel = true;
        }

        internal override int GetVisibleWidth(GridColumn column)
        {
            DataGridViewColumn col = GridColumnOf(column);
            return col != null ? col.Width : column.Visible && column.GroupIndex < 0 ? column.Width : 0;
        }

        #endregion

        #region column notifications

        protected override void OnColumnLayoutChanged()
        {
            if (!IsShown || Grid == null) return;
            if (IsInitializing) { layoutPending = true; return; }
            GridControl.RunSafe(delegate { BuildColumns(); BuildRows(); SyncRows(); UpdateFooter(); }, gridEventDepth > 0);
        }

        protected override void OnColumnLookChanged(GridColumn column)
        {
            DataGridViewColumn col = GridColumnOf(column);
            if (col != null) { syncing = true; try { ApplyColumnLook(col, column); } finally { syncing = false; } Grid.Invalidate(); }
        }

        internal override void OnColumnWidthChanged(GridColumn column) { OnColumnLookChanged(column); }
        internal override void OnSummaryChanged() { UpdateFooter(); }

        internal override void OnSortChanged()
        {
            int dataIndex = GetDataSourceRowIndex(FocusedRowHandle);
            BuildRows();
            if (Grid != null && IsShown && Grid.RowCount != displayRows.Length) SyncRows();
            if (Grid != null && IsShown)
            {
                foreach (DataGridViewColumn col in Grid.Columns) OnColumnLookChanged((GridColumn)col.Tag);
                Grid.Invalidate();
            }
            if (dataIndex >= 0) SetFocusedRow(GetRowHandle(dataIndex), true);
        }

        protected override void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (GridControl == null) return;
            if (GridControl.InvokeRequired) { GridControl.BeginInvoke((MethodInvoker)delegate { OnListChanged(sender, e); }); return; }
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && List != null && RowCount == List.Count)
                InvalidateRow(GetRowHandle(e.NewIndex));
            else if (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.PropertyDescriptorAdded
                || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
                GridControl.RunSafe(delegate { ReloadData(true); }, gridEventDepth > 0);
            else RefreshData();
        }

        /// <summary>
        /// Only Count summaries give text here, and each shows RowCount, the number of data rows
        /// without group rows. For example, format "{0} items" with 12 rows gives "12 items", and
        /// an empty format gives "Caption: 12". Sum, Min, Max and Average give nothing, and all
        /// texts share one label along the bottom. DevExpress computes every summary type and shows
        /// each one under its own column.
        /// </summary>
        private void UpdateFooter()
        {
            if (attached == null || !optionsView.ShowFooter) return;
            StringBuilder sb = new StringBuilder();
            foreach (GridColumn c in ShownColumns())
            {
                if (c.SummaryItem.SummaryType != SummaryItemType.Count) continue;
                string format = c.SummaryItem.DisplayFormat;
                string text = string.IsNullOrEmpty(format) ? c.Caption + ": " + RowCount : string.Format(format, RowCount);
                if (sb.Length > 0) sb.Append("    ");
                sb.Append(text);
            }
            attached.Footer.Text = sb.ToString();
        }

        #endregion

        #region DataGridView events

        private GridColumn ColumnAt(int columnIndex)
        {
            return Grid == null || columnIndex < 0 || columnIndex >= Grid.Columns.Count ? null : Grid.Columns[columnIndex].Tag as GridColumn;
        }

        private object CellValueForGrid(int rowHandle, GridColumn c, DataGridViewColumn col)
        {
            object value = GetRowCellValue(rowHandle, c);
            if (col is DataGridViewCheckBoxColumn) return value is bool ? value : (object)(value != null && value != DBNull.Value && value.ToString() == bool.TrueString);
            string text = FormatValue(value);
            DataGridViewComboBoxColumn combo = col as DataGridViewComboBoxColumn;
            if (combo != null && !combo.Items.Contains(text)) combo.Items.Add(text);
            return text;
        }

        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridColumn c = ColumnAt(e.ColumnIndex);
            int handle = HandleOfDisplay(e.RowIndex);
            if (c == null || handle == GridControl.InvalidRowHandle) return;
            if (handle < 0) e.Value = Grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn ? (object)false : "";
            else e.Value = CellValueForGrid(handle, c, Grid.Columns[e.ColumnIndex]);
        }

        private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            GridColumn c = ColumnAt(e.ColumnIndex);
            int handle = HandleOfDisplay(e.RowIndex);
            if (c == null || syncing || !IsValidRowHandle(handle)) return;
            object value = e.Value;
            RepositoryItemComboBox combo = c.ColumnEdit as RepositoryItemComboBox;
            if (combo != null)
                foreach (object item in combo.Items) if (FormatValue(item) == FormatValue(value)) { value = item; break; }
            object converted;
            // A value that can't be converted is dropped without any message, and the cell goes
            // back to the stored value. DevExpress instead keeps the editor open and reports the
            // invalid value.
            if (!TryConvert(c, value, out converted)) return;
            if (Equals(converted, GetRowCellValue(handle, c))) return;
            gridEventDepth++;
            try { PostEditorValue(handle, c, converted); }
            finally { gridEventDepth--; }
        }

        private void OnCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // check boxes and combo boxes post their value at once, as DevExpress in-place editors do
            DataGridView g = Grid;
            if (g.IsCurrentCellDirty && (g.CurrentCell is DataGridViewCheckBoxCell || g.CurrentCell is DataGridViewComboBoxCell))
                g.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (syncing || attached == null) return;
            DataGridViewCell cell = Grid.CurrentCell;
            // the DataGridView moves its current cell by itself (handle creation, layout); keep the view's focus then
            if (attached.Grid.UserInput == 0) { GridControl.RunSafe(MoveControlFocus, true); return; }
            if (cell == null) return;
            gridEventDepth++;
            try
            {
                int handle = HandleOfDisplay(cell.RowIndex);
                if (handle != FocusedRowHandle) SetFocusedRow(handle, false);
                GridColumn c = ColumnAt(cell.ColumnIndex);
                if (c != FocusedColumn) SetFocusedColumn(c, false);
            }
            finally { gridEventDepth--; }
        }

        protected override void MoveControlFocus()
        {
            DataGridView g = Grid;
            if (g == null || !IsShown || g.RowCount != displayRows.Length) return;
            int display = DisplayOfHandle(FocusedRowHandle);
            if (display < 0 && IsValidRowHandle(FocusedRowHandle) && groups.Count > 0)
            {
                // the focused row is inside a collapsed group: focus the group row
                GroupRow group = GroupOf(FocusedRowHandle);
                if (group != null) SetFocusedRow(-(groups.IndexOf(group) + 1), true);
                return;
            }
            syncing = true;
            try
            {
                if (display < 0 || g.Columns.Count == 0) { if (displayRows.Length == 0) g.CurrentCell = null; return; }
                DataGridViewColumn col = GridColumnOf(FocusedColumn) ?? g.Columns[0];
                DataGridViewCell cell = g.Rows[display].Cells[col.Index];
                if (g.CurrentCell != cell) g.CurrentCell = cell;
            }
            catch (InvalidOperationException) { }
            finally { syncing = false; }
        }

        protected override void InvalidateRow(int rowHandle)
        {
            int display = DisplayOfHandle(rowHandle);
            if (Grid != null && IsShown && display >= 0 && display < Grid.RowCount) Grid.InvalidateRow(display);
        }

        private void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridColumn c = ColumnAt(e.ColumnIndex);
            if (c == null || e.Button != MouseButtons.Left || !optionsCustomization.AllowSort) return;
            // Modifier keys are ignored: every left click clears the other columns' sort and
            // toggles this column between ascending and descending. In DevExpress, Shift+click
            // adds a column to a multi-column sort and Ctrl+click clears the column's sort.
            ColumnSortOrder order = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            BeginUpdateColumns();
            foreach (GridColumn other in Columns) if (other != c && other.SortOrder != ColumnSortOrder.None) other.SortOrder = ColumnSortOrder.None;
            EndUpdateColumns();
            c.SortOrder = order;
        }

        private void OnGridColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            GridColumn c = e.Column.Tag as GridColumn;
            if (c != null && !syncing && !optionsView.ColumnAutoWidth) c.SetWidthFromGrid(e.Column.Width);
        }

        private void OnDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        private void OnGridDoubleClick(object sender, EventArgs e) { OnDoubleClick(e); }

        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            GridColumn c = ColumnAt(e.ColumnIndex);
            int handle = HandleOfDisplay(e.RowIndex);
            if (c == null || handle == GridControl.InvalidRowHandle) return;
            DataGridView g = Grid;
            if (handle < 0) { e.Handled = true; return; }  // group rows are drawn whole in OnRowPostPaint
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0 && optionsSelection.EnableAppearanceFocusedRow;
            object value = GetRowCellValue(handle, c);
            AppearanceObject look = new AppearanceObject();
            look.Assign(c.AppearanceCell);
            AppearanceObject rowLook = appearance.Row;
            look.BackColor = selected ? e.CellStyle.SelectionBackColor : !rowLook.BackColor.IsEmpty ? rowLook.BackColor : !c.AppearanceCell.BackColor.IsEmpty ? c.AppearanceCell.BackColor : e.CellStyle.BackColor;
            look.ForeColor = selected ? e.CellStyle.SelectionForeColor : !rowLook.ForeColor.IsEmpty ? rowLook.ForeColor : !c.AppearanceCell.ForeColor.IsEmpty ? c.AppearanceCell.ForeColor : e.CellStyle.ForeColor;
            look.Font = c.AppearanceCell.HasFont ? c.AppearanceCell.Font : rowLook.HasFont ? rowLook.Font : e.CellStyle.Font ?? g.Font;
            bool check = g.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn;
            RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(look, handle, c, value, check ? "" : FormatValue(value));
            gridEventDepth++;
            try { if (CustomDrawCell != null) CustomDrawCell(this, args); }
            finally { gridEventDepth--; }
            e.Handled = true;
            Rectangle b = e.CellBounds;
            using (Brush back = new SolidBrush(look.BackColor)) e.Graphics.FillRectangle(back, b);
            using (Pen line = new Pen(g.GridColor))
            {
                e.Graphics.DrawLine(line, b.Left, b.Bottom - 1, b.Right - 1, b.Bottom - 1);
                e.Graphics.DrawLine(line, b.Right - 1, b.Top, b.Right - 1, b.Bottom - 1);
            }
            Rectangle inner = new Rectangle(b.X + 2, b.Y + 1, Math.Max(0, b.Width - 5), Math.Max(0, b.Height - 3));
            RepositoryItemProgressBar bar = c.ColumnEdit as RepositoryItemProgressBar;
            if (check)
            {
                bool on = value is bool ? (bool)value : value != null && value.ToString() == bool.TrueString;
                int size = Math.Min(13, Math.Min(inner.Width, inner.Height));
                Rectangle box = new Rectangle(inner.X + (inner.Width - size) / 2, inner.Y + (inner.Height - size) / 2, size, size);
                if (size > 0) ControlPaint.DrawCheckBox(e.Graphics, box, ButtonState.Flat | (on ? ButtonState.Checked : ButtonState.Normal));
            }
            else if (bar != null)
            {
                double position;
                double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out position);
                XtraEditors.ProgressBarControl.DrawBar(e.Graphics, inner, bar, position, look.Font, true);
            }
            else
            {
                if (look.TextOptions.HAlignment == HorzAlignment.Default && IsNumber(value)) look.TextOptions.HAlignment = HorzAlignment.Far;
                TextFormatFlags flags = look.TextOptions.ToTextFormatFlags();
                TextRenderer.DrawText(e.Graphics, args.DisplayText, look.Font, inner, look.ForeColor, flags);
            }
        }

        #endregion
    }
}

namespace DevExpress.XtraGrid.Views.Card
{
    /// <summary>Card view; the project only imports this namespace.</summary>
    public class CardView : GridView { }
}
