using System;
using System.Runtime.InteropServices;
using Dranefen.ShellExtensions.Interop;

namespace Dranefen.ShellExtensions
{
    /// <summary>
    /// A handle to a Win32 menu.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct HMenu
    {
        public IntPtr handle;
    }

    /// <summary>
    /// The format of the data asked from an <see cref="IDataObject"/> (Win32 FORMATETC).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FORMATETC
    {
        public CLIPFORMAT cfFormat;
        public uint ptd;
        public DVASPECT dwAspect;
        public int lindex;
        public TYMED tymed;
    }

    /// <summary>
    /// The storage of the data given by an <see cref="IDataObject"/> (Win32 STGMEDIUM).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct STGMEDIUM
    {
        public uint tymed;
        public uint hGlobal;
        public uint pUnkForRelease;
    }

    /// <summary>
    /// The folder an <see cref="IColumnProvider"/> is initialized for (Win32 SHCOLUMNINIT).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class LPCSHCOLUMNINIT
    {
        public uint dwFlags;
        public uint dwReserved;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string wszFolder;
    }

    /// <summary>
    /// The identifier of a column (Win32 SHCOLUMNID).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class LPCSHCOLUMNID
    {
        public Guid fmtid;
        public uint pid;
    }

    /// <summary>
    /// A column given by an <see cref="IColumnProvider"/> (Win32 SHCOLUMNINFO).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
    public struct SHCOLUMNINFO
    {
        public Guid fmtid;
        public uint pid;
        public ushort vt;
        public LVCFMT fmt;
        public uint cChars;
        public SHCOLSTATE csFlags;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string wszTitle;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string wszDescription;
    }

    /// <summary>
    /// The file an <see cref="IColumnProvider"/> gives data for (Win32 SHCOLUMNDATA).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class LPCSHCOLUMNDATA
    {
        public uint dwFlags;
        public uint dwFileAttributes;
        public uint dwReserved;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwszExt;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string wszFile;
    }
}
