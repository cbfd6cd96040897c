/*
 * Holds one image's drawing position, zoom, rotation angle and byte-sized alpha.
 */
using System.Drawing;

namespace Placement
{
	internal sealed class ImagePlacement
	{
		public PointF Position;

		public float Zoom;

		public float Angle;

		public byte Alpha;
	}
}
