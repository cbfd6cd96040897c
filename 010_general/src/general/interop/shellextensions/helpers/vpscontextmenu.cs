/*
 * Feeds the VPS menu's fixed strings, icon handle and command flags to the shared context-menu
 * base class through protected overrides. The class is COM-visible under a GUID distinct from the
 * other two menus.
 */
using System;
using System.Runtime.InteropServices;

using Dranefen.General.Properties;

namespace Dranefen.ShellExtensions {

    /// <summary>
    /// VPS context menu
    /// </summary>
    [Guid("853220a9-164c-44ff-986d-69998bd1cf7c")]
    [ComVisible(true)]
    public class VPSContextMenu : DranefenContextMenu
    {
        private static readonly string productName = "voicemeeter-potato";
        private static readonly string productDescription = "voicemeeter potato audio";
        private static readonly string registryKeyName = "vpsicontextmenu";
        /// <summary>
        /// Static readonly, so the logo resource is converted to a bitmap handle once per type and
        /// reused by every instance.
        /// </summary>
        private static readonly IntPtr productIcon = GetTransparentBitmapPtr(Resources.VPSLogoSmall);
        /// <summary>
        /// The same three flags as the VAC menu, with no Advanced command.
        /// </summary>
        private static readonly SupportedCommands supportedCommands = SupportedCommands.Install | SupportedCommands.DeviceRestart | SupportedCommands.ExtendedProperties;


        // getter
        protected override string ProductName { get { return productDescription; } }
        protected override string RegistryKeyName { get { return registryKeyName; } }
        /// <summary>
        /// The short name string goes to MainExecutable, and the description goes to ProductName.
        /// </summary>
        protected override string MainExecutable { get { return productName; } }
        protected override IntPtr ProductIcon { get { return productIcon; } }
        protected override SupportedCommands Commands { get { return supportedCommands; } }
    }
}
