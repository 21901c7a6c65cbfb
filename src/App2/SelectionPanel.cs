/*
 * User control with a toolbar that sets a bool column of an attached grid view in bulk: check all
 * rows, clear all, or invert each. The current column comes from the grid's focused column or from
 * the toolbar list. RefreshColumnList fills that list with the captions of visible bool columns,
 * while SelectedIndices keeps each caption's column index. Assigning View hooks the grid events
 * that keep both in step. The buttons are enabled only while a bool column is current.
 */
#region

using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using App;

#endregion

namespace App2 {
    public partial class SelectionPanel : XtraUserControl {
        private GridView view;


        /// <summary>
        /// Parallel to columnListItem.Strings: entry k holds the view's column index for list item
        /// k.
        /// </summary>
        private List<int> selectedIndices = new List<int>();

        private GridColumn currentColumn;

        public SelectionPanel() {
            InitializeComponent();
            BarStyler.ConfigureBar(bar);
            columnListItem.ItemClick += columnListItem_ItemClick;
        }

        public List<int> SelectedIndices {
            get => selectedIndices;
            set => selectedIndices = value;
        }

        public GridView View {
            get => view;
            set {
                view = value;
                if (view != null) {
                    view.FocusedColumnChanged += view_FocusedColumnChanged;
                    view.ColumnChanged += view_ColumnChanged;
                }
            }
        }

        private GridColumn CurrentColumn {
            get => currentColumn;
            set => currentColumn = value;
        }

        /// <summary>
        /// Walks every row the view reports, reads the current cell as a bool and writes the new
        /// value with SetRowCellValue. Unchanged writes true, Deselect writes false, and Toggle
        /// writes the inverse of the current value.
        /// </summary>
        private void SetAll(CheckMode mode) {
            for (int i = 0; i < View.RowCount; i++) {
                bool current = (bool) view.GetRowCellValue(i, CurrentColumn);
                bool newValue = false;
                switch (mode) {
                    case CheckMode.Unchanged:
                        newValue = true;
                        break;
                    case CheckMode.Deselect:
                        newValue = false;
                        break;
                    case CheckMode.Toggle:
                        newValue = !current;
                        break;
                }

                view.SetRowCellValue(i, CurrentColumn, newValue);
            }
        }

        /// <summary>
        /// Example: bool column 1, hidden bool column 2 and bool column 3 give list items for 1 and
        /// 3, with SelectedIndices [1, 3].
        /// </summary>
        private void RefreshColumnList() {
            columnListItem.Strings.Clear();
            SelectedIndices.Clear();
            for (int i = 0; i < view.Columns.Count; i++)
                if (view.Columns[i].Visible && view.Columns[i].ColumnType == typeof (bool)) {
                    columnListItem.Strings.Add(view.Columns[i].Caption);
                    SelectedIndices.Add(i);
                }
        }

        private void SetButtonsEnabled(bool enabled) {
            selectAllButton.Enabled = enabled;
            deselectAllButton.Enabled = enabled;
            toggleButton.Enabled = enabled;
            columnCaptionItem.Enabled = enabled;
        }

        private void SelectColumn(GridColumn column) {
            CurrentColumn = column;
            // A null column is stored, but the caption and buttons stay as they were.
            if (CurrentColumn != null)
                if (CurrentColumn.ColumnType == typeof (bool)) {
                    columnCaptionItem.Caption = CurrentColumn.Caption;
                    SetButtonsEnabled(true);
                }
                else {
                    columnCaptionItem.Caption = "";
                    SetButtonsEnabled(false);
                }
        }

        private void view_ColumnChanged(object sender, EventArgs e) {
            RefreshColumnList();
        }

        private void view_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e) {
            SelectColumn(e.FocusedColumn);
        }

        private void columnListItem_ItemClick(object sender, ItemClickEventArgs e) {
            int itemIndex = columnListItem.ItemIndex;
            // ItemIndex is negative when no item is chosen; otherwise it maps through
            // SelectedIndices to a view column.
            if (itemIndex >= 0) {
                int columnIndex = SelectedIndices[itemIndex];
                SelectColumn(View.Columns[columnIndex]);
            }
        }

        private void selectAllButton_ItemClick(object sender, ItemClickEventArgs e) {
            SetAll(CheckMode.Unchanged);
        }

        private void deselectAllButton_ItemClick(object sender, ItemClickEventArgs e) {
            SetAll(CheckMode.Deselect);
        }

        private void toggleButton_ItemClick(object sender, ItemClickEventArgs e) {
            SetAll(CheckMode.Toggle);
        }

        private enum CheckMode {
            Unchanged = 0,
            Deselect = 1,
            Toggle = 2
        }
    }
}
