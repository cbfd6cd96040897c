using System;

namespace Dranefen.ShellExtensions
{
    public abstract partial class DranefenContextMenu
    {
        // Search patterns of the pictures the commands are offered for ("*.jpg;*.jpeg;…").
        private static readonly string SUPPORTED_EXTENSIONS = String.Join(";", Dranefen.General.Imaging.Extensions.GetSupportedImageFilesExtensions());

        // HKLM key of the products; a product's key holds its name, its name's key the folder it is installed in.
        private const string REGISTRY_PATH = @"SOFTWARE\Vallevel\";
        private const string INSTALL_LOCATION = "ProductName";
        private const string INSTALL_LOCATION_FORMAT = @"SOFTWARE\Vallevel\{0}\{1}";
        private const string INSTALL_LOCATION_VALUE = "InstallLocation";
    }
}
