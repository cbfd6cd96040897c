/*
 * Supplies the VPE menu's settings to the shared context-menu base class and registers it with COM
 * under its own GUID. Each field is static and read-only, and each override returns one of those
 * fields unchanged.
 */
using System;
using System.Runtime.InteropServices;

using Dranefen.General.Properties;

namespace Dranefen.ShellExtensions {

    /// <summary>
    /// VPE context menu.
    /// </summary>
    [Guid("6a0e3741-c053-4812-a41c-7dd538fe6de9")]
    [ComVisible(true)]
    public class VPEContextMenu : DranefenContextMenu
    {
        private static readonly string productName = "voicemeeter";
        private static readonly string productDescription = "vb-audio voicemeeter";
        private static readonly string registryKeyName = "vpecontextmenu";
        /// <summary>
        /// The icon handle is built once at type initialization from the embedded logo resource,
        /// not once per instance.
        /// </summary>
        private static readonly IntPtr productIcon = GetTransparentBitmapPtr(Resources.VoicemeeterLogo);
        /// <summary>
        /// Four flags ORed together; of the three menus in this document, only this one adds
        /// Advanced.
        /// </summary>
        private static readonly SupportedCommands supportedCommands = SupportedCommands.Install | SupportedCommands.DeviceRestart | SupportedCommands.ExtendedProperties | SupportedCommands.Advanced;


        // getters
        protected override string ProductName { get { return productDescription; } }
        protected override string RegistryKeyName { get { return registryKeyName; } }
        /// <summary>
        /// Returns the short product name; ProductName above returns the description string
        /// instead.
        /// </summary>
        protected override string MainExecutable { get { return productName; } }
        protected override IntPtr ProductIcon { get { return productIcon; } }
        protected override SupportedCommands Commands { get { return supportedCommands; } }
    }
}
