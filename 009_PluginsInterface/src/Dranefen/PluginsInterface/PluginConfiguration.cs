namespace Dranefen.PluginsInterface
{
    /// <summary>
    /// Provides the persisted configuration of a plugin, kept in a file under <see cref="RootConfigurationPath"/>.
    /// </summary>
    public class PluginConfiguration : Dranefen.General.Configuration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PluginConfiguration"/> class.
        /// </summary>
        /// <param name="settingsFilename">Name of the settings file, relative to the application's configuration folder.</param>
        public PluginConfiguration(string settingsFilename)
            : base(settingsFilename)
        {
        }

        /// <summary>
        /// Gets the folder, relative to the application's configuration folder, that holds the plugins' configurations.
        /// </summary>
        public static string RootConfigurationPath { get { return "Plugins"; } }

        /// <summary>
        /// Sets the default value of every parameter; the base configuration has none.
        /// </summary>
        public override void LoadDefaults()
        {
        }
    }
}
