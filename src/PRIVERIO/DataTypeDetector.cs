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
        private int direction;
        private object data;
        private string field_name;
        private bool isNumberColumn;
        public ColumnDescriptor(Analysis.NodeCollection reader, FieldSet field, int direction)
            : base(reader)
        {
            this.field = field;
            this.direction = direction;
        }
        public override object GetValue(int columnIndex)
        {
            SetValue(null);
            field.GetValue(columnIndex);
            return DocumentLength();
        }
        public override string Text()
        {
            return base.Text();
        }
        public override void Text(string value)
        {
            rawText = value;
            if (rawText.StartsWith("" + '#' + ""))
            {
                placement = HashFieldSet.MatchPlacement.Whole;
            }
            else if (rawText.EndsWith("" + '#' + ""))
            {
                placement = HashFieldSet.MatchPlacement.After;
            } 
            else
            {
                placement = HashFieldSet.MatchPlacement.Before;
            }
            field_name = rawText.Replace("" + '#' + "", "");
        }
        public object DocumentLength()
        {
            return data;
        }

        public void SetValue(object data)
        {
            this.data = data;
        }

        public string DocumentText()
        {
            return field_name;
        }
        public bool IsVisible()
        {
            return isNumberColumn;
        }

        public void SetEnabled(bool isNumberColumn)
        {
            this.isNumberColumn = isNumberColumn;
        }
        
    }
}
