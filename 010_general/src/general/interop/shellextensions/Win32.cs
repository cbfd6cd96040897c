using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Dranefen.ShellExtensions.Interop
{
    /// <summary>
    /// Clipboard formats (Win32 CF_…).
    /// </summary>
    public enum CF
    {
        CF_HDROP = 15
    }

    /// <summary>
    /// A clipboard format as <see cref="FORMATETC"/> holds it.
    /// </summary>
    public enum CLIPFORMAT : ushort
    {
        CF_HDROP = 15
    }

    /// <summary>
    /// What <see cref="IContextMenu.GetCommandString"/> is asked for (Win32 GCS_…).
    /// </summary>
    public enum GCS : uint
    {
        VERBA = 0,
        HELPTEXTA = 1,
        VALIDATEA = 2,
        VERBW = 4,
        HELPTEXTW = 5,
        VALIDATEW = 6
    }

    /// <summary>
    /// The command chosen in a shortcut menu (Win32 CMINVOKECOMMANDINFO); <see cref="verb"/> is the offset of the
    /// command's identifier.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct INVOKECOMMANDINFO
    {
        public uint cbSize;
        public uint fMask;
        public IntPtr hwnd;
        public int verb;
        [MarshalAs(UnmanagedType.LPStr)]
        public string parameters;
        [MarshalAs(UnmanagedType.LPStr)]
        public string directory;
        public int nShow;
        public uint hotkey;
        public IntPtr hIcon;
    }

    /// <summary>
    /// Initializes a shell extension with the items selected in Explorer.
    /// </summary>
    [ComImport]
    [Guid("000214E8-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShellExtInit
    {
        [PreserveSig]
        int Initialize(IntPtr pidlFolder, IntPtr lpdobj, uint hKeyProgID);
    }

    /// <summary>
    /// The Windows menu and drag-and-drop functions the shell extension calls.
    /// </summary>
    public static class Win32
    {
        [DllImport("user32")]
        public static extern HMenu CreatePopupMenu();

        [DllImport("user32", EntryPoint = "InsertMenuW", CharSet = CharSet.Unicode)]
        public static extern bool InsertMenu(HMenu hmenu, int position, MFMENU flags, IntPtr uIDNewItemOrSubmenu, string text);

        [DllImport("user32", EntryPoint = "AppendMenuW", CharSet = CharSet.Unicode)]
        public static extern bool InsertMenu(HMenu hmenu, MFMENU flags, IntPtr uIDNewItem, string text);

        [DllImport("user32")]
        public static extern bool SetMenuItemBitmaps(HMenu hmenu, IntPtr nPosition, MFPOS uflags, IntPtr hBitmapUnchecked, IntPtr hBitmapChecked);

        [DllImport("shell32", EntryPoint = "DragQueryFileW", CharSet = CharSet.Unicode)]
        public static extern uint DragQueryFile(uint hDrop, uint iFile, StringBuilder lpszFile, int cch);
    }
}
