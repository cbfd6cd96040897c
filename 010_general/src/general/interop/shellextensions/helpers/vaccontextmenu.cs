/*
 * Supplies one product's settings to the shared context-menu base class, exposed to COM under a
 * fixed GUID. All values are static, so every instance reports the same strings, icon bitmap
 * handle and command flags through the protected overrides.
 */
using System;
using System.Runtime.InteropServices;

using Dranefen.General.Properties;

namespace Dranefen.ShellExtensions {
    
    /// <summary>
    /// VACI context menu
    /// </summary>
    [Guid("3e179e44-1426-4819-bf22-baaa1f158fc0")]
    [ComVisible(true)]
    public class VACContextMenu : DranefenContextMenu
    {
        private static readonly string productName = "voicemeeter-banana";
        private static readonly string productDescription = "voicemeeter banana audio";
        private static readonly string registryKeyName = "vacicontextmenu";
        /// <summary>
        /// Static readonly, so the transparent bitmap handle is created once when the type
        /// initializes and is then shared by every instance.
        /// </summary>
        private static readonly IntPtr productIcon = GetTransparentBitmapPtr(Resources.VACLogoSmall);
        /// <summary>
        /// Three command flags combined with bitwise OR; Advanced is not included here.
        /// </summary>
        private static readonly SupportedCommands supportedCommands = SupportedCommands.Install | SupportedCommands.DeviceRestart | SupportedCommands.ExtendedProperties;
        

        // getters
        protected override string ProductName { get { return productDescription; } }
        protected override string RegistryKeyName { get { return registryKeyName; } }
        /// <summary>
        /// MainExecutable returns the short name string, while ProductName above returns the longer
        /// description.
        /// </summary>
        protected override string MainExecutable { get { return productName; } }
        protected override IntPtr ProductIcon { get { return productIcon; } }
        protected override SupportedCommands Commands { get { return supportedCommands; } }
    }
}
