using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;

namespace Analysis
{
    /// <summary>
    /// A titled list of field sets that is also a two-column value source (name, text) for grids.
    /// When rolled up and placed in a NodeGroup, item access, counts and equivalents go through
    /// GetRootGroup to the first collection of the parent group, so collections in one group can
    /// share one list. ResolveOrCreateEntry keeps entries, matched by lower-cased name, in step as
    /// a value moves from one name to another. ToDataTable and LoadFromDataTable store and restore
    /// the items.
    /// </summary>
    public class NodeCollection : App.IValueSource
    {
        /// <summary>
        /// Result of ResolveOrCreateEntry: None when a new entry was created, Removed when an entry
        /// was deleted, Updated when an entry was renamed, Unchanged otherwise.
        /// </summary>
        public enum ChangeKind
        {
            None,
            Removed,
			Updated,
			Unchanged
        }

		private App2.Project owner;

		private List<App.FieldSet> items = new List<App.FieldSet>();

        /// <summary>
        /// True by default, so a collection in a group uses the root list unless this is turned
        /// off.
        /// </summary>
        private bool rolledUp = true;

        public NodeCollection(App2.Project owner, string title, bool dirty)
        {
            this.owner = owner;
            this.title = title;
            SetDirty(dirty);
        }

        /// <summary>
        /// Indexes the root group's list, not necessarily this instance's own list; a bad index
        /// throws from List.
        /// </summary>
        public App.FieldSet this[int index]
        {
            get
            {
                return GetRootGroup().items[index];
            }
        }

		public void AddItem(App.FieldSet item)
        {
            GetRootGroup().items.Add(item);
        }

        public void ClearItems()
        {
            GetRootGroup().items.Clear();
        }
        public void RemoveItemAt(int index)
        {
            GetRootGroup().items.RemoveAt(index);
        }

        public void RemoveItem(App.FieldSet item)
        {
            GetRootGroup().items.Remove(item);
        }

        public void EnsureDefaultGroup()
        {
            if (Equivalents() == null)
            {
                SetEquivalents(new App2.WordEquivalents(this, this.ColumnIndex()));
            }
        }

        /// <summary>
        /// Builds a one-column table whose cells are DataTables, one row per item's Source(); it
        /// reads this instance's own list rather than the root list used by the indexer.
        /// </summary>
        public DataTable ToDataTable()
        {
            DataTable table = new DataTable(App.Resources2.GetString(""));
            DataColumn column = new DataColumn(ColumnDefinitions.ColumnName(), typeof(DataTable), "", MappingType.Element);
            table.Columns.Add(column);
            for (int i = 0; i < items.Count; i++)
            {
                DataRow row = table.NewRow();
                row[ColumnDefinitions.ColumnName()] = items[i].Source();
                table.Rows.Add(row);
            }
            return table;
        }

		/// <summary>
		/// Appends and does not clear. Each outer row holds a nested table, and each nested row
		/// becomes a HashFieldSet or ProjectFieldSet by its kind column; the kind must be one of
		/// those two labels, or field stays null and SetName throws. Only ProjectFieldSet entries
		/// get a detail file path, and AddItem places every item in the root list.
		/// </summary>
		public void LoadFromDataTable(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                DataTable fields = row[ColumnDefinitions.ColumnName()] as DataTable;
                foreach (DataRow fieldRow in fields.Rows)
                {
                    App.FieldSet field = null;
                    if ((string)fieldRow[App.FieldSet.ColumnNames.KindColumn()] == App.FieldSet.ValueLabels.PrimaryLabel())
                    {
                        field = new App.HashFieldSet(this);
					}
                    else if ((string)fieldRow[App.FieldSet.ColumnNames.KindColumn()] == App.FieldSet.ValueLabels.SecondaryLabel())
                    {
						field = new App.ProjectFieldSet(this.Owner(), this);
                    }
                    field.SetName((string)fieldRow[App.FieldSet.ColumnNames.ValueColumn()]);
                    field.Text((string)fieldRow[App.FieldSet.ColumnNames.TextColumn()]);
					if (field is App.ProjectFieldSet)
					{
						App.ProjectFieldSet entry = field as App.ProjectFieldSet;
						entry.Words().SetFilePath((string)fieldRow[App.FieldSet.ColumnNames.DetailColumn()]);
					}
                    this.AddItem(field);
                }
            }
        }

