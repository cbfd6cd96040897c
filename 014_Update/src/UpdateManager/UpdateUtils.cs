/*
 * Builds update wizards and runs a periodic update check in the background. CheckForUpdates starts
 * a lowest-priority thread running RunUpdateCheck, which decides from the stored last-check time
 * whether a check is due and asks the update service for the latest and current version details.
 * When the two versions differ, it hands off to the owner control's UI thread to show the wizard,
 * and failures take the same route to an error dialog. Both wizard factories share the locations
 * of the running application and the server details. HandleCmdLineArgument lets "-update" run the
 * wizard in place of normal startup.
 */
using Dranefen.Global;
using Dranefen.GUI;
using System;
using System.Threading;
using System.Windows.Forms;

namespace Dranefen.Update
{
    public static class UpdateUtils
    {
        /// <summary>
        /// Holds the most recently started check thread; each CheckForUpdates call replaces it.
        /// </summary>
        private static Thread updateCheckThread;

        static UpdateUtils()
        {
        }

        /// <summary>
        /// Combines the caller's product, version and stage with the running application's
        /// locations and freshly built server details.
        /// </summary>
        public static UpdateWizard GetUpdateWizardInstance(string productName, SerializableVersion version, ReleaseStage stage, bool restartWhenDone)
        {
            UpdateWizard wizard = new UpdateWizard(ApplicationLocations.FromRunningApplication(), GetUpdateServerDetails(), productName, version, stage, restartWhenDone);
            return wizard;
        }

        /// <summary>
        /// Used by the background check, where the service has already returned both version
        /// records.
        /// </summary>
        public static UpdateWizard GetUpdateWizardInstance(ProductVersion currentVersion, ProductVersion targetVersion, bool restartWhenDone)
        {
            UpdateWizard wizard = new UpdateWizard(ApplicationLocations.FromRunningApplication(), GetUpdateServerDetails(), currentVersion, targetVersion, restartWhenDone);
            return wizard;
        }

        /// <summary>
        /// Each call builds new details from the configured services base URL, credentials wrapped
        /// as SecureString, and the update info service path.
        /// </summary>
        private static UpdateServerDetails GetUpdateServerDetails()
        {
            return new UpdateServerDetails(MainApplication.ServicesBaseUrl, Dranefen.General.Cryptography.StringToSecureString("umbrella"), Dranefen.General.Cryptography.StringToSecureString("cardiacirest"), "util/UpdateInfo.asmx");
        }

        /// <summary>
        /// ShowDialog is modal, so the calling thread waits here until the wizard closes;
        /// restartWhenDone is true.
        /// </summary>
        public static void ShowUpdateWizard(string productName, SerializableVersion version, ReleaseStage stage, Control owner)
        {
            UpdateWizard wizard = GetUpdateWizardInstance(productName, version, stage, true);
            wizard.ShowDialog(owner);
        }

        /// <summary>
        /// Returns at once, because the network calls happen on the new thread. Nothing starts when
        /// checking is disabled in configuration.
        /// </summary>
        public static void CheckForUpdates(Control owner)
        {
            if (MainApplication.Configuration.CheckForUpdates)
            {
                updateCheckThread = new Thread(new ParameterizedThreadStart(RunUpdateCheck));
                updateCheckThread.Priority = ThreadPriority.Lowest;
                updateCheckThread.Start(owner);
            }
        }

