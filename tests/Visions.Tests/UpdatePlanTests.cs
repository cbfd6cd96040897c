using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.Global;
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
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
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

        [Fact]
        public void UpdateSwitchInstallsTheNewVersion()
        {
            using (UpdateServer server = StartServer())
            {
                AppDomain program = StartProgram(server);
                program.DoCallBack(RunUpdateSwitch);

                Assert.Equal(false, program.GetData("continueStartup"));
                AppDomain.Unload(program);
                Assert.Equal("readme 1.1", File.ReadAllText(Path.Combine(application, "ReadMe.txt")));
                Assert.Equal("calendar", File.ReadAllText(Path.Combine(application, "Templates", "Calendar.xml")));
                Assert.False(File.Exists(Path.Combine(application, "Old.txt")));
            }
        }

        [Fact]
        public void CheckAtStartShowsTheWizardWhenOnAndDue()
        {
            using (UpdateServer server = StartServer())
            {
                AppDomain program = StartProgram(server);
                program.DoCallBack(RunStartupChecks);

                Assert.Equal("on:True off:False checked-yesterday:False checked-8-days-ago:True", program.GetData("shown"));
                AppDomain.Unload(program);
            }
        }

        // The program started as itself (-update reads the product's name and version from the program that runs),
        // in a domain of its own, from a copy of its folder that is the application folder, with its settings pointing
        // at the update service. Its main window, not the first run and without tips, exit question or update check,
        // is closed as soon as it is shown.
        AppDomain StartProgram(UpdateServer server)
        {
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(typeof(UpdatePlanTests).Assembly.Location)))
                File.Copy(file, Path.Combine(application, Path.GetFileName(file)), true);
            Write(Path.Combine(root, "home", "Vallevel"), "Visions.config.xml",
                "<configuration name=\"Visions\"><parameter name=\"ServicesBaseUrl\"><value>" + server.BaseUrl + "</value></parameter>" +
                "<parameter name=\"FirstTime\"><value>False</value></parameter><parameter name=\"DontShowTipsOnStartup\"><value>True</value></parameter>" +
                "<parameter name=\"ApproveExitApplication\"><value>False</value></parameter><parameter name=\"CheckForUpdates\"><value>False</value></parameter></configuration>");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "home"));
            AppDomain program = AppDomain.CreateDomain("Visions", null, new AppDomainSetup { ApplicationBase = application });
            program.DoCallBack(CloseWindowsAsShown);
            program.ExecuteAssembly(Path.Combine(application, "Visions.exe"), new string[0]);
            return program;
        }

        // Closes the main window at the first tick of the message loop (after the tick, so that the timer goes on during
        // the dialogs its closing shows), and then those dialogs.
        static void CloseWindowsAsShown()
        {
            Form mainForm = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form[] forms = Application.OpenForms.Cast<Form>().ToArray();
                if (mainForm == null)
                {
                    mainForm = forms.OfType<MainForm>().FirstOrDefault();
                    if (mainForm != null)
                    {
                        mainForm.FormClosed += delegate { timer.Stop(); };
                        mainForm.BeginInvoke(new MethodInvoker(mainForm.Close));
                    }
                }
                else
                {
                    foreach (Form form in forms)
                        if (form != mainForm)
                            form.Close();
                }
            };
            timer.Start();
        }

        static void RunUpdateSwitch()
        {
            bool installing = false;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                UpdateWizard wizard = Application.OpenForms.OfType<UpdateWizard>().Single();
                var buttons = wizard.ContainerPanel.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Dranefen.GUI.Button>();
                Dranefen.GUI.Button install = buttons.Single(b => b.Text == "Install"), close = buttons.Single(b => b.Text == "Close");
                if (install.Enabled)
                {
                    installing = true;
                    install.PerformClick();
                }
                else if (installing && close.Enabled)
                {
                    timer.Stop();
                    close.PerformClick();
                }
            };
            timer.Start();
            int i = 0;
            bool continueStartup = true;
            UpdateUtils.HandleCmdLineArgument(new[] { "-update" }, ref i, ref continueStartup);
            AppDomain.CurrentDomain.SetData("continueStartup", continueStartup);
        }

        static void RunStartupChecks()
        {
            AppDomain.CurrentDomain.SetData("shown", string.Format("on:{0} off:{1} checked-yesterday:{2} checked-8-days-ago:{3}",
                StartupCheckShowsWizard(true, DateTime.MinValue), StartupCheckShowsWizard(false, DateTime.MinValue),
                StartupCheckShowsWizard(true, DateTime.Now.AddDays(-1)), StartupCheckShowsWizard(true, DateTime.Now.AddDays(-8))));
        }

        static bool StartupCheckShowsWizard(bool checkForUpdates, DateTime lastCheck)
        {
            MainApplication.Configuration.CheckForUpdates = checkForUpdates;
            MainApplication.Configuration.LastUpdateCheck = lastCheck;
            bool shown = false;
            using (Form owner = new Form())
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (UpdateWizard wizard in Application.OpenForms.OfType<UpdateWizard>().ToList())
                    {
                        shown = true;
                        wizard.Close();
                    }
                };
                timer.Start();
                owner.Show();
                UpdateUtils.CheckForUpdates(owner);
                for (int i = 0; i < 30 && !shown; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
            }
            return shown;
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
