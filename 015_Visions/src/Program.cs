using System;
using System.IO;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.General.Imaging;
using Dranefen.Global;

/// <summary>
/// The program's start: reads the command-line switches through the handlers that run the program's
/// command-line jobs; when none of them runs, opens the main window, on the panel of a file given as argument.
/// The settings are saved on exit.
/// </summary>
internal static class Program
{
    [STAThread]
    private static void Main(string[] args)
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        MainApplication.Configuration.InitializeConfiguration();

        ApplicationPanels startupPanel = ApplicationPanels.Editor;
        string startupParameter = null;
        bool continueStartup = true;
        for (int i = 0; i < args.Length && continueStartup; i++)
        {
            if (Dranefen.Update.UpdateUtils.HandleCmdLineArgument(args, ref i, ref continueStartup)) continue;
            if (StartupLauncher.TryParseArguments(args, ref i, ref continueStartup)) continue;
            if (CommandLineHandler.ParseArgument(args, ref i, ref continueStartup)) continue;
            if (CommandLineHelper.TryParseArgument(args, ref i, ref continueStartup)) continue;

            string extension = Path.GetExtension(args[i]).ToLowerInvariant();
            if (Array.IndexOf(Extensions.GetSupportedImageFilesExtensions(string.Empty, string.Empty), extension) >= 0)
            {
                startupPanel = ApplicationPanels.UploadPhotos;
                startupParameter = args[i];
            }
            else if (extension == "." + Language.Items["GUI_APPEditor_TemplateExtension"])
            {
                startupPanel = ApplicationPanels.Tools;
                startupParameter = args[i];
            }
        }

        if (continueStartup)
            Application.Run(new MainForm(true, startupPanel, startupParameter));

        MainApplication.SaveConfiguration();
    }
}
