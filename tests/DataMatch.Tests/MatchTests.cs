using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Analysis;
using App;
using App2;
using Xunit;

namespace DataMatch.Tests
{
    public class MatchTests
    {
        private const int Partner = 6; // the options grid's column of the second source's partner field

        private static DataSourceManager AddCsv(Project project, string folder, string file, string text)
        {
            string path = Path.Combine(folder, file);
            File.WriteAllText(path, text);
            DataSourceManager source = new DataSourceManager(project);
            source.SetProvider(new CsvDataSource(path, true, ',', '"', '"', '#'));
            source.Provider().OpenFile("", path, true);
            project.AddItem(source);
            return source;
        }

        /// <summary>Two CSV sources, the first one master; rows 0.. of the options grid are matched to the partners given.</summary>
        private static Project CreateProject(string first, string second, params string[] partners)
        {
            string folder = Path.Combine(Path.GetTempPath(), "dm-match-" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            Project project = new Project();
            DataSourceManager master = AddCsv(project, folder, "a.csv", first);
            AddCsv(project, folder, "b.csv", second);
            project.SetSelectedItem(master);
            project.SyncRowSelections();
            project.CurrentOptions().Refresh();
            for (int row = 0; row < partners.Length; row++)
            {
                project.CurrentOptions().SetValue(true, row, (int)FirstColumnSet.FirstColumnKind.UseForMatch);
                project.CurrentOptions().SetValue(partners[row], row, Partner);
            }
            return project;
        }

        private static Project People()
        {
            return CreateProject("Name,City\r\nJohn Smith,Boston\r\nAcme Ltd,Leeds\r\nMary Jones,Denver\r\n",
                "FullName,Town\r\nJon Smith,Boston\r\nACME Limited,Leeds\r\nPeter Pan,Neverland\r\nMary Jones,Denver\r\n", "FullName");
        }

        private static DataMatchProcess Run(Project project)
        {
            DataMatchProcess matcher = new DataMatchProcess(project, project.TotalWeight(), project.FuzzyLevel(), project.FastCandidateLevel());
            matcher.Prepare();
            matcher.StartMatch();
            matcher.FinishMatch();
            return matcher;
        }

        private static List<string> GroupNames(DataMatchProcess matcher)
        {
            List<string> groups = new List<string>();
            for (int g = 0; g < matcher.Groups.RowCount(); g++)
            {
                List<string> names = new List<string>();
                foreach (DataRow row in matcher.GetMatchGroup(g))
                {
                    names.Add((string)row[matcher.MatchColumnStart()]);
                }
                groups.Add(string.Join("/", names.ToArray()));
            }
            return groups;
        }

        [Fact]
        public void RunGroupsThePlantedNearDuplicatesAndSummarisesEachSource()
        {
            Project project = People();
            MatchResultsControl results = new MatchResultsControl();
            results.Session = project;
            RunCompletedArgs summary = null;
            results.ResultsCallback += delegate(RunCompletedArgs args) { summary = args; };
            TabbedPanel panel = new TabbedPanel();

            results.RunMatch(panel, project.FuzzyLevel(), project.FastCandidateLevel(), project.ExcludeZeroScores(), project.FindDuplicatesAcrossTables());

            Assert.Same(results.Matcher, panel.Model);
            Assert.Equal(new[] { "John Smith/Jon Smith", "Acme Ltd/ACME Limited", "Mary Jones/Mary Jones" }, GroupNames(results.Matcher));
            Assert.Equal(3, new LicenseGridModel(results.Matcher).RowCount());  // one pair per group
            Assert.Equal(2, summary.RowCount());
            Assert.Equal(3, summary.ReadValue(0, (int)RunCompletedArgs.SecondColumnKind.Records));
            Assert.Equal(4, summary.ReadValue(1, (int)RunCompletedArgs.SecondColumnKind.Records));
            Assert.Equal(3, summary.ReadValue(0, (int)RunCompletedArgs.SecondColumnKind.Matches));
            Assert.Equal(0, summary.ReadValue(0, (int)RunCompletedArgs.SecondColumnKind.Duplicates));
        }

        [Fact]
        public void FuzzyLevelIsTheThresholdAndLevelHundredLeavesOnlyExactMatches()
        {
            Project project = People();
            project.FuzzyLevel(1f);
            Assert.Equal(new[] { "Mary Jones/Mary Jones" }, GroupNames(Run(project)));
        }

        [Fact]
        public void ZeroScoreInAnyFieldExcludesThePairWhenTheProjectSaysSo()
        {
            Project project = CreateProject("Name,City\r\nJohn Smith,Boston\r\n", "FullName,Town\r\nJon Smith,Quay\r\n", "FullName", "Town");
            project.FuzzyLevel(0.3f);
            project.FastCandidateLevel(0f);

            project.ExcludeZeroScores(false);
            Assert.Equal(new[] { "John Smith/Jon Smith" }, GroupNames(Run(project)));   // (0.83 + 0) / 2 passes 0.3
            project.ExcludeZeroScores(true);
            Assert.Empty(GroupNames(Run(project)));
        }

        [Fact]
        public void DuplicatesWithinOneTableAreSkippedWhenAcrossTablesOnlyIsTicked()
        {
            Project project = CreateProject("Name\r\nJohn Smith\r\nJon Smith\r\n", "FullName\r\nPeter Pan\r\n", "FullName");

            project.FindDuplicatesAcrossTables(false);
            Assert.Equal(new[] { "John Smith/Jon Smith" }, GroupNames(Run(project)));
            project.FindDuplicatesAcrossTables(true);
            Assert.Empty(GroupNames(Run(project)));
        }

        [Fact]
        public void ReviewListsShowMastersMatchesAndSuspectsAndFollowTheTicks()
        {
            DataMatchProcess matcher = Run(People());
            TabbedPanel panel = new TabbedPanel();
            panel.Model = matcher;
            List<MainForm2> lists = new List<MainForm2>();
            FindLists(panel, lists);                                             // main, matches, suspects

            Assert.Equal(new[] { 3, 3, 3 }, LoadCounts(lists));                // leaders / the others / not selected
            matcher.SelectAll();
            Assert.Equal(new[] { 3, 3, 0 }, LoadCounts(lists));
            matcher.ToggleSelections();
            Assert.Equal(new[] { 3, 3, 6 }, LoadCounts(lists));
            matcher.SelectLeaders();
            Assert.Equal(new[] { 3, 3, 3 }, LoadCounts(lists));
            matcher.SelectAll();
            matcher.SaveSelections(true);                                      // the selected records become masters
            Assert.Equal(new[] { 6, 0, 6 }, LoadCounts(lists));
        }

        private static void FindLists(Control parent, List<MainForm2> lists)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is MainForm2)
                {
                    lists.Add((MainForm2)control);
                }
                FindLists(control, lists);
            }
        }

        private static int[] LoadCounts(List<MainForm2> lists)
        {
            int[] counts = new int[lists.Count];
            for (int i = 0; i < lists.Count; i++)
            {
                lists[i].LoadData();
                counts[i] = ((GridPanel)lists[i].Controls[0]).DataSource.GetRowCount();
            }
            return counts;
        }
    }
}
