using System.IO;
using Analysis;
using App;
using App2;
using Xunit;

namespace DataMatch.Tests
{
    /// <summary>A project of two CSV sources (master first), built the way the data sources page builds it.</summary>
    internal static class TwoCsvProject
    {
        public static string Folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "dm-options-" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static DataSourceManager AddCsv(Project project, string path, string text)
        {
            File.WriteAllText(path, text);
            DataSourceManager source = new DataSourceManager(project);
            source.SetProvider(new CsvDataSource(path, true, ',', '"', '"', '#'));
            source.Provider().OpenFile("", path, true);
            project.AddItem(source);
            return source;
        }

        public static Project Create(string folder)
        {
            Project project = new Project();
            DataSourceManager master = AddCsv(project, Path.Combine(folder, "a.txt"), "Name,City\r\nJohn Smith,Boston\r\nMary Jones,Denver\r\n");
            AddCsv(project, Path.Combine(folder, "b.txt"), "FullName,Town\r\nJon Smith,Boston\r\nPeter Pan,Neverland\r\n");
            project.SetSelectedItem(master);
            project.SyncRowSelections();
            project.CurrentOptions().Refresh();
            return project;
        }
    }

    public class OptionsTests
    {
        private const int Partner = 6; // first column after the fixed ones: the field of the other source

        [Fact]
        public void IsValidNeedsAFieldToMatchAndItsPartnerInEveryOtherSource()
        {
            MatchOptions options = TwoCsvProject.Create(TwoCsvProject.Folder()).CurrentOptions();
            Assert.False(options.IsValid());                       // nothing ticked

            options.SetValue(true, 0, (int)FirstColumnSet.FirstColumnKind.UseForMatch);
            options.SetValue("FullName", 0, Partner);
            Assert.Equal(1, options.MarkedRowCount());
            Assert.Equal("FullName", options.GetValue(0, Partner));
            Assert.True(options.IsValid());

            options.SetValue("", 0, Partner);                       // partner cleared
            Assert.Equal("", options.GetValue(0, Partner));
            Assert.False(options.IsValid());
        }

        [Fact]
        public void PartnerChoiceMovesToTheChosenFieldOnly()
        {
            MatchOptions options = TwoCsvProject.Create(TwoCsvProject.Folder()).CurrentOptions();
            options.SetValue("Town", 0, Partner);
            Assert.Equal("Town", options.GetValue(0, Partner));
            Assert.Equal("", options.GetValue(1, Partner));        // Town was City's partner: it is taken away
        }

        [Fact]
        public void TickedFieldAndPartnerAreKeptThroughSaveAndOpen()
        {
            string folder = TwoCsvProject.Folder();
            Project project = TwoCsvProject.Create(folder);
            project.CurrentOptions().SetValue(true, 1, (int)FirstColumnSet.FirstColumnKind.UseForMatch);
            project.CurrentOptions().SetValue("FullName", 1, Partner);
            project.RebuildRows();
            project.SaveProject(Path.Combine(folder, "p.dmproj"));

            Project opened = new Project();
            Assert.True(opened.LoadProject(Path.Combine(folder, "p.dmproj")));
            MatchOptions options = opened.CurrentOptions();
            Assert.Equal(true, options.GetValue(1, (int)FirstColumnSet.FirstColumnKind.UseForMatch));
            Assert.Equal("FullName", options.GetValue(1, Partner));
            Assert.True(options.IsValid());
        }

        [Fact]
        public void WithoutMasterNothingIsValid()
        {
            Project project = new Project();
            project.CurrentOptions().Refresh();
            Assert.Null(project.CurrentOptions().MasterSource());
            Assert.Equal(0, project.CurrentOptions().RowCount());
            Assert.False(project.CurrentOptions().IsValid());
        }
    }
}
