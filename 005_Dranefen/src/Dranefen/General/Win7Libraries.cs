using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;

namespace Dranefen.General {
    /// <summary>
    /// Provides tools for finding Windows7 libraries.
    /// </summary>
    public static class Win7Libraries {
        /// <summary>
        /// Gets all available libraries.
        /// </summary>
        public static List<Win7Library> GetLibraries() {
            if (!WINAPI.RunningOnWin7) {
                throw new Exception("Current OS is not Win7, operation aborted!");
            }
            string ext = "*.library-ms";
            string safekeyspath = string.Format(@"{0}\Microsoft\Windows\Libraries", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            List<Win7Library> libs = new List<Win7Library>();
            string[] files = Directory.GetFiles(safekeyspath, ext, System.IO.SearchOption.TopDirectoryOnly);
            foreach (string file in files) {
                Win7Library lib = new Win7Library();
                lib.Name = Path.GetFileNameWithoutExtension(file);
                List<string> folders = new List<string>();
                XmlDocument xmld = new XmlDocument();
                xmld.Load(file);
                XmlNodeList urlList = xmld.GetElementsByTagName("url");   // url includes tags like knownfolder and folder
                foreach (XmlNode url in urlList) {
                    folders.Add(getKnownPath(url.InnerText));
                }
                lib.Folders = folders.ToArray();
                libs.Add(lib);
            }
            return libs;
        }
        /// <summary>
        /// Translates a Win7 library location to a real drive path.
        /// Only locations starting with "knownfolder:" are translated; others are returned unchanged.
        /// </summary>
        private static string getKnownPath(string iPath) {
            if (iPath.StartsWith("knownfolder:")) { // known folder: type of path
                return WINAPI.getpathKnown(new Guid(iPath.Substring(12)));// Substrings the guid identification.
            }
            return iPath;
        }
    }

    public class Win7Library {
        public string Name { 
            get { return _lname; }
            set { _lname = value; }
        }
        private string _lname;
        public string[] Folders {
            get { return _lfolders; }
            set { _lfolders = value; }
        }
        private string[] _lfolders;
    }
}
