/*
 * Groups four bitmaps for a button's normal, hover, active and disabled looks, so they can be
 * passed and released together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.General;
using System.Runtime.CompilerServices;

namespace Dranefen.GUI
{
    public struct GraphicButton : IDisposable
    {
        public Bitmap Normal;
        public Bitmap Hover;
        public Bitmap Active;
        public Bitmap Disabled;
        /// <summary>
        /// Size, Height and Width all come from Normal, so Normal must be set before they are read.
        /// </summary>
        public Size Size
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Normal.Size; }
        }

        public int Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Normal.Height; }
        }

        public int Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Normal.Width; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Copies of this struct share the same Bitmap references, so disposing any copy
            // releases the bitmaps for all of them.
            Memory.DisposeObject(Normal);
            Memory.DisposeObject(Hover);
            Memory.DisposeObject(Active);
            Memory.DisposeObject(Disabled);
        }
    }
}
