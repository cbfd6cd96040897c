using Dranefen.Global;

namespace Dranefen.Update
{
  /// <summary>
  /// The folders that the placeholders of a version's manifest stand for.
  /// </summary>
  public sealed class ApplicationLocations
  {
    private readonly string applicationFolder;
    private readonly string configurationFolder;

    public ApplicationLocations(string applicationFolder, string configurationFolder)
    {
      this.applicationFolder = applicationFolder;
      this.configurationFolder = configurationFolder;
    }

    /// <summary>The folder the program runs from (%APPLICATION_FOLDER%).</summary>
    public string ApplicationFolder
    {
      get { return this.applicationFolder; }
    }

    /// <summary>The folder of the program's settings (%CONFIGURATION_FOLDER%).</summary>
    public string ConfigurationFolder
    {
      get { return this.configurationFolder; }
    }

    /// <summary>The folders of the running program.</summary>
    public static ApplicationLocations FromRunningApplication()
    {
      return new ApplicationLocations(MainApplication.ApplicationLocation, MainApplication.Configuration.ConfigurationDirectory.FullName);
    }
  }
}