        /// <summary>
        /// Column numbers used by ReadValue, WriteValue and GetColumnName: 0 is the name, 1 is the
        /// text.
        /// </summary>
        public enum ItemField
        {
            Name,
            Value
        }

		/// <summary>
		/// Names are compared after ToLower, so name and previousName must already be lower case to
		/// match, and when several entries match the last one wins. With no match and no previous
		/// entry, a new entry is created (None). An entry found by previousName that holds one word
		/// or fewer is removed when name is empty (Removed) or renamed to name (Updated). One with
		/// more words loses value and the search repeats for name alone. Example: "north" holds
		/// "n1","n2"; moving "n1" to "south" removes it from north and creates "south" with "n1",
		/// returning None.
		/// </summary>
		public ChangeKind ResolveOrCreateEntry(string name, string previousName, string value, out App.ProjectFieldSet entry)
        {
            entry = null;
            ChangeKind result = ChangeKind.Unchanged;
			App.ProjectFieldSet match = null;
			App.ProjectFieldSet previous = null;
            for (int i = 0; i < this.RowCount(); i++)
            {
                App.FieldSet field = this[i];
                if (field is App.ProjectFieldSet)
                {
					App.ProjectFieldSet candidate = field as App.ProjectFieldSet;
                    if (candidate.Name().ToLower() == name)
                    {
                        match = candidate;
                    }
                    if (candidate.Name().ToLower() == previousName)
                    {
                        previous = candidate;
                    }
                }
            }
            if (match == null)
            {
                if (previous == null)
                {
					App.ProjectFieldSet created = new App.ProjectFieldSet(this.Owner(), this);
                    created.SetName(name);
                    created.Text(value);
                    created.Words().Add(value);
                    this.AddItem(created);
                    entry = created;
                    result = ChangeKind.None;
                }
                else
                {
                    if (previous.Words().RowCount() <= 1)
                    {
                        entry = previous;
                        if (string.IsNullOrEmpty(name))
                        {
                            this.RemoveItem(previous);
                            entry = null;
                            result = ChangeKind.Removed;
                        }
                        else
                        {
                            previous.SetName(name);
                            previous.Words().Add(value);
                            result = ChangeKind.Updated;
                        }
                    }
                    else
                    {
						previous.Words().Remove(value);
                        if (!string.IsNullOrEmpty(name))
                        {
                            // previousName is null in the recursive call, so this call either
                            // finds name or creates it and touches no other entry.
                            result = this.ResolveOrCreateEntry(name, null, value, out entry);
                        }
                    }
                }
            }
            else
            {
                // When value moves to an existing entry, the old entry is deleted if this was its
                // last word, or else loses the value; result stays Removed even though entry is
                // then set to match.
                if (previous != null && previous != match)
                {
                    if (previous.Words().RowCount() <= 1)
                    {
                        this.RemoveItem(previous);
                        entry = null;
                        result = ChangeKind.Removed;
                    }
                    else
                    {
                        previous.Words().Remove(value);
                    }
                }
                entry = match;
                entry.Words().Add(value);
            }
            return result;
        }

        public App2.Project Owner()
        {
            return owner;
        }

        public bool IsRolledUp()
        {
            return rolledUp;
        }

        public void SetRolledUp(bool rolledUp)
        {
            this.rolledUp = rolledUp;
        }

