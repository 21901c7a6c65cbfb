using System.Data;
using System.IO;
using Analysis;
using App;
using App2;
using Xunit;

namespace DataMatch.Tests
{
    public class ProjectTests
    {
        private static DataSourceManager AddCsv(Project project, string csv, bool headers)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, csv);
            DataSourceManager source = new DataSourceManager(project);
            source.SetProvider(new CsvDataSource(path, headers, ';', '"', '"', '#'));
            source.Provider().OpenFile("", path, true);
            ((IDataSource)source.Provider()).StartRow = project.GetSelectedItem() == null ? Project.SelectedValue : Project.UnselectedValue;
            project.AddItem(source);
            return source;
        }

        private static void TickMaster(Project project, int index)
        {
            // what the sources grid does: tick one row, untick the others, then sync the providers
            DataTable table = project.GetMasterDataSet();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                table.Rows[i][Project.DataSourceKeys.MasterDataSetKey()] = i == index;
            }
            project.SyncRowSelections();
        }

        [Fact]
        public void SavedProjectLoadsBackItsSourcesMasterAndOptions()
        {
            Project project = new Project();
            AddCsv(project, "Name;City\nAnn;Lisbon\nBob;Porto\n", true);
            AddCsv(project, "Ann;Lisboa\n", false);
            TickMaster(project, 1);
            project.GetItem(0).SetVisible(false);
            project.FuzzyLevel(0.85f);
            project.ExcludeZeroScores(false);
            project.RebuildRows();
            string file = Path.Combine(Path.GetTempPath(), "sources-test.dmproj");
            project.SaveProject(file);
            Assert.Equal("sources-test.dmproj", project.ProjectName());

            Project loaded = new Project();
            Assert.True(loaded.LoadProject(file));
            Assert.Equal(2, loaded.ItemCount());
            Assert.Same(loaded.GetItem(1), loaded.GetSelectedItem());
            Assert.False(loaded.GetItem(0).IsVisible());
            Assert.True(loaded.GetItem(1).IsVisible());
            Assert.Equal(0.85f, loaded.FuzzyLevel());
            Assert.False(loaded.ExcludeZeroScores());
            Assert.Equal(2, loaded.GetItem(0).View().RowCount());
            Assert.Equal("City", loaded.GetItem(0).View().GetColumnName(1));
            Assert.Equal("Porto", loaded.GetItem(0).View().ReadValue(1, 1));
            Assert.Equal("Col0", loaded.GetItem(1).View().GetColumnName(0));
            Assert.Equal("Lisboa", loaded.GetItem(1).View().ReadValue(0, 1));
        }

        [Fact]
        public void MasterTickSurvivesRebuildingTheSourceRows()
        {
            Project project = new Project();
            AddCsv(project, "A\n1\n", true);
            AddCsv(project, "B\n2\n", true);
            Assert.Same(project.GetItem(0), project.GetSelectedItem());

            TickMaster(project, 1);
            project.RebuildRows();
            Assert.Same(project.GetItem(1), project.GetSelectedItem());

            TickMaster(project, -1);   // unticking match unticks the master
            project.RebuildRows();
            Assert.Null(project.GetSelectedItem());
        }
    }
}
