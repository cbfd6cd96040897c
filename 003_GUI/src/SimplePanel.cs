using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
	/// <summary>
	/// Represents a container in which you can place controls using absolute coordinates.
	/// In addition,provides support custom borders.
	/// </summary>
	public sealed class SimplePanel : Panel
	{
		private Color defaultBorderColor;
		private Color topBorderColor;
		private Color bottomBorderColor;
		private Color leftBorderColor;
		private Color rightBorderColor;
		private bool paintVerticalBorderFirst;

		/// <summary>
		/// Gets or sets the default color of a border.
		/// </summary>
		/// <value>The default color of a border.</value>
		[DefaultValue(typeof(Color), "Gray")]
		public Color DefaultBorderColor
		{
			get { return defaultBorderColor; }
			set
			{
				defaultBorderColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the color of the top border.
		/// </summary>
		/// <value>The color of the top border.</value>
		[DefaultValue(typeof(Color), "Empty")]
		public Color TopBorderColor
		{
			get
			{
				if(topBorderColor == Color.Empty)
				{
					return defaultBorderColor;
				}

				return topBorderColor;
			}
			set
			{
				topBorderColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the color of the bottom border.
		/// </summary>
		/// <value>The color of the bottom border.</value>
		[DefaultValue(typeof(Color),"Empty")]
		public Color BottomBorderColor
		{
			get
			{
				if(bottomBorderColor == Color.Empty){
					return defaultBorderColor;
				}

				return bottomBorderColor;
			}
			set
			{
				bottomBorderColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the color of the left border.
		/// </summary>
		/// <value>The color of the left border.</value>
		[DefaultValue(typeof(Color), "Empty")]
		public Color LeftBorderColor
		{
			get
			{
				if(leftBorderColor == Color.Empty){
					return defaultBorderColor;
				}

				return leftBorderColor;
			}
			set
			{
				leftBorderColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the color of the right border.
		/// </summary>
		/// <value>The color of the right border.</value>
		[DefaultValue(typeof(Color), "Empty")]
		public Color RightBorderColor
		{
			get
			{
				if(rightBorderColor == Color.Empty){
					return defaultBorderColor;
				}

				return rightBorderColor;
			}
			set
			{
				rightBorderColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to paint the vertical border first or the horizontal border first.
		/// </summary>
		/// <value><b>True</b> to paint the vertical border first; false to paint the horizontal border first.</value>
		[DefaultValue(true)]
		public bool PaintVerticalBorderFirst
		{
			get { return paintVerticalBorderFirst; }
			set
			{
				paintVerticalBorderFirst = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.PaddingChanged"></see> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"></see> that contains the event data.</param>
		protected override void OnPaddingChanged(EventArgs e)
		{
			base.OnPaddingChanged(e);
			this.Invalidate();
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.Paint"></see> event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"></see> that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);//for paintning the background

			Rectangle topBorderRectangle = new Rectangle(0, 0, ClientRectangle.Width, Padding.Top);

			Rectangle bottomBorderRectangle = new Rectangle(0, ClientRectangle.Height - Padding.Bottom,
				ClientRectangle.Width, Padding.Bottom);

			Rectangle leftBorderRectangle = new Rectangle(0, 0, this.Padding.Left,
				this.ClientRectangle.Height);

			Rectangle rightBorderRectangle = new Rectangle(ClientRectangle.Width - Padding.Right, 0,
				Padding.Right, this.ClientRectangle.Height);

			if (PaintVerticalBorderFirst)
			{
				e.Graphics.FillRectangle(new SolidBrush(TopBorderColor), topBorderRectangle);

				e.Graphics.FillRectangle(new SolidBrush(BottomBorderColor), bottomBorderRectangle);

				e.Graphics.FillRectangle(new SolidBrush(LeftBorderColor), leftBorderRectangle);

				e.Graphics.FillRectangle(new SolidBrush(RightBorderColor), rightBorderRectangle);
			}
			else
			{
				e.Graphics.FillRectangle(new SolidBrush(LeftBorderColor), leftBorderRectangle);

				e.Graphics.FillRectangle(new SolidBrush(RightBorderColor), rightBorderRectangle);

				e.Graphics.FillRectangle(new SolidBrush(TopBorderColor), topBorderRectangle);

				e.Graphics.FillRectangle(new SolidBrush(BottomBorderColor), bottomBorderRectangle);
			}
		}
	}
}
