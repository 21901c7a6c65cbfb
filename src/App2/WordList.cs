/*
 * Keeps a lowercased word list that is saved to and loaded from a file in the data folder, and
 * exposes it to a grid as a value source. The list keeps insertion order, and the dictionary
 * answers membership tests case-insensitively. Add, Remove, ClearTags and WriteValue on a changed
 * word clear the saved flag, and Save and SetFilePath set it again. SetFilePath checks the flag
 * before it switches files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using App;

namespace App2
{
#region Check Box Lists
	public class WordList : IValueSource, IRowProcessor
	{
		Project context;
		string filePath = "";
		private List<string> tags = new List<string>();
		/// <summary>
		/// Keys are lowercased words; Add and Remove lowercase their input first so this dictionary
		/// and the list stay in step.
		/// </summary>
		private Dictionary<string, bool> tagLookup = new Dictionary<string, bool>();
		private bool saved = true;

		public WordList(Project project)
		{
			this.context = project;
		}

		public static string FileExtension()
		{
			return Resources2.C("");
		}

		public string this[int which]
		{
			get
			{
				return this.tags[which];
			}
			set
			{
				this.tags[which] = value;
			}
		}

		public void Add(string item)
		{
			item = item.ToLower();

			if (!this.tagLookup.ContainsKey(item)) {
				this.tags.Add(item);
				this.tagLookup.Add(item, true);

				SetSaved(false);
			}
		}

		public void Remove(string item)
		{
			item = item.ToLower();

			if (this.tagLookup.ContainsKey(item)) {
				this.tags.Remove(item);
				this.tagLookup.Remove(item);

				SetSaved(false);
			}
		}

		public void ClearTags()
		{
			this.tags.Clear();
			this.tagLookup.Clear();

			SetSaved(false);
		}

		public bool ContainsTag(string item)
		{
			item = item.ToLower();
			return this.tagLookup.ContainsKey(item);
		}

		public void Save()
		{
			DataTransfer.ExportToXml(this, "WordList", this.FullPath());
			SetSaved(true);
		}

		public Project Context()
		{
			return this.context;
		}

		public bool IsSaved()
		{
			return this.saved;
		}

		public void SetSaved(bool value)
		{
			this.saved = value;
		}

		public string FilePath()
		{
			return this.filePath;
		}

		public void SetFilePath(string name)
		{
			string path = PathHelper.DataFolderWithSeparator() + name + FileExtension();

			// Answering No keeps the current file and its unsaved words.
			if (!this.IsSaved() && MessageBox.Show(
				Resources2.C(""), Resources2.C(""), MessageBoxButtons.YesNo) == DialogResult.No) {
				// bail
				return;
			}

			// Setting the same name again does nothing, so a file is reloaded only when the name
			// changes. A missing file leaves an empty list that is still marked saved.
			if (this.filePath != name) {
				this.filePath = name;
				ClearTags();

				if (File.Exists(path)) {
					DataTransfer.ImportFile(this, path);
				}

				SetSaved(true);
			}
		}

		public string FullPath()
		{
			return PathHelper.DataFolderWithSeparator() + this.FilePath() + FileExtension();
		}

		#region Overrides
		public object ReadValue(int col, int row)
		{
			// Uses col as the index into the word list and ignores row.
			return this.tags[col];
		}

		public void WriteValue(object newValue, int col, int row)
		{
			string value = ((string) newValue).ToLower();

			string old = tags[col];

			// If the new word is already present, the dictionary keeps its single existing entry
			// for it.
			if (this.tagLookup.ContainsKey(old)) {
				this.tagLookup.Remove(old);
				if (!this.tagLookup.ContainsKey(value)) {
					this.tagLookup.Add(value, true);
				}
			}

			this.tags[col] = value;

			if (value != old) {
				SetSaved(false);
			}
		}

		public int RowCount()
		{
			return tags.Count;
		}

		public int ColumnCount()
		{
			return 1;
		}

		public string GetColumnName(int i)
		{
			return Resources2.C("");
		}

		public void ProcessRow(DataRow row, out bool done)
		{
			Add("");

			done = false;
		}

		public void ProcessSource(IFileDataSource source, out bool done)
		{
			ProcessRow(null, out done);
		}
		#endregion

		public void Run()
		{
			// Running empties the list and marks it unsaved.
			ClearTags();
		}
	}
#endregion
}
