/*
 * Abstract viewing plugin base that joins AdvancedPlugin with IViewInPlugin without adding
 * behaviour. All four view members stay abstract. A concrete subclass supplies them, each given a
 * file name, together with StoreConfiguration, LoadConfiguration and ProcessFile.
 */
using System;
using System.Drawing;

namespace Dranefen.PluginsInterface
{
    /// <summary>
    /// defines the basic operations that a
    /// viewing plugin should implement
    /// </summary>
    public abstract class SimpleViewingPlugin
        : AdvancedPlugin, IViewInPlugin
    {
        /// <summary>
        /// The type goes to BasicPlugin, which derives the plugin name and author text from it.
        /// </summary>
        public SimpleViewingPlugin(Type type) : base(type)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract System.Windows.Forms.Panel GeneratePreviewWindow(string
            filename);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract System.Windows.Forms.Panel GenerateDetailsWindow(string
            filename);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract Bitmap GenerateTileIcon(string
            filename);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract Bitmap GenerateDetailsIcon(string
            filename);
    }
}
