/*
 * Drop event data, whose dragged image and drop point callers set after construction.
 */
using System;
using System.Drawing;

namespace Dranefen.GUI
{
	public class ImageDropEventArgs : EventArgs
	{
		public GraphicImage DraggedImage;
		public Point DropLocation;
		
		public ImageDropEventArgs()
		{
		}
	}
}
