/*
 * Wraps another FieldSet as a selectable column. Setting its text parses a delimiter-marked
 * pattern into a match placement and a bare field name. Reading a value clears the stored data,
 * delegates to the wrapped field, then returns whatever was stored through SetValue meanwhile, or
 * null.
 */
using System;
using System.Data;
using App;

namespace App
{
    /// <summary>
    /// Selectable source field
    /// </summary>
    public class ColumnDescriptor : HashFieldSet
    {
        private FieldSet field;
        private int index;
        private object data;
        private string fieldName;
        private bool cached;
        public ColumnDescriptor(Analysis.NodeCollection source, FieldSet field, int index)
            : base(source)
        {
            this.field = field;
            this.index = index;
        }
        /// <summary>
        /// Clearing first means a value from an earlier call is never returned again, and the
        /// wrapped field's own return value is discarded.
        /// </summary>
        public override object GetValue(int columnIndex)
        {
            SetValue(null);
            field.GetValue(columnIndex);
            return CachedValue();
        }
        public override string Text()
        {
            return base.Text();
        }
        public override void Text(string value)
        {
            rawText = value;
            // A leading delimiter wins even when one also trails, so such a value gives Whole. A
            // value that only ends with the delimiter gives After, and one with neither gives
            // Before. The value must not be null.
            if (rawText.StartsWith(HashFieldSet.Delimiter + ""))
            {
                placement = HashFieldSet.MatchPlacement.Whole;
            }
            else if (rawText.EndsWith(HashFieldSet.Delimiter + ""))
            {
                placement = HashFieldSet.MatchPlacement.After;
            } 
            else
            {
                placement = HashFieldSet.MatchPlacement.Before;
            }
            // Every occurrence of the delimiter is removed, not only the leading or trailing one.
            fieldName = rawText.Replace(HashFieldSet.Delimiter + "", "");
        }
        public object CachedValue()
        {
            return data;
        }

        public void SetValue(object data)
        {
            this.data = data;
        }

        public string FieldName()
        {
            return fieldName;
        }
        public bool IsCached()
        {
            return cached;
        }

        public void SetCached(bool cached)
        {
            this.cached = cached;
        }
        
    }
}
