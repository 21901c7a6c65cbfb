/*
 * Keeps an ordered list of ItemState objects and shows them as a grid whose column numbers are
 * read as MappingOption values. Reclassify rebuilds four derived lists from each item's flags and
 * renumbers each item's Column to its position in the list. It must therefore run after the items
 * change before those lists can be trusted; MergeFromTable and ReplaceFromTable call it
 * themselves. Storage uses a DataTable with a fixed seven-column schema. ToDataTable writes it,
 * LoadFromXml reads XML into it and merges rows by exact name into existing items, and
 * ReplaceFromTable rebuilds the whole list from it. MapOrdinals turns another set's item positions
 * into positions in this set, matching first by mapped ordinal and then by case-insensitive name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using App;

namespace Import
{
    public class MappingSet : IValueSource
    {
        /// <summary>
        /// The master list. AddItem and Reclassify keep each item's Column equal to its index here.
        /// </summary>
        private List<ItemState> items = new List<ItemState>();

        /// <summary>
        /// Filled only by Reclassify, with every item whose selected flag is set.
        /// </summary>
        private List<ItemState> selectedItems = new List<ItemState>();

        /// <summary>
        /// Reclassify fills this with items that are not selected, are not primary keys and have
        /// the transfer flag set.
        /// </summary>
        private List<ItemState> crossColumnItems = new List<ItemState>();

        /// <summary>
        /// Reclassify fills this with items that are not selected but have the primary-key flag
        /// set.
        /// </summary>
        private List<ItemState> fuzzyItems = new List<ItemState>();

        /// <summary>
        /// Reclassify fills this with selected items that also have the cross-column flag. The
        /// setter swaps in the caller's list object, and the next Reclassify clears that same list.
        /// </summary>
        private List<ItemState> primaryKeyItems = new List<ItemState>();

        public ItemState this[int index] => items[index];

        /// <summary>
        /// Case-insensitive lookup that returns the first match or null. ToLower uses the current
        /// culture, and a null name throws NullReferenceException.
        /// </summary>
        public ItemState this[string name]
        {
            get
            {
                ItemState found = null;
                for (int i = 0; i < items.Count; i++)
                {
                    ItemState candidate = items[i];
                    if (candidate.Name().ToLower() == name.ToLower())
                    {
                        found = candidate;
                        break;
                    }
                }
                return found;
            }
        }

        public List<ItemState> SelectedItems() => selectedItems;

        public List<ItemState> CrossColumnItems() => crossColumnItems;

        public List<ItemState> FuzzyItems() => fuzzyItems;

        public List<ItemState> PrimaryKeyItems() => primaryKeyItems;

        public void PrimaryKeyItems(List<ItemState> value)
        {
            primaryKeyItems = value;
        }

        public int ActiveCount()
        {
            int count = 0;
            foreach (ItemState item in items)
            {
                if (item.HasAnyState())
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Counts the items that hold a mapped ordinal, meaning any value other than the Unset
        /// marker.
        /// </summary>
        public int MappedCount()
        {
            int count = 0;
            foreach (ItemState item in items)
            {
                if (item.MappedOrdinal() != ItemState.Unset)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// The branches exclude each other. A selected item lands only in the selected list, and
        /// possibly the primary-key list, even if its primary-key or transfer flags are also set.
        /// For example, an unselected item with both PrimaryKey and Transfer set goes into
        /// fuzzyItems only.
        /// </summary>
        public void Reclassify()
        {
            selectedItems.Clear();
            crossColumnItems.Clear();
            fuzzyItems.Clear();
            primaryKeyItems.Clear();
            for (int index = 0; index < items.Count; index++)
            {
                ItemState state = items[index];
                // Renumbers Column to the item's index, so positions stay correct after items were
                // removed or reordered.
                if (state.Column() != index)
                {
                    state.SetColumn(index);
                }
                if (state.IsSelected())
                {
                    selectedItems.Add(state);
                    if (state.IsCrossColumn())
                    {
                        // Goes through the accessor, so a list installed by the PrimaryKeyItems
                        // setter is the one that receives these items.
                        PrimaryKeyItems().Add(state);
                    }
                }
                else if (state.IsPrimaryKey())
                {
                    fuzzyItems.Add(state);
                }
                else if (state.IsTransfer())
                {
                    crossColumnItems.Add(state);
                }
            }
        }

        public void AddItem(ItemState item)
        {
            items.Add(item);
            // Column is set after the add, so it equals the new last index: 0 for the first item,
            // 1 for the second.
            item.SetColumn(items.Count - 1);
        }

        public void ClearItems()
        {
            // The derived lists keep their old contents until the next Reclassify.
            items.Clear();
        }

        /// <summary>
        /// Returns the earliest item whose mapped ordinal equals the argument, or null.
        /// AssignOrdinal keeps each ordinal on a single item, but ApplyRow and the setters do not,
        /// so when there are duplicates the first one in the list wins.
        /// </summary>
        public ItemState FindByOrdinal(int ordinal)
        {
            ItemState found = null;
            for (int index = 0; index < items.Count; index++)
            {
                ItemState candidate = items[index];
                if (candidate.MappedOrdinal() == ordinal)
                {
                    found = candidate;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Produces one slot for each item in other: the Column of the matching item in this set,
        /// or -1 when the other item has no state. For example, if other's item at column 2 has
        /// state and this set's item with mapped ordinal 2 sits at column 5, then ordinals[2] is 5.
        /// </summary>
        public int[] MapOrdinals(MappingSet other)
        {
            int[] ordinals = new int[other.RowCount()];
            for (int index = 0; index < other.RowCount(); index++)
            {
                ItemState state = other[index];
                if (state.HasAnyState())
                {
                    ItemState target = FindByOrdinal(state.Column());
                    if (target == null)
                    {
                        // Falls back to a case-insensitive name match when no item carries the
                        // ordinal. No match at all, or a match that is not a FieldSet, throws
                        // StoreException.
                        target = this[state.Name()];
                        if (target == null)
                        {
                            throw new StoreException(Resources2.GetString(""));
                        }
                        // This FieldSet check applies only to items found by name, not to items
                        // found by ordinal.
                        if (!(target is FieldSet))
                        {
                            throw new StoreException(Resources2.GetString(""));
                        }
                    }
                    ordinals[index] = target.Column();
                }
                else
                {
                    ordinals[index] = -1;
                }
            }
            return ordinals;
        }

        /// <summary>
        /// Returns false at the first item in other that has state, is not a FieldSet and has no
        /// ordinal match here. It tries no name fallback, and items in other that are FieldSets are
        /// never checked.
        /// </summary>
        public bool CanResolveAll(MappingSet other)
        {
            bool result = true;
            for (int index = 0; index < other.RowCount(); index++)
            {
                ItemState state = other[index];
                if (!(state is FieldSet) && state.HasAnyState() && FindByOrdinal(state.Column()) == null)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Gives the ordinal to state and takes it away from any other item that holds it, so one
        /// ordinal belongs to at most one item. If state is not in the list, the ordinal is only
        /// removed from the others.
        /// </summary>
        public void AssignOrdinal(ItemState state, int ordinal)
        {
            foreach (ItemState item in items)
            {
                if (item == state)
                {
                    item.SetMappedOrdinal(ordinal);
                }
                else if (item.MappedOrdinal() == ordinal)
                {
                    item.SetMappedOrdinal(ItemState.Unset);
                }
            }
        }

        /// <summary>
        /// ToDataTable and ApplyRow index these columns by the MappingOption value cast to int, so
        /// the order in which columns are added here must match each member's numeric value.
        /// </summary>
        private DataTable CreateSchema()
        {
            DataTable dataTable = new DataTable("Mapping");
            dataTable.Columns.Add(new DataColumn(MappingOption.Name.ToString(), Type.GetType("System.String"), "", MappingType.Element));
            dataTable.Columns.Add(new DataColumn(MappingOption.PrimaryKey.ToString(), Type.GetType("System.Boolean"), "", MappingType.Element));
            dataTable.Columns.Add(new DataColumn(MappingOption.Selected.ToString(), Type.GetType("System.Boolean"), "", MappingType.Element));
            dataTable.Columns.Add(new DataColumn(MappingOption.Fuzzy.ToString(), Type.GetType("System.Boolean"), "", MappingType.Element));
            dataTable.Columns.Add(new DataColumn(MappingOption.CrossColumn.ToString(), Type.GetType("System.Boolean"), "", MappingType.Element));
            dataTable.Columns.Add(new DataColumn(MappingOption.Transfer.ToString(), Type.GetType("System.Boolean"), "", MappingType.Element));
            dataTable.Columns.Add(new DataColumn(MappingOption.MappedOrdinal.ToString(), Type.GetType("System.Int32"), "", MappingType.Element));
            return dataTable;
        }

        /// <summary>
        /// Writes one row per item, in list order, using the same schema that LoadFromXml reads.
        /// </summary>
        public DataTable ToDataTable()
        {
            DataTable dataTable = CreateSchema();
            for (int index = 0; index < items.Count; index++)
            {
                ItemState state = items[index];
                DataRow dataRow = dataTable.NewRow();
                dataRow[(int)MappingOption.Name] = state.Name();
                dataRow[(int)MappingOption.PrimaryKey] = state.IsPrimaryKey();
                dataRow[(int)MappingOption.Selected] = state.IsSelected();
                dataRow[(int)MappingOption.Fuzzy] = state.IsFuzzy();
                dataRow[(int)MappingOption.CrossColumn] = state.IsCrossColumn();
                dataRow[(int)MappingOption.Transfer] = state.IsTransfer();
                dataRow[(int)MappingOption.MappedOrdinal] = state.MappedOrdinal();
                dataTable.Rows.Add(dataRow);
            }
            return dataTable;
        }

        /// <summary>
        /// Exact, case-sensitive match, unlike the case-insensitive string indexer.
        /// </summary>
        private ItemState FindByName(string name)
        {
            ItemState found = null;
            for (int index = 0; index < items.Count; index++)
            {
                ItemState candidate = items[index];
                if (candidate.Name() == name)
                {
                    found = candidate;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Reads into the fixed schema so the column types are known, then merges. Names that match
        /// no current item are ignored, and no items are added.
        /// </summary>
        public void LoadFromXml(string xml)
        {
            DataTable dataTable = CreateSchema();
            System.IO.StringReader stringReader = new System.IO.StringReader(xml);
            dataTable.ReadXml(stringReader);
            MergeFromTable(dataTable);
        }

        public void MergeFromTable(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                // Rows whose name matches no item are skipped. A DBNull name cell throws
                // InvalidCastException at this cast.
                string name = (string)row[(int)MappingOption.Name];
                ItemState state = FindByName(name);
                if (state != null)
                {
                    ApplyRow(row, state);
                }
            }
            // Rebuilds the derived lists so they reflect the flags just loaded.
            Reclassify();
        }

        /// <summary>
        /// Unlike MergeFromTable, this discards every item and builds new ItemStates in row order,
        /// and AddItem numbers each one.
        /// </summary>
        public void ReplaceFromTable(DataTable table)
        {
            items.Clear();
            foreach (DataRow row in table.Rows)
            {
                ItemState state = new ItemState();
                ApplyRow(row, state);
                AddItem(state);
            }
            Reclassify();
        }

        /// <summary>
        /// Casts every cell directly, so a DBNull in any of the seven columns throws
        /// InvalidCastException. The name is set last.
        /// </summary>
        private static void ApplyRow(DataRow row, ItemState state)
        {
            state.SetMappedOrdinal((int)row[(int)MappingOption.MappedOrdinal]);
            state.SetPrimaryKey((bool)row[(int)MappingOption.PrimaryKey]);
            state.SetSelected((bool)row[(int)MappingOption.Selected]);
            state.SetFuzzy((bool)row[(int)MappingOption.Fuzzy]);
            state.SetCrossColumn((bool)row[(int)MappingOption.CrossColumn]);
            state.SetTransfer((bool)row[(int)MappingOption.Transfer]);
            state.SetName((string)row[(int)MappingOption.Name]);
        }

        /// <summary>
        /// MappedOrdinal is not exposed here; that column and any unknown column read as null.
        /// </summary>
        public object ReadValue(int row, int column)
        {
            ItemState state = items[row];
            object result;
            switch ((MappingOption)column)
            {
                case MappingOption.Name:
                    result = state.Name();
                    break;
                case MappingOption.PrimaryKey:
                    result = state.IsPrimaryKey();
                    break;
                case MappingOption.Transfer:
                    result = state.IsTransfer();
                    break;
                case MappingOption.Selected:
                    result = state.IsSelected();
                    break;
                case MappingOption.Fuzzy:
                    result = state.IsFuzzy();
                    break;
                case MappingOption.CrossColumn:
                    result = state.IsCrossColumn();
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        public void WriteValue(object value, int row, int column)
        {
            ItemState state = items[row];
            bool result;
            // The value is cast to string before the column is checked, so a value that is not a
            // string throws even for the Name column. Text that does not parse leaves result
            // false, so writing "yes" clears a flag.
            bool.TryParse((string)value, out result);
            switch ((MappingOption)column)
            {
                default:
                    return;
                case MappingOption.Name:
                    state.SetName((string)value);
                    return;
                case MappingOption.PrimaryKey:
                    state.SetPrimaryKey(result);
                    return;
                case MappingOption.Transfer:
                    state.SetTransfer(result);
                    return;
                case MappingOption.Selected:
                    state.SetSelected(result);
                    return;
                case MappingOption.Fuzzy:
                    state.SetFuzzy(result);
                    return;
                case MappingOption.CrossColumn:
                    state.SetCrossColumn(result);
                    return;
            }
        }

        public int RowCount()
        {
            return items.Count;
        }

        public int ColumnCount()
        {
            // Counts every MappingOption member, including MappedOrdinal, which ReadValue and
            // WriteValue do not handle.
            return Enum.GetValues(typeof(MappingOption)).Length;
        }

        public string GetColumnName(int column)
        {
            // The header is the enum member's name, not localized text.
            return ((MappingOption)column).ToString();
        }
    }
}
