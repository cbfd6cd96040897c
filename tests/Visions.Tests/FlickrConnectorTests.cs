using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Dranefen.FlickrServices;
using FlickrService;
using Xunit;

namespace Visions.Tests
{
    public class FlickrRulesTests
    {
        [Fact]
        public void SignatureIsMd5OfSecretAndSortedArguments()
        {
            // the example of Flickr's authentication documentation
            Hashtable args = new Hashtable { { "perms", "write" }, { "api_key", "9a0554259914a86fb9e7eb014e4e5d52" } };
            Assert.Equal("a02506b31c1cd46c2e0b6380fb94eb3d", FlickrConnector.CalculateSignature("000005fab4534d05", args));
        }

        [Fact]
        public void AnUploadAllowanceOfTwoGigabytesOrMoreIsRead()
        {
            System.Xml.XmlDocument reply = new System.Xml.XmlDocument();
            reply.LoadXml("<user id=\"1@N01\" ispro=\"0\"><bandwidth maxbytes=\"3221225472\" usedbytes=\"0\" remainingbytes=\"3221225472\" /></user>");

            Assert.Equal(3221225472L, UploadStatus.ParseFromXml(reply.DocumentElement).Bandwidth.RemainingBytes);
            Assert.Equal(3221225472L, ((UploadStatus)new System.Xml.Serialization.XmlSerializer(typeof(UploadStatus), new System.Xml.Serialization.XmlRootAttribute("user")).Deserialize(new StringReader(reply.OuterXml))).Bandwidth.MaxBytes);
        }
    }

    /// <summary>
    /// The replacement Flickr service on a free port, and a connector signed in to its account
    /// </summary>
    public sealed class FlickrServiceFixture : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "visions-flickr-" + Guid.NewGuid().ToString("N"));
        public readonly FlickrServer Server;
        public readonly FlickrConnector Connector;
        public readonly string PhotoFile;

        public FlickrServiceFixture()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new FlickrServer(port, Path.Combine(Folder, "service"), "alice", false, new[] { "bob" });
            Server.Start();
            FlickrConnector.ServiceBaseUrl = Server.BaseUrl + "services/";
            FlickrConnector.PhotoSourceBaseUrl = Server.BaseUrl + "static/";
            FlickrConnector.CacheManager.Folder = Path.Combine(Folder, "cache");

            Connector = new FlickrConnector(TargetProvider.Flickr, "any key", "any secret", string.Empty);
            string frob = Connector.Auth_GetFrob();
            new WebClient().DownloadString(Connector.Auth_CreateApplicationApprovalUrl(frob, PermissionLevels.Delete));
            Connector.Auth_GetToken(frob);

            PhotoFile = Path.Combine(Folder, "harbour.jpg");
            using (Bitmap bitmap = new Bitmap(640, 480))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.SteelBlue);
                bitmap.Save(PhotoFile, ImageFormat.Jpeg);
            }
        }

        public string Upload(string title, string tags, int isPublic = 1)
        {
            FlickrPhotoUploader uploader = new FlickrPhotoUploader(Connector, PhotoFile, title, "taken at the pier", tags, isPublic, 0, 0);
            uploader.UploadPhotoAndWait();
            Assert.NotNull(uploader.ReturnedPhotoId);
            return uploader.ReturnedPhotoId;
        }

        public void Dispose()
        {
            Server.Stop();
            Directory.Delete(Folder, true);
        }
    }

    public class FlickrServiceTests : IClassFixture<FlickrServiceFixture>
    {
        private readonly FlickrServiceFixture service;
        private readonly FlickrConnector connector;

        public FlickrServiceTests(FlickrServiceFixture service)
        {
            this.service = service;
            this.connector = service.Connector;
        }

        private static int Code(Action call)
        {
            return Assert.Throws<FlickrException>(call).Code;
        }

        [Fact]
        public void SignInGrantsTheTokenOfTheServiceUser()
        {
            Assert.Equal("alice", connector.Caller.UserName);
            Assert.Equal(PermissionLevels.Delete, connector.ApplicationPermissoions);
            Assert.Equal(0, connector.AccountDetails.IsPro);
            Assert.Equal("alice", connector.People_GetInfo(connector.Caller.ID).UserName);

            FlickrConnector other = new FlickrConnector(TargetProvider.Flickr, "k", "s", string.Empty);
            Assert.Equal(108, Code(() => other.Auth_GetToken(other.Auth_GetFrob())));
            Assert.Equal(98, Code(() => new FlickrConnector(TargetProvider.Flickr, "k", "s", "no such token").Photos_GetInfo("1")));
        }

        [Fact]
        public void UploadedPhotoIsFoundByTextAndByTag()
        {
            string id = service.Upload("Harbour at dusk", "boats sea");
            Func<string, string, TagModes, PageOfSimplePhotos> search = (text, tags, mode) => connector.Photos_Search(null, tags, mode, text,
                DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, null, 0, 0, null, 0, null, null, 100, 1);

            Assert.Contains(search("harbour", null, TagModes.Any).Photos, p => p.ID == id);
            Assert.Contains(search(null, "boats", TagModes.AnyTag).Photos, p => p.ID == id);
            Assert.Contains(search(null, "boats,sea", TagModes.AllTagsMatch).Photos, p => p.ID == id);
            Assert.DoesNotContain(search(null, "boats,mountain", TagModes.AllTagsMatch).Photos ?? new PhotoSimpleDetails[0], p => p.ID == id);
            Assert.Equal(3, Code(() => search(null, null, TagModes.Any)));
        }

        [Fact]
        public void InfoSizesAndFileOfAnUploadedPhoto()
        {
            string id = service.Upload("Lighthouse", null);
            FullPhotoDetails info = connector.Photos_GetInfo(id);
            Assert.Equal("Lighthouse", info.Title);
            Assert.Equal(connector.Caller.ID, info.Owner.NSID);
            Assert.True(info.Visibility.IsPublic);
            Assert.Contains(connector.Photos_GetSizes(id).Sizes, s => s.Label == "Square" && s.Width == 75);

            string url = FlickrConnector.GetPhotoSourceUrl(connector.Provider, info.Farm, info.Server, info.ID, info.Secret, "square", "s");
            using (Bitmap square = FlickrPhotoDownloader.DownloadPhoto(connector, id, url))
                Assert.Equal(new Size(75, 75), square.Size);
            // a photo the service does not have is an error, and the downloader can be asked again
            FlickrPhotoDownloader missing = new FlickrPhotoDownloader(connector, "999999", url.Replace(id, "999999"));
            Assert.Equal(404, Code(missing.DownloadPhotoAndWait));
            Assert.Equal(404, Code(missing.DownloadPhotoAndWait));
            Assert.Equal(1, Code(() => connector.Photos_GetInfo("999999")));
        }

        [Fact]
        public void FavouriteIsAddedAndRemoved()
        {
            string id = service.Upload("Sails", null);
            connector.Favorites_Add(id);
            Assert.Contains(connector.Favorites_GetList(connector.Caller.ID, null, 100, 1).PhotoCollection, p => p.ID == id);
            Assert.Equal(1, connector.Photos_GetInfo(id).IsFavorite);
            connector.Favorites_Remove(id);
            Assert.DoesNotContain(connector.Favorites_GetList(connector.Caller.ID, null, 100, 1).PhotoCollection ?? new PhotoDetails[0], p => p.ID == id);
        }
    }
}
