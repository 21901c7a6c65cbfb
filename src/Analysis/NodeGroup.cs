using System;
using System.Collections.Generic;
using System.Data;

namespace Analysis
{
    /// <summary>
    /// A group of field collections (project, data source or source column level).
    /// A collection that is rolled up uses the fields of the first collection of the group above.
    /// </summary>
    public class NodeGroup : App.IValueSource
    {
        /// <summary>
        /// Each constructor sets exactly one of the two providers, and Sources calls whichever one
        /// was set.
        /// </summary>
        public delegate App.IValueSource[] FieldsProvider();

        public delegate App.IValueSource[] SourceProvider();

        public enum GroupField
        {
            Name,
            RolledUp,
            HasFields
        }

        private App2.Project owner;

        private FieldsProvider fieldsProvider;

        private SourceProvider sourceProvider;

        private NodeGroup parent;

        private List<NodeCollection> collections = new List<NodeCollection>();

        public NodeGroup(App2.Project owner, FieldsProvider provider, NodeGroup parent)
        {
            this.owner = owner;
            this.fieldsProvider = provider;
            this.parent = parent;
        }

        public NodeGroup(App2.Project owner, SourceProvider provider, NodeGroup parent)
        {
            this.owner = owner;
            this.sourceProvider = provider;
            this.parent = parent;
        }

        /// <summary>
        /// The value sources the fields of this group are built from
        /// </summary>
        public App.IValueSource[] Sources()
        {
            if (this.fieldsProvider != null)
            {
                return this.fieldsProvider();
            }
            return this.sourceProvider();
        }

        public List<NodeCollection> Collections()
        {
            return this.collections;
        }

        public void AddCollection(NodeCollection collection)
        {
            // The collection is linked to this group's parent, the group above, not to this group,
            // because rolled-up fields come from there.
            collection.SetParentGroup(this.parent);
            this.collections.Add(collection);
        }

        public NodeCollection GetCollection(int index)
        {
            return this.collections[index];
        }

        /// <summary>
        /// Returns the first collection with the title, or null. With duplicate titles, the later
        /// ones are never found.
        /// </summary>
        private NodeCollection FindCollection(string title)
        {
            foreach (NodeCollection collection in this.collections)
            {
                if (collection.Title() == title)
                {
                    return collection;
                }
            }
            return null;
        }

        public DataTable ToDataTable()
        {
            DataTable table = new DataTable("Group");
            // FromDataTable reads these columns back by position, so the order must stay Name,
            // RolledUp, Fields.
            table.Columns.Add(new DataColumn(GroupField.Name.ToString(), typeof(string), "", MappingType.Element));
            table.Columns.Add(new DataColumn(GroupField.RolledUp.ToString(), typeof(bool), "", MappingType.Element));
            table.Columns.Add(new DataColumn("Fields", typeof(DataTable), "", MappingType.Element));
            foreach (NodeCollection collection in this.collections)
            {
                DataRow row = table.NewRow();
                row[0] = collection.Title();
                row[1] = collection.IsRolledUp();
                row[2] = collection.ToDataTable();
                table.Rows.Add(row);
            }
            return table;
        }

        public void FromDataTable(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                // Rows with no matching title are skipped, and collections missing from the table
                // keep their current state.
                NodeCollection collection = this.FindCollection((string)row[0]);
                if (collection != null)
                {
                    // the saved fields are the collection's own ones
                    collection.SetRolledUp(false);
                    // Cleared first so the loaded fields replace the current ones; the saved flag
                    // is applied again only after loading.
                    collection.ClearItems();
                    collection.LoadFromDataTable((DataTable)row[2]);
                    collection.SetRolledUp((bool)row[1]);
                }
            }
        }

        public object ReadValue(int row, int column)
        {
            NodeCollection collection = this.collections[row];
            switch ((GroupField)column)
            {
                case GroupField.Name:
                    return collection.Title();
                case GroupField.RolledUp:
                    return collection.IsRolledUp();
                case GroupField.HasFields:
                    return collection.HasSelectedChild();
            }
            return null;
        }

        public void WriteValue(object value, int row, int column)
        {
            // Only the RolledUp column is writable. Writes to other columns are ignored and leave
            // the project's saved state alone.
            if ((GroupField)column == GroupField.RolledUp)
            {
                this.collections[row].SetRolledUp(Convert.ToBoolean(value));
                this.owner.IsSaved(false);
            }
        }

        public int RowCount()
        {
            return this.collections.Count;
        }

        public int ColumnCount()
        {
            // This follows the enum member count, so a new GroupField member also needs cases in
            // ReadValue and GetColumnName, or it reads null and shows an empty name.
            return Enum.GetValues(typeof(GroupField)).Length;
        }

        public string GetColumnName(int index)
        {
            switch ((GroupField)index)
            {
                case GroupField.Name:
                    return "Name";
                case GroupField.RolledUp:
                    return "Rolled up";
                case GroupField.HasFields:
                    return "Has fields";
            }
            return "";
        }
    }
}
