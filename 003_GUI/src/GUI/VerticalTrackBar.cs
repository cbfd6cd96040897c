using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Layout;

namespace Dranefen.GUI
{
	/// <summary>
	/// Represents a vertical track bar that allows a user to select from a range of values.
	/// </summary>
	[ToolboxItem(true)]
	public sealed class VerticalTrackBar : TrackBarBase
	{
		private string m_DefaultSkinPath = "Skin_Data_VerticalTrackBar";
		// properties

		/// <summary>
		/// Gets or sets the path of the BaseControl control in skin file for skinning. Useful when you are programming a new BaseControl.
		/// </summary>
		[DefaultValue("Skin_Data_VerticalTrackBar")]
		public override string SkinPath
		{
			get { return base.SkinPath; }
			set { base.SkinPath = value; }
		}

		// overrided methods

		/// <summary>
		/// Gets or sets the default path to skin of the control. Returns "Skin_Data_VerticalTrackBar" if no skin is loaded.
		/// </summary>
		protected override string DefaultSkinPath
		{
			get
			{
				if (SkinType != SkinType.Inherit)
				{ return m_DefaultSkinPath; } //if control is skinned by self then return the default path
				if (!(FindForm() is SkinnedForm))
				{ return m_DefaultSkinPath; } //if skinned form not found then return the default path
				SkinnedForm s = (SkinnedForm)FindForm();
				if (String.IsNullOrEmpty(s.SkinDesign.VerticalTrackBar.Path)) { return m_DefaultSkinPath; } //if skin path is null or empty then return the default path
				return s.SkinDesign.VerticalTrackBar.Path; //else return the skin path from skinned form
			}
		}

