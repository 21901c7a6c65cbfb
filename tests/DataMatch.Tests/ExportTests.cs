using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using Analysis;
using App;
using App2;
using Import;
using Xunit;

namespace DataMatch.Tests
{
    public class ExportTests
    {
        /// <summary>Receives the rows DataTransfer.ImportFile reads, under the given column names.</summary>
        private class RowSink : IRowProcessor
        {
            public readonly List<object[]> Rows = new List<object[]>();
            private readonly string[] names;

            public RowSink(string[] names) { this.names = names; }
            public void ProcessRow(DataRow row, out bool cancel) { cancel = false; Rows.Add(new object[names.Length]); }
            public void ProcessSource(IFileDataSource source, out bool cancel) { cancel = false; Rows.Add(new object[names.Length]); }
            public void Run() { Rows.Clear(); }
            public object ReadValue(int row, int column) { return Rows[row][column]; }
            public void WriteValue(object value, int row, int column) { Rows[row][column] = value; }
            public int RowCount() { return Rows.Count; }
            public int ColumnCount() { return names.Length; }
            public string GetColumnName(int index) { return names[index]; }
        }

        private static Project MatchedProject(string folder)
        {
            Project project = TwoCsvProject.Create(folder);
            project.CurrentOptions().SetValue(true, 0, (int)FirstColumnSet.FirstColumnKind.UseForMatch);
            project.CurrentOptions().SetValue("FullName", 0, FirstColumnSet.FixedColumnCount());
            return project;
        }

        private static List<string[]> ReadCsv(string path)
        {
            List<string[]> lines = new List<string[]>();
            using (StreamReader text = new StreamReader(path))
            {
                CsvReader reader = new CsvReader(text, true, ',', '"', '"', '#', false);
                lines.Add(reader.GetFieldHeaders());
                while (reader.ReadNextRecord())
                {
                    string[] values = new string[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++)
                    {
                        values[i] = reader[i];
                    }
                    lines.Add(values);
                }
            }
            return lines;
        }

        [Fact]
        public void MatchViewExportedToXmlIsImportedBackWithTheSameRows()
        {
            string folder = TwoCsvProject.Folder();
            Project project = MatchedProject(folder);
            DataMatchProcess matcher = new DataMatchProcess(project, project.TotalWeight(), project.FuzzyLevel(), project.FastCandidateLevel());
            matcher.Prepare();
            matcher.StartMatch();
            matcher.FinishMatch();
            IValueSource view = (IValueSource)matcher.MatchView;
            Assert.True(view.RowCount() > 0);

            string file = Path.Combine(folder, "Matched a" + DataTransfer.GetFilterLabel());
            DataTransfer.ExportToXml(view, "a", file);
            string[] names = new string[view.ColumnCount()];
            for (int j = 0; j < names.Length; j++)
            {
                names[j] = view.GetColumnName(j);
            }
            RowSink sink = new RowSink(names);
            DataTransfer.ImportFile(sink, file);

            Assert.Equal(view.RowCount(), sink.RowCount());
            for (int i = 0; i < view.RowCount(); i++)
            {
                for (int j = 0; j < names.Length; j++)
                {
                    Assert.Equal(Convert.ToString(view.ReadValue(i, j)), Convert.ToString(sink.ReadValue(i, j)));
                }
            }
        }

        [Fact]
        public void GridWrittenToCsvReadsBackThroughCsvReader()
        {
            MappingSet grid = new MappingSet();
            ItemState quoted = new ItemState();
            quoted.Text("Say \"hi\", Bob");
            grid.AddItem(quoted);
            ItemState key = new ItemState();
            key.Text("Id");
            key.SetEnabled(true);
            grid.AddItem(key);
            string path = Path.Combine(TwoCsvProject.Folder(), "grid.txt");

            AppSettings.A(grid, new CsvDataSource(path).ToSettings());

            List<string[]> lines = ReadCsv(path);
            Assert.Equal(3, lines.Count);
            Assert.Equal(grid.GetColumnName(0), lines[0][0]);
            Assert.Equal("Say \"hi\", Bob", lines[1][0]);
            Assert.Equal("0", lines[1][1]);                         // bool written as 0/1
            Assert.Equal("1", lines[2][1]);
        }

        [Fact]
        public void RunsListIsWrittenAndReadBack()
        {
            string folder = TwoCsvProject.Folder();
            RecordCollection runs = new RecordCollection();
            ImportWorker.WorkerOptions options = new ImportWorker.WorkerOptions();
            options.FilePath = Path.Combine(folder, "p.dmproj");
            options.Deadline = new DateTime(2099, 1, 2, 3, 4, 0);
            options.AutoDetect = true;
            options.HeaderColumn = new CsvDataSource(Path.Combine(folder, "out.txt")).ToSettings();
            runs.AddRecord(new ImportWorker(options));
            runs.WriteToFile(Path.Combine(folder, RecordCollection.FileName()));

            RecordCollection read = new RecordCollection();
            read.ReadFromFile(Path.Combine(folder, RecordCollection.FileName()));

            Assert.Equal(1, read.RowCount());
            Assert.Equal(options.FilePath, read[0].Options.FilePath);
            Assert.Equal(options.Deadline, read[0].Options.Deadline);
            Assert.True(read[0].Options.AutoDetect);
            Assert.False(read[0].Options.HasHeader);
            Assert.Equal(options.HeaderColumn.FilePath, read[0].Options.HeaderColumn.FilePath);
        }

        [Fact]
        public void RunPastItsDeadlineWritesTheMatchesToTheCsvTarget()
        {
            string folder = TwoCsvProject.Folder();
            Project project = MatchedProject(folder);
            project.RebuildRows();
            string projectFile = Path.Combine(folder, "p.dmproj");
            project.SaveProject(projectFile);
            string target = Path.Combine(folder, "matches.txt");

            ImportWorker.WorkerOptions options = new ImportWorker.WorkerOptions();
            options.FilePath = projectFile;
            options.Deadline = DateTime.Now.AddMinutes(-1);
            options.AutoDetect = true;
            options.HeaderColumn = new CsvDataSource(target).ToSettings();
            options.Parser = WorkerState.Idle;
            new RecordCollection().AddRecord(new ImportWorker(options));

            for (int wait = 0; wait < 300 && options.Parser != WorkerState.Completed; wait++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal(WorkerState.Completed, options.Parser);
            List<string[]> lines = ReadCsv(target);
            Assert.True(lines.Count > 1);
        }
    }
}
