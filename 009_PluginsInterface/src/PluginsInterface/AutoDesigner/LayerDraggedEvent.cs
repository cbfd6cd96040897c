/*
 * Event arguments carrying a dragged layer's movement as a point offset.
 */
using System;
using System.Drawing;

namespace Dranefen.PluginsInterface.AutoDesigner
{
	public class LayerDraggedEvent : EventArgs
	{
		/// <summary>
		/// Public and writable, so any handler can change it.
		/// </summary>
		public Point Delta;

		public LayerDraggedEvent(Point delta)
		{
			Delta = delta;
		}
	}

}
