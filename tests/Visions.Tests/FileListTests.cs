using System.IO;
using Dranefen.General;
using Xunit;

namespace Visions.Tests
{
    public class FileListTests
    {
        [Fact]
        public void ListFileIsWrittenAndReadBack()
        {
            string[] files = { "/pictures/a b.jpg", "/pictures/ünïcode.png" };

            string listFile = Files.SaveListToTemp(files);
            try
            {
                Assert.Equal(files, Files.LoadListFromTemp(listFile));
            }
            finally
            {
                File.Delete(listFile);
            }
        }

        [Fact]
        public void MissingListFileGivesNoList()
        {
            Assert.Null(Files.LoadListFromTemp(Path.Combine(Path.GetTempPath(), "no-such-list.txt")));
        }

        [Fact]
        public void FolderListingHoldsOnlyPictures()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                foreach (string name in new[] { "b.JPG", "a.png", "notes.txt", "c.jpeg" })
                    File.WriteAllText(Path.Combine(folder, name), "");

                string[] pictures = Files.GetFilesFromFolder(folder, SearchOption.TopDirectoryOnly);

                Assert.Equal(new[] { "a.png", "b.JPG", "c.jpeg" }, System.Array.ConvertAll(pictures, Path.GetFileName));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
