/*
 * Carries the GraphicImage a context event concerns, plus the mouse location handed to the
 * ContextEventArgs base.
 */
using System.Drawing;

namespace Dranefen.GUI
{
	public class ImageContextEventArgs : ContextEventArgs
	{
		private GraphicImage image;
		
		public ImageContextEventArgs(GraphicImage image, Point mouseLocation) : base(mouseLocation)
		{
			this.image = image;
		}
		
		public GraphicImage Image
		{
			get {return image;}
		}
	}
}
