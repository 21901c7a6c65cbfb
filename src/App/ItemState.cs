/*
 * Holds one column's settings and keeps its flags consistent. A primary key is never selected or
 * transferred, and selecting an item clears its transfer flag. Fuzzy and cross-column matching can
 * only be set on a selected item. Each setter checks the current flags, so call order matters:
 * SetFuzzy called before SetSelected(true) has no effect.
 */
using System;

namespace App
{
	public class ItemState
	{
		public const int Unset = -1;

		private String name = Resources2.C("");
		private int column;				// column in the origional file
		private int mappedOrdinal = Unset;
		private bool primaryKey;
		private bool transfer;
		private bool selected;
		private bool crossColumn;
		private bool fuzzy;
		private Type type;
		private int width;

		public ItemState()
		{
		}

		public String Name()
		{
			return this.name;
		}

		public void SetName(String value)
		{
			this.name = value;
		}

		public int Column()
		{
			return this.column;
		}

		public void SetColumn(int value)
		{
			this.column = value;
			// The mapped ordinal follows only the first column set. SetColumn(3) followed by
			// SetColumn(5) leaves it at 3, unless SetMappedOrdinal changed it first.
			if (this.MappedOrdinal() == Unset) {
				SetMappedOrdinal(value);
			}
		}

		public int MappedOrdinal()
		{
			return this.mappedOrdinal;
		}

		public void SetMappedOrdinal(int value)
		{
			this.mappedOrdinal = value;
		}

		public bool IsPrimaryKey()
		{
			return this.primaryKey;
		}

		public void SetPrimaryKey(bool value)
		{
			this.primaryKey = value;
			// Clearing the primary key later does not restore the earlier transfer or selection.
			if (this.primaryKey) {
				this.transfer = false;
				this.selected = false;
			}
		}

		public bool IsTransfer()
		{
			return this.transfer;
		}

		public void SetTransfer(bool value)
		{
			this.transfer = !this.IsSelected() && !this.IsPrimaryKey() ?
				value : false;
		}

		public bool IsSelected()
		{
			return this.selected;
		}

		public void SetSelected(bool value)
		{
			if (!this.primaryKey) {
				this.selected = value;
				// Deselecting drops fuzzy and cross-column so neither outlives the selection.
				if (!this.selected) {
					this.fuzzy = false;
					this.crossColumn = false;
				} else {
					this.transfer = false;
				}
			}
		}

		public bool IsFuzzy()
		{
			return this.fuzzy;
		}

		public void SetFuzzy(bool value)
		{
			this.fuzzy = this.IsSelected() ?
				value : false;
		}

		public bool IsCrossColumn()
		{
			return this.crossColumn;
		}

		public void SetCrossColumn(bool value)
		{
			this.crossColumn = this.IsSelected() ?
				value : false;
		}

		public bool HasAnyState()
		{
			return this.IsPrimaryKey() || this.IsSelected() || this.IsTransfer();
		}

		public Type ItemType
		{
			get { return type; }
		}

		public void SetDataType(Type value)
		{
			this.type = value;
		}

		public int Width()
		{
			return width;
		}

		public void SetWidth(int value)
		{
			this.width = value;
		}
	}
}
