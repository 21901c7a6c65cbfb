using System;
using System.IO;
using Analysis;
using App;
using App2;
using Xunit;
using NodeCollection = Analysis.NodeCollection;

namespace DataMatch.Tests
{
    public class MappingTests
    {
        // adds a field row to a column's group as the record form does, and names it
        private static HashFieldSet AddField(NodeCollection column, string name, string value)
        {
            HashFieldSet field = new HashFieldSet(column);
            column.AddItem(field);
            column.WriteValue(name, column.RowCount() - 1, (int)NodeCollection.ItemField.Name);
            column.WriteValue(value, column.RowCount() - 1, (int)NodeCollection.ItemField.Value);
            return field;
        }

        private static string Text(object value)
        {
            return ((string)value).Trim();
        }

        [Fact]
        public void FieldGroupBuildsOutputFieldsAndWordEquivalentChangesThem()
        {
            Project project = new Project();
            DataSourceManager source = ProfileTests.AddCsvSource(project, "Name,Address\nAnn,Main St apt 12\nBob,Elm Rd apartment 7\nCy,3 unit Oak\n");
            RecordPresenter output = source.ExportOptions();
            NodeCollection address = output.Model.GetCollection(1);
            AddField(address, "Apt", "apt#");
            AddField(address, "Unit", "#unit");
            output.Reset();

            Assert.Equal(4, output.ColumnCount());
            Assert.Equal("Address Apt", output.GetColumnName(2));
            Assert.Equal("12", Text(output.ReadValue(0, 2)));
            Assert.Equal("", Text(output.ReadValue(1, 2)));       // "apartment" is not the word "apt"
            Assert.Equal("3", Text(output.ReadValue(2, 3)));      // digits before the word

            address.GetCache().Add("Apartment", "apt");
            Assert.Equal("7", Text(output.ReadValue(1, 2)));
            Assert.Equal("Elm Rd apartment 7", output.ReadValue(1, 1));   // the source column is not changed
        }

        [Fact]
        public void RolledUpColumnUsesTheFieldsOfTheSourceGroup()
        {
            Project project = new Project();
            DataSourceManager source = ProfileTests.AddCsvSource(project, "A,B\nx 5 kg,9 kg\n");
            RecordPresenter output = source.ExportOptions();
            NodeCollection group = source.Groups().GetCollection(0);
            group.SetRolledUp(false);
            AddField(group, "Kg", "#kg");

            output.Model.WriteValue(true, 1, (int)NodeGroup.GroupField.RolledUp);
            output.Reset();
            Assert.Equal(3, output.ColumnCount());
            Assert.Equal("B Kg", output.GetColumnName(2));
            Assert.Equal("9", Text(output.ReadValue(0, 2)));
            Assert.True((bool)source.Groups().ReadValue(0, (int)NodeGroup.GroupField.HasFields));
        }

        [Fact]
        public void WordListFieldTakesTheWordFoundInItsList()
        {
            Project project = new Project();
            DataSourceManager source = ProfileTests.AddCsvSource(project, "City\n12 North Ave\nSouth Rd\n");
            RecordPresenter output = source.ExportOptions();
            NodeCollection city = output.Model.GetCollection(0);
            ProjectFieldSet list = new ProjectFieldSet(project, city);
            city.AddItem(list);
            city.WriteValue("Side", 0, (int)NodeCollection.ItemField.Name);
            list.DocumentText().Add("north");
            output.Initialize();

            Assert.Equal("North", output.ReadValue(0, 1));
            Assert.Equal("", output.ReadValue(1, 1));
            Assert.Equal("City Side", output.OutputMapping()[1].HasItems());
        }

        [Fact]
        public void WordListIsSavedUnderTheDataFolderAndReadBack()
        {
            PathHelper.Initialize();
            string name = "mapping-test-" + Guid.NewGuid().ToString("N");
            TagEditor list = new TagEditor(new Project());
            list.SetFilePath(name);
            list.Add("North");
            list.Add("south");
            Assert.False(list.IsSaved());
            list.Save();
            try
            {
                Assert.True(File.Exists(list.FullPath()));
                Assert.StartsWith(PathHelper.B(), list.FullPath());

                TagEditor again = new TagEditor(new Project());
                again.SetFilePath(name);
                Assert.Equal(2, again.RowCount());
                Assert.True(again.ContainsTag("north"));
                Assert.True(again.ContainsTag("SOUTH"));
                Assert.True(again.IsSaved());
            }
            finally
            {
                File.Delete(list.FullPath());
            }
        }

        [Fact]
        public void GroupRowsAndOutputOptionsComeBackOnOpen()
        {
            Project project = new Project();
            DataSourceManager source = ProfileTests.AddCsvSource(project, "Name,Address\nAnn,Main St apt 12\n");
            AddField(source.ExportOptions().Model.GetCollection(1), "Apt", "apt#");
            source.ExportOptions().Initialize();
            source.ExportOptions().OutputMapping()[2].SetEnabled(true);
            string file = Path.GetTempFileName();
            project.RebuildRows();
            project.SaveProject(file);

            Project opened = new Project();
            Assert.True(opened.LoadProject(file));
            RecordPresenter output = opened.GetItem(0).ExportOptions();
            Assert.Equal("apt#", output.Model.GetCollection(1).ReadValue(0, (int)NodeCollection.ItemField.Value));
            Assert.Equal("12", Text(output.ReadValue(0, 2)));
            Assert.True(output.OutputMapping()[2].DocumentLength());
            Assert.Single(output.OutputMapping().FuzzyItems());
        }
    }
}
