/*
 * Holds the mutable state of one plugin run as public fields: the plugin and its parameters, the
 * page being drawn with its bitmap, Graphics and index, and a per-page bitmap map. Only that map
 * is initialized, so the other fields start null or zero.
 */
using Dranefen.PluginServices;
using Dranefen.PluginsInterface.AutoDesigner;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Dranefen.PluginsInterface;
using Dranefen.PluginUtils;

namespace PluginState
{
    sealed class PluginProcessState
    {
        public AutoDesignerPluginBase Plugin;
        public PluginParameters PluginParameters;
        public Bitmap PageBitmap;

        public Page CurrentPage;
        public Graphics Graphics;
        public int PageIndex;

        public ProcessParameters ProcessParameters;
        public Dictionary<Page, Bitmap> PageBitmaps = new Dictionary<Page, Bitmap>();
    }
}
