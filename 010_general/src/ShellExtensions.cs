/*
 * Declares Win32 constants and COM interface layouts for shell-extension interop. The enums carry
 * values that match native constants. Three COM interfaces are imported by GUID, so native shell
 * objects and managed code can call each other through them. The enums give the argument types
 * those interface methods take; for example, CMF is the flag type for QueryContextMenu. Because
 * the methods are marked PreserveSig, any method that returns int passes back the raw HRESULT
 * instead of throwing an exception.
 */
using System;
using System.Runtime.InteropServices;
namespace Dranefen.ShellExtensions
{
	[Flags]
		public enum DVASPECT : uint
	{
		DVASPECT_CONTENT = 1U,
		DVASPECT_THUMBNAIL = 2U,
		DVASPECT_ICON = 4U,
		DVASPECT_DOCPRINT = 8U,
	}

		/// <summary>
		/// This enum is not marked Flags, although its members are distinct bits; TYMED_NULL is
		/// zero and stands for no medium.
		/// </summary>
		public enum TYMED : uint
	{
		TYMED_HGLOBAL = 1U,
		TYMED_FILE = 2U,
		TYMED_ISTREAM = 4U,
		TYMED_ISTORAGE = 8U,
		TYMED_GDI = 16U,
		TYMED_MFPICT = 32U,
		TYMED_ENHMF = 64U,
		TYMED_NULL = 0U,
	}

		[Flags]
		public enum CMF : uint
	{
		CMF_NORMAL = 0U,
		CMF_DEFAULTONLY = 1U,
		CMF_VERBSONLY = 2U,
		CMF_EXPLORE = 4U,
		CMF_NOVERBS = 8U,
		CMF_CANRENAME = 16U,
		CMF_NODEFAULT = 32U,
		CMF_INCLUDESTATIC = 64U,
		/// <summary>
		/// This value is 0xFFFF0000, the high 16 bits of the word, which sit above every other
		/// named flag.
		/// </summary>
		CMF_RESERVED = 4294901760U
	}

		[Flags]
		public enum MIIM : uint
	{
		STATE = 1U,
		ID = 2U,
		SUBMENU = 4U,
		CHECKMARKS = 8U,
		TYPE = 16U,
		DATA = 32U,
		STRING = 64U,
		BITMAP = 128U,
		FTYPE = 256U,
	}

		/// <summary>
		/// Several members share values. Six members are zero, so HasFlag on any of them is always
		/// true. Pairs such as CHANGE and HILITE (both 128) or REMOVE and DEFAULT (both 4096)
		/// collide, so a value's meaning depends on the menu call that receives it.
		/// </summary>
		[Flags]
		public enum MF : uint
	{
		INSERT = 0U,
		CHANGE = 128U,
		APPEND = 256U,
		DELETE = 512U,
		REMOVE = 4096U,
		BYCOMMAND = 0U,
		BYPOSITION = 1024U,
		SEPARATOR = 2048U,
		ENABLED = 0U,
		GRAYED = 1U,
		DISABLED = 2U,
		UNCHECKED = 0U,
		CHECKED = 8U,
		USECHECKBITMAPS = 512U,
		STRING = 0U,
		BITMAP = 4U,
		OWNERDRAW = 256U,
		POPUP = 16U,
		MENUBARBREAK = 32U,
		MENUBREAK = 64U,
		UNHILITE = 0U,
		HILITE = 128U,
		DEFAULT = 4096U,
		SYSMENU = 8192U,
		HELP = 16384U,
		RIGHTJUSTIFY = 16384U,
		MOUSESELECT = 32768U
	}

		[ComVisible(false)]
		public enum LVCFMT
	{
		LEFT,
		RIGHT,
		CENTER,
		/// <summary>
		/// This masks the alignment held in the two low bits; LEFT, RIGHT and CENTER are values
		/// within that field, not separate flags.
		/// </summary>
		JUSTIFYMASK = 3,
		IMAGE = 2048,
		BITMAP_ON_RIGHT = 4096,
		COL_HAS_IMAGES = 32768
	}

