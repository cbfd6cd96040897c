using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;

using Dranefen.Imaging;
using Dranefen.PluginsInterface.AutoDesigner;
using Dranefen.PluginsInterface;
using Dranefen.Thumbnails;

namespace Dranefen.Plugins.AutoDesigner
{
	/// <summary>
	/// Represents a location of a photo on page.
	/// </summary>
	[Guid("1a6d1f80-29a0-46e8-b011-8a277425503e"), Key("photo")]
	public class PhotoItem: PluginsInterface.AutoDesigner.Item, IXmlParsableItem
	{
		/// <summary>
		/// Image which is applied as a mask over the drawn photo.
		/// </summary>
		private Bitmap photo;
		private string _photoFile;
		private PointF[] _points;
		private Size _photoSize;

		/// <summary>
		/// Initializes a new instance of <see cref="PhotoItem"/> class.
		/// </summary>
		public PhotoItem()
		 : base() {}

		/// <summary>
		/// Returns points which are used as an area where photo is located.
		/// </summary>
		public PointF[] TargetPoints { get { return this._points; } }
		/// <summary>
		/// Returns the natural size of the photo area, as parsed from the template
		/// (when scaling factor is 1).
		/// </summary>
		public Size NaturalSize { get { return this._photoSize; } }

		/// <summary>
		/// Returns <see cref="Dranefen.Plugins.AutoDesigner.PhotoItemEditor"/>.
		/// </summary>
		/// <returns>A <see cref="Dranefen.Plugins.AutoDesigner.PhotoItemEditor"/> instance.</returns>
		public override ItemConfigurationEditor CreateConfigurationEditor()
		{
			return new PhotoItemEditor();
		}

