/*
 * Exposes a list of TreeNode objects as a table whose columns are the FieldKey values, so grid and
 * DataTable code can read and write node fields by row and column index. ReadValue, WriteValue and
 * GetColumnName all cast the column index to FieldKey, so column order follows the enum, with
 * column 0 holding the node's Name. ToDataTable builds an object-typed table from those names and
 * has DataTransfer copy into it, while FromDataTable hands a table to DataTransfer in Merge mode.
 * Every write marks the owning Project unsaved.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;

#endregion

namespace App {
    public class NodeCollection : IValueSource, IRowProcessor {
        public enum FieldKey {
            None = 0,
            Enabled = 1,
            Selected = 2,
            Focused = 3,
            Expanded = 4,
            Checked = 5,
            Pinned = 6,
            Label = 7,
            Locked = 8,
            Marked = 9,
            Caption = 10,
            Visible = 11
        }

        private global::App2.Project owner;

        private List<TreeNode> nodes = new List<TreeNode>();
        private TreeNode currentNode;

        /// <summary>
        /// When set, any write that changes a node field other than Enabled also disables that node
        /// (see WriteValue).
        /// </summary>
        private bool isSelected;

        public NodeCollection(global::App2.Project owner) {
            this.owner = owner;
        }

        public TreeNode this[int index] => nodes[index];

        public void Add(TreeNode node) {
            nodes.Add(node);
        }

        /// <summary> 定義 DataTable 結構。 </summary>
        private DataTable CreateTable() {
            // Every column is typed object because the fields mix strings and bools; count and
            // names come from ColumnCount and GetColumnName.
            DataTable table = new DataTable(Resources2.C(""));

            for (int i = 0; i < ColumnCount(); i++) {
                DataColumn column = new DataColumn(GetColumnName(i), typeof (object));
                table.Columns.Add(column);
            }

            return table;
        }

        /// <summary> 建立實體 DataTable。 </summary>
        public DataTable ToDataTable() {
            DataTable table = CreateTable();
            global::App2.DataTransfer.CopyToTable(this, table);
            return table;
        }

        /// <summary> 將 DataTable 讀進並合併。 </summary>
        public void FromDataTable(DataTable table) {
            global::App2.DataTransfer.ImportTable(this, table, global::App2.DataTransfer.ImportMode.Merge);
        }

        public global::App2.Project Owner => owner;

        public int Count => nodes.Count;

        public TreeNode CurrentNode {
            get => currentNode;
            set => currentNode = value;
        }

        public bool IsSelected {
            get => isSelected;
            set => isSelected = value;
        }

        /// <summary>
        /// Flag values go through TreeNode's effective-node lookup, so a value may come from an
        /// ancestor. Column indices outside the enum return null, and a bad row index throws from
        /// the list indexer.
        /// </summary>
        public object ReadValue(int row, int column) {
            switch ((FieldKey) column) {
                case FieldKey.None:
                    return this[row].Name;
                case FieldKey.Enabled:
                    return this[row].Enabled;
                case FieldKey.Selected:
                    return this[row].Selected;
                case FieldKey.Focused:
                    return this[row].Focused;
                case FieldKey.Expanded:
                    return this[row].Expanded;
                case FieldKey.Checked:
                    return this[row].Checked;
                case FieldKey.Pinned:
                    return this[row].Pinned;
                case FieldKey.Label:
                    return this[row].Label;
                case FieldKey.Locked:
                    return this[row].Locked;
                case FieldKey.Marked:
                    return this[row].Marked;
                case FieldKey.Caption:
                    return this[row].Caption;
                case FieldKey.Visible:
                    return this[row].Visible;
            }

            return null;
        }

        public void WriteValue(object value, int row, int column) {
            // Bools are used as they are and strings are parsed with bool.TryParse, where
            // unparsable text gives false. Any other type also gives false. Example: "True" sets
            // the flag, while the number 1 clears it.
            bool state = false;
            if (value is bool)
                state = (bool) value;
            else if (value is string)
                bool.TryParse((string) value, out state);

            // Enabled and None leave changed false, so writing them never triggers the
            // auto-disable below.
            bool changed = false;

            switch ((FieldKey) column) {
                case FieldKey.Enabled:
                    this[row].Enabled = state;
                    break;
                case FieldKey.Selected:
                    this[row].Selected = state;
                    changed = true;
                    break;
                case FieldKey.Focused:
                    this[row].Focused = state;
                    changed = true;
                    break;
                case FieldKey.Expanded:
                    this[row].Expanded = state;
                    changed = true;
                    break;
                case FieldKey.Checked:
                    this[row].Checked = state;
                    changed = true;
                    break;
                case FieldKey.Pinned:
                    this[row].Pinned = state;
                    changed = true;
                    break;
                case FieldKey.Label:
                    // Label and Caption take the value itself cast to string, not the parsed flag.
                    this[row].Label = (string) value;
                    changed = true;
                    break;
                case FieldKey.Locked:
                    this[row].Locked = state;
                    changed = true;
                    break;
                case FieldKey.Marked:
                    this[row].Marked = state;
                    changed = true;
                    break;
                case FieldKey.Caption:
                    this[row].Caption = (string) value;
                    changed = true;
                    break;
                case FieldKey.Visible:
                    this[row].Visible = state;
                    changed = true;
                    break;
            }

            // Disabling the node makes its getters read its own fields instead of an ancestor's,
            // so ReadValue reports the value just written.
            if (changed && IsSelected) this[row].Enabled = false;

            // Runs on every call, including None and unknown columns, which otherwise change
            // nothing.
            Owner.IsSaved(false);
        }

        public int RowCount() => Count;

        /// <summary>
        /// Twelve, the number of FieldKey values, which fixes the table width built in CreateTable.
        /// </summary>
        public int ColumnCount() => Enum.GetValues(typeof (FieldKey)).Length;

        public string GetColumnName(int index) {
            switch ((FieldKey) index) {
                case FieldKey.None:
                    return Resources2.C("");
                case FieldKey.Enabled:
                    return Resources2.C("");
                case FieldKey.Selected:
                    return Resources2.C("");
                case FieldKey.Focused:
                    return Resources2.C("");
                case FieldKey.Expanded:
                    return Resources2.C("");
                case FieldKey.Checked:
                    return Resources2.C("");
                case FieldKey.Pinned:
                    return Resources2.C("");
                case FieldKey.Label:
                    return Resources2.C("");
                case FieldKey.Locked:
                    return Resources2.C("");
                case FieldKey.Marked:
                    return Resources2.C("");
                case FieldKey.Caption:
                    return Resources2.C("");
                case FieldKey.Visible:
                    return Resources2.C("");
            }

            // Reached only for indices outside the enum.
            return "";
        }

        public void ProcessRow(DataRow row, out bool skip) {
            // Each incoming row only appends a fresh default node; the row itself is not read
            // here, and skip is always false.
            TreeNode node = new TreeNode();
            Add(node);
            skip = false;
        }

        public void ProcessSource(IFileDataSource source, out bool skip) {
            // Treats a file source as one more row, appending one default node.
            ProcessRow(null, out skip);
        }

        public void Run() {
            // Drops all nodes; CurrentNode and IsSelected keep their values.
            nodes.Clear();
        }
    }
}
