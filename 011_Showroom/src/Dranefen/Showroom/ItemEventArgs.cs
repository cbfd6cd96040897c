/*
 * Pairs an Item with the mouse event that concerns it. Both values are fixed at construction and
 * exposed read-only. The class does not derive from EventArgs.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace Dranefen.Showroom
{
    public class ItemEventArgs
    {
        private Item _item;
        /// <summary>
        /// Its button, location and click count tell handlers how the item was hit.
        /// </summary>
        private MouseEventArgs _mouseEventArgs;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ItemEventArgs(Item item, MouseEventArgs mouseEventArgs)
        {
            _item = item;
            _mouseEventArgs = mouseEventArgs;
        }
        public Item Item
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _item;
            }
        }
        public MouseEventArgs MouseEventArgs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _mouseEventArgs;
            }
        }
    }
}
