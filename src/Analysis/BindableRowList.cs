/*
 * Exposes an App.IValueSource grid to data binding as a list whose items are row indices and whose
 * properties are its columns. The constructor stores the source and builds one ColumnDescriptor
 * per column. A binder gets those descriptors through ITypedList.GetItemProperties and gets items
 * through the IList indexer, which hands back the index itself. It then passes that index to a
 * descriptor, which calls back into ReadCell or WriteCell here. Successful writes raise
 * ListChanged, while sorting, searching, adding, inserting and removing throw
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace Analysis
{
	public class BindableRowList : System.Collections.ICollection, System.Collections.IEnumerable, System.Collections.IList, System.ComponentModel.IBindingList, System.ComponentModel.ITypedList
	{
		/// <summary>
		/// Read on every call, so Count and the cell values follow the source as it is now.
		/// </summary>
		private App.IValueSource source;
		public BindableRowList(App.IValueSource source)
		{
			// The source must be stored before BuildProperties runs, because that method reads
			// counts and values from it.
			this.source = source;
			this.BuildProperties();
		}
		public virtual App.IValueSource GetSource()
		{
			return source;
		}
		/// <summary>
		/// Used as the cell value in place of the stored one when write-through is off; row and
		/// column are formatted into the format string returned by App.Resources2.C.
		/// </summary>
		public virtual System.Object FormatCell(int row, int column)
		{
			return string.Format(App.Resources2.C(""), row, column);
		}
		public virtual bool IsWriteThrough()
		{
			return this.writeThrough;
		}
		/// <summary>
		/// Changes only how later reads and writes behave; the descriptors built at construction
		/// stay the same.
		/// </summary>
		public virtual void SetWriteThrough(bool value)
		{
			this.writeThrough = value;
		}
		public int GetRowCount()
		{
			return this.source.RowCount();
		}
		public int GetColumnCount()
		{
			return this.source.ColumnCount();
		}
		/// <summary>
		/// Called once from the constructor, so a column added to the source later gets no
		/// descriptor.
		/// </summary>
		protected virtual void BuildProperties()
		{
			System.ComponentModel.PropertyDescriptor[] descriptors;
			descriptors = new System.ComponentModel.PropertyDescriptor[this.GetColumnCount()];
			int column;
			for (column = 0; column < this.GetColumnCount(); column++)
			{
				System.Type type;
				// Stays String for a column with no rows or with only null and DBNull values.
				type = typeof(System.String);
				int row;
				// Scans top-down and stops at the first real value, so null, DBNull, 5 gives Int32
				// and later rows are never checked.
				for (row = 0; row < this.GetRowCount(); row++)
				{
					System.Object value;
					value = this.GetSource().ReadValue(row, column);
					if (value != null && value != System.DBNull.Value)
					{
						type = value.GetType();
						break;
					}
				}
				if (type != typeof(System.String))
				{
					System.Console.WriteLine("!");
				}
				// Each descriptor is created with readOnly false.
				descriptors[column] = new Analysis.ColumnDescriptor(this, column, this.GetColumnName(column), type, false);
			}
			this.properties = new System.ComponentModel.PropertyDescriptorCollection(descriptors);
		}
		/// <summary>
		/// The component is the boxed int from the IList indexer; unboxing anything else throws
		/// InvalidCastException, and a null component throws NullReferenceException.
		/// </summary>
		internal System.Object ReadCell(System.Object component, int column)
		{
			int row;
			row = ((int)(component));
			// With write-through off, reads show FormatCell text instead of the source's value.
			if (!this.IsWriteThrough())
			{
				return this.FormatCell(row, column);
			}
			return this.GetSource().ReadValue(row, column);
		}
		internal void WriteCell(System.Object component, int column, System.Object value)
		{
			// With write-through off, the write is dropped and no ListChanged event is raised.
			if (!this.IsWriteThrough())
			{
				return;
			}
			int row;
			row = ((int)(component));
			this.GetSource().WriteValue(value, row, column);
			// The old and new index are both the edited row, so a binder refreshes only that row.
			this.OnListChanged(new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.ItemChanged, row, row));
		}
		void System.ComponentModel.IBindingList.AddIndex(System.ComponentModel.PropertyDescriptor property)
		{
			throw new System.NotSupportedException();
		}
		System.Object System.ComponentModel.IBindingList.AddNew()
		{
			throw new System.NotSupportedException();
		}
		public virtual System.String GetColumnName(int column)
		{
			return this.GetSource().GetColumnName(column);
		}
		/// <summary>
		/// Forwards to the explicit IBindingList.AddNew, which throws NotSupportedException.
		/// </summary>
		public virtual void AddNew()
		{
			((System.ComponentModel.IBindingList)(this)).AddNew();
		}
		/// <summary>
		/// Cells may be edited but rows may not be added or removed, which matches AllowNew and
		/// AllowRemove being false.
		/// </summary>
		bool System.ComponentModel.IBindingList.AllowEdit
		{
			get
			{
				return true;
			}
		}
		bool System.ComponentModel.IBindingList.AllowNew
		{
			get
			{
				return false;
			}
		}
		bool System.ComponentModel.IBindingList.AllowRemove
		{
			get
			{
				return false;
			}
		}
		void System.ComponentModel.IBindingList.ApplySort(System.ComponentModel.PropertyDescriptor property, System.ComponentModel.ListSortDirection direction)
		{
			throw new System.NotSupportedException();
		}
		int System.ComponentModel.IBindingList.Find(System.ComponentModel.PropertyDescriptor property, System.Object key)
		{
			throw new System.NotSupportedException();
		}
		bool System.ComponentModel.IBindingList.IsSorted
		{
			get
			{
				return false;
			}
		}
		void System.ComponentModel.IBindingList.RemoveIndex(System.ComponentModel.PropertyDescriptor property)
		{
			throw new System.NotSupportedException();
		}
		private System.ComponentModel.ListChangedEventHandler listChanged;
		public event System.ComponentModel.ListChangedEventHandler ListChanged
		{
			add
			{
				listChanged += value;
			}
			remove
			{
				listChanged -= value;
			}
		}
		/// <summary>
		/// Raised only when at least one handler is attached.
		/// </summary>
		protected virtual void OnListChanged(System.ComponentModel.ListChangedEventArgs e)
		{
			if (listChanged != null)
				listChanged(this, e);
		}
		void System.ComponentModel.IBindingList.RemoveSort()
		{
			throw new System.NotSupportedException();
		}
		System.ComponentModel.ListSortDirection System.ComponentModel.IBindingList.SortDirection
		{
			get
			{
				return System.ComponentModel.ListSortDirection.Ascending;
			}
		}
		System.ComponentModel.PropertyDescriptor System.ComponentModel.IBindingList.SortProperty
		{
			get
			{
				return null;
			}
		}
		bool System.ComponentModel.IBindingList.SupportsChangeNotification
		{
			get
			{
				return true;
			}
		}
		bool System.ComponentModel.IBindingList.SupportsSorting
		{
			get
			{
				return false;
			}
		}
		bool System.ComponentModel.IBindingList.SupportsSearching
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Ignores listAccessors and returns the collection built in the constructor on every call.
		/// </summary>
		System.ComponentModel.PropertyDescriptorCollection System.ComponentModel.ITypedList.GetItemProperties(System.ComponentModel.PropertyDescriptor[] listAccessors)
		{
			return properties;
		}
		System.String System.ComponentModel.ITypedList.GetListName(System.ComponentModel.PropertyDescriptor[] listAccessors)
		{
			return "";
		}
		public virtual int Count
		{
			get
			{
				return this.GetRowCount();
			}
		}
		public virtual bool IsSynchronized
		{
			get
			{
				return false;
			}
		}
		public virtual System.Object SyncRoot
		{
			get
			{
				return this;
			}
		}
		public virtual bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Fixed size, consistent with Add, Insert, Remove and RemoveAt throwing.
		/// </summary>
		public virtual bool IsFixedSize
		{
			get
			{
				return true;
			}
		}
		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			return null;
		}
		public virtual void CopyTo(System.Array array, int index)
		{
		}
		public virtual int Add(System.Object value)
		{
			throw new System.NotSupportedException();
		}
		public virtual void Clear()
		{
			throw new System.NotSupportedException();
		}
		public virtual bool Contains(System.Object value)
		{
			throw new System.NotSupportedException();
		}
		public virtual int IndexOf(System.Object value)
		{
			throw new System.NotSupportedException();
		}
		public virtual void Insert(int index, System.Object value)
		{
			throw new System.NotSupportedException();
		}
		public virtual void Remove(System.Object value)
		{
			throw new System.NotSupportedException();
		}
		public virtual void RemoveAt(int index)
		{
			throw new System.NotSupportedException();
		}
		/// <summary>
		/// Each item is its own row number, and this boxed int is the component that
		/// ColumnDescriptor passes back to ReadCell and WriteCell.
		/// </summary>
		System.Object System.Collections.IList.this[int index]
		{
			get
			{
				return index;
			}
			set
			{
			}
		}
		private System.ComponentModel.PropertyDescriptorCollection properties;
		private bool writeThrough = true;
	}
}
