/*
 * Field whose single value source takes, from a text cell, the first word that its word list
 * contains. The WordList is built from the owning Project at construction and can be replaced with
 * SetWords. Source() adds the list's file path to the base description row, and HasItems depends
 * on the text rather than the item count.
 */
using System;
using System.Data;

using App2;
using Analysis;

namespace App
{	
	public class ProjectFieldSet:FieldSet
	{
        private WordList tags;
        private Project project;

        public ProjectFieldSet(Project project, Analysis.NodeCollection source)
            : base(source)
        {
            this.project = project;
            this.tags = new WordList(this.Owner());
            // Exactly one item at index 0, which GetValue relies on.
            ColumnDescriptor vs = new ColumnDescriptor(this.Collection(), this, 0);
            this.items.Add(vs);
        }


        /// <summary>
        /// Splits the cell on separators, dropping empty pieces, and returns the first piece the
        /// word list contains, or an empty string with found false. A non-string cell is returned
        /// unchanged.
        /// </summary>
        protected object ExtractMatchingToken(int row, int column, out bool found)
        {
            object cell = base.GetCellValue(row, column);
            found = false;
            if (cell is string)
            {
                string str = (string)cell;
                string item = "";
                string[] words = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < words.Length; i++)
                {
                    if (this.Words().ContainsTag(words[i]))
                    {
                        item = words[i];
                        found = true;
                        break;
                    }
                }
                cell = item;
            }
            return cell;
        }

        public override object GetValue(int row)
        {
            object result = null;
            bool found;
            if (!this.IsImmune())
            {
                ColumnDescriptor vs = items[0];
                vs.SetValue(this.ExtractMatchingToken(row, this.CollectionColumn(), out found));
            }
            else
            {
                this.ResetValues();
                // Immune mode: tries each column included by the item's collection and stops at
                // the first one holding a listed word. If no column matches, the value from an
                // earlier call stays in place.
                for (int i = 0; i < ((AliasTagEditor)this).Source().ColumnCount(); i++)
                {
                    ColumnDescriptor vs = this.items[0];
                    if (vs.Collection() != null && vs.Collection().Equivalents().IsIncluded(i) && !vs.IsCached())
                    {
                        object value = this.ExtractMatchingToken(row, i, out found);
                        if (found)
                        {
                            vs.SetValue(value);
                            vs.SetCached(true);
                            break;
                        }
                    }
                }
            }
            return result;
        }

        public override DataTable Source()
        {
            DataTable result = base.Source();
            // Row 0 is the single row that base.Source() creates.
            result.Rows[0][ColumnNames.DetailColumn()] = this.Words().FilePath();
            return result;
        }

        public Project Owner()
        {
            return this.project;
        }

        public WordList Words()
        {
            return this.tags;
        }

        public void SetWords(WordList tags)
        {
            this.tags = tags;
        }

        public override bool HasItems()
        {
            // An item always exists, so the base count test would always pass; this checks for
            // non-blank text instead.
            return this.Text().Trim() != "";
        }
	}
}
