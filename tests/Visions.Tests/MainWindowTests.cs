using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dranefen.BoxNetServices;
using Dranefen.General;
using Dranefen.Global;
using Dranefen.GUI;
using Xunit;

namespace Visions.Tests
{
    /// <summary>
    /// The main window, its splash and its preferences dialog.
    /// </summary>
    public class MainWindowTests
    {
        static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void TheMainWindowHasItsFourTabsAndOpensOnTheStartupPanel()
        {
            MainApplication.Configuration.FirstTime = false;
            using (MainForm form = new MainForm(false, ApplicationPanels.Editor, null))
            {
                TabbedPanelsHost tabs = Find<TabbedPanelsHost>(form);
                Assert.Equal(new[] { "Editor", "Upload", "Tool", "History" }, tabs.HostedPanels.Select(panel => panel.Text).ToArray());
                Assert.Equal("Editor", tabs.SelectedPanel.Text);
            }
        }

        [Fact]
        public void TheSplashTakesThePictureSizeAndClosesWhenTheMainWindowIsShown()
        {
            using (Form mainForm = new Form())
            {
                Splash splash = new Splash(mainForm);
                splash.SplashImage = new Bitmap(40, 30);
                splash.Show();
                Assert.Equal(new Size(40, 30), splash.ClientSize);

                mainForm.Show();
                Application.DoEvents();
                Assert.True(splash.IsDisposed);
            }
        }

        [Fact]
        public void ThePreferencesShowThePageOfTheChosenConfiguration()
        {
            using (ApplicationPreferences preferences = new ApplicationPreferences())
            {
                preferences.AddConfigPanel(MainApplication.Configuration, "Application", null);
                preferences.AddConfigPanel(BoxNetConfiguration.Instance, "Box.net", null);
                Assert.Null(Find<BoxNetConfigurationPanel>(preferences));

                preferences.SetConfigPanel(BoxNetConfiguration.Instance);
                Assert.NotNull(Find<BoxNetConfigurationPanel>(preferences));
            }
        }
    }
}
