/*
 * Provides the per-user roaming and local application-data folders, each built from a fixed vendor
 * folder plus an optional configuration subfolder, and creates both on disk when missing. The
 * paths are computed on the first read of either property and again each time
 * ConfigurationSubFolder is set, so reading a property before setting the subfolder creates the
 * root folders first.
 */
using System;
using System.IO;

namespace Dranefen.General {
    public static class Globals {
        private static string _customAppData;
        private static string _customLocalAppData;
        private static bool _init = false;
        private static string _configSubFolder = string.Empty;
        public static string ConfigurationSubFolder {
            get { return _configSubFolder; }
            set {
                // Removes every "..\" sequence, so "a\..\b" becomes "a\b". A null value throws.
                _configSubFolder = value.Replace(@"..\", string.Empty);
                SetCustomAppDataFolder();
            }
        }
        public static string CustomRoamingAppData {
            get {
                if (!_init)
                    SetCustomAppDataFolder();
                return _customAppData;
            }
        }
        public static string CustomLocalAppData {
            get {
                if (!_init)
                    SetCustomAppDataFolder();
                return _customLocalAppData;
            }
        }
        private static void SetCustomAppDataFolder() {
            _customAppData = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Vallevel"), _configSubFolder);
            _customLocalAppData = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Vallevel"), _configSubFolder);
            if (!Directory.Exists(_customAppData)) {
                Directory.CreateDirectory(_customAppData);
            }
            if (!Directory.Exists(_customLocalAppData)) {
                Directory.CreateDirectory(_customLocalAppData);
            }
            // Set only after both directories exist, so if CreateDirectory throws, the next
            // property read tries again.
            _init = true;
        }
    }
}
