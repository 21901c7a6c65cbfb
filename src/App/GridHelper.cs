/*
 * Static helpers for DevExpress grid views that lock or unlock columns, attach check-box editors
 * to bool columns, set one font on all appearances, add a count footer, and stretch columns to
 * fill the control. The methods share no state and each works only on the view or control passed
 * in. AddCheckEditors acts only when the view's DataSource is a BindableRowList.
 */
#region

using System;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using App;
using Analysis;

#endregion

namespace App {
    internal class GridHelper {
        #region ================================================== [Editors] ==================================================

        /// <summary>
        /// Returns true as soon as any column already has a ColumnEdit, so AddCheckEditors never
        /// adds a second set of editors.
        /// </summary>
        private static bool HasColumnEditors(GridView view) {
            bool found = false;
            foreach (GridColumn column in view.Columns)
                if (column.ColumnEdit != null) {
                    found = true;
                    break;
                }

            return found;
        }

        /// <summary>
        /// Clears AllowEdit and sets ReadOnly on every column; SetEditable can then reopen single
        /// columns by index.
        /// </summary>
        public static void MakeReadOnly(GridView view) {
            for (int i = 0; i < view.Columns.Count; i++) {
                view.Columns[i].OptionsColumn.AllowEdit = false;
                view.Columns[i].OptionsColumn.ReadOnly = true;
            }
        }

        public static void SetEditable(GridView view, int index) {
            view.Columns[index].OptionsColumn.AllowEdit = true;
            view.Columns[index].OptionsColumn.ReadOnly = false;
        }

        /// <summary>
        /// Runs only when the source has rows and no column has an editor yet. Each column's type
        /// is judged from row 0 alone, so a null in the first row leaves that column without a
        /// check editor. Begin/EndInit group the changes into one update.
        /// </summary>
        public static void AddCheckEditors(GridView view) {
            if (view.DataSource is BindableRowList list) {
                if (list.GetRowCount() > 0 && !HasColumnEditors(view)) {
                    view.GridControl.BeginInit();
                    view.BeginInit();

                    for (int i = 0; i < list.GetColumnCount(); i++) {
                        object value = list.GetSource().ReadValue(0, i);

                        if (value != null && value.GetType() == typeof (bool)) {
                            DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                            edit.Name = Resources2.C("") + i;
                            view.GridControl.RepositoryItems.Add(edit);
                            // The grid column is looked up by the list's column name, so that name
                            // must match a column of the view.
                            view.Columns[list.GetColumnName(i)].ColumnEdit = edit;
                        }
                    }

                    view.EndInit();
                    view.GridControl.EndInit();
                }
            }
        }

        #endregion

        #region ================================================== [Appearance] ==================================================

        public static void SetFont(GridView view, System.Drawing.Font font) {
            foreach (DevExpress.Utils.AppearanceObject appearance in view.Appearance)
                appearance.Font = font;
        }

        /// <summary> 建立末行說明 </summary>
        public static void ShowSummary(GridView view) {
            // Only the first visible column gets the count summary, because the loop breaks after
            // it. Its width is raised to at least 100. If no column is visible, the footer is
            // still shown but stays empty.
            GridColumn column = null;
            for (int i = 0; i < view.Columns.Count; i++)
                if (view.Columns[i].Visible) {
                    column = view.Columns[i];
                    column.SummaryItem.DisplayFormat = Resources2.C("");
                    column.SummaryItem.SummaryType = SummaryItemType.Count;
                    column.Visible = true;

                    int minWidth = 100;
                    if (column.Width < minWidth) {
                        column.Width = minWidth;
                    }

                    break;
                }

            view.OptionsView.ShowFooter = true;
        }

        #endregion

        #region ================================================== [Events] ==================================================

        /// <summary> 重設所有欄寬以填滿控制項（僅有一個 GridView 時） </summary>
        public static void AutoFitColumns(object sender, EventArgs e) {
            // Acts only when the control holds exactly one view. Example: visible ungrouped widths
            // 100 and 150 give a total of 250. A 540-wide control gives 500 available, so the
            // columns become 200 and 300.
            GridControl gridControl = sender as GridControl;
            if (gridControl.ViewCollection.Count == 1) {
                GridView view = gridControl.ViewCollection[0] as GridView;
                int total = 0;
                int available = gridControl.Width - 40;

                for (int i = 0; i < view.Columns.Count; i++)
                    if (view.Columns[i].Visible && view.Columns[i].GroupIndex == -1)
                        total += view.Columns[i].Width;

                if (total < available && total > 0) {
                    // Multiplying before dividing keeps integer precision; hidden and grouped
                    // columns are scaled by the same factor.
                    for (int i = 0; i < view.Columns.Count; i++) view.Columns[i].Width = view.Columns[i].Width * available / total;
                }
            }
        }

        #endregion
    }
}
