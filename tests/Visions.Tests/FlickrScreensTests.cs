using System.Linq;
using System.Windows.Forms;
using Dranefen.FlickrServices;
using Xunit;

namespace Visions.Tests
{
    /// <summary>
    /// The upload dialog as -showroom and the History tab open it, against the replacement service
    /// </summary>
    public class FlickrScreensTests : IClassFixture<FlickrServiceFixture>
    {
        private readonly FlickrServiceFixture service;

        public FlickrScreensTests(FlickrServiceFixture service)
        {
            this.service = service;
            FlickrConfiguration session = PhotoBrowserPanel.Session;
            session.Parameters.SetParameter("ServiceBaseUrl", FlickrConnector.ServiceBaseUrl);
            session.Parameters.SetParameter("PhotoSourceBaseUrl", FlickrConnector.PhotoSourceBaseUrl);
            string token = service.Connector.Caller.AuthToken;
            if (!session.GetRegistry().HasKey(token))
                session.GetRegistry().AddProvider(TargetProvider.FreeFlickr, token, "alice", service.Connector.Caller.ID);
            session.SetToken(token);
        }

        [Fact]
        public void UploadDialogUploadsTheFilesAndTheyAreFoundByText()
        {
            FileItem[] items = Enumerable.Range(1, 3).Select(i => new FileItem(service.PhotoFile, "Showroom " + i, string.Empty)).ToArray();
            using (PhotoUploadForm form = PhotoBrowserPanel.CreateUploadDialog(items, null))
            {
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(3, form.GetUploadedPhotos().Count);
                PageOfSimplePhotos found = PhotoBrowserPanel.Session.GetConnector().Photos_Search(null, null, TagModes.Any, "showroom",
                    System.DateTime.MinValue, System.DateTime.MinValue, System.DateTime.MinValue, System.DateTime.MinValue, null, 0, 0, null, 0, null, null, 100, 1);
                Assert.Subset(found.Photos.Select(p => p.ID).ToHashSet(), form.GetUploadedPhotos().Keys.ToHashSet());
            }
        }

        [Fact]
        public void PrivateUploadOnAFreeAccountIsRefused()
        {
            string message = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    Dranefen.GUI.MessageBox box = Application.OpenForms.OfType<Dranefen.GUI.MessageBox>().FirstOrDefault();
                    if (box != null)
                    {
                        message = box.Text;
                        box.Close();
                    }
                };
                timer.Start();
                Assert.Null(PhotoBrowserPanel.CreateUploadDialog(new[] { new FileItem(service.PhotoFile, "Secret", string.Empty, "private") }, null));
            }
            Assert.Equal("Invalid Account", message);
        }
    }
}
