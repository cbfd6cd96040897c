using System.Drawing;
using System.Runtime.InteropServices;

using Dranefen.Imaging;
using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.AutoDesigner;

namespace Dranefen.Plugins.AutoDesigner
{
	/// <summary>
	/// Which photo a <see cref="PhotoItem"/> shows, which part of it, and how it is turned.
	/// </summary>
	[Guid("5b0d7a3e-2f6c-4b8e-9d41-7c3a6e2f1b90"), Key("photoconfig")]
	public class PhotoItemConfig : ItemConfiguration
	{
		private string _sourceFile;
		private Rectangle _sourceRectangle;
		private RotateType _rotation;
		private FlipType _flip;
		private Bitmap _photo;

		/// <summary>
		/// Initializes a configuration without a photo.
		/// </summary>
		public PhotoItemConfig()
		 : this(null, Rectangle.Empty, RotateType.None, FlipType.None) {}

		/// <summary>
		/// Initializes a configuration showing a photo file.
		/// </summary>
		/// <param name="sourceFile">The photo file.</param>
		/// <param name="sourceRectangle">The part of the photo shown; empty for the whole photo fitted to the area.</param>
		/// <param name="rotation">How the photo is turned.</param>
		/// <param name="flip">How the photo is mirrored.</param>
		public PhotoItemConfig(string sourceFile, Rectangle sourceRectangle, RotateType rotation, FlipType flip)
		{
			this._sourceFile = sourceFile;
			this._sourceRectangle = sourceRectangle;
			this._rotation = rotation;
			this._flip = flip;
		}

		/// <summary>Gets or sets the photo file.</summary>
		public string SourceFile { get { return this._sourceFile; } set { this._sourceFile = value; } }
		/// <summary>Gets or sets the part of the photo shown; empty for the whole photo fitted to the area.</summary>
		public Rectangle SourceRectangle { get { return this._sourceRectangle; } set { this._sourceRectangle = value; } }
		/// <summary>Gets or sets how the photo is turned.</summary>
		public RotateType Rotation { get { return this._rotation; } set { this._rotation = value; } }
		/// <summary>Gets or sets how the photo is mirrored.</summary>
		public FlipType Flip { get { return this._flip; } set { this._flip = value; } }
		/// <summary>Gets the photo itself, when it is given without a file.</summary>
		public Bitmap Photo { get { return this._photo; } }
	}
}
