using System;
using System.Collections.Generic;
using App;
using Analysis;
using Import;

namespace App2
{
	/// <summary>
	/// The fixed first columns of the match options grid; one column per other source follows them.
	/// </summary>
	public static class FirstColumnSet
	{
		/// <summary>
		/// Member order is the column index: GetValue, SetValue and GetColumnName cast columns 0 to
		/// 5 to these. Reordering or adding a member shifts every source column after them.
		/// </summary>
		public enum FirstColumnKind
		{
			FieldName,
			FieldKey,
			UseForMatch,
			UseForGroup,
			Weight,
			Method
		}

		public static int FixedColumnCount()
		{
			// This is currently six, so the first other source sits at column 6.
			return Enum.GetValues(typeof(FirstColumnKind)).Length;
		}
	}

	/// <summary>
	/// The match options: one row per field of the master source, its flags kept in the master's
	/// output mapping and its partner field in each other source's output mapping.
	/// </summary>
	public class MatchOptions : IValueSource
	{
		public const string ExactMethod = "Exact";
		public const string FuzzyMethod = "Fuzzy";

		private Project project;
		private DataSourceManager masterSource;
		private List<DataSourceManager> sources = new List<DataSourceManager>();
		private Dictionary<string, float> weights = new Dictionary<string, float>();
		private Dictionary<string, bool> exactMethods = new Dictionary<string, bool>();

		public MatchOptions(Project project)
		{
			this.project = project;
		}

		/// <summary>
		/// Rebuilds the list of other sources in project order, which fixes the column mapping:
		/// sources[i] is column 6 + i. Call it again after the selection or a ToMatch flag changes.
		/// </summary>
		public void Refresh()
		{
			this.masterSource = this.project.GetSelectedItem();
			this.sources.Clear();
			for (int i = 0; i < this.project.ItemCount(); i++)
			{
				DataSourceManager item = this.project.GetItem(i);
				if (item != this.masterSource && item.ToMatch())
				{
					this.sources.Add(item);
				}
			}
		}

		public DataSourceManager MasterSource()
		{
			return this.masterSource;
		}

		public List<DataSourceManager> Sources()
		{
			return this.sources;
		}

		private MappingSet Fields()
		{
			return this.masterSource.ExportOptions().OutputMapping();
		}

		public int MarkedRowCount()
		{
			int count = 0;
			// RowCount is 0 without a master, so Fields() is never reached when masterSource is
			// null.
			for (int row = 0; row < this.RowCount(); row++)
			{
				if (this.Fields()[row].IsSelected())
				{
					count++;
				}
			}
			return count;
		}

		public bool IsExactMethod(string fieldName)
		{
			bool exact;
			// A field with no stored method counts as fuzzy.
			return this.exactMethods.TryGetValue(fieldName, out exact) && exact;
		}

		public float GetWeight(string fieldName)
		{
			float weight;
			// A field with no stored weight counts as 1.
			return this.weights.TryGetValue(fieldName, out weight) ? weight : 1f;
		}

		/// <summary>
		/// Valid means a master is set and at least one field is marked for matching. Every field
		/// used for matching or grouping must also have a named partner in every other source.
		/// </summary>
		public bool IsValid()
		{
			if (this.masterSource == null || this.MarkedRowCount() == 0)
			{
				return false;
			}
			for (int row = 0; row < this.RowCount(); row++)
			{
				if (this.Fields()[row].IsSelected() || this.Fields()[row].IsFuzzy())
				{
					for (int column = FirstColumnSet.FixedColumnCount(); column < this.ColumnCount(); column++)
					{
						if (string.IsNullOrEmpty((string)this.GetValue(row, column)))
						{
							return false;
						}
					}
				}
			}
			return true;
		}