        private static void RunUpdateCheck(object data)
        {
            // The owner control arrives as the object passed to Thread.Start.
            Control owner = data as Control;
            UpdateServerDetails serverDetails = GetUpdateServerDetails();
            // MinValue means no check has ever run. Days counts whole days only: with a 7-day
            // wait, 6 days 23 hours gives 6 and skips the check, while 7 days proceeds.
            if (MainApplication.Configuration.LastUpdateCheck == DateTime.MinValue || DateTime.Now.Subtract(MainApplication.Configuration.LastUpdateCheck).Days >= MainApplication.Configuration.DaysToWaitTillNextUpdateCheck)
            {
                // The time is stored before the request, so a failed check also waits the full
                // interval.
                MainApplication.Configuration.LastUpdateCheck = DateTime.Now;
                try
                {
                    ReleaseStage releaseStage = MainApplication.Configuration.CheckForNonFinalVersions ? ReleaseStage.AllStages : ReleaseStage.Final;
                    ProductVersion latestVersion = UpdateInfoManager.GetLatestVersionDetails(serverDetails, Application.ProductName, releaseStage);
                    if (latestVersion != null)
                    {
                        ProductVersion currentVersion = UpdateInfoManager.GetProductVersionDetails(serverDetails, Application.ProductName, new SerializableVersion(Application.ProductVersion));
                        // A wizard appears only when the service knows the running version and the
                        // versions differ; a null current record shows nothing.
                        if (currentVersion != null && !latestVersion.Version.Equals(currentVersion.Version))
                        {
                            ShowUpdateWizard(owner, latestVersion, currentVersion);
                        }
                    }
                }
                catch (Exception e)
                {
                    ShowError(owner, e);
                }
            }
        }

        private static void ShowError(Control owner, Exception e)
        {
            // On the worker thread, BeginInvoke reposts this same method to the UI thread, where
            // the second call takes the else branch.
            if (owner.InvokeRequired)
            {
                owner.BeginInvoke(new ShowErrorDelegate(ShowError), new object[] { owner, e });
            }
            else if (!owner.IsDisposed && MainApplication.Configuration.ShowUpdateCheckErrors)
            {
                DialogResultType resultType = MsgBox.Show(string.Format(LanguageData.Update_UpdateServerConnectingFailureMessage, e.Message), LanguageData.Update_UpdateServerConnectingFailureTitle, MessageBoxButtons.OK, LanguageData.Update_UpdateServerConnectingFailureCB, false, true, null, MessageBoxIcon.Exclamation, owner);
                // OKAll comes from the dialog's checkbox and suppresses future error dialogs.
                if (resultType == DialogResultType.OKAll)
                {
                    MainApplication.Configuration.ShowUpdateCheckErrors = false;
                }
            }
        }

        private static void ShowUpdateWizard(Control owner, ProductVersion latestVersion, ProductVersion currentVersion)
        {
            // Uses the same marshalling as ShowError, so the wizard is created on the owner's UI
            // thread.
            if (owner.InvokeRequired)
            {
                owner.BeginInvoke(new ShowUpdateWizardDelegate(ShowUpdateWizard), new object[] { owner, latestVersion, currentVersion });
            }
            else
            {
                UpdateWizard wizard = GetUpdateWizardInstance(currentVersion, latestVersion, true);
                wizard.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Null or empty gives Final; otherwise the enum name is parsed case-insensitively, and an
        /// unknown name makes Enum.Parse throw.
        /// </summary>
        public static ReleaseStage StageFromString(string stage)
        {
            if (string.IsNullOrEmpty(stage))
                return ReleaseStage.Final;
            else
                return (ReleaseStage)Enum.Parse(typeof(ReleaseStage), stage, true);
        }

        /// <summary>
        /// Reads only args[i], trimmed, and returns whether it was recognised. For "-update",
        /// Application.Run blocks on the wizard, without a restart, until it closes, and
        /// continueLoading tells the caller to stop normal startup.
        /// </summary>
        public static bool HandleCmdLineArgument(string[] args, ref int i, ref bool continueLoading)
        {
            bool handled = true;
            string value = args[i].Trim();
            switch (value)
            {
                case "-update":
                    continueLoading = false;
                    Application.Run(GetUpdateWizardInstance(Application.ProductName, new SerializableVersion(Application.ProductVersion), StageFromString(MainApplication.ApplicationStage), false));
                    break;

                default:
                    handled = false;
                    break;
            }
            return handled;
        }

        /// <summary>
        /// These delegates match the private methods so BeginInvoke can call them again on the UI
        /// thread.
        /// </summary>
        private delegate void ShowErrorDelegate(Control owner, Exception e);

        private delegate void ShowUpdateWizardDelegate(Control owner, ProductVersion latestVersion, ProductVersion currentVersion);
    }
}
