using System;

namespace App
{
	public class ItemState
	{
		public const int Unset = -1;

		private String name = Resources2.C("");
		private int column;				// column in the origional file
		private int indirElement = Unset;
		private bool visible;
		private bool filterOn;
		private bool matchOn;
		private bool scanOn;
		private bool displayOn;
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
			if (this.MappedOrdinal() == Unset) {
				SetMappedOrdinal(value);
			}
		}

		public int MappedOrdinal()
		{
			return this.indirElement;
		}

		public void SetMappedOrdinal(int value)
		{
			this.indirElement = value;
		}

		public bool IsPrimaryKey()
		{
			return this.visible;
		}

		public void SetPrimaryKey(bool value)
		{
			this.visible = value;
			if (this.visible) {
				this.filterOn = false;
				this.matchOn = false;
			}
		}

		public bool IsTransfer()
		{
			return this.filterOn;
		}

		public void SetTransfer(bool value)
		{
			this.filterOn = !this.IsVisible() && !this.IsPrimaryKey() ?
				value : false;
		}

		public bool IsVisible()
		{
			return this.matchOn;
		}

		public void SetIsVisible(bool value)
		{
			if (!this.visible) {
				this.matchOn = value;
				if (!this.matchOn) {
					this.displayOn = false;
					this.scanOn = false;
				} else {
					this.filterOn = false;
				}
			}
		}

		public bool IsExpanded()
		{
			return this.displayOn;
		}

		public void SetIsExpanded(bool value)
		{
			this.displayOn = this.IsVisible() ?
				value : false;
		}

		public bool IsChecked()
		{
			return this.scanOn;
		}

		public void SetIsChecked(bool value)
		{
			this.scanOn = this.IsVisible() ?
				value : false;
		}

		public bool HasAnyState()
		{
			return this.IsPrimaryKey() || this.IsVisible() || this.IsTransfer();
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
