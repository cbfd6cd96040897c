/*
 * Context menu strip with public ClickedItem and General fields that its users fill in.
 */
using System.Windows.Forms;

namespace Dranefen.Showroom
{
	public sealed class ShowroomMenuStrip: ContextMenuStrip
	{
		public Item ClickedItem;
		public bool General;
	}
}
