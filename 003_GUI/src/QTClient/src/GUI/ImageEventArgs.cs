using System;

namespace Dranefen.GUI
{
	using More;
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
