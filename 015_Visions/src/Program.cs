using System;
using System.Windows.Forms;
using Dranefen.Global;

/// <summary>
/// The program's start: reads the command-line switches through the handlers that run the program's
/// command-line jobs, and saves the settings on exit.
/// </summary>
internal static class Program
{
    [STAThread]
    private static void Main(string[] args)
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        MainApplication.Configuration.InitializeConfiguration();

        bool continueStartup = true;
        for (int i = 0; i < args.Length && continueStartup; i++)
        {
            if (Dranefen.Update.UpdateUtils.HandleCmdLineArgument(args, ref i, ref continueStartup)) continue;
            if (StartupLauncher.TryParseArguments(args, ref i, ref continueStartup)) continue;
            if (CommandLineHandler.ParseArgument(args, ref i, ref continueStartup)) continue;
            if (CommandLineHelper.TryParseArgument(args, ref i, ref continueStartup)) continue;
        }

        MainApplication.SaveConfiguration();
    }
}
