/*
 * Carries an item with its mouse event, plus a Cancel flag that handlers can set.
 */
namespace Dranefen.Showroom
{
	using System.Windows.Forms;

	public sealed class ContextItemEventArgs : ItemEventArgs
	{
		public bool Cancel = false;

		public ContextItemEventArgs(Item item, MouseEventArgs mouseEventArgs)
			: base(item, mouseEventArgs)
		{
		}
	}
}