		[Flags]
		[ComVisible(false)]
		public enum SHCOLSTATE : int
	{
		TYPE_STR = 1,
		TYPE_INT = 2,
		TYPE_DATE = 3,
		/// <summary>
		/// The low four bits hold a single type value, not independent bits, because TYPE_DATE (3)
		/// equals TYPE_STR | TYPE_INT. For example, TYPE_INT | ONBYDEFAULT is 18, and 18 &amp;
		/// TYPEMASK gives 2, which is TYPE_INT.
		/// </summary>
		TYPEMASK = 15,
		ONBYDEFAULT = 16,
		SLOW = 32,
		EXTENDED = 64,
		SECONDARYUI = 128,
		HIDDEN = 256,
		PREFER_VARCMP = 512
	}

		[Flags]
		public enum MFMENU : uint
	{
		MF_UNCHECKED = 0U,
		MF_STRING = 0U,
		MF_ENABLED = 0U,
		MF_BYCOMMAND = 0U,
		MF_GRAYED = 1U,
		MF_DISABLED = 2U,
		MF_CHECKED = 8U,
		MF_POPUP = 16U,
		MF_HILITE = 128U,
		MF_BYPOSITION = 1024U,
		MF_SEPARATOR = 2048U,
	}

		[Flags]
		public enum MFPOS : uint
	{
		MF_BYCOMMAND = 0U,
		MF_BYPOSITION = 1024U,
	}

		[ComImport]
		[ComVisible(false)]
		[Guid("E8025004-1C42-11d2-BE2C-00A0C9A83DA1")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IColumnProvider
	{
		/// <summary>
		/// COM vtable slots follow the order of declaration, so reordering these methods would make
		/// calls land on the wrong native function.
		/// </summary>
		[PreserveSig]
		int Initialize([In] LPCSHCOLUMNINIT psci);
		[PreserveSig]
		int GetColumnInfo(int dwIndex, out SHCOLUMNINFO psci);
		/// <summary>
		/// The out object is marshaled as a VARIANT.
		/// </summary>
		[PreserveSig]
		int GetItemData(LPCSHCOLUMNID pscid, LPCSHCOLUMNDATA pscd, [MarshalAs(UnmanagedType.Struct)] out object pvarData);
	}

		[ComImport]
		[Guid("000214e4-0000-0000-c000-000000000046")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IContextMenu
	{
		/// <summary>
		/// The same slot-order rule applies here, and QueryContextMenu returns the raw HRESULT as
		/// an int.
		/// </summary>
		[PreserveSig]
		int QueryContextMenu(HMenu hMenu, int iMenu, int idCmdFirst, int idCmdLast, CMF uFlags);
		[PreserveSig]
		void InvokeCommand(IntPtr pici);
		[PreserveSig]
		void GetCommandString(int idcmd, uint uFlags, int reserved, IntPtr commandstring, int cch);
	}

		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		[ComImport]
		[Guid("0000010e-0000-0000-C000-000000000046")]
		public interface IDataObject
	{
		/// <summary>
		/// These methods fill the vtable in declaration order, so they must stay in this sequence.
		/// </summary>
		[PreserveSig]
		int GetData(ref FORMATETC a, [In] ref STGMEDIUM b);
		#pragma warning disable 108,114
		[PreserveSig]
		void GetDataHere(int a, [In] ref STGMEDIUM b);
		[PreserveSig]
		int QueryGetData(int a);
		[PreserveSig]
		int GetCanonicalFormatEtc(int a, [In] [Out] ref int b);
		[PreserveSig]
		int SetData(int a, int b, int c);
		[PreserveSig]
		int EnumFormatEtc(uint a, [In] [Out] [MarshalAs(UnmanagedType.IUnknown)] ref object b);
		[PreserveSig]
		int DAdvise(int a, uint b, [MarshalAs(UnmanagedType.IUnknown)] object c, [In] [Out] ref uint d);
		[PreserveSig]
		int DUnadvise(uint a);
		[PreserveSig]
		int EnumDAdvise([In] [Out] [MarshalAs(UnmanagedType.IUnknown)] ref object a);
	}
}
