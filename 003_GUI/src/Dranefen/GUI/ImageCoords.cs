/*
 * Holds nine rectangles, one per cell of a three-by-three grid: four corners, four edges and the
 * center.
 */
using System.Drawing;

namespace Dranefen.GUI
{
	public sealed class ImageCoords
	{
		public Rectangle TopLeft;
		public Rectangle Top;
		public Rectangle TopRight;
		public Rectangle Left;
		public Rectangle Center;
		public Rectangle Right;
		public Rectangle BottomLeft;
		public Rectangle Bottom;
		public Rectangle BottomRight;
	}
}
