using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.Update;
using UpdateManager.Planning;
using UpdateService;
using Xunit;

namespace Visions.Tests
{
    public class UpdatePlanTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "visions-plan-" + Guid.NewGuid().ToString("N"));
        readonly string application;
        readonly ApplicationLocations locations;

        public UpdatePlanTests()
        {
            application = Path.Combine(root, "app");
            Directory.CreateDirectory(application);
            locations = new ApplicationLocations(application, Path.Combine(root, "config"));
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        internal static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static ProductVersion Version(string version, params string[] nameAndHash)
        {
            ProductVersion product = new ProductVersion("Visions", new SerializableVersion(version)) { Content = new VersionContent() };
            product.Content.Files = Enumerable.Range(0, nameAndHash.Length / 2)
                .Select(i => new VersionFile(VersionFile.ApplicationFolderParameter, "", nameAndHash[2 * i], 1, nameAndHash[2 * i + 1], product.Version, DateTime.Now))
                .ToArray();
            return product;
        }

        [Fact]
        public void PlanTellsAddedUpdatedDeletedAndUnchangedFiles()
        {
            ProductVersion installed = Version("1.0.0.0", "a.dll", "11", "b.dll", "22", "c.dll", "33");
            ProductVersion target = Version("1.1.0.0", "a.dll", "11", "b.dll", "99", "d.dll", "44");

            UpdatePlan plan = new UpdatePlan(locations, installed, target);

            var states = plan.GetChanges().ToDictionary(c => Path.GetFileName(c.VersionObject.Id), c => c.State);
            Assert.Equal(VersionObjectState.Unchanged, states["a.dll"]);
            Assert.Equal(VersionObjectState.Updated, states["b.dll"]);
            Assert.Equal(VersionObjectState.Deleted, states["c.dll"]);
            Assert.Equal(VersionObjectState.Added, states["d.dll"]);
            Assert.Equal(Path.Combine(application, "d.dll"), plan.GetChanges().Single(c => c.State == VersionObjectState.Added).VersionObject.Id);
            Assert.Equal(UpdateType.Upgrade, plan.GetUpdateType());
        }

        [Fact]
        public void UpdateIsInstalledFromTheService()
        {
            using (UpdateServer server = StartServer())
            {
                UpdatePlan plan = PlanLatest(server);
                new UpdateInstaller(Details(server), plan).Install();

                Assert.Equal("readme 1.1", File.ReadAllText(Path.Combine(application, "ReadMe.txt")));
                Assert.Equal("calendar", File.ReadAllText(Path.Combine(application, "Templates", "Calendar.xml")));
                Assert.False(File.Exists(Path.Combine(application, "Old.txt")));
                Assert.Equal("same", File.ReadAllText(Path.Combine(application, "Same.txt")));
            }
        }

        [Fact]
        public void FileWithWrongMD5RestoresTheInstalledVersion()
        {
            using (UpdateServer server = StartServer())
            {
                UpdatePlan plan = PlanLatest(server);
                File.WriteAllText(Path.Combine(server.GetVersionFolder("Visions", "1.1.0.0"), "application", "Templates", "Calendar.xml"), "damaged");

                Assert.Throws<InvalidDataException>(() => new UpdateInstaller(Details(server), plan).Install());

                Assert.Equal("readme 1.0", File.ReadAllText(Path.Combine(application, "ReadMe.txt")));
                Assert.Equal("old", File.ReadAllText(Path.Combine(application, "Old.txt")));
                Assert.False(File.Exists(Path.Combine(application, "Templates", "Calendar.xml")));
            }
        }

        [Fact]
        public void WizardShowsTheNewVersionAndInstallsIt()
        {
            using (UpdateServer server = StartServer())
            using (UpdateWizard wizard = new UpdateWizard(locations, Details(server), "Visions", new SerializableVersion("1.0.0.0"), ReleaseStage.Final, false))
            {
                wizard.Show();
                var buttons = wizard.ContainerPanel.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Dranefen.GUI.Button>();
                Dranefen.GUI.Button install = buttons.Single(b => b.Text == "Install");
                Dranefen.GUI.Button close = buttons.Single(b => b.Text == "Close");
                Assert.True(install.Enabled);

                install.PerformClick();
                for (int i = 0; i < 200 && !close.Enabled; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }

                Assert.Equal("readme 1.1", File.ReadAllText(Path.Combine(application, "ReadMe.txt")));
                Assert.False(File.Exists(Path.Combine(application, "Old.txt")));
            }
        }

        UpdateServer StartServer()
        {
            string data = Path.Combine(root, "data");
            Write(Path.Combine(data, "versions", "Visions", "1.0.0.0", "application"), "ReadMe.txt", "readme 1.0", "Old.txt", "old", "Same.txt", "same");
            Write(Path.Combine(data, "versions", "Visions", "1.1.0.0", "application"), "ReadMe.txt", "readme 1.1", "Same.txt", "same", "Templates/Calendar.xml", "calendar");
            Write(Path.Combine(data, "versions", "Visions", "1.2.0.0"), "version.xml", "<Version Stage=\"Beta\" />");
            Write(application, "ReadMe.txt", "readme 1.0", "Old.txt", "old", "Same.txt", "same");
            UpdateServer server = new UpdateServer(FreePort(), data);
            server.Start();
            return server;
        }

        static void Write(string folder, params string[] nameAndText)
        {
            for (int i = 0; i < nameAndText.Length; i += 2)
            {
                string file = Path.Combine(folder, nameAndText[i]);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, nameAndText[i + 1]);
            }
        }

        static UpdateServerDetails Details(UpdateServer server)
        {
            return new UpdateServerDetails(server.BaseUrl, Cryptography.StringToSecureString("umbrella"), Cryptography.StringToSecureString("cardiacirest"), "util/UpdateInfo.asmx");
        }

        UpdatePlan PlanLatest(UpdateServer server)
        {
            ProductVersion latest = UpdateInfoManager.GetLatestVersionDetails(Details(server), "Visions", ReleaseStage.Final);
            ProductVersion current = UpdateInfoManager.GetProductVersionDetails(Details(server), "Visions", new SerializableVersion("1.0.0.0"));
            Assert.Equal(new SerializableVersion("1.1.0.0"), latest.Version);
            return new UpdatePlan(locations, current, latest);
        }
    }
}