		/// <summary>
		/// Keys action.
		/// </summary>
		protected override void ControlButton_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Left:
				case Keys.Up:
					Value -= 1;
					break;
				case Keys.Right:
				case Keys.Down:
					Value += 1;
					break;
				case Keys.PageUp:
					Value -= LargeChange;
					break;
				case Keys.PageDown:
					Value += LargeChange;
					break;
				default:
					return;
			}
			OnTrackScrolling(this, EventArgs.Empty); //performing scrolling event
		}

		/// <summary>
		/// Mouse movements action.
		/// </summary>
		protected override void ControlButton_MouseMove(object sender, MouseEventArgs e)
		{
			if(m_Moving)
			{
				BaseControl c = (BaseControl)sender;
				Point p = new Point(c.Location.X, c.Location.Y + e.Y - MouseStartPosition.Y);
				if (e.Y < -ControlButton.Location.Y) { p.Y = 0; } //if the mouse is above the track then let ControlButton position be equal to min position
				if (e.Y > ClientRectangle.Height - ControlButton.Location.Y) { p.Y = ClientRectangle.Height; } //if the mouse is below the track then let ControlButton position be equal to max position
				int v = ControlButtonLocationToRulerValue(p.Y);
				if (v != Value)
				{
					Value = v;
				}
			}
		}

		/// <summary>
		/// Creates rulers bitmap for converting current ruler to some bitmap.
		/// </summary>
		protected override void CreateRulersBitmap()
		{
			if (ClientRectangle.Width <= 0) { return; } //if nothing to redraw then return
			if (ClientRectangle.Height <= 0) { return; } //if nothing to redraw then return
			RulersBitmap = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
			if (RulersType == RulerTypes.ImageList && ImageList == null) { return; } //if ImageList is not loaded then return
			//Creating vertical rulers
			using (Graphics g = Graphics.FromImage(RulersBitmap))
			{
				g.TextRenderingHint = TextRenderingHint.AntiAlias;
				Point points = default(Point); //begin and end of line rulers
				switch (ControlButtonPosition)
				{
					case ControlButtonPositions.Near:
						points = new Point(ControlButton.Width, ClientRectangle.Width);
						break;
					case ControlButtonPositions.Far:
						points = new Point(0, ClientRectangle.Width - ControlButton.Width);
						break;
				}
				int rh = 1, mrhv = 0, rh2 = 0; //required for the calculations of ruler step
				switch (RulersType)
				{
					case RulerTypes.Values:
						rh2 = (int)g.MeasureString(String.Format(ValuesFormat, Maximum), Font).Height + 5; //calculating the diff beetween rulers
						break;
					case RulerTypes.Lines:
						rh2 = LineRulerThickness + 1; //calculating the diff beetween rulers
						break;
				}
				if (rh2 <= 0) { rh2 = 1; }
				if (RulersType != RulerTypes.None)
				{
					mrhv = Maximum - Minimum; //calc of max interval
					rh = mrhv / (int)Math.Ceiling((float)ClientRectangle.Height / (float)rh2); //calculating the step of ruler
					if (rh == 0)
					{
						rh = 1;
					}
					else if (rh < mrhv)
					{
						while (mrhv % rh != 0) //avoiding repeatable rulers
						{
							rh++;
						}
					}
				}
				for (int u = Minimum; u <= Maximum; u += rh)
				{
					int y = ControlButtonValueToLocation(u) + ControlButton.Height / 2; //getting the control button position by ruler value
					switch (RulersType)
					{
						case RulerTypes.Lines:
							if (ControlButtonPosition == ControlButtonPositions.Center)
							{
								g.DrawLine(new Pen(RulersColor, LineRulerThickness), new Point(0, y), new Point(ControlButton.Left, y));
								g.DrawLine(new Pen(RulersColor, LineRulerThickness), new Point(ControlButton.Right, y), new Point(ClientRectangle.Width, y));
							}
							else
							{
								g.DrawLine(new Pen(RulersColor, LineRulerThickness), new Point(points.X, y), new Point(points.Y, y));
							}
							break;
						case RulerTypes.Values:
						case RulerTypes.CustomValues:
							{
								string customValue = RulersType == RulerTypes.CustomValues ? GetCustomValue(u) : String.Format(ValuesFormat, u);
								SizeF size = g.MeasureString(customValue, Font);
								int textWidth = (int)size.Width;
								int textHeight = (int)size.Height;
								if (u == Minimum)
								{
									y = 0;
								}
								else if (u == Maximum)
								{
									y = ClientRectangle.Height - textHeight;
								}
								else
								{
									y = ControlButtonValueToLocation(u) - textHeight / 2 + ControlButton.Height / 2;
								}
								SolidBrush s1b = new SolidBrush(RulersColor);
								switch (ControlButtonPosition)
								{
									case ControlButtonPositions.Center:
										{
											Point minp = new Point(0, y);
											Point maxp = new Point(ClientRectangle.Width - textWidth, y);
											if (ShadowEnabled == ExpandedBoolean.True) //if shadow is enabled then draw the shadow
											{
												g.DrawString(customValue, Font, new SolidBrush(ShadowColor), Point.Add(minp, new Size(ShadowOffset)));
												g.DrawString(customValue, Font, new SolidBrush(ShadowColor), Point.Add(maxp, new Size(ShadowOffset)));
											}
											g.DrawString(customValue, Font, s1b, minp);
											g.DrawString(customValue, Font, s1b, maxp);
											break;
										}
									case ControlButtonPositions.Near:
									case ControlButtonPositions.Far:
										{
											Point p = ControlButtonPosition == ControlButtonPositions.Near ? new Point(ClientRectangle.Width - textWidth, y) : new Point(points.X, y);
											if (ShadowEnabled == ExpandedBoolean.True) //if shadow is enabled then draw the shadow
											{
												g.DrawString(customValue, Font, new SolidBrush(ShadowColor), Point.Add(p, new Size(ShadowOffset)));
											}
											g.DrawString(customValue, Font, s1b, p);
											break;
										}
								}
								break;
							}
						case RulerTypes.ImageList:
							{
								Image image = GetImage(u);
								if (image == null)
								{
									break;
								}
								if (u == Minimum)
								{
									y = 0;
								}
								else if (u == Maximum)
								{
									y = ClientRectangle.Height - image.Height;
								}
								else
								{
									y = ControlButtonValueToLocation(u) - image.Height / 2 + ControlButton.Height / 2;
								}
								switch (ControlButtonPosition)
								{
									case ControlButtonPositions.Center:
										g.DrawImageUnscaled(image, new Point(0, y));
										g.DrawImageUnscaled(image, new Point(ClientRectangle.Width - image.Width, y));
										break;
									case ControlButtonPositions.Near:
										g.DrawImageUnscaled(image, new Point(ClientRectangle.Width - image.Width, y));
										break;
									case ControlButtonPositions.Far:
										g.DrawImageUnscaled(image, new Point(points.X, y));
										break;
								}
								break;
							}
					}
				}
				g.TextRenderingHint = TextRenderingHint.SystemDefault;
			}
		}

		/// <summary>
		/// Performes mouse down action.
		/// </summary>
		protected override void DoMouseDown(MouseEventArgs mevent)
		{
			if (mevent.Y > Controls[0].Location.Y && Value < Maximum)
			{
				if (MouseDownDirection == ControlButtonPositions.Near)
				{
					MouseDownTimer.Stop();
					return;
				}
				Value += LargeChange; //drag the control button to its far position
				OnTrackScrolling(this, EventArgs.Empty); //performing scrolling event
				return;
			}
			if (MouseDownDirection == ControlButtonPositions.Far)
			{
				MouseDownTimer.Stop();
				return;
			}
			Value -= LargeChange; //drag the control button to its near position
			OnTrackScrolling(this, EventArgs.Empty); //performing scrolling event
		}

		/// <summary>
		/// Mouse up action.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			MouseDownDelayTimer.Stop();
			MouseDownTimer.Stop();
			base.OnMouseUp(mevent);
		}

		/// <summary>
		/// Performes mouse down action.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			MouseDownEventArgs = mevent;
			MouseDownTimer.Interval = MouseDownSpeed;
			MouseDownDelayTimer.Interval = MouseDownDelay;
			MouseDownDelayTimer.Start();
			if(mevent.Y <= Controls[0].Location.Y)
			{
				MouseDownDirection = ControlButtonPositions.Near;
			}
			else
			{
				MouseDownDirection = ControlButtonPositions.Far;
			}
			DoMouseDown(mevent);
			base.OnMouseDown(mevent);
		}

		/// <summary>
		/// Mouse wheel action.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if (e.Delta > 0)
			{
				Value -= LargeChange;
			}
			else
			{
				Value += LargeChange;
			}
			OnTrackScrolling(this, EventArgs.Empty); //performing scrolling event
			base.OnMouseWheel(e);
		}

		/// <summary>
		/// Processes repositioning a control button after recreation.
		/// </summary>
		protected override void RepositionControlButton()
		{
			int xpos;
			switch (ControlButtonPosition)
			{
				case ControlButtonPositions.Center:
					xpos = (ClientRectangle.Width - ControlButton.Width) / 2;
					break;
				case ControlButtonPositions.Far:
					xpos = ClientRectangle.Width - ControlButton.Width;
					break;
				default:
					xpos = 0;
					break;
			}
			if (Controls.Count > 0)
			{
				Controls[0].Location = new Point(xpos, ControlButtonValueToLocation(Value));
			}
		}

		/// <summary>
		/// Draws images of the offside track of the control.
		/// </summary>
		protected override void DrawControlNonClient(PaintEventArgs pevent, ImagesStructure images, float transparency)
		{
			base.DrawControlNonClient(pevent, images, transparency);
			int x;
			switch (ControlButtonPosition)
			{
				case ControlButtonPositions.Near:
					x = images.Left.Width;
					break;
				case ControlButtonPositions.Center:
					x = images.Left.Width + (ClientRectangle.Width - TrackNearBitmap.Width) / 2;
					break;
				case ControlButtonPositions.Far:
					x = Width - TrackNearBitmap.Width - images.Right.Width;
					break;
				default:
					x = 0;
					break;
			}
			pevent.Graphics.DrawImageUnscaled(TrackNearBitmap, new Point(x, 0));
			pevent.Graphics.DrawImageUnscaled(TrackFarBitmap, new Point(x, Height - images.Bottom.Height));
		}

		/// <summary>
		/// Draws images of the visible track of the control.
		/// </summary>
		protected override void DrawControl(PaintEventArgs pevent, ImagesStructure images, float transparency)
		{
			base.DrawControl(pevent, images, transparency);
			using (TextureBrush tb = new TextureBrush(TrackCenterBitmap, new Rectangle(default(Point), TrackCenterBitmap.Size)))
			{
				Rectangle rect = ClientRectangle;
				switch (ControlButtonPosition)
				{
					case ControlButtonPositions.Near:
						rect = new Rectangle(0, 0, ControlButton.Width, ClientRectangle.Height);
						break;
					case ControlButtonPositions.Center:
						pevent.Graphics.ResetTransform();
						pevent.Graphics.TranslateTransform((ClientRectangle.Width - TrackCenterBitmap.Width) / 2, 0);
						rect = new Rectangle(0, 0, TrackCenterBitmap.Width, ClientRectangle.Height);
						break;
					case ControlButtonPositions.Far:
						pevent.Graphics.ResetTransform();
						pevent.Graphics.TranslateTransform(ClientRectangle.Width - TrackCenterBitmap.Width, 0);
						rect = new Rectangle(0, 0, ControlButton.Width, ClientRectangle.Height);
						break;
				}
				pevent.Graphics.FillRectangle(tb, rect);
			}
			pevent.Graphics.ResetTransform();
		}

		/// <summary>
		/// Converts a ruler value to the vertical location of the control button.
		/// </summary>
		private int ControlButtonValueToLocation(int value)
		{
			float ratio = (float)(value - Minimum) / (float)(Maximum - Minimum);
			return ControlButtonBounds.Near + (int)(ratio * (ClientRectangle.Height - ControlButtonBounds.Near - ControlButtonBounds.Far - ControlButton.Height));
		}

		/// <summary>
		/// Converts a vertical location of the control button to the ruler value.
		/// </summary>
		private int ControlButtonLocationToRulerValue(int location)
		{
			return Minimum + (int)Math.Round((float)(location - ControlButtonBounds.Near) / (float)(ClientRectangle.Height - ControlButtonBounds.Near - ControlButtonBounds.Far - ControlButton.Height) * (Maximum - Minimum));
		}
	}
}
