using System;
using System.Runtime.InteropServices;

namespace Dranefen.General {
    /// <summary>
    /// Provides access to some files win32 functions.
    /// </summary>
    public class Win32Helpers {
        public static IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        [DllImport("kernel32.dll", EntryPoint = "FindFirstFileEx", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr /*HANDLE*/ FindFirstFileEx(string /*LPCTSTR*/ lpFileName, FINDEX_INFO_LEVELS fInfoLevelId, out WIN32_FIND_DATA /*LPVOID*/ lpFindFileData, FINDEX_SEARCH_OPS fSearchOp, IntPtr /*LPVOID*/ lpSearchFilter, int /*DWORD*/ dwAdditionalFlags);
        [DllImport("kernel32.dll", EntryPoint = "FindClose")]
        public static extern bool /*BOOL*/ FindClose(IntPtr /*HANDLE*/ hFindFile);
        [DllImport("kernel32.dll", EntryPoint = "FindNextFile", CharSet = CharSet.Auto)]
        public static extern bool /*BOOL*/ FindNextFile(IntPtr /*HANDLE*/ hFindFile, out WIN32_FIND_DATA /*LPWIN32_FIND_DATA*/ lpFindFileData);
        public const int FIND_FIRST_EX_CASE_SENSITIVE = 1;
        public const int FIND_FIRST_EX_LARGE_FETCH = 2;
    }
    
    /// <summary>
    /// The FINDEX_INFO_LEVELS enumeration contains values that specify the search results
    /// that should be returned by the FindFirstFileEx, FindFirstVolumeMountPoint, and FindFirstFileNameW functions.
    /// </summary>
    public enum FINDEX_INFO_LEVELS : int {
        FindExInfoStandard = 0,
        FindExInfoBasic = 1
    };
    
    /// <summary>
    /// The FINDEX_SEARCH_OPS enumeration contains values that specify the type of filtering to perform.
    /// </summary>
    public enum FINDEX_SEARCH_OPS : int {
        FindExSearchNameMatch = 0,
        FindExSearchLimitToDirectories = 1,
        FindExSearchLimitToDevices = 2
    };
}