        /// <summary>
        /// Starting from this instance, it moves to the first collection of the parent group and
        /// stops at one that is not rolled up or a group with no collections; when not rolled up or
        /// without a parent, it returns this instance.
        /// </summary>
        public NodeCollection GetRootGroup()
        {
            NodeCollection root = this;
            if (rolledUp && root.parentGroup != null)
            {
                while (root.parentGroup.Collections().Count > 0)
                {
                    root = root.parentGroup.Collections()[0];
                    if (!root.rolledUp)
                    {
                        break;
                    }
                }
            }
            return root;
        }

		private int columnIndex;
		public int ColumnIndex()
        {
			return columnIndex;
		}
		public void SetColumnIndex(int columnIndex)
        {
			this.columnIndex = columnIndex;
		}

		private NodeGroup parentGroup;
		public NodeGroup RootParentGroup()
        {
            return GetRootGroup().parentGroup;
        }

		public void SetParentGroup(NodeGroup parentGroup)
        {
			this.parentGroup = parentGroup;
		}
		public NodeGroup ParentGroup()
        {
			return parentGroup;
		}

		private string title;
		public string Title()
        {
			return title;
		}

		/// <summary>
		/// True when any item in the root list reports HasItems.
		/// </summary>
		public bool HasSelectedChild()
        {
            bool found = false;
            for (int i = 0; i < this.GetRootGroup().RowCount(); i++)
            {
                if (this.GetRootGroup()[i].HasItems())
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        private App2.WordEquivalents equivalents;

        /// <summary>
        /// Created lazily on the root collection with this instance's column index, so each call
        /// returns a non-null object; SetEquivalents sets the field on this instance, which the
        /// getter reads only when this instance is the root.
        /// </summary>
        public App2.WordEquivalents Equivalents()
        {
            NodeCollection root = GetRootGroup();
            if (root.equivalents == null)
            {
                root.equivalents = new App2.WordEquivalents(root, this.ColumnIndex());
            }
            return root.equivalents;
        }
        public void SetEquivalents(App2.WordEquivalents equivalents)
        {
            this.equivalents = equivalents;
        }

        public bool IsDirty()
        {
            return dirty;
        }

        public void SetDirty(bool dirty)
        {
            this.dirty = dirty;
        }

        /// <summary>
        /// An unknown column number returns null; an out-of-range row throws from the list.
        /// </summary>
        public object ReadValue(int row, int column)
        {
            object value;
            App.FieldSet field = this.GetRootGroup()[row];
            switch ((ItemField)column)
            {
                case ItemField.Name:
                    value = field.Name();
                    break;
                case ItemField.Value:
                    value = field.Text();
                    break;
                default:
                    value = null;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Each change marks the owning project unsaved; an unknown column number changes nothing.
        /// </summary>
        public void WriteValue(object value, int row, int column)
        {
            App.FieldSet field = this.GetRootGroup()[row];
            switch ((ItemField)column)
            {
                case ItemField.Name:
                    field.SetName((string)value);
                    this.Owner().IsSaved(false);
                    break;
                case ItemField.Value:
                    field.Text((string)value);
                    this.Owner().IsSaved(false);
                    break;
            }
        }

        public int RowCount()
        {
            return this.GetRootGroup().items.Count;
        }

        private bool dirty = false;

        /// <summary>
        /// Counts the ItemField values, so it returns 2.
        /// </summary>
        public int ColumnCount()
        {
            return Enum.GetValues(typeof(ItemField)).Length;
        }

        public string GetColumnName(int column)
        {
            string name;
            switch ((ItemField)column)
            {
                case ItemField.Name:
                    name = App.Resources2.GetString("");
                    break;
                case ItemField.Value:
                    name = App.Resources2.GetString("");
                    break;
                default:
                    name = "";
                    break;
            }
            return name;
        }

        private class ColumnDefinitions
        {
            public static string ColumnName()
            {
                return App.Resources2.GetString("");
            }
        }
    }
}
