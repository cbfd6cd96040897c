using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Dranefen.GUI
{
	/// <summary>
	/// Represents a line.
	/// </summary>
	public sealed class Separator : Control
	{
		private Color nearColor;
		private Color farColor;
		private float angle;

		/// <summary>
		/// Gets or sets the angle in degrees of the gradient color.
		/// </summary>
		/// <value>The angle in degrees of the gradient color.</value>
		public float Angle
		{
			get { return angle; }
			set
			{
				angle = value;
				// Every setter invalidates so the next paint uses the new value.
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the start color of the line.
		/// </summary>
		/// <value>The start color of the line.</value>
		public Color NearColor
		{
			get { return nearColor; }
			set
			{
				nearColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the end color of the line.
		/// </summary>
		/// <value>The end color of the line.</value>
		public Color FarColor
		{
			get { return farColor; }
			set
			{
				farColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Raises the System.Windows.Forms.Control.Paint event.
		/// </summary>
		/// <param name="e">A System.Windows.Forms.PaintEventArgs that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// A LinearGradientBrush throws when built on a rectangle with zero width or height, so
			// a collapsed separator paints nothing.
			if (this.ClientRectangle.Width <= 0 || this.ClientRectangle.Height <= 0)
				return;
			// The gradient spans the whole client area from NearColor to FarColor, its angle
			// measured clockwise from the x-axis.
			e.Graphics.FillRectangle(new LinearGradientBrush(this.ClientRectangle, nearColor, farColor, angle), this.ClientRectangle);
		}
	}
}
