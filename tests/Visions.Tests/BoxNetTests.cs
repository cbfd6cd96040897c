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

        [Fact]
        public void AnUploadThatFailsBeforeSendingLeavesTheUploaderFree()
        {
            MemoryStream closed = new MemoryStream(new byte[10]);
            closed.Close();
            BoxNetFileUploader uploader = new BoxNetFileUploader(null, closed, "a.jpg", 0, UploadMode.Upload, false);

            Assert.Throws<ObjectDisposedException>(() => uploader.UploadPhotoAndWait());
            Assert.Throws<ObjectDisposedException>(() => uploader.UploadPhotoAndWait());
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
    }
}
