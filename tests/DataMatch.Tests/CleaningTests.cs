using System.IO;
using Analysis;
using App;
using App2;
using Xunit;
using NodeCollection = App.NodeCollection;
using TreeNode = App.TreeNode;

namespace DataMatch.Tests
{
    public class CleaningTests
    {
        [Fact]
        public void FieldRuleSetOnTheCleaningPageNormalisesTheSourceView()
        {
            Project project = new Project();
            DataSourceManager source = ProfileTests.AddCsvSource(project, "Name,City\nann,lisbon\nbob,porto\n");
            NodeCollection fields = source.DataSet().FieldsCleaning();
            fields.IsSelected = true;   // as the cleaning page shows the field rules
            fields.WriteValue(true, 1, (int)NodeCollection.FieldKey.Focused);   // upper case on City

            Assert.False(fields[1].Enabled);
            Assert.Equal("LISBON", source.View().ReadValue(0, 1));
            Assert.Equal("ann", source.View().ReadValue(0, 0));
        }

        [Fact]
        public void FieldInheritsSourceRuleAndSourceInheritsProjectRule()
        {
            Project project = new Project();
            DataSourceManager source = ProfileTests.AddCsvSource(project, "Name,City\nAnn,Lisbon\n");
            TransformingDataSource view = source.View();
            project.CleaningCollection()[0].Focused = true;               // project: upper case
            Assert.Equal("ANN", view.ReadValue(0, 0));
            Assert.Equal("LISBON", view.ReadValue(0, 1));

            TreeNode sourceRule = source.Mappings()[0];
            sourceRule.Enabled = false;
            sourceRule.Expanded = true;                                   // source: lower case
            Assert.Equal("ann", view.ReadValue(0, 0));

            TreeNode cityRule = source.DataSet().FieldsCleaning()[1];
            cityRule.Enabled = false;
            cityRule.Selected = true;                                     // field: swap case
            Assert.Equal("lISBON", view.ReadValue(0, 1));
            Assert.Equal("ann", view.ReadValue(0, 0));

            cityRule.Enabled = true;
            sourceRule.Enabled = true;
            Assert.Equal("LISBON", view.ReadValue(0, 1));
        }

        [Fact]
        public void RuleTransformsChangeTheValuesAsTheySay()
        {
            Project project = new Project();
            DataSourceManager source = ProfileTests.AddCsvSource(project, "Name\n  mary-ann o\tneil  \n");
            NodeCollection rules = project.CleaningCollection();
            TransformingDataSource view = source.View();

            rules.WriteValue(true, 0, (int)NodeCollection.FieldKey.Locked);
            Assert.Equal("mary-ann o\tneil  ", view.ReadValue(0, 0));
            rules.WriteValue(true, 0, (int)NodeCollection.FieldKey.Marked);
            Assert.Equal("mary-ann o\tneil", view.ReadValue(0, 0));
            rules.WriteValue("-", 0, (int)NodeCollection.FieldKey.Caption);
            Assert.Equal("maryann o\tneil", view.ReadValue(0, 0));
            rules.WriteValue(true, 0, (int)NodeCollection.FieldKey.Checked);
            Assert.Equal("MaryAnn O\tNeil", view.ReadValue(0, 0));
            rules.WriteValue("_", 0, (int)NodeCollection.FieldKey.Label);
            Assert.Equal("MaryAnn O_Neil", view.ReadValue(0, 0));
            rules.WriteValue(true, 0, (int)NodeCollection.FieldKey.Visible);
            Assert.Equal("MaryAnnO_Neil", view.ReadValue(0, 0));
        }

        [Fact]
        public void RulesSurviveSaveAndOpen()
        {
            Project project = new Project();
            ProfileTests.AddCsvSource(project, "Name,City\nAnn,Lisbon\n");
            project.CleaningCollection()[0].Locked = true;
            project.GetItem(0).Mappings()[0].Enabled = false;
            project.GetItem(0).Mappings()[0].Caption = "x";
            project.GetItem(0).DataSet().FieldsCleaning()[1].Enabled = false;
            project.GetItem(0).DataSet().FieldsCleaning()[1].Focused = true;
            string file = Path.GetTempFileName();
            project.RebuildRows();          // as Save As does
            project.SaveProject(file);

            Project opened = new Project();
            Assert.True(opened.LoadProject(file));
            Assert.True(opened.CleaningCollection()[0].Locked);
            Assert.Equal("x", opened.GetItem(0).Mappings()[0].Caption);
            Assert.True(opened.GetItem(0).DataSet().FieldsCleaning()[1].Focused);
            Assert.Equal("LISBON", opened.GetItem(0).View().ReadValue(0, 1));
        }
    }
}