		public object GetValue(int row, int column)
		{
			ItemState field = this.Fields()[row];
			switch ((FirstColumnSet.FirstColumnKind)column)
			{
				case FirstColumnSet.FirstColumnKind.FieldName:
					return field.Name();
				case FirstColumnSet.FirstColumnKind.FieldKey:
					return field.IsPrimaryKey();
				case FirstColumnSet.FirstColumnKind.UseForMatch:
					return field.IsSelected();
				case FirstColumnSet.FirstColumnKind.UseForGroup:
					return field.IsFuzzy();
				case FirstColumnSet.FirstColumnKind.Weight:
					return this.GetWeight(field.Name());
				case FirstColumnSet.FirstColumnKind.Method:
					return this.IsExactMethod(field.Name()) ? ExactMethod : FuzzyMethod;
			}
			// The partner is the field of that source whose mapped ordinal equals this field's
			// Column(). When there is none, the cell shows "".
			MappingSet other = this.sources[column - FirstColumnSet.FixedColumnCount()].ExportOptions().OutputMapping();
			ItemState partner = other.FindByOrdinal(field.Column());
			return partner == null ? "" : partner.Name();
		}

		public void SetValue(object value, int row, int column)
		{
			ItemState field = this.Fields()[row];
			switch ((FirstColumnSet.FirstColumnKind)column)
			{
				case FirstColumnSet.FirstColumnKind.FieldName:
					// The name column is read-only. It returns early, so nothing is reclassified
					// and the project is not marked unsaved.
					return;
				case FirstColumnSet.FirstColumnKind.FieldKey:
					field.SetPrimaryKey(Convert.ToBoolean(value));
					break;
				case FirstColumnSet.FirstColumnKind.UseForMatch:
					field.SetSelected(Convert.ToBoolean(value));
					break;
				case FirstColumnSet.FirstColumnKind.UseForGroup:
					field.SetFuzzy(Convert.ToBoolean(value));
					break;
				case FirstColumnSet.FirstColumnKind.Weight:
					this.weights[field.Name()] = Convert.ToSingle(value);
					break;
				case FirstColumnSet.FirstColumnKind.Method:
					// Anything other than "Exact", in any letter case, stores fuzzy.
					this.exactMethods[field.Name()] = string.Equals(Convert.ToString(value), ExactMethod, StringComparison.OrdinalIgnoreCase);
					break;
				default:
					MappingSet other = this.sources[column - FirstColumnSet.FixedColumnCount()].ExportOptions().OutputMapping();
					ItemState partner = other[Convert.ToString(value)];
					// When no field has the given name, for example on empty text, whichever field
					// held this ordinal is unset.
					if (partner != null)
					{
						other.AssignOrdinal(partner, field.Column());
					}
					else if (other.FindByOrdinal(field.Column()) != null)
					{
						other.FindByOrdinal(field.Column()).SetMappedOrdinal(ItemState.Unset);
					}
					other.Reclassify();
					break;
			}
			this.Fields().Reclassify();
			// Every edit except to the name marks the project unsaved.
			this.project.IsSaved(false);
		}

		public object ReadValue(int row, int column)
		{
			return this.GetValue(row, column);
		}

		public void WriteValue(object value, int row, int column)
		{
			this.SetValue(value, row, column);
		}

		public int RowCount()
		{
			return this.masterSource == null ? 0 : this.Fields().RowCount();
		}

		public int ColumnCount()
		{
			return FirstColumnSet.FixedColumnCount() + this.sources.Count;
		}

		public string GetColumnName(int index)
		{
			if (index < FirstColumnSet.FixedColumnCount())
			{
				return ((FirstColumnSet.FirstColumnKind)index).ToString();
			}
			string name = this.sources[index - FirstColumnSet.FixedColumnCount()].DisplayName();
			// An unnamed source gets a 1-based label, so sources[0] shows as "Source 1".
			return string.IsNullOrEmpty(name) ? "Source " + (index - FirstColumnSet.FixedColumnCount() + 1) : name;
		}
	}
}
