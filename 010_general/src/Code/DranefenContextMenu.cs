/*
 * Builds and runs a Windows Explorer context menu for picture files and folders. The shell first
 * calls Initialize, which keeps the CF_HDROP handle of the selection. QueryContextMenu then sorts
 * the dropped paths into a Mode, fills one product submenu with commands for that mode and records
 * each command's offset in m_CommandsMap. GetCommandString and InvokeCommand later receive those
 * offsets and switch on the same Mode. They look the offsets up in the map to return help text or
 * to start the product executable with command-line flags, often after writing the chosen pictures
 * to a temporary list file. Derived classes supply the executable, product name, registry key and
 * icon, and narrow the offered commands through the Commands mask.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
using Dranefen.ShellExtensions.Interop;
using System.Collections.Generic;
using System.Diagnostics;

namespace Dranefen.ShellExtensions
{
    /// <summary>
    /// The base class for a Windows Shell extension.
    /// </summary>
    /// <remarks>
    /// Implementors should override any of <see cref="MainExecutable"/>, <see cref="ProductName"/>, <see cref="RegistryKeyName"/>, 
    /// <see cref="ProductIcon"/> and <see cref="Commands"/> to fit their needs.
    /// </remarks>
    public abstract partial class DranefenContextMenu : IContextMenu, IShellExtInit
    {
        /// <summary>
        /// Each single command owns one bit, so a Commands mask can allow any set of them. Edit
        /// jumps from 8 to 32, leaving bit 16 without a command. The grouped values below are
        /// unions of single bits, which lets IsCommandProhibited test a whole group with one AND.
        /// </summary>
        protected enum SupportedCommands
        {
            /// <summary>
            /// A Commands mask of None makes IsCommandProhibited true for every command, so no menu
            /// entry of any kind is added.
            /// </summary>
            None = 0,
            LaunchProgram = 1,
            BeginSlideshow = 2,
            Preview = 4,
            Print = 8,
            Edit = 32,
            Share = 64,
            Send = 128,
            Merge = 256,
            Backup = 512,
            Fit800x600 = 1024,
            Fit1024x768 = 2048,
            Fit1280x960 = 4096,
            Fit1600x1200 = 8192,
            Fit1920x1440 = 16384,
            FitCustom = 32768,
            ReduceSize50 = 65536,
            IncreaseSize100 = 131072,
            RotateClockwise = 262144,
            RotateCounterclockwise = 524288,
            FlipHorizontaly = 1048576,
            FlipVerticaly = 2097152,
            FixBrightness = 4194304,
            FixLevels = 8388608,
            RemoveNoise = 16777216,
            Convert = 33554432,
            Install = 67108864,
            DeviceRestart = 134217728,
            ExtendedProperties = 268435456,
            Advanced = 536870912,

            /// <summary>
            /// Bits 10 to 25, that is 67108864 − 1024: every resize, rotate, flip and fix command
            /// plus Convert. AddQuickMenuCommands builds the quick submenu only when at least one
            /// of these bits is allowed.
            /// </summary>
            QuickCommands = 67107840,
            /// <summary>
            /// Bits 10 to 17, that is 262144 − 1024: the six Fit sizes plus ReduceSize50 and
            /// IncreaseSize100.
            /// </summary>
            ResizeCommands = 261120,
            /// <summary>
            /// 262144 + 524288, the two rotation bits.
            /// </summary>
            RotateCommands = 786432,
            /// <summary>
            /// 1048576 + 2097152, the two flip bits.
            /// </summary>
            FlipCommands = 3145728,
            /// <summary>
            /// 4194304 + 8388608 + 16777216: FixBrightness, FixLevels and RemoveNoise.
            /// </summary>
            FixCommands = 29360128,

            /// <summary>
            /// 2^28 − 1, so bits 0 to 27 are set, LaunchProgram through DeviceRestart.
            /// ExtendedProperties (bit 28) and Advanced (bit 29) lie outside it, so the default
            /// Commands value does not allow them.
            /// </summary>
            AllCommands = 268435455
        }

        /// <summary>
        /// Shape of the current selection. CategorizeSelectedItems sets it during QueryContextMenu,
        /// and InvokeCommand and GetCommandString read it again later, so all three pick matching
        /// populate, describe and invoke methods. The values are sequential, not flags.
        /// </summary>
        private enum Mode
        {
            /// <summary>
            /// Also chosen when any selected path is neither a file nor a folder, and when nothing
            /// with a supported extension and no folder was found.
            /// </summary>
            NoMedia = 0,
            SingleImage = 1,
            MultipleImages = 2,
            SingleFolder = 3,
            MultipleFolders = 4,
            /// <summary>
            /// At least one supported picture together with at least one folder, whatever the
            /// counts of each.
            /// </summary>
            MultipleMixed = 5
        }

        // Menu icon size used on older Windows versions
        private static readonly Size ICON_SIZE = new Size(12, 12);

        // Startup icons for all modules        
        private static readonly IntPtr PointerSlideshow = GetTransparentBitmapPtr(Properties.Resources.BeginSlideshow);
        /// <summary>
        /// Static initializers run in textual order, after ICON_SIZE above. GetTransparentBitmapPtr
        /// reads ICON_SIZE when shrinking icons on older systems, so moving these fields above it
        /// would hand it a zero Size.
        /// </summary>
        private static readonly IntPtr PointerPrint = GetTransparentBitmapPtr(Properties.Resources.Print);
        private static readonly IntPtr PointerEdit = GetTransparentBitmapPtr(Properties.Resources.Edit);
        private static readonly IntPtr PointerShare = GetTransparentBitmapPtr(Properties.Resources.Share);
        private static readonly IntPtr PointerSend = GetTransparentBitmapPtr(Properties.Resources.Send);
        private static readonly IntPtr PointerBackup = GetTransparentBitmapPtr(Properties.Resources.Backup);
        private static readonly IntPtr PointerMerge = GetTransparentBitmapPtr(Properties.Resources.Merge);
        private static readonly IntPtr PointerPreview = GetTransparentBitmapPtr(Properties.Resources.Preview);
        /// <summary>
        /// Blank icon that AddQuickMenuCommands sets on the Quick commands entry of the product
        /// submenu.
        /// </summary>
        private static readonly IntPtr PointerEmpty = GetTransparentBitmapPtr(Properties.Resources.Empty);

        /// <summary>
        /// Install directory of the product, looked up in the registry on first use and cached in
        /// m_applicationLocation. Every command launch joins it with MainExecutable.
        /// </summary>
        protected string ApplicationLocation
        {
            get
            {
                // A null or empty result is not treated as cached, so the registry lookup runs
                // again on the next access.
                if (String.IsNullOrEmpty(m_applicationLocation))
                {
                    // Can throw when the registry keys are missing. All callers run inside
                    // InvokeCommand, whose catch ends the command silently.
                    m_applicationLocation = GetApplicationLocation(RegistryKeyName);
                }
                
                return m_applicationLocation;
            }
        }

        /// <summary>
        /// When overriden in a derived class gets the list of commands that should be added to the shell shortcut menu.
        /// </summary>
        protected virtual SupportedCommands Commands
        {
            // By default every bit of AllCommands is allowed; overriding this narrows all menus at
            // once, because every add goes through IsCommandProhibited.
            get { return SupportedCommands.AllCommands; }
        }

        /// <summary>
        /// When overriden in a derived class gets the name of the main product executable that will be launched
        /// when triggering shell extension commands.
        /// </summary>
        protected abstract string MainExecutable
        { get; }

        /// <summary>
        /// When overriden in a derived class gets the product name.
        /// </summary>
        protected abstract string ProductName
        { get; }

        /// <summary>
        /// When overriden in a derived class gets the registry key name where the location
        /// of the product will be read from.
        /// </summary>
        protected abstract string RegistryKeyName
        { get; }

        /// <summary>
        /// When overriden in a derived class gets the pointer to an icon that should be shown
        /// alongside the commands in the submenu.
        /// </summary>
        protected abstract IntPtr ProductIcon
        { get; }

        /// <summary>
        /// Data object from the most recent Initialize; reset to null at the start of each call.
        /// </summary>
        private IDataObject m_selectedItemsData;
        /// <summary>
        /// HGLOBAL of the CF_HDROP medium listing the selected paths. Zero means no usable
        /// selection, and QueryContextMenu then adds nothing. CategorizeSelectedItems enumerates it
        /// with DragQueryFile.
        /// </summary>
        private uint m_selectedItemDataHandle = 0;

        /// <summary>
        /// Full paths of selected files whose extension is supported, in the order the shell lists
        /// them. Each CategorizeSelectedItems call rebuilds it, and the single-image handlers use
        /// element 0.
        /// </summary>
        private List<string> m_fileNames = new List<string>();
        /// <summary>
        /// Full paths of selected folders. Their top-level contents feed the temporary list files
        /// built when a folder or mixed command runs.
        /// </summary>
        private List<string> m_folders = new List<string>();

        // Identifier for Data Window.
        private string m_identifierData;

        // Location of program.
        private string m_applicationLocation;

        // Mapping ID to commands
        protected Dictionary<int, SupportedCommands> m_CommandsMap = new Dictionary<int, SupportedCommands>();

        // Menu mode
        private Mode m_menuMode;

        /// <summary>
        /// Default base class constructor.
        /// </summary>
        public DranefenContextMenu()
        {
            // GetType returns the runtime type, so the identifier comes from the concrete derived
            // extension's GUID followed by a fixed suffix.
            m_identifierData = GetType().GUID.ToString() + "ShowDataWindow";
        }

        #region IShellExtensions Members

        /// <summary>
        /// Initializes the shell extension.
        /// </summary>
        /// <param name="folderPidlPtr">A pointer to the ID of the folder.</param>
        /// <param name="dataObjectPtr">Pointer to a data object containing the selected items.</param>
        /// <param name="regkeyFileClass">FileClass key from Windows Registry.</param>
        /// <returns>
        /// If the function succeeds, it returns S_OK. Otherwise, it returns an error value.
        /// </returns>
        /// <remarks>
        /// The value of pidlFolder is not guaranteed to be non-null. If pidlFolder is NULL, the shell path can be retrieved 
        /// from the data object by using the CF_HDROP or CF_SHELLIDLIST clipboard formats. The object is also allowed to use 
        /// the pidlFolder parameter to obtain the shell path. If it exists, pidlFolder takes precedence over any other 
        /// shell path information retrieved from the data object.
        /// </remarks>
        int IShellExtInit.Initialize(IntPtr folderPidlPtr, IntPtr dataObjectPtr, uint regkeyFileClass)
        {
            // Any failure, such as the data object not offering CF_HDROP as global memory, is
            // swallowed and S_OK is still returned. m_selectedItemDataHandle is assigned only
            // after GetData succeeds.
            try
            {
                // Cleared first so a failed call does not keep the data object from an earlier
                // selection.
                m_selectedItemsData = null;

                // A null data object pointer leaves the method with only the reset above done.
                if (dataObjectPtr != IntPtr.Zero)
                {
                    // Wraps the raw IUnknown pointer in a runtime callable wrapper and casts it to
                    // the IDataObject interface.
                    IDataObject dataObject = (IDataObject)Marshal.GetObjectForIUnknown(dataObjectPtr);
                    m_selectedItemsData = dataObject;

                    // Requests the dropped-file list (CF_HDROP) as a global memory handle, for the
                    // whole content (lindex −1), with no target device.
                    FORMATETC formatEtc = new FORMATETC();
                    formatEtc.cfFormat = (CLIPFORMAT)CF.CF_HDROP;
                    formatEtc.ptd = 0;
                    formatEtc.dwAspect = DVASPECT.DVASPECT_CONTENT;
                    formatEtc.lindex = -1;
                    formatEtc.tymed = TYMED.TYMED_HGLOBAL;

                    STGMEDIUM medium = new STGMEDIUM();
                    // GetData fills medium in place; its hGlobal is what DragQueryFile later
                    // reads.
                    m_selectedItemsData.GetData(ref formatEtc, ref medium);
                    m_selectedItemDataHandle = medium.hGlobal;
                }
            }
            catch (System.Exception)
            {
                // Swallow all exceptions.
            }

            // Always S_OK (0), including after an exception.
            return 0;
        }

        /// <summary>
        /// Adds commands to a shortcut menu.
        /// </summary>
        /// <param name="menuHandle">A handle to the shortcut menu. The extension should use this handle when calling any of the functions that modify the menu. </param>
        /// <param name="index">The zero-based position at which to insert the first new menu item.</param>
        /// <param name="idCmdFirst">The minimum value that the extension can specify for a menu item identifier.</param>
        /// <param name="idCmdLast">The maximum value that the extension can specify for a menu item identifier.</param>
        /// <param name="mask">Flags that specify how the shortcut menu can be changed.</param>
        /// <returns>
        /// If successful, returns an HRESULT value that has its severity value set to SEVERITY_SUCCESS and its code value set 
        /// to zero. Because a bug in Microsoft Windows 2000 causes xCmdFirst to be returned rather than zero, it is safest for the 
        /// return value to specify that it is greater than or equal to xCmdFirst. 
        /// 
        /// If an error occurs, returns a COM error value. 
        /// </returns>
        int IContextMenu.QueryContextMenu(HMenu menuHandle, int index, int idCmdFirst, int idCmdLast, CMF mask)
        {
            // Without a CF_HDROP handle no items are added, and returning 0 tells the shell no
            // command ids were used.
            if (m_selectedItemDataHandle == 0)
            {
                return 0;
            }

            // Command offsets start at one.
            int currentIndex = 1;

            // Populates only for an ordinary menu request: none of default-only, verbs-only or
            // no-verbs is set, or the explore flag is set. Otherwise the menu is left untouched
            // and 1 is returned.
            if ((mask & (CMF.CMF_DEFAULTONLY | CMF.CMF_VERBSONLY | CMF.CMF_NOVERBS)) == 0 ||
                (mask & CMF.CMF_EXPLORE) != 0)
            {
                // Must run before populating: it sets m_menuMode and refills m_fileNames and
                // m_folders, which the populate, describe and invoke steps all read.
                CategorizeSelectedItems();

                // Offsets restart at 1 on every query, so entries from an earlier menu are dropped
                // first. AddNewCommand uses Dictionary.Add, which throws on a repeated offset.
                m_CommandsMap.Clear();

                // All commands go into this popup, which is then attached to the shell menu as a
                // single entry named after the product.
                HMenu subMenu = Win32.CreatePopupMenu();

                // Example with idCmdFirst 100 and every command allowed for one picture: the seven
                // main commands take offsets 1 to 7 (ids 101 to 107), the sixteen quick commands
                // take 8 to 23, and the method returns 24.
                switch (m_menuMode)
                {
                    case Mode.NoMedia:
                        PopulateMenuNoMedia(ref menuHandle, idCmdFirst, ref currentIndex, ref subMenu);
                        break;
                    case Mode.SingleImage:
                        PopulateMenuSingleImage(ref menuHandle, idCmdFirst, ref currentIndex, ref subMenu);
                        break;
                    case Mode.MultipleImages:
                        PopulateMenuMultipleImages(ref menuHandle, idCmdFirst, ref currentIndex, ref subMenu);
                        break;
                    case Mode.SingleFolder:
                        PopulateMenuSingleFolder(ref menuHandle, idCmdFirst, ref currentIndex, ref subMenu);
                        break;
                    case Mode.MultipleFolders:
                        PopulateMenuMultipleFolders(ref menuHandle, idCmdFirst, ref currentIndex, ref subMenu);
                        break;
                    case Mode.MultipleMixed:
                        PopulateMenuMultipleMixed(ref menuHandle, idCmdFirst, ref currentIndex, ref subMenu);
                        break;
                    default:
                        break;
                }

                // And create submenu and assign access to submenu
                Win32.InsertMenu(menuHandle, 0, MFMENU.MF_BYPOSITION | MFMENU.MF_POPUP | MFMENU.MF_STRING,
                    subMenu.handle, this.ProductName);

                // Sets the product icon by position on item 0, which is the submenu entry just
                // inserted at the top of the shell menu.
                Win32.SetMenuItemBitmaps(menuHandle, IntPtr.Zero, MFPOS.MF_BYPOSITION, ProductIcon, ProductIcon);
            }

            // Offset of the largest command identifier that was assigned, plus one.
            return currentIndex;
        }

        /// <summary>
        /// Executes the command that is associated with a shortcut menu item.
        /// </summary>
        /// <param name="pici">A pointer to a CMINVOKECOMMANDINFO structure.</param>
        void IContextMenu.InvokeCommand(IntPtr pici)
        {
            // A missing registry key, a failed process start, an unknown offset or a file error
            // all end silently in the catch below.
            try
            {
                // Copies the unmanaged CMINVOKECOMMANDINFO into a managed struct. Its verb field
                // is used directly as the offset key in m_CommandsMap, so it must be one of the
                // offsets assigned during QueryContextMenu.
                INVOKECOMMANDINFO info = (INVOKECOMMANDINFO)Marshal.PtrToStructure(pici, typeof(INVOKECOMMANDINFO));

                // Relies on m_menuMode still holding the mode from the last QueryContextMenu; the
                // selection is not re-read here.
                switch (m_menuMode)
                {
                    case Mode.NoMedia:
                        InvokeCommand_MenuNoMedia(ref info);
                        break;
                    case Mode.SingleImage:
                        InvokeCommand_MenuSingleImage(ref info);
                        break;
                    case Mode.MultipleImages:
                        InvokeCommand_MenuMultipleImages(ref info);
                        break;
                    case Mode.SingleFolder:
                        InvokeCommand_MenuSingleFolder(ref info);
                        break;
                    case Mode.MultipleFolders:
                        InvokeCommand_MenuMultipleFolders(ref info);
                        break;
                    case Mode.MultipleMixed:
                        InvokeCommand_MenuMultipleMixed(ref info);
                        break;
                }
            }
            catch
            {
                // Swallow all exceptions.
            }
        }

        /// <summary>
        /// idCmd is the offset the shell passes for a menu item, the same key AddNewCommand stored
        /// in m_CommandsMap.
        /// </summary>
        void IContextMenu.GetCommandString(int idCmd, uint idFlags, int reserved, IntPtr name, int cchMax)
        {
            // Only help-text requests are answered. Verb and validation requests fall through and
            // leave the caller's buffer untouched.
            GCS flags = (GCS)idFlags;

            switch (flags)
            {
                case GCS.HELPTEXTA:
                case GCS.HELPTEXTW:

                    // HELPTEXTW asks for UTF-16 text and HELPTEXTA for single-byte text;
                    // CopyString handles the difference.
                    bool unicode = (flags == GCS.HELPTEXTW);

                    // Uses the mode from the last QueryContextMenu, so the texts describe the
                    // selection the menu was built for.
                    switch (m_menuMode)
                    {
                        case Mode.NoMedia:
                            GetCommandString_MenuNoMedia(idCmd, ref name, cchMax, unicode);
                            break;
                        case Mode.SingleImage:
                            GetCommandString_MenuSingleImage(idCmd, ref name, cchMax, unicode);
                            break;
                        case Mode.MultipleImages:
                            GetCommandString_MenuMultipleImages(idCmd, ref name, cchMax, unicode);
                            break;
                        case Mode.SingleFolder:
                            GetCommandString_MenuSingleFolder(idCmd, ref name, cchMax, unicode);
                            break;
                        case Mode.MultipleFolders:
                            GetCommandString_MenuMultipleFolders(idCmd, ref name, cchMax, unicode);
                            break;
                        case Mode.MultipleMixed:
                            GetCommandString_MenuMultipleMixed(idCmd, ref name, cchMax, unicode);
                            break;
                    }

                    break;
            }
        }

        #endregion                

        #region Registration of Shell Extensions
        /// <summary>
        /// Registers the object as being approved for use with Windows.
        /// </summary>
        /// <param name="str1">Executable name.  Passed by REGASM tool.</param>
        [ComRegisterFunction]
        public static void RegisterServer( string str1 )
        {
        }

        /// <summary>
        /// When implemented, allows the object to be unregistered from Windows approved 
        /// programs list.
        /// </summary>
        /// <param name="str1">Executable name. Passd by the REGASM tool.</param>
        [ComUnregisterFunction]
        public static void UnregisterServer( string str1 )
        {
        }
        #endregion

        #region Menu populators
       
        /// <summary>
        /// Only entry when the selection holds no usable media. If Commands excludes LaunchProgram,
        /// the submenu stays empty and QueryContextMenu returns 1.
        /// </summary>
        private void PopulateMenuNoMedia(ref HMenu menuHandle, int idCmdFirst, ref int currentIndex, ref HMenu subMenu)
        {
            // Add actually launch program as only command when no files selected.
            AddNewCommand(SupportedCommands.LaunchProgram, idCmdFirst, ref currentIndex, ref subMenu, "Launch REBGUI", ProductIcon);
        }

        /// <summary>
        /// Single picture: seven main commands including Edit, then the quick-command submenu,
        /// whose offsets continue after the main ones.
        /// </summary>
        private void PopulateMenuSingleImage(ref HMenu menuHandle, int idCmdFirst, ref int currentIndex, ref HMenu subMenu)
        {
            // Insert position that AddQuickMenuCommands uses for the Quick commands popup and its
            // blank icon. The seven main commands above fill at most positions 0 to 6.
            int startPosition = 8;

            AddNewCommand(SupportedCommands.BeginSlideshow, idCmdFirst, ref currentIndex, ref subMenu, "Launch REBGUI", PointerSlideshow);
            AddNewCommand(SupportedCommands.Preview, idCmdFirst, ref currentIndex, ref subMenu, "Preview", PointerPreview);
            AddNewCommand(SupportedCommands.Print, idCmdFirst, ref currentIndex, ref subMenu, "Print...", PointerPrint);
            AddNewCommand(SupportedCommands.Edit, idCmdFirst, ref currentIndex, ref subMenu, "Edit", PointerEdit);
            AddNewCommand(SupportedCommands.Share, idCmdFirst, ref currentIndex, ref subMenu, "Share", PointerShare);
            AddNewCommand(SupportedCommands.Send, idCmdFirst, ref currentIndex, ref subMenu, "Send to", PointerSend);
            AddNewCommand(SupportedCommands.Backup, idCmdFirst, ref currentIndex, ref subMenu, "Backup ...", PointerBackup);

            AddQuickMenuCommands(ref subMenu, idCmdFirst, ref currentIndex, startPosition);
        }

        /// <summary>
        /// Several pictures: the same layout as the single case, but Merge replaces Edit.
        /// </summary>
        private void PopulateMenuMultipleImages(ref HMenu menuHandle, int idCmdFirst, ref int currentIndex, ref HMenu subMenu)
        {
            int startPosition = 8;

            AddNewCommand(SupportedCommands.BeginSlideshow, idCmdFirst, ref currentIndex, ref subMenu, "Launch REBGUI", PointerSlideshow);
            AddNewCommand(SupportedCommands.Preview, idCmdFirst, ref currentIndex, ref subMenu, "Preview", PointerPreview);
            AddNewCommand(SupportedCommands.Print, idCmdFirst, ref currentIndex, ref subMenu, "Print...", PointerPrint);
            AddNewCommand(SupportedCommands.Share, idCmdFirst, ref currentIndex, ref subMenu, "Share", PointerShare);
            AddNewCommand(SupportedCommands.Send, idCmdFirst, ref currentIndex, ref subMenu, "Send to", PointerSend);
            AddNewCommand(SupportedCommands.Merge, idCmdFirst, ref currentIndex, ref subMenu, "Merge", PointerMerge);
            AddNewCommand(SupportedCommands.Backup, idCmdFirst, ref currentIndex, ref subMenu, "Backup ...", PointerBackup);
            
            AddQuickMenuCommands(ref subMenu, idCmdFirst, ref currentIndex, startPosition);
        }
        
        /// <summary>
        /// Same command set as for several pictures. The folder's contents are resolved only when a
        /// command runs, not while the menu is built.
        /// </summary>
        private void PopulateMenuSingleFolder(ref HMenu menuHandle, int idCmdFirst, ref int currentIndex, ref HMenu subMenu)
        {
            int startPosition = 8;

            AddNewCommand(SupportedCommands.BeginSlideshow, idCmdFirst, ref currentIndex, ref subMenu, "Launch REBGUI", PointerSlideshow);
            AddNewCommand(SupportedCommands.Preview, idCmdFirst, ref currentIndex, ref subMenu, "Preview", PointerPreview);
            AddNewCommand(SupportedCommands.Print, idCmdFirst, ref currentIndex, ref subMenu, "Print...", PointerPrint);
            AddNewCommand(SupportedCommands.Share, idCmdFirst, ref currentIndex, ref subMenu, "Share", PointerShare);
            AddNewCommand(SupportedCommands.Send, idCmdFirst, ref currentIndex, ref subMenu, "Send to", PointerSend);
            AddNewCommand(SupportedCommands.Merge, idCmdFirst, ref currentIndex, ref subMenu, "Merge", PointerMerge);
            AddNewCommand(SupportedCommands.Backup, idCmdFirst, ref currentIndex, ref subMenu, "Backup ...", PointerBackup);

            AddQuickMenuCommands(ref subMenu, idCmdFirst, ref currentIndex, startPosition);
        }

        /// <summary>
        /// Identical entries to the single-folder menu; InvokeCommand_MenuMultipleFolders later
        /// gathers files from every selected folder.
        /// </summary>
        private void PopulateMenuMultipleFolders(ref HMenu menuHandle, int idCmdFirst, ref int currentIndex, ref HMenu subMenu)
        {
            int startPosition = 8;
            
            AddNewCommand(SupportedCommands.BeginSlideshow, idCmdFirst, ref currentIndex, ref subMenu, "Launch REBGUI", PointerSlideshow);
            AddNewCommand(SupportedCommands.Preview, idCmdFirst, ref currentIndex, ref subMenu, "Preview", PointerPreview);
            AddNewCommand(SupportedCommands.Print, idCmdFirst, ref currentIndex, ref subMenu, "Print...", PointerPrint);
            AddNewCommand(SupportedCommands.Share, idCmdFirst, ref currentIndex, ref subMenu, "Share", PointerShare);
            AddNewCommand(SupportedCommands.Send, idCmdFirst, ref currentIndex, ref subMenu, "Send to", PointerSend);
            AddNewCommand(SupportedCommands.Merge, idCmdFirst, ref currentIndex, ref subMenu, "Merge", PointerMerge);
            AddNewCommand(SupportedCommands.Backup, idCmdFirst, ref currentIndex, ref subMenu, "Backup ...", PointerBackup);

            AddQuickMenuCommands(ref subMenu, idCmdFirst, ref currentIndex, startPosition);
        }

        /// <summary>
        /// Identical entries to the folder menus; the invoke step merges folder contents with the
        /// directly chosen pictures.
        /// </summary>
        private void PopulateMenuMultipleMixed(ref HMenu menuHandle, int idCmdFirst, ref int currentIndex, ref HMenu subMenu)
        {
            int startPosition = 8;

            AddNewCommand(SupportedCommands.BeginSlideshow, idCmdFirst, ref currentIndex, ref subMenu, "Launch REBGUI", PointerSlideshow);
            AddNewCommand(SupportedCommands.Preview, idCmdFirst, ref currentIndex, ref subMenu, "Preview", PointerPreview);
            AddNewCommand(SupportedCommands.Print, idCmdFirst, ref currentIndex, ref subMenu, "Print...", PointerPrint);
            AddNewCommand(SupportedCommands.Share, idCmdFirst, ref currentIndex, ref subMenu, "Share", PointerShare);
            AddNewCommand(SupportedCommands.Send, idCmdFirst, ref currentIndex, ref subMenu, "Send to", PointerSend);
            AddNewCommand(SupportedCommands.Merge, idCmdFirst, ref currentIndex, ref subMenu, "Merge", PointerMerge);
            AddNewCommand(SupportedCommands.Backup, idCmdFirst, ref currentIndex, ref subMenu, "Backup ...", PointerBackup);

            AddQuickMenuCommands(ref subMenu, idCmdFirst, ref currentIndex, startPosition);
        }
        #endregion

        #region Command decription providers
        /// <summary>
        /// Looks the shell's offset up in m_CommandsMap. The indexer throws KeyNotFoundException
        /// for an offset that was never assigned.
        /// </summary>
        private void GetCommandString_MenuNoMedia(int idCmd, ref IntPtr str, int cchMax, bool unicode)
        {
            switch (m_CommandsMap[idCmd])
            {
                case SupportedCommands.LaunchProgram:
                    CopyString("Just launch REBGUI without any files selected.", unicode, str, cchMax);
                    break;
            }
        }

        /// <summary>
        /// Builds help text naming the one selected picture. Quick commands get the phrase
        /// "selected picture" plus its name as their target.
        /// </summary>
        private void GetCommandString_MenuSingleImage(int idCmd, ref IntPtr str, int cchMax, bool unicode)
        {
            // In this mode m_fileNames holds exactly one entry, so index 0 is the picture; only
            // its file name, without the folder, goes into the text.
            string filename = Path.GetFileName(m_fileNames[0]);
            
            // Anything not matched here, including all quick commands, goes to
            // GetCommandString_QuickCommand with the target phrase in the default branch.
            switch (m_CommandsMap[idCmd])
            {
                case SupportedCommands.LaunchProgram:
                    CopyString("Just launch REBGUI with the selected picture.", unicode, str, cchMax);
                    break;
                case SupportedCommands.Preview:
                    CopyString(String.Format("See selected picture '{0}' opened with default Windows application.", filename), unicode, str, cchMax);
                    break;
                case SupportedCommands.Print:
                    CopyString(String.Format("Print selected picture '{0}'.", filename), unicode, str, cchMax);
                    break;
                case SupportedCommands.Edit:
                    CopyString(String.Format("Use this command to launch REBGUI Dranefen in Editor mode to change picture '{0}'.", filename), unicode, str, cchMax);
                    break;
                case SupportedCommands.Share:
                    CopyString(String.Format("Use this command to launch REBGUI Dranefen in Share mode to upload picture '{0}' to Facebook or other service.", filename), unicode, str, cchMax);
                    break;
                case SupportedCommands.Send:
                    CopyString(String.Format("Use this command to launch REBGUI Dranefen in Send mode to send picture '{0}' to another person over other services.", filename), unicode, str, cchMax);
                    break;
                case SupportedCommands.Backup:
                    CopyString(String.Format("Use this command to launch REBGUI Dranefen in Backup mode to backup picture '{0}' to people or storage services.", filename), unicode, str, cchMax);
                    break;
                default:
                    // For a file a.jpg and RotateClockwise this yields "Rotate selected picture
                    // 'a.jpg' clockwise."
                    GetCommandString_QuickCommand(idCmd, ref str, cchMax, unicode, String.Format("selected picture '{0}'", filename));
                    break;
            }
        }

        /// <summary>
        /// Texts embed the picture count, so five pictures give for example "Print 5 selected
        /// pictures." and a quick fit reads "Fit 5 selected pictures to 800x600."
        /// </summary>
        private void GetCommandString_MenuMultipleImages(int idCmd, ref IntPtr str, int cchMax, bool unicode)
        {
            switch (m_CommandsMap[idCmd])
            {
                case SupportedCommands.BeginSlideshow:
                    CopyString(String.Format("Use this command to view slideshow of all {0} selected pictures right away in REBGUI Dranefen.", m_fileNames.Count), unicode, str, cchMax);
                    break;
                case SupportedCommands.Preview:
                    CopyString(String.Format("See {0} selected pictures opened with default Windows application.", m_fileNames.Count), unicode, str, cchMax);
                    break;
                case SupportedCommands.Print:
                    CopyString(String.Format("Print {0} selected pictures.", m_fileNames.Count), unicode, str, cchMax);
                    break;
                case SupportedCommands.Share:
                    CopyString(String.Format("Use this command to launch REBGUI Dranefen in Share mode to upload {0} pictures to Facebook or other service.", m_fileNames.Count), unicode, str, cchMax);
                    break;
                case SupportedCommands.Send:
                    CopyString(String.Format("Use this command to launch REBGUI Dranefen in Send mode to send {0} pictures to another person over other services.", m_fileNames.Count), unicode, str, cchMax);
                    break;
                case SupportedCommands.Merge:
                    CopyString(String.Format("Use this command to launch REBGUI Dranefen in Merge mode to automatically combine {0} pictures using various rulesets.", m_fileNames.Count), unicode, str, cchMax);
                    break;
                case SupportedCommands.Backup:
                    CopyString(String.Format("Use this command to launch REBGUI Dranefen in Backup mode to backup {0} selected pictures to people or storage services.", m_fileNames.Count), unicode, str, cchMax);
                    break;
                default:
                    GetCommandString_QuickCommand(idCmd, ref str, cchMax, unicode, String.Format("{0} selected pictures", m_fileNames.Count));
                    break;
            }
        }

        /// <summary>
        /// Single-folder mode always has exactly one folder, which appears with its full path
        /// rather than just its name.
        /// </summary>
        private void GetCommandString_MenuSingleFolder(int idCmd, ref IntPtr str, int cchMax, bool unicode)
        {
            // Index 0 is safe here because CategorizeSelectedItems picks SingleFolder only when
            // countFolders is 1.
            string filePath = m_folders[0];

            switch (m_CommandsMap[idCmd])
            {
                case SupportedCommands.BeginSlideshow:
                    CopyString(String.Format("Begin slideshow of pictures from selected folder '{0}'.", filePath), unicode, str, cchMax);
                    break;
                case SupportedCommands.Preview:
                    CopyString(String.Format("See pictures from selected folder '{0}' opened with default Windows application.", filePath), unicode, str, cchMax);
                    break;
                case SupportedCommands.Print:
                    CopyString(String.Format("Print pictures from selected folder '{0}'.", filePath), unicode, str, cchMax);
                    break;
                case SupportedCommands.Share:
                    CopyString(String.Format("Share pictures from selected folder '{0}'.", filePath), unicode, str, cchMax);
                    break;
                case SupportedCommands.Send:
                    CopyString(String.Format("Send pictures from selected folder '{0}'.", filePath), unicode, str, cchMax);
                    break;
                case SupportedCommands.Merge:
                    CopyString(String.Format("Merge pictures from selected folder '{0}'.", filePath), unicode, str, cchMax);
                    break;
                case SupportedCommands.Backup:
                    CopyString(String.Format("Backup pictures from selected folder '{0}'.", filePath), unicode, str, cchMax);
                    break;
                default:
                    GetCommandString_QuickCommand(idCmd, ref str, cchMax, unicode, String.Format("pictures from selected folder '{0}'", filePath));
                    break;
            }
        }

        /// <summary>
        /// Fixed texts, since several folders are not named individually.
        /// </summary>
        private void GetCommandString_MenuMultipleFolders(int idCmd, ref IntPtr str, int cchMax, bool unicode)
        {
            switch (m_CommandsMap[idCmd])
            {
                case SupportedCommands.BeginSlideshow:
                    CopyString("Begin slideshow of pictures from selected folders.", unicode, str, cchMax);
                    break;
                case SupportedCommands.Preview:
                    CopyString("See pictures from selected folders opened with default Windows application.", unicode, str, cchMax);
                    break;
                case SupportedCommands.Print:
                    CopyString("Print pictures from selected folders.", unicode, str, cchMax);
                    break;
                case SupportedCommands.Share:
                    CopyString("Share pictures from selected folders.", unicode, str, cchMax);
                    break;
                case SupportedCommands.Send:
                    CopyString("Send pictures from selected folders.", unicode, str, cchMax);
                    break;
                case SupportedCommands.Merge:
                    CopyString("Merge pictures from selected folders.", unicode, str, cchMax);
                    break;
                case SupportedCommands.Backup:
                    CopyString("Backup pictures from selected folders.", unicode, str, cchMax);
                    break;

                default:
                    GetCommandString_QuickCommand(idCmd, ref str, cchMax, unicode, "pictures from selected folders");
                    break;
            }
        }

        /// <summary>
        /// Fixed texts covering both the selected pictures and the pictures inside the selected
        /// folders.
        /// </summary>
        private void GetCommandString_MenuMultipleMixed(int idCmd, ref IntPtr str, int cchMax, bool unicode)
        {
            switch (m_CommandsMap[idCmd])
            {
                case SupportedCommands.BeginSlideshow:
                    CopyString("Begin slideshow of all pictures and pictures from selected folders.", unicode, str, cchMax);
                    break;
                case SupportedCommands.Preview:
                    CopyString("See all pictures and pictures from selected folders opened with default Windows application.", unicode, str, cchMax);
                    break;
                case SupportedCommands.Print:
                    CopyString("Print all pictures and pictures from selected folders.", unicode, str, cchMax);
                    break;
                case SupportedCommands.Share:
                    CopyString("Share all pictures and pictures from selected folders.", unicode, str, cchMax);
                    break;
                case SupportedCommands.Send:
                    CopyString("Send all pictures and pictures from selected folders.", unicode, str, cchMax);
                    break;
                case SupportedCommands.Merge:
                    CopyString("Merge all pictures and pictures from selected folders.", unicode, str, cchMax);
                    break;
                case SupportedCommands.Backup:
                    CopyString("Backup all pictures and pictures from selected folders.", unicode, str, cchMax);
                    break;
                default:
                    GetCommandString_QuickCommand(idCmd, ref str, cchMax, unicode, "all pictures and pictures from selected folders");
                    break;
            }
        }

        /// <summary>
        /// Builds quick-command text by placing target, a noun phrase from the caller, into one
        /// fixed sentence per command. An offset mapped to a main command matches no case and
        /// writes nothing.
        /// </summary>
        private void GetCommandString_QuickCommand(int idCmd, ref IntPtr str, int cchMax, bool unicode, string target)
        {
            switch (m_CommandsMap[idCmd])
            {
                case SupportedCommands.Fit800x600:
                    CopyString(String.Format("Fit {0} to 800x600.", target), unicode, str, cchMax);
                    break;
                case SupportedCommands.Fit1024x768:
                    CopyString(String.Format("Fit {0} to 1024x768.", target), unicode, str, cchMax);
                    break;
                case SupportedCommands.Fit1280x960:
                    CopyString(String.Format("Fit {0} to 1280x960.", target), unicode, str, cchMax);
                    break;
                case SupportedCommands.Fit1600x1200:
                    CopyString(String.Format("Fit {0} to 1600x1200.", target), unicode, str, cchMax);
                    break;
                case SupportedCommands.Fit1920x1440:
                    CopyString(String.Format("Fit {0} to 1920x1440.", target), unicode, str, cchMax);
                    break;
                case SupportedCommands.FitCustom:
                    CopyString(String.Format("Fit {0} to custom size.", target), unicode, str, cchMax);
                    break;
                case SupportedCommands.ReduceSize50:
                    CopyString(String.Format("Decrease size of {0}.", target), unicode, str, cchMax);
                    break;
                case SupportedCommands.IncreaseSize100:
                    CopyString(String.Format("Enlarge size of {0}.", target), unicode, str, cchMax);
                    break;
                case SupportedCommands.RotateClockwise:
                    CopyString(String.Format("Rotate {0} clockwise.", target), unicode, str, cchMax);
                    break;
                case SupportedCommands.RotateCounterclockwise:
                    CopyString(String.Format("Rotate {0} counter clockwise.", target), unicode, str, cchMax);
                    break;
                case SupportedCommands.FlipHorizontaly:
                    CopyString(String.Format("Flip {0} horizontaly.", target), unicode, str, cchMax);
                    break;
                case SupportedCommands.FlipVerticaly:
                    CopyString(String.Format("Flip {0} verticaly.", target), unicode, str, cchMax);
                    break;
                case SupportedCommands.FixBrightness:
                    CopyString(String.Format("Fix brightness of {0}.", target), unicode, str, cchMax);
                    break;
                case SupportedCommands.FixLevels:
                    CopyString(String.Format("Fix levels of {0}.", target), unicode, str, cchMax);
                    break;
                case SupportedCommands.RemoveNoise:
                    CopyString(String.Format("Remove noise from {0}.", target), unicode, str, cchMax);
                    break;
                case SupportedCommands.Convert:
                    CopyString(String.Format("Convert {0}.", target), unicode, str, cchMax);
                    break;
            }
        }
        #endregion

        #region Actual commands

        /// <summary>
        /// Starts the product with no arguments. The path is ApplicationLocation joined with
        /// MainExecutable.
        /// </summary>
        private void InvokeCommand_MenuNoMedia(ref INVOKECOMMANDINFO cmdInfo)
        {
            switch (m_CommandsMap[cmdInfo.verb])
            {
                case SupportedCommands.LaunchProgram:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable)));
                    break;
            }
        }

        /// <summary>
        /// Single picture: most commands pass the picture path after one flag; the slideshow and
        /// the quick commands take other forms.
        /// </summary>
        private void InvokeCommand_MenuSingleImage(ref INVOKECOMMANDINFO info)
        {
            switch (m_CommandsMap[info.verb])
            {
                case SupportedCommands.BeginSlideshow:
                    // The slideshow covers every supported picture at the top level of the
                    // picture's folder, written to a temporary list file whose path is passed on.
                    string slideList = CreateTempListFile(Path.GetDirectoryName(m_fileNames[0]), SearchOption.TopDirectoryOnly);
                    // The arguments read "<picture>" --list "<list file>" --autoplay, with the
                    // selected picture first.
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("\"{0}\" --list \"{1}\" --autoplay", m_fileNames[0], slideList)));
                    break;
                case SupportedCommands.Preview:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--preview \"{0}\"", m_fileNames[0])));
                    break;
                case SupportedCommands.Print:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--print \"{0}\"", m_fileNames[0])));
                    break;
                case SupportedCommands.Edit:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--edit \"{0}\"", m_fileNames[0])));
                    break;
                case SupportedCommands.Share:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--share \"{0}\"", m_fileNames[0])));
                    break;
                case SupportedCommands.Send:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--send \"{0}\"", m_fileNames[0])));
                    break;
                case SupportedCommands.Backup:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--backup \"{0}\"", m_fileNames[0])));
                    break;
                default:
                    // Quick commands get the picture path itself, so listMode is false and no
                    // --list flag is added.
                    InvokeQuickCommand(info.verb, m_fileNames[0], false);
                    break;
            }
        }

        /// <summary>
        /// Several pictures: each command passes a list file rather than individual paths, so the
        /// command line length does not grow with the selection.
        /// </summary>
        private void InvokeCommand_MenuMultipleImages(ref INVOKECOMMANDINFO info)
        {
            // The lookup runs first, so an unknown offset throws before any file is written.
            SupportedCommands command = m_CommandsMap[info.verb];
            // The list file is written for every command here, quick ones included, and holds
            // exactly the selected pictures.
            string slideList = CreateTempListFile();

            switch (command)
            {
                case SupportedCommands.BeginSlideshow:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --autoplay", slideList)));
                    break;
                case SupportedCommands.Preview:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --preview", slideList)));
                    break;
                case SupportedCommands.Print:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --print", slideList)));
                    break;
                case SupportedCommands.Share:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --share", slideList)));
                    break;
                case SupportedCommands.Send:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --send", slideList)));
                    break;
                case SupportedCommands.Merge:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --merge", slideList)));
                    break;
                case SupportedCommands.Backup:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --backup", slideList)));
                    break;
                default:
                    // Quick commands receive the list file with listMode true, so their flag is
                    // followed by --list.
                    InvokeQuickCommand(info.verb, slideList, true);
                    break;
            }
        }

        /// <summary>
        /// Single folder: every command works on a list of the folder's top-level supported files
        /// rather than on the folder path.
        /// </summary>
        private void InvokeCommand_MenuSingleFolder(ref INVOKECOMMANDINFO info)
        {
            SupportedCommands command = m_CommandsMap[info.verb];
            // Gathers supported files from the top level of each folder in m_folders, one folder
            // in this mode, into a temporary list.
            string slideList = CreateTempFolderListFile(SearchOption.TopDirectoryOnly);

            switch (command)
            {
                case SupportedCommands.BeginSlideshow:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --autoplay", slideList)));
                    break;
                case SupportedCommands.Preview:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --preview", slideList)));
                    break;
                case SupportedCommands.Print:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --print", slideList)));
                    break;
                case SupportedCommands.Share:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --share", slideList)));
                    break;
                case SupportedCommands.Send:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --send", slideList)));
                    break;
                case SupportedCommands.Merge:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --merge", slideList)));
                    break;
                case SupportedCommands.Backup:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --backup", slideList)));
                    break;
                default:
                    InvokeQuickCommand(info.verb, slideList, true);
                    break;
            }
        }

        /// <summary>
        /// Several folders: same commands and flags as the single-folder case.
        /// </summary>
        private void InvokeCommand_MenuMultipleFolders(ref INVOKECOMMANDINFO info)
        {
            SupportedCommands command = m_CommandsMap[info.verb];
            // Same list building as for one folder, across all selected folders in their selection
            // order.
            string slideList = CreateTempFolderListFile(SearchOption.TopDirectoryOnly);

            switch (command)
            {
                case SupportedCommands.BeginSlideshow:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --autoplay", slideList)));
                    break;
                case SupportedCommands.Preview:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --preview", slideList)));
                    break;
                case SupportedCommands.Print:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --print", slideList)));
                    break;
                case SupportedCommands.Share:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --share", slideList)));
                    break;
                case SupportedCommands.Send:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --send", slideList)));
                    break;
                case SupportedCommands.Merge:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --merge", slideList)));
                    break;
                case SupportedCommands.Backup:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --backup", slideList)));
                    break;
                default:
                    InvokeQuickCommand(info.verb, slideList, true);
                    break;
            }
        }

        private void InvokeCommand_MenuMultipleMixed(ref INVOKECOMMANDINFO info)
        {
            // Subfolders are not searched for either folder or mixed selections.
            const SearchOption SEARCH_OPTION = SearchOption.TopDirectoryOnly;

            SupportedCommands command = m_CommandsMap[info.verb];
            // Folder contents come first in the list, followed by the directly selected pictures.
            string slideList = CreateTempListFile(SEARCH_OPTION);

            switch (command)
            {
                case SupportedCommands.BeginSlideshow:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --autoplay", slideList)));
                    break;
                case SupportedCommands.Preview:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --preview", slideList)));
                    break;
                case SupportedCommands.Print:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --print", slideList)));
                    break;
                case SupportedCommands.Share:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --share", slideList)));
                    break;
                case SupportedCommands.Send:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --send", slideList)));
                    break;
                case SupportedCommands.Merge:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --merge", slideList)));
                    break;
                case SupportedCommands.Backup:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--list \"{0}\" --backup", slideList)));
                    break;
                default:
                    InvokeQuickCommand(info.verb, slideList, true);
                    break;
            }
        }
        #endregion

        #region Quick commands
        /// <summary>
        /// Shared by all modes: maps the offset to one product flag followed by the target, which
        /// is a single picture path or, in list mode, --list and a list file path.
        /// </summary>
        private void InvokeQuickCommand(int idCmd, string path, bool listMode)
        {
            // The trailing space keeps --list apart from the quoted path that follows it.
            string uriFlag = listMode ? "--list " : "";

            switch (m_CommandsMap[idCmd])
            {
                case SupportedCommands.Fit800x600:
                    // With listMode true and list file L this gives --fit-800x600 --list "L"; with
                    // listMode false and picture P it gives --fit-800x600 "P".
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--fit-800x600 {0}\"{1}\"", uriFlag, path)));
                    break;
                case SupportedCommands.Fit1024x768:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--fit-1024x768 {0}\"{1}\"", uriFlag, path)));
                    break;
                case SupportedCommands.Fit1280x960:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--fit-1280x960 {0}\"{1}\"", uriFlag, path)));
                    break;
                case SupportedCommands.Fit1600x1200:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--fit-1600x1200 {0}\"{1}\"", uriFlag, path)));
                    break;
                case SupportedCommands.Fit1920x1440:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--fit-1920x1440 {0}\"{1}\"", uriFlag, path)));
                    break;
                case SupportedCommands.FitCustom:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--fit-custom {0}\"{1}\"", uriFlag, path)));
                    break;
                case SupportedCommands.ReduceSize50:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--decrease-size  {0}\"{1}\"", uriFlag, path)));
                    break;
                case SupportedCommands.IncreaseSize100:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--increase-size {0}\"{1}\"", uriFlag, path)));
                    break;
                case SupportedCommands.RotateClockwise:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--rotate-cw {0}\"{1}\"", uriFlag, path)));
                    break;
                case SupportedCommands.RotateCounterclockwise:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--rotate-ccw {0}\"{1}\"", uriFlag, path)));
                    break;
                case SupportedCommands.FlipHorizontaly:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--flip-h {0}\"{1}\"", uriFlag, path)));
                    break;
                case SupportedCommands.FlipVerticaly:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--flip-v {0}\"{1}\"", uriFlag, path)));
                    break;
                case SupportedCommands.FixBrightness:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--fix-brightness {0}\"{1}\"", uriFlag, path)));
                    break;
                case SupportedCommands.FixLevels:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--fix-levels {0}\"{1}\"", uriFlag, path)));
                    break;
                case SupportedCommands.RemoveNoise:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--remove-noise {0}\"{1}\"", uriFlag, path)));
                    break;
                case SupportedCommands.Convert:
                    Process.Start(new ProcessStartInfo(Path.Combine(ApplicationLocation, MainExecutable), String.Format("--convert-images {0}\"{1}\"", uriFlag, path)));
                    break;
            }
        }

        #endregion

        #region Helper functions
        /// <summary>
        /// Determines whether the file with given extension is supported image by shell extensions.
        /// </summary>
        /// <param name="extension">File extension.</param>
        /// <returns><b>true</b> when file exstension is supported.</returns>
        private bool IsFileExtensionSupported( string extension )
        {
            // Lower-cases the extension, so ".JPG" is tested as ".jpg", then checks it against
            // SUPPORTED_EXTENSIONS, the semicolon-separated string the list builders also split.
            // Path.GetExtension keeps the leading dot.
            return SUPPORTED_EXTENSIONS.Contains(extension.ToLower());
        }

        /// <summary>
        /// Based on selected items set of selection, pick one of prepared menu and set number of menu items.
        /// </summary>
        private void CategorizeSelectedItems()
        {
            // Starts from NoMedia so an empty selection, or one with nothing usable, falls back to
            // the launch-only menu.
            m_menuMode = Mode.NoMedia;

            // One builder is reused for every path; each DragQueryFile call overwrites its
            // contents.
            StringBuilder builder = new StringBuilder(1024);
            // Passing 0xFFFFFFFF as the index makes DragQueryFile return the number of dropped
            // paths instead of copying a path.
            uint number = Win32.DragQueryFile(m_selectedItemDataHandle, uint.MaxValue, null, 0);

            bool foundUnknown = false;
            m_fileNames.Clear();
            m_folders.Clear();
            int countFiles = 0;
            int countFolders = 0;
            
            // Paths are visited in the order the shell placed them in the drop list, which sets
            // the order of m_fileNames and m_folders.
            for (uint i = 0; i < number; ++i)
            {
                // Copies the path at index i into the builder.
                Win32.DragQueryFile(m_selectedItemDataHandle, i, builder, builder.Capacity + 1);
                string path = builder.ToString();

                // An existing file counts only with a supported extension; other files are skipped
                // and do not affect the mode.
                if (File.Exists(path))
                {
                    if (IsFileExtensionSupported(Path.GetExtension(path)))
                    {
                        m_fileNames.Add(path);
                        ++countFiles;
                    }
                }
                else if (Directory.Exists(path))
                {
                    // Any existing directory counts, whatever it contains.
                    m_folders.Add(path);
                    ++countFolders;
                }
                else
                {
                    // Set for a path that exists as neither a file nor a directory.
                    foundUnknown = true;
                }
            }

            // One such path forces the launch-only menu regardless of the other items, while the
            // file and folder lists keep what was collected.
            if (foundUnknown)
            {
                m_menuMode = Mode.NoMedia;
                return;
            }

            // Example: two pictures and one folder give MultipleMixed; one picture plus an
            // unsupported file gives SingleImage, because the unsupported file was skipped.
            if (countFiles > 0 && countFolders > 0)
            {
                m_menuMode = Mode.MultipleMixed;
            }
            else
            {
                // With no pictures and no folders neither branch runs, and the mode stays NoMedia.
                if (countFiles > 0)
                {
                    if (countFiles == 1)
                    {
                        m_menuMode = Mode.SingleImage;
                    }
                    else
                    {
                        m_menuMode = Mode.MultipleImages;
                    }
                }
                else if (countFolders > 0)
                {
                    if (countFolders == 1)
                    {
                        m_menuMode = Mode.SingleFolder;
                    }
                    else
                    {
                        m_menuMode = Mode.MultipleFolders;
                    }
                }
            }
        }

        /// <summary>
        /// Writes returnValue into the shell's buffer name, which holds cchMax characters. The byte
        /// array covers the whole buffer and starts zero-filled, and the text is cut to cchMax − 1
        /// characters, so a terminating zero always remains. The whole array is then copied,
        /// overwriting the full buffer.
        /// </summary>
        private static void CopyString(string returnValue, bool unicode, IntPtr name, int cchMax)
        {
            // copy to bytes array of right size
            byte[] strInArrayForm = new byte[unicode ? cchMax * 2 : cchMax];
           
            if (unicode)
            {
                // With cchMax 10 and a 40-character text, 9 characters become 18 UTF-16 bytes and
                // bytes 18 and 19 stay zero. Math.Max keeps the cut length at 0 when cchMax is 0.
                Encoding.Unicode.GetBytes(returnValue.Substring(0, Math.Min(returnValue.Length, Math.Max(cchMax - 1, 0)))).CopyTo(strInArrayForm, 0);
            }
            else
            {
                // In the single-byte branch only an empty string is encoded, so the buffer
                // receives cchMax zero bytes.
                Encoding.ASCII.GetBytes(string.Empty).CopyTo(strInArrayForm, 0);
            }
            
            // Copies exactly cchMax characters' worth of bytes, two per character in the Unicode
            // case.
            Marshal.Copy(strInArrayForm, 0, name, strInArrayForm.Length);
        }

        /// <summary>
        /// Lists supported files of one folder through Files.ListFilesRaw and stores them with
        /// Files.SaveListToTemp. The returned string is what callers pass to the product after
        /// --list.
        /// </summary>
        private string CreateTempListFile(string folder, SearchOption searchOption)
        {
            // Splitting the semicolon-separated SUPPORTED_EXTENSIONS gives the filter array that
            // ListFilesRaw receives.
            string[] extensions = SUPPORTED_EXTENSIONS.Split(';');

            List<string> list = new List<string>();

            // searchOption decides whether subfolders are included; every caller in this class
            // passes TopDirectoryOnly.
            list.AddRange(Dranefen.General.Files.ListFilesRaw(folder, extensions, searchOption));

            // SaveListToTemp takes an array, so the list is copied into one of the exact size.
            string[] content = new string[list.Count];
            list.CopyTo(content);

            return Dranefen.General.Files.SaveListToTemp(content);
        }

        /// <summary>
        /// Same as the single-folder overload, but over every folder in m_folders in their stored
        /// order, so an empty folder list gives an empty list file.
        /// </summary>
        private string CreateTempFolderListFile(SearchOption searchOption)
        {
            string[] extensions = SUPPORTED_EXTENSIONS.Split(';');

            List<string> list = new List<string>();

            // Each folder's matches are appended after the previous folder's, with no removal of
            // duplicates.
            foreach (string folder in m_folders)
            {
                list.AddRange(Dranefen.General.Files.ListFilesRaw(folder, extensions, searchOption));    
            }

            string[] content = new string[list.Count];
            list.CopyTo(content);

            return Dranefen.General.Files.SaveListToTemp(content);
        }

        /// <summary>
        /// Mixed-selection list: the supported files of all selected folders followed by the
        /// directly selected pictures.
        /// </summary>
        private string CreateTempListFile(SearchOption searchOption)
        {
            string[] extensions = SUPPORTED_EXTENSIONS.Split(';');
            
            List<string> list = new List<string>();

            foreach (string folder in m_folders)
            {
                list.AddRange(Dranefen.General.Files.ListFilesRaw(folder, extensions, searchOption));
            }

            // The selected pictures were already filtered by extension in CategorizeSelectedItems,
            // so they are added without another check.
            list.AddRange(m_fileNames);

            string[] content = new string[list.Count];
            list.CopyTo(content);

            return Dranefen.General.Files.SaveListToTemp(content);
        }

        /// <summary>
        /// List file holding exactly the selected pictures, used for the multiple-images commands.
        /// </summary>
        private string CreateTempListFile()
        {
            string[] content = new string[m_fileNames.Count];
            m_fileNames.CopyTo(content);

            return Dranefen.General.Files.SaveListToTemp(content);
        }

        /// <summary>
        /// Adds one main command to the product submenu unless the Commands mask excludes it. The
        /// current offset becomes the map key and idCmdFirst plus the offset the menu item id. Only
        /// an added command advances the offset, so a skipped command consumes no id.
        /// </summary>
        private void AddNewCommand(SupportedCommands command, int idCmdFirst, ref int currentIndex, 
            ref HMenu subMenu, string commandText, IntPtr iconPointer)
        {
            // A prohibited command leaves currentIndex and the map unchanged.
            if (IsCommandProhibited( command ))
            {
                return;
            }

            // Dictionary.Add throws on a duplicate offset, which is why QueryContextMenu clears
            // the map before populating.
            m_CommandsMap.Add(currentIndex, command);

            // Post-increment: the id uses the old offset, so idCmdFirst 100 and offset 3 give id
            // 103 and leave the offset at 4.
            IntPtr commandId = new IntPtr(idCmdFirst + currentIndex++);

            // Add context menu option to the submenu
            Win32.InsertMenu(subMenu, MFMENU.MF_UNCHECKED, commandId, commandText);
            // The icon is attached by command id, so it finds the entry wherever InsertMenu placed
            // it.
            Win32.SetMenuItemBitmaps(subMenu, commandId, MFPOS.MF_BYCOMMAND, iconPointer, iconPointer);
        }

        /// <summary>
        /// Same offset and id handling as AddNewCommand, but into the given popup and without an
        /// icon.
        /// </summary>
        private void AddNewQuickCommand(SupportedCommands command, HMenu menu, int idCmdFirst, ref int currentIndex, string commandText)
        {
            if (IsCommandProhibited(command))
            {
                return;
            }

            // Shares m_CommandsMap and currentIndex with the main commands, so quick offsets never
            // collide with them.
            m_CommandsMap.Add(currentIndex, command);

            IntPtr commandId = new IntPtr(idCmdFirst + currentIndex++);

            // Add context menu option to the submenu
            Win32.InsertMenu(menu, MFMENU.MF_STRING, commandId, commandText);
        }
        
        /// <summary>
        /// Builds the Quick commands popup holding Resize, Rotate, Flip and Fix popups plus
        /// Convert. A group is shown when at least one of its bits is allowed, and each entry
        /// inside is checked again, so a group can appear with some entries missing. Offsets
        /// continue from currentIndex, keeping quick ids after the main ones.
        /// </summary>
        private void AddQuickMenuCommands(ref HMenu subMenu, int idCmdFirst, ref int currentIndex, int startPosition)
        {
            // QuickCommands covers all sixteen quick bits; if none is allowed, no popups are
            // created and currentIndex is not changed.
            if (!IsCommandProhibited(SupportedCommands.QuickCommands))
            {
                // Every group popup and Convert are added to this popup before it is attached to
                // the product submenu.
                HMenu menuQuick = Win32.CreatePopupMenu();

                if (!IsCommandProhibited(SupportedCommands.ResizeCommands))
                {
                    HMenu menuResize = Win32.CreatePopupMenu();

                    // The eight resize entries take the next eight offsets; with idCmdFirst 100
                    // after seven main commands they become ids 108 to 115.
                    AddNewQuickCommand(SupportedCommands.Fit800x600, menuResize, idCmdFirst, ref currentIndex, "Fit to 800x600");
                    AddNewQuickCommand(SupportedCommands.Fit1024x768, menuResize, idCmdFirst, ref currentIndex, "Fit to 1024x768");
                    AddNewQuickCommand(SupportedCommands.Fit1280x960, menuResize, idCmdFirst, ref currentIndex, "Fit to 1280x960");
                    AddNewQuickCommand(SupportedCommands.Fit1600x1200, menuResize, idCmdFirst, ref currentIndex, "Fit to 1600x1200");
                    AddNewQuickCommand(SupportedCommands.Fit1920x1440, menuResize, idCmdFirst, ref currentIndex, "Fit to 1920x1440");
                    AddNewQuickCommand(SupportedCommands.FitCustom, menuResize, idCmdFirst, ref currentIndex, "Fit to ...");
                    AddNewQuickCommand(SupportedCommands.ReduceSize50, menuResize, idCmdFirst, ref currentIndex, "Decrease size");
                    AddNewQuickCommand(SupportedCommands.IncreaseSize100, menuResize, idCmdFirst, ref currentIndex, "Enlarge size");

                    // Attaches the filled resize popup to the Quick popup under the label Resize /
                    // Scale.
                    Win32.InsertMenu(menuQuick, startPosition, MFMENU.MF_BYPOSITION | MFMENU.MF_POPUP | MFMENU.MF_STRING, menuResize.handle,
                        "Resize / Scale");
                }

                if (!IsCommandProhibited(SupportedCommands.RotateCommands))
                {
                    HMenu menuRotate = Win32.CreatePopupMenu();

                    // With the same example the two rotations take ids 116 and 117, followed by
                    // the flips at 118 and 119.
                    AddNewQuickCommand(SupportedCommands.RotateClockwise, menuRotate, idCmdFirst, ref currentIndex, "Clockwise");
                    AddNewQuickCommand(SupportedCommands.RotateCounterclockwise, menuRotate, idCmdFirst, ref currentIndex, "Counter Clockwise");

                    Win32.InsertMenu(menuQuick, startPosition, MFMENU.MF_BYPOSITION | MFMENU.MF_POPUP | MFMENU.MF_STRING, menuRotate.handle,
                        "Rotate");
                }

                if (!IsCommandProhibited(SupportedCommands.FlipCommands))
                {
                    HMenu menuFlip = Win32.CreatePopupMenu();

                    AddNewQuickCommand(SupportedCommands.FlipHorizontaly, menuFlip, idCmdFirst, ref currentIndex, "Horizontaly");
                    AddNewQuickCommand(SupportedCommands.FlipVerticaly, menuFlip, idCmdFirst, ref currentIndex, "Verticaly");

                    Win32.InsertMenu(menuQuick, startPosition, MFMENU.MF_BYPOSITION | MFMENU.MF_POPUP | MFMENU.MF_STRING, menuFlip.handle,
                        "Flip");
                }

                if (!IsCommandProhibited(SupportedCommands.FixCommands))
                {
                    HMenu menuFix = Win32.CreatePopupMenu();

                    // The three fix entries follow the flips, ids 120 to 122 in the running
                    // example.
                    AddNewQuickCommand(SupportedCommands.FixBrightness, menuFix, idCmdFirst, ref currentIndex, "Fix Brightness");
                    AddNewQuickCommand(SupportedCommands.FixLevels, menuFix, idCmdFirst, ref currentIndex, "Fix Levels");
                    AddNewQuickCommand(SupportedCommands.RemoveNoise, menuFix, idCmdFirst, ref currentIndex, "Remove Noise");

                    Win32.InsertMenu(menuQuick, startPosition, MFMENU.MF_BYPOSITION | MFMENU.MF_POPUP | MFMENU.MF_STRING, menuFix.handle,
                        "Fix defects");
                }

                if (!IsCommandProhibited(SupportedCommands.Convert))
                {
                    // Convert goes straight into the Quick popup rather than into a group popup,
                    // taking the last quick offset, 23 in the example.
                    AddNewQuickCommand(SupportedCommands.Convert, menuQuick, idCmdFirst, ref currentIndex, "Convert ...");
                }

                // Attaches the Quick popup to the product submenu at startPosition.
                Win32.InsertMenu(subMenu, startPosition, MFMENU.MF_BYPOSITION | MFMENU.MF_POPUP | MFMENU.MF_STRING, menuQuick.handle,
                   "Quick commands" );

                // The blank icon is set by position on the entry at startPosition.
                Win32.SetMenuItemBitmaps(subMenu, new IntPtr(startPosition), MFPOS.MF_BYPOSITION, PointerEmpty, PointerEmpty);
         }
        }

        /// <summary>
        /// True when the command shares no bit with Commands. For a group value this means every
        /// member is excluded: with Commands allowing only RotateClockwise, RotateCommands is not
        /// prohibited but RotateCounterclockwise is.
        /// </summary>
        private bool IsCommandProhibited(SupportedCommands command)
        {
            // Reads the virtual Commands property on every call, so a derived override takes
            // effect for each menu built.
            return (command & Commands) == 0;
        }

        #region Application configuration
        /// <summary>
        /// Retrieves ProductName (or similar) invkeyatopm value from registry. 
        /// </summary>
        /// <returns>Execution directory for desired product installed via MSI installer.</returns>
        protected static string GetApplicationLocation(string productKey)
        {
            // Two-step registry lookup under HKEY_LOCAL_MACHINE: the first key's INSTALL_LOCATION
            // value supplies a name. That name and productKey fill INSTALL_LOCATION_FORMAT to name
            // the second key, whose INSTALL_LOCATION_VALUE is returned.
            string productName = null;

            // OpenSubKey returns null when the key is missing, and the GetValue after it then
            // throws NullReferenceException.
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(REGISTRY_PATH + productKey);
            // "as string" yields null when the value is absent or not a string, and that null is
            // still formatted into the next key name.
            productName = registryKey.GetValue(INSTALL_LOCATION) as string;

            // The second key name depends on both the product key and the value just read, so the
            // two reads must stay in this order.
            registryKey = Registry.LocalMachine.OpenSubKey(String.Format(INSTALL_LOCATION_FORMAT, productKey, productName));
            // The result can be null, which ApplicationLocation does not cache.
            return registryKey.GetValue(INSTALL_LOCATION_VALUE) as string;
        }
        #endregion

        #endregion

        #region Menu Icon Tweak

        /// <summary>
        /// Turns a resource image into a GDI bitmap handle for SetMenuItemBitmaps. Each static icon
        /// field calls this once, when the type is first used.
        /// </summary>
        protected static IntPtr GetTransparentBitmapPtr(Bitmap bitmap)
        {
            // Windows versions with major version 5 or lower get icons scaled to ICON_SIZE, 12 by
            // 12 pixels.
            if (Environment.OSVersion.Version.Major <= 5)
            {
                    bitmap = new Bitmap(bitmap, ICON_SIZE);
            }

            // Draws the icon over an opaque fill in the system menu colour, so its transparent
            // pixels show as menu background in the item bitmap.
            Bitmap bitmapBackground = new Bitmap(bitmap.Width, bitmap.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics graphicsBackground = Graphics.FromImage(bitmapBackground);

            // The fill covers the whole bitmap before the icon is drawn unscaled at the top-left
            // corner.
            graphicsBackground.FillRectangle(new SolidBrush(SystemColors.Menu), Rectangle.FromLTRB(0, 0, bitmap.Width, bitmap.Height));
            graphicsBackground.DrawImageUnscaled(bitmap, Point.Empty);
            graphicsBackground.Dispose();

            // GetHbitmap creates a new GDI bitmap handle owned by the caller; the static fields
            // hold these handles for the life of the type.
            return bitmapBackground.GetHbitmap();
        }

        #endregion
    }
}
