using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BoxNetService;
using Dranefen.BoxNetServices;
using Dranefen.Global;
using FolderSync;
using Xunit;

namespace Visions.Tests
{
    public class BoxNetTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "visions-boxnet-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(root))
                Directory.Delete(root, true);
        }

        [Fact]
        public void RepliesAreRead()
        {
            var folder = (CreateFolderResponse)BoxNetConnector.DeserializeXml(
                "<response><status>create_ok</status><folder><folder_id>7</folder_id><folder_name>Holidays</folder_name><parent_folder_id>0</parent_folder_id><shared>0</shared></folder></response>",
                typeof(CreateFolderResponse));
            var upload = (UploadedFilesResponse)BoxNetConnector.DeserializeXml(
                "<response><status>upload_ok</status><files><file file_name=\"a.jpg\" id=\"9\" folder_id=\"7\" shared=\"0\" public_name=\"\" /></files></response>",
                typeof(UploadedFilesResponse));

            Assert.Equal("create_ok", folder.Status);
            Assert.Equal(7, folder.Folder.FolderId);
            Assert.Equal("Holidays", folder.Folder.FolderName);
            Assert.Equal("upload_ok", upload.Status);
            Assert.Equal("a.jpg", upload.FilesContainer.Files.Single().FileName);
            Assert.Equal(7, upload.FilesContainer.Files.Single().FolderId);
        }

        [Fact]
        public void ErrorCodesGiveTheirMessages()
        {
            Assert.Equal("The auth_token is invalid.", new BoxNetException("invalid_auth_token").Message);
            Assert.True(new BoxNetException("filesize_limit_exceeded").PossibleProAccountException);
            Assert.Equal("unknown_code", new BoxNetException("unknown_code").Message);
        }

        [Fact]
        public void BackupDialogUploadsTheFilesIntoTheirFolders()
        {
            string[] files = { Photo("Holidays", "beach.jpg", 30000), Photo("Family", "garden.png", 50000) };
            using (BoxNetServer server = StartServer())
            {
                MainApplication.ShowBackupDialog(null, files);

                foreach (string file in files)
                {
                    BoxNetServer.Folder remote = server.Folders.Single(f => f.Description == Path.GetDirectoryName(file));
                    Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(remote.Path, Path.GetFileName(file))));
                }
            }
        }

        [Fact]
        public void AbortedBackupUploadsNoMoreFiles()
        {
            string[] files = { Photo("Holidays", "big.bmp", 40000000), Photo("Family", "garden.png", 50000) };
            using (BoxNetServer server = StartServer())
            using (Timer timer = new Timer { Interval = 20 })
            {
                timer.Tick += delegate
                {
                    foreach (BackupDialog dialog in Application.OpenForms.OfType<BackupDialog>())
                        dialog.ContainerPanel.Controls.OfType<Dranefen.GUI.Button>().Single().PerformClick();
                };
                timer.Start();
                MainApplication.ShowBackupDialog(null, files);

                Assert.False(File.Exists(Path.Combine(server.DataFolder, "Family", "garden.png")));
            }
        }

        [Fact]
        public void BackupWithoutTheServiceTellsTheReason()
        {
            StartServer().Dispose();
            string message = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    Dranefen.GUI.MessageBox box = Application.OpenForms.OfType<Dranefen.GUI.MessageBox>().FirstOrDefault();
                    if (box == null || !box.Visible)
                        return;
                    message = box.Message;
                    box.Buttons.First(b => b.Text == "OK").PerformClick();
                };
                timer.Start();
                MainApplication.ShowBackupDialog(null, new[] { Photo("Holidays", "beach.jpg", 30000) });
            }

            Assert.StartsWith("The files could not be backed up to Box.net.", message);
        }

        string Photo(string folder, string name, int size)
        {
            string file = Path.Combine(root, "local", folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, Enumerable.Range(0, size).Select(i => (byte)(i * 7)).ToArray());
            return file;
        }

        // The service, and the program's Box.net settings pointing at it.
        BoxNetServer StartServer()
        {
            BoxNetServer server = new BoxNetServer(UpdatePlanTests.FreePort(), Path.Combine(root, "box"));
            server.Start();
            BoxNetConnector.RestUrl = null;
            BoxNetConnector.UploadServerUrl = null;
            BoxNetConfiguration.Instance.RestUrl = server.BaseUrl + "api/1.0/rest";
            BoxNetConfiguration.Instance.UploadServerUrl = server.BaseUrl;
            BoxNetConfiguration.Instance.AuthToken = BoxNetServer.AuthToken;
            return server;
        }

        [Fact]
        public void FileIsUploadedIntoItsMirroredFolder()
        {
            string local = Path.Combine(root, "local", "Holidays");
            Directory.CreateDirectory(local);
            string photo = Path.Combine(local, "beach 1.jpg");
            byte[] bytes = Enumerable.Range(0, 40000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(photo, bytes);

            using (BoxNetServer server = new BoxNetServer(UpdatePlanTests.FreePort(), Path.Combine(root, "box")))
            {
                server.Start();
                BoxNetConnector.RestUrl = server.BaseUrl + "api/1.0/rest";
                BoxNetConnector.UploadServerUrl = server.BaseUrl;
                BoxNetConnector connector = new BoxNetConnector("api-key", BoxNetServer.AuthToken);

                var folders = new FolderMapper(connector, 0).CreateFolders(new[] { photo });
                var uploader = new BoxNetFileUploader(connector, File.OpenRead(photo), Path.GetFileName(photo), folders[local].FolderId, UploadMode.Upload, false);
                UploadFinishedEventArgs finished = null;
                uploader.UploadFinished += (s, e) => finished = e;
                uploader.UploadPhotoAndWait();

                Assert.NotNull(finished);
                Assert.Equal("beach 1.jpg", finished.UploadResult.FilesContainer.Files.Single().FileName);
                BoxNetServer.Folder remote = server.Folders.Single(f => f.Name == "Holidays");
                Assert.Equal(local, remote.Description);
                Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(remote.Path, "beach 1.jpg")));
            }
        }
    }
}
