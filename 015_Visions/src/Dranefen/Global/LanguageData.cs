namespace Dranefen.Global
{
    /// <summary>
    /// Texts of the program's messages.
    /// </summary>
    public static class LanguageData
    {
        /// <summary>Title of the message shown when the update check cannot reach the update service.</summary>
        public static string Update_UpdateServerConnectingFailureTitle
        {
            get { return "Checking for updates"; }
        }

        /// <summary>The message shown when the update check cannot reach the update service; {0} is the reason.</summary>
        public static string Update_UpdateServerConnectingFailureMessage
        {
            get { return "The update service could not be reached.\n\n{0}"; }
        }

        /// <summary>The check box of that message.</summary>
        public static string Update_UpdateServerConnectingFailureCB
        {
            get { return "Do not show this message again"; }
        }
    }
}
