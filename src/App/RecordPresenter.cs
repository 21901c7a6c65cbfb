using System;
using System.Collections.Generic;
using System.Data;
using Analysis;
using Import;

namespace App
{
	/// <summary>
	/// The output fields of a data source: its columns followed by the fields built
	/// by the field collections of its columns (one collection per column, Model).
	/// </summary>
	public class RecordPresenter : IValueSource
	{
		// set at start from the verification of the installed files
		public static bool EnableCache;

		private App2.Project project;
		private TransformingDataSource view;
		private NodeGroup model;
		private List<ColumnDescriptor> fields = new List<ColumnDescriptor>();
		private List<string> fieldNames = new List<string>();
		private MappingSet outputMapping = new MappingSet();
		private int position = -1;

		public RecordPresenter(App2.Project project, TransformingDataSource view, NodeGroup groups)
		{
			this.project = project;
			this.view = view;
			// One collection per view column, each holding its column index and not rolled up.
			this.model = new NodeGroup(project, new NodeGroup.SourceProvider(groups.Sources), groups);
			for (int i = 0; i < view.ColumnCount(); i++)
			{
				Analysis.NodeCollection column = new Analysis.NodeCollection(project, view.GetColumnName(i), false);
				column.SetColumnIndex(i);
				column.SetRolledUp(false);
				this.model.AddCollection(column);
			}
			this.Initialize();
		}

		public NodeGroup Model
		{
			get
			{
				return this.model;
			}
		}

		public MappingSet OutputMapping()
		{
			return this.outputMapping;
		}

		/// <summary>
		/// Builds the fields of every column from the fields its collection uses
		/// </summary>
		public void Reset()
		{
			this.fields.Clear();
			this.fieldNames.Clear();
			// The first source feeds every derived field, so Sources() must not be empty.
			IValueSource source = this.model.Sources()[0];
			for (int i = 0; i < this.model.RowCount(); i++)
			{
				Analysis.NodeCollection column = this.model.GetCollection(i);
				Analysis.NodeCollection rules = column.GetRootGroup();
				for (int j = 0; j < rules.RowCount(); j++)
				{
					// Each rule is copied into a new field set of the same kind: a ProjectFieldSet
					// keeps its word list, and anything else becomes a HashFieldSet.
					FieldSet rule = rules[j];
					FieldSet field;
					if (rule is ProjectFieldSet)
					{
						ProjectFieldSet entry = new ProjectFieldSet(this.project, column);
						entry.SetWords(((ProjectFieldSet)rule).Words());
						field = entry;
					}
					else
					{
						field = new HashFieldSet(column);
					}
					field.CopyFrom(rule);
					field.SetCollection(column);
					field.SetSource(source);
					string name = (column.Title() + " " + rule.Name()).Trim();
					for (int k = 0; k < field.ItemCount(); k++)
					{
						ColumnDescriptor descriptor = field.GetItem(k);
						this.fields.Add(descriptor);
						// A field with several items names each one "<title> <rule> <item field>".
						// A single item takes just "<title> <rule>".
						this.fieldNames.Add(field.ItemCount() > 1 ? name + " " + descriptor.FieldName() : name);
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the fields and the output mapping; fields kept by name keep their options
		/// </summary>
		public void Initialize()
		{
			// Reset must run first so that ColumnCount counts the new fields. The old mapping is
			// saved as a table before clearing so that MergeFromTable can restore options by name.
			this.Reset();
			DataTable previous = this.outputMapping.ToDataTable();
			this.outputMapping.ClearItems();
			for (int i = 0; i < this.ColumnCount(); i++)
			{
				// View columns get a plain ItemState. Derived columns use the descriptor itself,
				// which ReadField recognises. With 3 view columns, column 4 maps to fields[1].
				ItemState item = i < this.view.ColumnCount() ? new ItemState() : this.fields[i - this.view.ColumnCount()];
				item.SetName(this.GetColumnName(i));
				item.SetDataType(typeof(string));
				this.outputMapping.AddItem(item);
			}
			this.outputMapping.MergeFromTable(previous);
		}

		public void Open(string name, bool reload)
		{
			// MoveNext increments before testing, so the first call lands on row 0 and an empty
			// view returns false at once.
			this.position = -1;
		}

		public void Close()
		{
			this.outputMapping.Reclassify();
		}

		public bool MoveNext()
		{
			this.position++;
			return this.position < this.RowCount();
		}

		public object ReadField(int ordinal)
		{
			ItemState item = this.outputMapping[ordinal];
			if (item is ColumnDescriptor)
			{
				return ((ColumnDescriptor)item).GetValue(this.position);
			}
			return this.view.ReadValue(this.position, ordinal);
		}

		public string GetSourceFieldName(int ordinal)
		{
			return this.outputMapping[ordinal].Name();
		}

		public object ReadValue(int row, int column)
		{
			if (column < this.view.ColumnCount())
			{
				return this.view.ReadValue(row, column);
			}
			return this.fields[column - this.view.ColumnCount()].GetValue(row);
		}

		public void WriteValue(object value, int row, int column)
		{
			// Derived columns are computed from the view, so writes to them are ignored.
			if (column < this.view.ColumnCount())
			{
				this.view.WriteValue(value, row, column);
			}
		}

		public int RowCount()
		{
			return this.view.RowCount();
		}

		public int ColumnCount()
		{
			return this.view.ColumnCount() + this.fields.Count;
		}

		public string GetColumnName(int index)
		{
			if (index < this.view.ColumnCount())
			{
				return this.view.GetColumnName(index);
			}
			return this.fieldNames[index - this.view.ColumnCount()];
		}
	}
}
