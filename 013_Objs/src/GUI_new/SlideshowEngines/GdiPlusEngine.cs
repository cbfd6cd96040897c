using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Dranefen.Thumbnails;
using Placement;

namespace Dranefen.Slideshow.Engines
{
	/// <summary>
	/// Paints the slideshow with GDI+: each image fitted to the stage once (a few are kept), then drawn moved,
	/// zoomed about its centre, turned and faded as its transition asks.
	/// </summary>
	public sealed class GdiPlusEngine : ISlideshowEngine
	{
		private SlideshowStage paintSurface;
		private ThumbnailFitTypes imageFitType = ThumbnailFitTypes.Uniform;
		private short maximalImageCaching = 4;
		private Dictionary<string, Bitmap> images = new Dictionary<string, Bitmap>();
		private Queue<string> cacheHistory = new Queue<string>();

		public SlideshowStage PaintSurface { get { return paintSurface; } set { paintSurface = value; } }

		public ThumbnailFitTypes ImageFitType { get { return imageFitType; } set { imageFitType = value; } }

		public short MaximalImageCaching { get { return maximalImageCaching; } set { maximalImageCaching = value; } }

		public void InitializeEngine()
		{
			PaintSurface.SetDoubleBuffer(true);
		}

		public void PrePaint(PaintEventArgs e)
		{
			e.Graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
		}

		public void PaintBackground(PaintEventArgs e, Brush paintBrush)
		{
			e.Graphics.FillRectangle(paintBrush, PaintSurface.ClientRectangle);
		}

		public void PaintText(PaintEventArgs e, string text, Font font, Color color, PointF position, bool shadowed, Color shadowColor, Point shadowOffset, float zoom, float angle)
		{
			if (string.IsNullOrEmpty(text))
			{
				return;
			}

			using (Font scaled = new Font(font.FontFamily, font.Size * zoom * PaintSurface.Width / 800f, font.Style))
			{
				SizeF size = e.Graphics.MeasureString(text, scaled);
				PointF location = new PointF((PaintSurface.Width - size.Width) * position.X, (PaintSurface.Height - size.Height) * position.Y);

				if (shadowed)
				{
					using (Brush shadow = new SolidBrush(Color.FromArgb(color.A, shadowColor)))
					{
						e.Graphics.DrawString(text, scaled, shadow, location.X + shadowOffset.X, location.Y + shadowOffset.Y);
					}
				}

				using (Brush brush = new SolidBrush(color))
				{
					e.Graphics.DrawString(text, scaled, brush, location);
				}
			}
		}

		public void PaintImage(PaintEventArgs e, string imagePath, Point position, int alpha, float zoom, float angle)
		{
			PreProcessImage(imagePath);

			Bitmap image;
			if (!images.TryGetValue(imagePath, out image) || image == null)
			{
				return;
			}

			ImagePlacement placement = new ImagePlacement();
			placement.Position = new PointF(position.X + (PaintSurface.Width - image.Width) / 2f, position.Y + (PaintSurface.Height - image.Height) / 2f);
			placement.Zoom = zoom;
			placement.Angle = angle;
			placement.Alpha = (byte)Math.Max(0, Math.Min(255, alpha));

			Draw(e.Graphics, image, placement);
		}

		private static void Draw(Graphics graphics, Bitmap image, ImagePlacement placement)
		{
			GraphicsState state = graphics.Save();
			PointF centre = new PointF(placement.Position.X + image.Width / 2f, placement.Position.Y + image.Height / 2f);

			graphics.TranslateTransform(centre.X, centre.Y);
			graphics.RotateTransform(placement.Angle * 180f / (float)Math.PI);
			graphics.ScaleTransform(placement.Zoom, placement.Zoom);

			Rectangle target = new Rectangle(-image.Width / 2, -image.Height / 2, image.Width, image.Height);

			if (placement.Alpha == 255)
			{
				graphics.DrawImage(image, target);
			}
			else
			{
				ColorMatrix matrix = new ColorMatrix();
				matrix.Matrix33 = placement.Alpha / 255f;

				using (ImageAttributes attributes = new ImageAttributes())
				{
					attributes.SetColorMatrix(matrix);
					graphics.DrawImage(image, target, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
				}
			}

			graphics.Restore(state);
		}

		public void PostPaint(PaintEventArgs e)
		{
		}

		public void FinalizeEngine()
		{
			ClearResources();
		}

		/// <summary>
		/// Reads an image and fits it to the stage (the oldest image kept goes when too many are).
		/// </summary>
		public void PreProcessImage(string imagePath)
		{
			if (string.IsNullOrEmpty(imagePath) || images.ContainsKey(imagePath))
			{
				return;
			}

			Bitmap image = null;
			Size stage = PaintSurface.StageSize.IsEmpty ? PaintSurface.Size : PaintSurface.StageSize;

			try
			{
				ThumbnailAttributes attributes = new ThumbnailAttributes(new Size(Math.Max(1, stage.Width), Math.Max(1, stage.Height)), imageFitType);
				attributes.LeaveEmptyRegions = false;
				image = ThumbnailCreator.FromFile(imagePath, attributes);
			}
			catch (Exception)
			{
			}

			images.Add(imagePath, image);
			cacheHistory.Enqueue(imagePath);

			while (cacheHistory.Count > Math.Max((short)2, maximalImageCaching))
			{
				string oldest = cacheHistory.Dequeue();
				if (images[oldest] != null)
				{
					images[oldest].Dispose();
				}
				images.Remove(oldest);
			}
		}

		public void ReprocessResources()
		{
			List<string> paths = new List<string>(cacheHistory);
			ClearResources();

			foreach (string path in paths)
			{
				PreProcessImage(path);
			}
		}

		public void ClearResources()
		{
			foreach (Bitmap image in images.Values)
			{
				if (image != null)
				{
					image.Dispose();
				}
			}

			images.Clear();
			cacheHistory.Clear();
		}

		public void OnFullScreenModeChanged()
		{
			ReprocessResources();
		}
	}
}
