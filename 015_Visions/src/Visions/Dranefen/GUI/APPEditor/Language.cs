using System;
using System.Collections.Generic;

/// <summary>
/// Texts of the program looked up by key.
/// </summary>
public static partial class Language {

    /// <summary>
    /// The texts by their keys.
    /// </summary>
    public static readonly IDictionary<String, String> Items = new Dictionary<String, String> {
        // The template designer (AutoDesignerPanel)
        { "GUI_APPEditor_Template_Common", "Templates" },
        { "GUI_APPEditor_TemplateExtension", "tvap" },
        { "GUI_APPEditor_NewTemplateFilename", "untitled" },
        { "GUI_APPEditor_OpenTemplateFilter", "Template projects (*.tvap)|*.tvap|All files (*.*)|*.*" },
        { "GUI_APPEditor_OpenTemplateError", "The project could not be opened:\n{0}" },
        { "GUI_APPEditor_SaveTemplateError", "The project could not be saved:\n{0}" },
        { "GUI_APPEditor_SaveChangesTemplateMessage", "The project has changed. Do you want to save the changes?" },
        { "GUI_APPEditor_Error", "Error" },
        { "GUI_APPEditor_ErrorSaving", "Error - Saving" },
        { "GUI_APPEditor_ErrorSending", "Error - Sending" },
        { "GUI_APPEditor_IDS_INFORMATION", "Information" },
        { "GUI_APPEditor_Pages", "Page {0}: {1}" },
        { "GUI_APPEditor_Pages0", "No pages" },
        { "GUI_APPEditor_ConfigurationTitle", "{0}: {1}" },
        { "GUI_APPEditor_ProcessError1", "Page {0} ({1}) could not be drawn, its layer \"{2}\" failed:\n{3}" },
        { "GUI_APPEditor_ProcessError2", "The page could not be drawn:\n{0}" },
        { "GUI_APPEditor_ProcessError3", "Error" },
        { "GUI_APPEditor_BatchPrintDialog_NoImagesSelectedForPrinting", "Select the pages to print first." },
        { "GUI_APPEditor_BatchSaveDialog_NoImagesSelectedForPrinting", "Select the pages to save first." },
        { "GUI_APPEditor_BatchSaveDialog_NoImagesSelectedForSending", "Select the pages to send first." },
        { "GUI_APPEditor_BatchProcessError", "The pages could not be saved:\n{0}" },
        { "GUI_APPEditor_BatchProcessMailError", "The pages could not be sent:\n{0}" },
        { "GUI_APPEditor_RemovePagesMessage", "Remove the selected pages?" },
        { "GUI_APPEditor_RemovePagesTitle", "Remove pages" },
        { "GUI_APPEditor_RemovePageWithCopiesMessage", "Page {0} ({1}) is copied by other pages, which are removed with it. Remove it?" },
        { "GUI_APPEditor_RemovePageWithCopiesTitle", "Remove pages" },
        { "GUI_APPEditor_ApplyToAll", "Do the same for the other pages" },
        { "GUI_APPEditor_NoTemplatesInstalled", "No templates are installed." },
        { "GUI_APPEditor_NoTemplatesTitle", "Templates" },
    };
}
