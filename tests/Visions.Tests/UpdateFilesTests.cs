using System;
using System.IO;
using System.Xml.Serialization;
using Dranefen.Update;
using Xunit;

namespace Visions.Tests
{
    public class UpdateFilesTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "visions-update-" + Guid.NewGuid().ToString("N"));

        public UpdateFilesTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        VersionFile File(string name)
        {
            return new VersionFile(folder, "files/" + name, name, 3, "00", new SerializableVersion("1.0.0.0"), DateTime.Now);
        }

        [Fact]
        public void AnUpdatedFileIsRestoredFromItsBackup()
        {
            VersionFile file = File("Visions.exe");
            System.IO.File.WriteAllText(file.FullName, "old");
            IRestorable restorable = file;

            restorable.Backup(VersionObjectState.Updated);
            System.IO.File.WriteAllText(file.FullName, "broken new");
            restorable.Restore(VersionObjectState.Updated);

            Assert.Equal("old", System.IO.File.ReadAllText(file.FullName));
        }

        [Fact]
        public void AnAddedFileIsRemovedOnRestore()
        {
            VersionFile file = File("added.dll");
            IRestorable restorable = file;

            restorable.Backup(VersionObjectState.Added);
            System.IO.File.WriteAllText(file.FullName, "new");
            restorable.Restore(VersionObjectState.Added);

            Assert.False(System.IO.File.Exists(file.FullName));
        }

        [Fact]
        public void ManifestIsReadFromItsXml()
        {
            const string xml = "<VersionContent><Files><File><Name>Visions.exe</Name><Compressed>false</Compressed><CompressionMethod>Default</CompressionMethod>"
                + "<MD5Hash>abc</MD5Hash><LocalPath>%APPLICATION_FOLDER%</LocalPath><DownloadPath>1.1/Visions.exe</DownloadPath><Size>42</Size>"
                + "<Version>1.1.0.0</Version><Modified>2009-05-01T00:00:00</Modified></File></Files><Registry /></VersionContent>";

            VersionContent content = (VersionContent)new XmlSerializer(typeof(VersionContent)).Deserialize(new StringReader(xml));

            VersionFile file = Assert.Single(content.Files);
            Assert.Equal(Path.Combine(VersionFile.ApplicationFolderParameter, "Visions.exe"), file.FullName);
            Assert.Equal(new SerializableVersion("1.1.0.0"), file.Version);
            Assert.Equal(42, file.Size);
        }
    }
}
