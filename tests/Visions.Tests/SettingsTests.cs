using Xunit;

namespace Visions.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void EditorSettingIsKeptForTheNextRun()
        {
            DisplayConfiguration settings = new DisplayConfiguration();
            int previous = settings.GetBorderWidth();
            try
            {
                settings.SetBorderWidth(previous + 7);
                settings.SetShowToolbar(!settings.GetShowToolbar());
                settings.SaveConfiguration();

                DisplayConfiguration nextRun = new DisplayConfiguration();
                Assert.Equal(previous + 7, nextRun.GetBorderWidth());
                Assert.Equal(settings.GetShowToolbar(), nextRun.GetShowToolbar());
            }
            finally
            {
                settings.SetShowToolbar(!settings.GetShowToolbar());
                settings.SetBorderWidth(previous);
                settings.SaveConfiguration();
            }
        }

        [Fact]
        public void UndoGoesBackToTheSavedValues()
        {
            DisplayConfiguration settings = new DisplayConfiguration();
            int saved = settings.GetZoomStep();

            settings.SetZoomStep(saved + 3);
            settings.UndoChanges();

            Assert.Equal(saved, settings.GetZoomStep());
        }
    }
}
