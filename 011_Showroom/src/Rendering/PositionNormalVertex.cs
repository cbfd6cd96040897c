using System.Runtime.InteropServices;
using SlimDX;

namespace Rendering.VertexFormats
{
	/// <summary>
	/// A vertex of the showroom's box: position, normal and texture coordinates.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionNormalVertex
	{
		public Vector3 Position;
		public Vector3 Normal;
		public float Tu;
		public float Tv;

		public PositionNormalVertex(Vector3 position, Vector3 normal, float tu, float tv)
		{
			Position = position;
			Normal = normal;
			Tu = tu;
			Tv = tv;
		}

		public static int SizeInBytes()
		{
			return Marshal.SizeOf(typeof(PositionNormalVertex));
		}
	}
}
