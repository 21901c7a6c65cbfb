using System.Reflection;
using System.Windows.Forms;
using App;
using App2;
using Xunit;

namespace DataMatch.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void CancelledOpenKeepsTheLoadedProject()
        {
            DataBrowserControl browser = new DataBrowserControl();
            // The loaded project is put in place directly: the Catalog setter builds rows whose column names are hidden strings.
            Project loaded = new Project();
            typeof(DataBrowserControl).GetField("catalog", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(browser, loaded);
            // A Windows Forms timer ticks on the UI thread inside the modal dialog's own message
            // loop, so it can close the dialog.
            Timer cancel = new Timer();
            cancel.Interval = 200;
            cancel.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal)
                    {
                        // Stopped first so a later tick cannot close some other modal form.
                        cancel.Stop();
                        form.Close();                   // the file dialog, cancelled
                        return;
                    }
                }
            };
            cancel.Start();

            browser.OpenCatalog();

            cancel.Dispose();
            // The very same instance must remain, not a new or cleared project.
            Assert.Same(loaded, browser.Catalog);
        }
    }
}
