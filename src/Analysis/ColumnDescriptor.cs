/*
 * Describes one column of a BindableRowList as a bindable property. It keeps the owning list, the
 * column index, the name and the value type, and forwards GetValue and SetValue to the list's
 * ReadCell and WriteCell along with the row-index component a binder supplies.
 */
using System;
using System.ComponentModel;

namespace Analysis
{
	public class ColumnDescriptor : System.ComponentModel.PropertyDescriptor
	{
		private System.String columnName;
		/// <summary>
		/// The base receives the name and no attributes; the name is also kept for the Name
		/// override.
		/// </summary>
		public ColumnDescriptor(Analysis.BindableRowList list, int column, System.String name, System.Type type, bool readOnly) : base(name, null)
		{
			this.columnName = name;
			propertyType = type;
			isReadOnly = readOnly;
			owner = list;
			columnIndex = column;
		}
		public override bool CanResetValue(System.Object component)
		{
			return false;
		}
		public override System.Object GetValue(System.Object component)
		{
			return owner.ReadCell(component, columnIndex);
		}
		/// <summary>
		/// Forwards whatever IsReadOnly says; whether the value is stored is decided by the list's
		/// write-through setting.
		/// </summary>
		public override void SetValue(System.Object component, System.Object value)
		{
			owner.WriteCell(component, columnIndex, value);
		}
		public override bool IsReadOnly
		{
			get
			{
				return isReadOnly;
			}
		}
		public override System.String Name
		{
			get
			{
				return columnName;
			}
		}
		public override System.Type ComponentType
		{
			get
			{
				return typeof(Analysis.BindableRowList);
			}
		}
		public override System.Type PropertyType
		{
			get
			{
				return propertyType;
			}
		}
		public override void ResetValue(System.Object component)
		{
		}
		/// <summary>
		/// Returns true for every component.
		/// </summary>
		public override bool ShouldSerializeValue(System.Object component)
		{
			return true;
		}
		private System.Type propertyType;
		private bool isReadOnly;
		private Analysis.BindableRowList owner;
		private int columnIndex;
	}
}
