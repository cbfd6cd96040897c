/*
 * Event data holding one GraphicImage, set at construction and exposed read-only.
 */
using System;

namespace Dranefen.GUI
{
	public class ImageEventArgs : EventArgs
	{
		private GraphicImage image;
		
		public ImageEventArgs(GraphicImage image)
		{
			this.image = image;
		}
		
		public GraphicImage Image
		{
			get {return image;}
		}
	}
}
