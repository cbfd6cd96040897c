/*
 * Reports an exception to a remote logging endpoint. The constructor stores the exception and the
 * product, user and process identifiers, and Send builds a WebDataPoster from them and posts it.
 * GetPoster adds a fresh random token, a verification string derived from a static key and that
 * token, the current time, clipped exception fields, and Windows Forms application and environment
 * details. Send throws unless the reply is exactly "Success.".
 */
using System;
using System.Linq;
using System.Text;
using System.Security;
using Dranefen.General.Web;

namespace Dranefen.General {
    public class ExceptionReporter {
        private WebDataPoster posterObj;
        private Exception exceptionObg;
        private string loggedInUserGuid;
        private string processUniqueId;
        private int productId;
        public ExceptionReporter(Exception ex, int productId, string userGuid, string processUniqueId) {
            exceptionObg = ex;
            loggedInUserGuid = userGuid;
            this.processUniqueId = processUniqueId;
            this.productId = productId;
        }
        /// <summary>
        /// Kept as a SecureString and turned back into a plain string only inside GetPoster, when
        /// the verification value is computed.
        /// </summary>
        private static SecureString bpk = Cryptography.StringToSecureString("YOUR_VERIFICATION_KEY");
        /// <summary>
        /// Each call builds a new poster, so every send carries its own random token and timestamp.
        /// Any other reply text, even an empty one, becomes the message of the thrown exception.
        /// </summary>
        public void Send() {
            posterObj = GetPoster();
            string result = posterObj.Send();
            if (result != "Success.") {
                throw new Exception(result);
            }
        }
        private WebDataPoster GetPoster() {
            DateTime dat = DateTime.Now;
            WebDataPoster dp = new WebDataPoster("http://log.vallevel.example/default.aspx", 60 * 1000);
            string randstr = ValueGenerator.GenerateRandomString(32);
            dp.AddParameter("rand", randstr);
            // The verif value is computed from this request's randstr, so it only matches the rand
            // value sent alongside it.
            dp.AddParameter("verif", GetVerificationStr(randstr, Cryptography.SecureStringToString(bpk)));
            // Day-first date and 24-hour time, followed by the local UTC offset such as +02:00.
            dp.AddParameter("Date", dat.ToString("dd/MM/yyyy HH:mm:ss zzz"));
            dp.AddParameter("ExceptionHelpLink", ClipStr(exceptionObg.HelpLink, 50));
            dp.AddParameter("ExceptionMessage", ClipStr(exceptionObg.Message, 200));
            dp.AddParameter("ExceptionSource", ClipStr(exceptionObg.Source, 50));
            dp.AddParameter("ExceptionStacktrace", ClipStr(exceptionObg.StackTrace, 5000));
            // A null user or process identifier is sent as an empty string rather than left out.
            dp.AddParameter("LoggedinUserGuid", loggedInUserGuid == null ? string.Empty : loggedInUserGuid);
            dp.AddParameter("ProcessUniqueId", processUniqueId == null ? string.Empty : processUniqueId);
            dp.AddParameter("ProductId", productId.ToString());
            dp.AddParameter("AppCommonAppDataPath", ClipStr(System.Windows.Forms.Application.CommonAppDataPath, 255));
            dp.AddParameter("AppCommonAppDataRegistryKey", string.Empty);
            dp.AddParameter("AppCompanyName", ClipStr(System.Windows.Forms.Application.CompanyName, 20));
            dp.AddParameter("AppCurrentCulture", ClipStr(System.Windows.Forms.Application.CurrentCulture.EnglishName, 20));
            dp.AddParameter("AppInputLang", ClipStr(System.Windows.Forms.Application.CurrentInputLanguage.LayoutName, 10));
            dp.AddParameter("AppExecPath", ClipStr(System.Windows.Forms.Application.ExecutablePath, 255));
            dp.AddParameter("AppLocalUserAppDataPath", ClipStr(System.Windows.Forms.Application.LocalUserAppDataPath, 255));
            dp.AddParameter("AppProductName", ClipStr(System.Windows.Forms.Application.ProductName, 20));
            dp.AddParameter("AppProductVersion", ClipStr(System.Windows.Forms.Application.ProductVersion, 20));
            dp.AddParameter("AppStartupPath", ClipStr(System.Windows.Forms.Application.StartupPath, 255));
            dp.AddParameter("AppUserAppDataPath", ClipStr(System.Windows.Forms.Application.UserAppDataPath, 255));
            // UserAppDataRegistry opens or creates the per-user registry key, and ToString gives
            // its name.
            dp.AddParameter("AppUserAppDataRegistry", ClipStr(System.Windows.Forms.Application.UserAppDataRegistry.ToString(), 255));
            dp.AddParameter("EnvHasShutdownStarted", Environment.HasShutdownStarted ? "YES" : "NO");
            dp.AddParameter("osVersion", ClipStr(Environment.OSVersion.VersionString, 100));
            dp.AddParameter("P.ea.c", Environment.ProcessorCount.ToString());
            dp.AddParameter("SystemDir", ClipStr(Environment.SystemDirectory, 255));
            dp.AddParameter("EnvClrVersion", ClipStr(Environment.Version.ToString(), 15));
            return dp;
        }
        /// <summary>
        /// Truncates to at most maxLength characters: "abcdef" with 3 gives "abc", "abc" with 3
        /// stays "abc", and null or empty gives an empty string.
        /// </summary>
        private string ClipStr(string source, int maxLength) {
            if (!string.IsNullOrEmpty(source) && source.Length > maxLength)
                return source.Substring(0, maxLength);
            else
                return string.IsNullOrEmpty(source) ? string.Empty : source;
        }
        private string BuildExceptionData(Exception source) {
            return BuildExceptionData(source, 0);
        }
        /// <summary>
        /// Builds an XML-like fragment for one exception and recurses into InnerException.
        /// levelRound rises by one at each step, so the outer exception is Level 0, its inner one
        /// is 1, and so on, with each inner exception wrapped in an InnerException element.
        /// </summary>
        private string BuildExceptionData(Exception source, int levelRound) {
            StringBuilder sb = new StringBuilder("<m key=\"Exception\"><Item>");
            sb.AppendFormat("<Level>{0}</Level><Message>{1}</Message>", levelRound, source.Message);
            sb.AppendFormat("<Source>{0}</Source><Type>{1}</Type>", source.Source, source.GetType().Name);
            sb.AppendFormat("<StackTrace>{0}</StackTrace>", source.StackTrace);
            sb.Append("</Item></m>");
            levelRound++;
            if (source.InnerException != null) {
                sb.Append("<m key=\"InnerException\">");
                sb.Append(BuildExceptionData(source.InnerException, levelRound) + "</m>");
                sb.Append("</Exception>");
            }
            return sb.ToString();
        }
        /// <summary>
        /// Joins password and random with a hyphen before hashing, so key "k" with random "r1"
        /// hashes the string "k-r1".
        /// </summary>
        private static string GetVerificationStr(string random, string password) {
            string part = string.Format("{0}-{1}", password, random);
            return Cryptography.GetMD5HashFromASCIIString(part);
        }
    }
}
