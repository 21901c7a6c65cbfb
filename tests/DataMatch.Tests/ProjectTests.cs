using System;
using System.IO;
using System.Windows.Forms;
using App2;
using Import;
using Xunit;

namespace DataMatch.Tests
{
    public class ProjectTests
    {
        [Fact]
        public void ScheduledRunWithoutProjectTakesADetailsEdit()
        {
            RecordCollection runs = new RecordCollection();
            runs.AddRecord(new ImportWorker(new ImportWorker.WorkerOptions()));
            // The column index is taken from the Saving step value. Writing "x" there for a worker
            // without a project reads back empty.
            int details = (int)ImportWorker.WorkerOptions.ImportStep.Saving;
            runs.WriteValue("x", 0, details);
            Assert.Equal("", runs.ReadValue(0, details));
        }

        [Fact]
        public void ProjectStaysUsableAfterAFileFailsToLoad()
        {
            string bad = Path.GetTempFileName();
            string saved = Path.GetTempFileName();
            File.WriteAllText(bad, "not a project");
            // closes the message box that reports the failed load
            EventHandler closeMessage = (sender, e) => { if (Application.OpenForms.Count > 0) Application.OpenForms[0].Close(); };
            Application.Idle += closeMessage;
            try
            {
                Project project = new Project();
                Assert.False(project.LoadProject(bad));
                // Saving after a failed load must still work, and the master data set must stay
                // empty.
                project.SaveProject(saved);
                Assert.Equal(0, project.GetMasterDataSet().Rows.Count);
            }
            finally
            {
                // Detached so the handler cannot close forms in other tests.
                Application.Idle -= closeMessage;
                File.Delete(bad);
                File.Delete(saved);
            }
        }
    }
}
