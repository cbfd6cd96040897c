using System;
using System.Drawing;

namespace Dranefen.GUI
{
	using More;
	public class ImageDropEventArgs : EventArgs
	{
		public GraphicImage DraggedImage;
		public Point DropLocation;
		
		public ImageDropEventArgs()
		{
		}
	}
}
