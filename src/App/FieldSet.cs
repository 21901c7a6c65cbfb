/*
 * Represents a named field over an AliasTagEditor source. It keeps the field's text and an ordered
 * list of ColumnDescriptor value sources, and can describe itself as a one-row DataTable.
 * Subclasses parse the text into those value sources and extract values for each row. Source()
 * picks the kind code by testing which subclass the instance is. CopyFrom moves the editor state
 * across from another field, and ResetValues clears every value source's cached flag so a new scan
 * can fill them again.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Analysis;

namespace App
{
    [System.Reflection.DefaultMember("Item")]
    public class FieldSet: AliasTagEditor
    {
        /// <summary>
        /// Text as last given to Text(string); this class only stores it, while subclasses also
        /// parse it into items.
        /// </summary>
        protected string rawText;
        /// <summary>
        /// Value sources in the order their tokens were parsed; GetItem indexes straight into this
        /// list, so an index outside 0..ItemCount()-1 throws.
        /// </summary>
        protected List<ColumnDescriptor> items = new List<ColumnDescriptor>();

        /// <summary>
        /// Names of the four string columns in the table that Source() builds.
        /// </summary>
        public class ColumnNames
        {
            public static string KindColumn()
            {
                return "ValueType";
            }
            public static string TextColumn()
            {
                return "Value";
            }
            public static string ValueColumn()
            {
                return "ValueSources";
            }
            public static string DetailColumn()
            {
                return "FillDownFields";
            }
        }

        /// <summary>
        /// Kind codes that Source() writes into KindColumn to tell the field types apart.
        /// </summary>
        public class ValueLabels
        {
            public static string PrimaryLabel()
            {
                return "N";
            }
            public static string SecondaryLabel()
            {
                return "S";
            }
            public static string DefaultLabel()
            {
                return "U";
            }
        }
        
        protected FieldSet() { }

        public FieldSet(Analysis.NodeCollection source)
            : base(source)
        {
            this.rawText = "";
        }

        public ColumnDescriptor GetItem(int index)
        {
            return this.items[index];
        }

        public int ItemCount()
        {
            return this.items.Count;
        }

        public virtual bool HasItems()
        {
            return this.ItemCount() > 0;
        }

        public virtual string Text()
        {
            return this.rawText;
        }

        public virtual void Text(string text)
        {
            this.rawText = text;
        }

        /// <summary>
        /// Copies immunity, collection, source and name from other. The cast calls AliasTagEditor's
        /// Source rather than the DataTable-returning Source declared in this class, so the
        /// editor's own source object is passed on.
        /// </summary>
        public virtual void CopyFrom(FieldSet other)
        {
            this.SetImmune(other.IsImmune());
            this.SetCollection(other.Collection());
            base.SetSource(((AliasTagEditor)other).Source());
            this.SetName(other.Name());
        }

        private DataTable CreateTable()
        {
            // The table is named after the kind column as well as holding it.
            DataTable dataTable = new DataTable(ColumnNames.KindColumn());  
            DataColumn dataColumn = new DataColumn(ColumnNames.KindColumn(), typeof(string), "", MappingType.Element);
            dataTable.Columns.Add(dataColumn);
            dataColumn = new DataColumn(ColumnNames.TextColumn(), typeof(string), "", MappingType.Element);
            dataTable.Columns.Add(dataColumn);
            dataColumn = new DataColumn(ColumnNames.ValueColumn(), typeof(string), "", MappingType.Element);
            dataTable.Columns.Add(dataColumn);
            dataColumn = new DataColumn(ColumnNames.DetailColumn(), typeof(string), "", MappingType.Element);
            dataTable.Columns.Add(dataColumn);
            return dataTable;
        }

		public virtual DataTable Source()
        {
            DataTable dataTable = CreateTable();
            DataRow dataRow = dataTable.NewRow();
            // Kind code: N for a HashFieldSet, S for a ProjectFieldSet, U for any other field.
            string label = FieldSet.ValueLabels.DefaultLabel();
			if (this is HashFieldSet)
            {
                label = FieldSet.ValueLabels.PrimaryLabel();
            }
            else if (this is ProjectFieldSet)
            {
                label = FieldSet.ValueLabels.SecondaryLabel();
            }
            // Only three columns are filled; DetailColumn stays DBNull here and
            // ProjectFieldSet.Source sets it afterwards.
            dataRow[ColumnNames.KindColumn()] = label;
            dataRow[ColumnNames.TextColumn()] = this.Text();
            dataRow[ColumnNames.ValueColumn()] = this.Name();
            dataTable.Rows.Add(dataRow);
            return dataTable;
        }
        
        /// <summary>
        /// Reset all value source's cached values
        /// </summary>
		public void ResetValues()
        {
            foreach (ColumnDescriptor item in this.items)
            {
                item.SetCached(false);
            }
        }   

    }
}
