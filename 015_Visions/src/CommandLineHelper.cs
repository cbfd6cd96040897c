/*
 * Handles a command-line switch that opens the photo upload form on its own. TryParseArgument
 * recognises the switch and hands the following lines to ShowFromArguments. That method reads a
 * mode line and a path line, builds file items through CreateUploadForm, and runs the resulting
 * form as the application's main window.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Dranefen.GUI;
using Dranefen.Global;
using Dranefen.General;

public static class CommandLineHelper
{
    /// <summary>
    /// Returns false and leaves currLine and error untouched for any other trimmed line. For
    /// -showroom, currLine ends one line past the switch, on the mode line; the path line read
    /// after it is not counted here.
    /// </summary>
    public static bool TryParseArgument(string[] fileLines, ref int currLine, ref bool error)
    {
        bool functionReturnValue = true;
        string currentLine = fileLines[currLine].Trim();
        switch (currentLine)
        {
            case "-showroom":
                int tmpCurrLine = currLine + 1;
                currLine = tmpCurrLine;
                ShowFromArguments(fileLines, tmpCurrLine);
                error = false;
                break;
            default:
                functionReturnValue = false;
                break;
        }
        return functionReturnValue;
    }

    private static PhotoUploadForm CreateUploadForm(string[] paths)
    {
        FileItem[] items = new FileItem[paths.Length];
        for (int i = 0; i < paths.Length; i++)
        {
            // The title is the file name without extension, so C:\pics\cat.jpg becomes cat.
            items[i] = new FileItem(paths[i], Path.GetFileNameWithoutExtension(paths[i]), string.Empty);
        }
        return PhotoBrowserPanel.CreateUploadDialog(items, null);
    }

    private static void ShowFromArguments(string[] paths, int start)
    {
        PhotoUploadForm uploadForm = null;
        if (paths[start].Trim() == "-single")
        {
            string[] pathsToOpen = new string[1];
            start = start + 1;
            pathsToOpen[0] = paths[start];
            uploadForm = CreateUploadForm(pathsToOpen);
        }
        else if (paths[start].Trim() == "-list")
        {
            string[] list = Files.LoadListFromTemp(paths[start = start + 1]);
            if ((list == null) || (list.Length == 0))
            {
                MsgBox.Show("No images were found on the list.", "Error - Empty List", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                uploadForm = CreateUploadForm(list);
            }
        }
        if (uploadForm != null)
        {
            uploadForm.ShowInTaskbar = true;
            uploadForm.StartPosition = FormStartPosition.CenterScreen;
            uploadForm.SkinDesign.ApplyColorToAll(MainApplication.Configuration.SkinBaseColor);
            Application.Run(uploadForm);
        }
    }
}
