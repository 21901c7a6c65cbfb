using System;
using System.Collections.Generic;
using App;
using App2;

namespace Import
{
	/// <summary>
	/// The rows of one data source, loaded from its provider, with the cleaning rules of its fields.
	/// Read by the data grids (IValueSource) and, through TransformingDataSource, by the matcher (Open/MoveNext/ReadField).
	/// </summary>
	public class DataImport : IValueSource
	{
		private Project owner;

		private IFileDataSource provider;

		private TreeNode sourceRule;

		private List<object[]> rows = new List<object[]>();

		private int fieldCount;

		/// <summary>
		/// -1 means before the first row, so MoveNext must be called before ReadField.
		/// </summary>
		private int position = -1;

		public DataImport(Project owner, IFileDataSource provider, TreeNode sourceRule)
		{
			this.owner = owner;
			this.provider = provider;
			this.sourceRule = sourceRule;
		}

		/// <summary>
		/// Reads every row of the provider: a query when the source has one, else its table or file.
		/// </summary>
		public void Load()
		{
			ProjectDescriptor settings = this.provider.ToSettings();
			// A non-empty query takes precedence over the schema and table.
			if (!string.IsNullOrEmpty(settings.Query))
			{
				this.provider.Open(settings.Query, false);
			}
			else
			{
				this.provider.OpenFile(settings.GetSchemaName(), settings.DisplayName, false);
			}
			IDataSource source = this.provider;
			this.fieldCount = source.FieldCount;
			// Every load replaces the cached rows and holds the whole source in memory.
			this.rows.Clear();
			while (source.MoveNext())
			{
				object[] row = new object[this.fieldCount];
				for (int i = 0; i < this.fieldCount; i++)
				{
					row[i] = source.ReadField(i);
				}
				this.rows.Add(row);
			}
			// Once the rows are copied the provider is closed, and all later reads come from rows.
			source.Close();
			this.position = -1;
		}

		public int RecordCount()
		{
			return this.rows.Count;
		}

		public object ReadValue(int row, int column)
		{
			return this.rows[row][column];
		}

		public void WriteValue(object value, int row, int column)
		{
			this.rows[row][column] = value;
		}

		public int RowCount()
		{
			return this.rows.Count;
		}

		public int ColumnCount()
		{
			return this.fieldCount;
		}

		public string GetColumnName(int index)
		{
			return this.provider.Mapping[index].Name();
		}

		/// <summary>
		/// The name is ignored. Without reload the cached rows are only rewound.
		/// </summary>
		public void Open(string name, bool reload)
		{
			if (reload)
			{
				this.Load();
			}
			this.position = -1;
		}

		public void Close()
		{
			this.provider.Close();
		}

		public bool MoveNext()
		{
			this.position++;
			// Past the end, ReadField throws ArgumentOutOfRangeException.
			return this.position < this.rows.Count;
		}

		public int FieldCount
		{
			get { return this.fieldCount; }
		}

		public MappingSet Mapping
		{
			get { return this.provider.Mapping; }
		}

		public object ReadField(int index)
		{
			return this.rows[this.position][index];
		}

		private NodeCollection fieldsCleaning;

		/// <summary>
		/// One rule per column; a column's rule inherits the source's rule while it is enabled.
		/// </summary>
		public NodeCollection FieldsCleaning()
		{
			// Built once, from the columns present at the first call. A later Load with another
			// field count does not rebuild it, and a call before Load caches an empty collection.
			if (this.fieldsCleaning == null)
			{
				this.fieldsCleaning = new NodeCollection(this.owner);
				for (int i = 0; i < this.ColumnCount(); i++)
				{
					TreeNode rule = new TreeNode();
					rule.Name = this.GetColumnName(i);
					// The parent link makes the column's rule inherit the source rule.
					rule.Parent = this.sourceRule;
					this.fieldsCleaning.Add(rule);
				}
			}
			return this.fieldsCleaning;
		}
	}
}
