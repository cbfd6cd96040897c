/*
 * Declares the members a slideshow rendering engine exposes, and an enum for choosing an engine.
 * Each paint method takes the same PaintEventArgs, so one engine draws every part of a frame onto
 * it.
 */
using System;
using System.Drawing;
using Dranefen.Thumbnails;
using System.Windows.Forms;

namespace Dranefen.Slideshow
{
	public enum EngineType
	{
		Best,
		DirectX,
		GDI,
		/// <summary>
		/// GdiPlus reuses GDI's value, so the two names cannot be told apart at run time.
		/// </summary>
		GdiPlus = GDI
	}

	public interface ISlideshowEngine
	{
		SlideshowStage PaintSurface { get; set; }

		ThumbnailFitTypes ImageFitType { get; set; }

		Int16 MaximalImageCaching { get; set; }

		void InitializeEngine();

		void PrePaint(PaintEventArgs e);

		void PaintBackground(PaintEventArgs e, Brush paintBrush);

		void PaintText(PaintEventArgs e, String text, Font font, Color color, PointF position, Boolean shadowed, Color shadowColor, Point shadowOffset, Single zoom, Single angle);

		void PaintImage(PaintEventArgs e, String imagePath, Point position, Int32 alpha, Single zoom, Single angle);

		void PostPaint(PaintEventArgs e);

		void FinalizeEngine();

		void PreProcessImage(String imagePath);

		void ReprocessResources();

		void ClearResources();

		void OnFullScreenModeChanged();
	}
}
