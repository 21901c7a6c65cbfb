using App2;
using Xunit;

namespace DataMatch.Tests
{
    public class OptionsTests
    {
        [Fact]
        public void WithoutMasterNothingIsValid()
        {
            Project project = new Project();
            // Even after Refresh, a new project has no master source, so the options have no rows
            // and are invalid.
            project.CurrentOptions().Refresh();
            Assert.Null(project.CurrentOptions().MasterSource());
            Assert.Equal(0, project.CurrentOptions().RowCount());
            Assert.False(project.CurrentOptions().IsValid());
        }
    }
}