		/// <summary>
		/// Draws the item onto "ownerPage" surface.
		/// </summary>
		/// <param name="ownerPage">Surface where we should draw the item.</param>
		/// <param name="config">Source image, its source rectangle, rotation and flip.</param>
		/// <param name="templateParams">Used to flip the surface.</param>
		/// <param name="processParams">Used to obtain scaling factor of surface and photo.</param>
		/// <returns>Returns position info when the photo should be shown, <see langword="null"/> otherwise.</returns>
		public override PluginsInterface.AutoDesigner.TargetSurface Draw(PluginsInterface.AutoDesigner.Page ownerPage, ItemConfiguration config, TemplateGlobalParameters templateParams, ProcessParameters processParams)
		{
			PhotoItemConfig imageConfig = config as PhotoItemConfig;
			if (imageConfig == null)
				return null;

			ScaleFactory.ScaleSize(this._photoSize, processParams.ScalingFactor);
			ScaleFactory.ScaleRectangle(imageConfig.SourceRectangle, processParams.ScalingFactor);
			// Initialize pastePosition
			Point pastePosition = Point.Empty;
			// Initialize result
			Bitmap result = new Bitmap(processParams.ScaledSurfaceSize.Width, processParams.ScaledSurfaceSize.Height,
				PixelFormat.Format32bppArgb);
			// Initialize persistant image as null
			FileStream persistantImage = null;
			Bitmap surface = null;
			Bitmap image = null;
			try
			{
				bool hasFile = !String.IsNullOrEmpty(imageConfig.SourceFile);
				bool hasPhoto = imageConfig.Photo != null;
				if (hasFile || hasPhoto)
				{
					if (hasFile)
					{
						// Load image from file
						if (!File.Exists(imageConfig.SourceFile))
							return null;
						persistantImage = File.OpenRead(imageConfig.SourceFile);
						image = Image.FromStream(persistantImage, true, false) as Bitmap;
					}
					else
					{// Copy image
						image = ImagingHelpers.FastImageCopy(imageConfig.Photo);
					}
					Rectangle sourceRectangle;
					if (imageConfig.SourceRectangle == Rectangle.Empty)
					{
						ThumbnailAttributes attributes = new ThumbnailAttributes(this._photoSize, ThumbnailFitTypes.PreserveAspectRation);
						attributes.BackgroundBrush = null;
						// Scale it
						surface = (Bitmap)ThumbnailCreator.FromImage(image, attributes);
						sourceRectangle = new Rectangle(0, 0, surface.Width, surface.Height);
					}
					else
					{
						sourceRectangle = imageConfig.SourceRectangle;
						surface = image;
					}
					// Rotate it
					surface.RotateFlip(ImagingHelpers.ConvertToRotateFlipType(imageConfig.Rotation, imageConfig.Flip));
					FlipFactory.FlipRectangle(ownerPage.FlipHorizontally, ownerPage.FlipVertically, templateParams.SurfaceSize, sourceRectangle);
					Graphics graphics = Graphics.FromImage(result);
					graphics.DrawImage(surface,
						new Rectangle(0, 0, processParams.ScaledSurfaceSize.Width, processParams.ScaledSurfaceSize.Height),
						sourceRectangle, GraphicsUnit.Pixel);
					graphics.Dispose();
					FlipFactory.FlipBitmap(ownerPage.FlipHorizontally, ownerPage.FlipVertically, templateParams.SurfaceSize, result);
					if (this._points != null)
					{
						PointF[] scaledPoints = ScaleFactory.ScalePoints(this._points, processParams.ScalingFactor);
						PointF[] flippedPoints = FlipFactory.FlipPoints(ownerPage.FlipHorizontally, ownerPage.FlipVertically,
							processParams.ScaledSurfaceSize, scaledPoints);
						PointF[] normalizedPoints = ImagingHelpers.NormalizePoints(flippedPoints);
						RectangleF normalizedBounds = ImagingHelpers.GetBoundingBox(normalizedPoints);
						RectangleF flippedBounds = ImagingHelpers.GetBoundingBox(flippedPoints);
						Size distortedSize = new Size((int)normalizedBounds.Right, (int)normalizedBounds.Bottom);
						// Setup position
						pastePosition = new Point((int)flippedBounds.Left, (int)flippedBounds.Top);
						Bitmap distorted = (Bitmap)ImagingHelpers.DistortImage(result, normalizedPoints, distortedSize, true);
						result.Dispose();
						result = distorted;
					}
					if (this.photo == null && File.Exists(this._photoFile))
						this.photo = new Bitmap(this._photoFile);
					if (this.photo != null)
					{
						Bitmap mask;
						if (processParams.ScalingFactor != 1d)
						{
							ThumbnailAttributes maskAttributes = new ThumbnailAttributes(processParams.ScaledSurfaceSize, ThumbnailFitTypes.PreserveAspectRation);
							maskAttributes.BackgroundBrush = null;
							mask = ThumbnailCreator.FromImage(this.photo, maskAttributes);
						}
						else mask = ImagingHelpers.FastImageCopy(this.photo);
						FlipFactory.FlipBitmap(ownerPage.FlipHorizontally, ownerPage.FlipVertically, processParams.ScaledSurfaceSize, mask);
						ImagingHelpers.ApplyMask(result, mask, pastePosition);
						if (mask != this.photo)
							mask.Dispose();
					}
				}
				return new TargetSurface(result, pastePosition);
			}
			finally
			{// Close the image
				if (persistantImage != null) persistantImage.Close();
				// Dispose the image
				if (image != null)
				{
					image.Dispose();
					image = null;
				}
				if (surface != null)
				{
					surface.Dispose();
					surface = null;
				}
			}
		}

		/// <summary>
		/// Parses item (defined in node) to the item (which has XmlBasedTemplateItemType type).
		/// </summary>
		/// <param name="template">Template, for which node is defined.</param>
		/// <param name="node">A XML node to be parsed.</param>
		public void ParseItem(XmlBasedTemplate template, XmlNode node)
		{
			XmlNode sourceNode = node.SelectSingleNode(Utilities.DecodeBase64Unicode("bQBhAHMAawA="));
			if (sourceNode != null)
				XmlBasedTemplate.Parser.ParseImage(template, sourceNode, ref _photoFile, ref photo);
			_photoSize = XmlBasedTemplate.Parser.GetSize(node.SelectSingleNode("size"));
		  this._points = XmlBasedTemplate.Parser.GetPointFArray(node.SelectSingleNode("location"));
	  }
  }
}
