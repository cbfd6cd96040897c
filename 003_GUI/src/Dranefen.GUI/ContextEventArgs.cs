using System.ComponentModel;
using System.Drawing;

namespace Dranefen.GUI
{
    /// <summary>
    /// Data of a context menu about to show; setting Cancel keeps it hidden.
    /// </summary>
    public class ContextEventArgs : CancelEventArgs
    {
        private Point mouseLocation;

        public ContextEventArgs(Point mouseLocation)
        {
            this.mouseLocation = mouseLocation;
        }

        /// <summary>Where the mouse was, in the control's coordinates.</summary>
        public Point MouseLocation
        {
            get { return mouseLocation; }
        }
    }
}
