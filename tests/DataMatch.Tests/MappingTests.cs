using System;
using System.IO;
using App;
using App2;
using Import;
using Xunit;

namespace DataMatch.Tests
{
    public class MappingTests
    {
        [Fact]
        public void WordListIsSavedUnderTheDataFolderAndReadBack()
        {
            PathHelper.Initialize();
            // A unique name keeps the saved file from clashing with any existing list.
            string name = "mapping-test-" + Guid.NewGuid().ToString("N");
            WordList list = new WordList(new Project());
            list.SetFilePath(name);
            list.Add("North");
            list.Add("south");
            // Adding words leaves the list unsaved until Save is called.
            Assert.False(list.IsSaved());
            list.Save();
            try
            {
                Assert.True(File.Exists(list.FullPath()));
                Assert.StartsWith(PathHelper.DataFolderWithSeparator(), list.FullPath());

                WordList again = new WordList(new Project());
                again.SetFilePath(name);
                Assert.Equal(2, again.RowCount());
                // Lookup ignores case: "North" is found as "north", "south" as "SOUTH".
                Assert.True(again.ContainsTag("north"));
                Assert.True(again.ContainsTag("SOUTH"));
                Assert.True(again.IsSaved());
            }
            finally
            {
                // Runs even when an assertion fails, so no test file is left in the data folder.
                File.Delete(list.FullPath());
            }
        }

        [Fact]
        public void ReplacedMappingKeepsOnlyItsOwnSelectedFields()
        {
            MappingSet mapping = new MappingSet();
            ItemState name = new ItemState();
            name.SetName("Name");
            name.SetSelected(true);
            mapping.AddItem(name);
            mapping.Reclassify();

            MappingSet saved = new MappingSet();
            ItemState city = new ItemState();
            city.SetName("City");
            city.SetSelected(true);
            saved.AddItem(city);

            // Name was selected before the replace. Afterwards only City, selected in the saved
            // set, may be selected.
            mapping.ReplaceFromTable(saved.ToDataTable());
            Assert.Equal(new[] { "City" }, mapping.SelectedItems().ConvertAll(item => item.Name()));
        }

        [Fact]
        public void WordListEntriesKeepTheirValuesWhenRenamed()
        {
            Analysis.NodeCollection column = new Analysis.NodeCollection(new Project(), "City", false);
            ProjectFieldSet entry;
            // Both values go under the one name "north", giving a single entry that holds "n" and
            // "nth".
            column.ResolveOrCreateEntry("north", "", "n", out entry);
            column.ResolveOrCreateEntry("north", "", "nth", out entry);

            // one of the two values moves to a new name
            column.ResolveOrCreateEntry("upper", "north", "nth", out entry);
            // The moved value makes a second entry. "nth" leaves the first entry, while "n" stays
            // there.
            Assert.Equal(2, column.RowCount());
            Assert.Same(column[1], entry);
            Assert.True(entry.Words().ContainsTag("nth"));
            Assert.False(((ProjectFieldSet)column[0]).Words().ContainsTag("nth"));

            // the name is kept as it was
            column.ResolveOrCreateEntry("upper", "upper", "nth", out entry);
            // Giving the current name again creates nothing new and returns the existing second
            // entry.
            Assert.Equal(2, column.RowCount());
            Assert.Same(column[1], entry);
        }
    }
}
