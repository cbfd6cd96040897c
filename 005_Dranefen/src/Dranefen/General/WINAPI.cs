using System;
using System.Runtime.InteropServices;

namespace Dranefen.General {
    /// <summary>
    /// Provides access to some shell win32 functions.
    /// </summary>
    public static class WINAPI {
        [DllImport("shell32.dll", EntryPoint = "SHGetKnownFolderPath")]
        private static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid, uint dwFlags, IntPtr hToken, out IntPtr ppszPath);

        /// <summary>
        /// Gets whether the current OS is Windows 7 or later.
        /// </summary>
        public static bool RunningOnWin7 {
            get {
                OperatingSystem os = Environment.OSVersion;
                return os.Platform == PlatformID.Win32NT && os.Version >= new Version(6, 1);
            }
        }

        /// <summary>
        /// Gets the path of a known folder.
        /// </summary>
        public static string getpathKnown(Guid rfid) {
            IntPtr pPath;
            int hr = SHGetKnownFolderPath(rfid, 0, IntPtr.Zero, out pPath);
            if (hr != 0) {
                Marshal.ThrowExceptionForHR(hr);
            }
            try {
                return Marshal.PtrToStringUni(pPath);
            } finally {
                Marshal.FreeCoTaskMem(pPath);
            }
        }
    }
}
