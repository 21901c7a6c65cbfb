using System;
using System.IO;
using App;
using App2;
using Xunit;

namespace DataMatch.Tests
{
    public class MappingTests
    {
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
    }
}
