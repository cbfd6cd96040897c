/*
 * Horizontal skinned track bar built on TrackBarBase: it maps a value linearly to an X offset for
 * the slider button and back again. That mapping is used to place the button, to draw ruler lines,
 * labels or images into a cached bitmap, and to turn drags into values. Painting is split between
 * the track strip in the client area and the two end caps drawn over the non-client frame. A mouse
 * press steps the value by LargeChange toward the pointer, and OnMouseDown records the press side
 * so that DoMouseDown stops MouseDownTimer once the button passes the pointer. Keys and the wheel
 * also step the value and raise OnTrackScrolling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Imaging;

namespace Dranefen.GUI
{
    /// <summary>
    /// Horizontal track bar control
    /// </summary>
    [ToolboxItem(true)]
    public sealed class HorizontalTrackBar : TrackBarBase
    {
        /// <summary>
        /// Fallback skin path returned by DefaultSkinPath when the form supplies none; it equals
        /// the DefaultValue declared on SkinPath.
        /// </summary>
        private string InsertHorizontalTrackBarPathHere = @"Skin_Data_HorizontalTrackBar";

        /// <summary>
        /// Control constructor
        /// </summary>
        public HorizontalTrackBar()
        {

        }

        static HorizontalTrackBar()
        {
        }


        /// <summary>
        /// Uses the horizontal track bar path from the enclosing SkinnedForm's design only when
        /// SkinType is Inherit and that path is non-empty; with no form, a form of another type or
        /// an empty path, the field's path is returned.
        /// </summary>
        protected override string DefaultSkinPath
        {
            get
            {
                if (SkinType == SkinType.Inherit && FindForm() is SkinnedForm && !string.IsNullOrEmpty(((SkinnedForm)FindForm()).SkinDesign.HorizontalTrackBar.Path))
                    return ((SkinnedForm)FindForm()).SkinDesign.HorizontalTrackBar.Path;
                else
                    return InsertHorizontalTrackBarPathHere;
            }
        }

        /// <summary>
        /// Control skin path
        /// </summary>
        [DefaultValue("Skin_Data_HorizontalTrackBar")]
        public override string SkinPath
        {
            // Both accessors defer to the base; the override adds the DefaultValue attribute,
            // which tells the designer not to serialize the property while it equals the fallback
            // path.
            get { return base.SkinPath; }
            set { base.SkinPath = value; }
        }


        /// <summary>
        /// Renders the rulers once into RulersBitmap so painting can reuse the image instead of
        /// measuring and drawing each mark again.
        /// </summary>
        protected override void CreateRulersBitmap()
        {
            // A zero-sized client area returns before any bitmap is made, leaving RulersBitmap as
            // it was.
            if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
                return;

            RulersBitmap = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);

            // The bitmap is created before this check, so an ImageList ruler with no ImageList
            // leaves a blank bitmap of the current size.
            if (RulersType == RulerTypes.ImageList && ImageList == null)
                return;

            using (Graphics g = Graphics.FromImage(RulersBitmap))
            {
                //Antialias
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                int spacing = 0;
                int width = 0;
                int step = 1;
                int x = 0;
                // y holds a pair of vertical coordinates, X the start and Y the end of each tick
                // line; in the Far layout X alone also gives the top of labels and images.
                Point y = new Point();
                ControlButtonPositions h = ControlButtonPosition;
                string text = "";
                int maxsw = 0;
                int maxsh = 0;
                SolidBrush brush = new SolidBrush(RulersColor);
                Point p = new Point();
                Image img;
                Point imgloc;

                //Layout

                switch (h)
                {
                    // Near puts the button at the top (see RepositionControlButton), so ticks run
                    // from the button's bottom edge to the bottom of the control; Far mirrors
                    // this, from the top down to the button.
                    case ControlButtonPositions.Near:
                        step = 1;
                        y = new Point(ControlButton.Height, ClientRectangle.Height);
                        break;

                    // Center leaves y at (0,0) because that layout draws its lines above and below
                    // the button instead.
                    case ControlButtonPositions.Center:
                        step = 1;
                        break;

                    case ControlButtonPositions.Far:
                        step = 1;
                        y = new Point(0, ClientRectangle.Height - ControlButton.Height);
                        break;
                }

                //Draw
                TrackBarBase.RulerTypes j = RulersType;

                width = 0;

                // width is the room one ruler mark needs; CustomValues and ImageList fall to the
                // default and keep 0, which the check below raises to 1, so as many marks as there
                // are pixels are allowed.
                switch (j)
                {
                    case TrackBarBase.RulerTypes.Lines:
                        width = LineRulerThickness + 1;//Line ruler thickness
                        break;

                    case TrackBarBase.RulerTypes.Values:
                        // The formatted Maximum plus a 5-pixel margin is taken as the width of
                        // every label.
                        width = (int)g.MeasureString(String.Format(ValuesFormat, Maximum), Font).Width + 5;
                        break;

                    default:

                        break;
                }

                if (width <= 0)
                    width = 1;

                if (RulersType != RulerTypes.None)
                {
                    spacing = Maximum - Minimum;
                    // The step is the value range divided by how many marks fit across the width,
                    // and it never exceeds the range. Example: Minimum 0, Maximum 100, a width of
                    // 200 and a 40-pixel mark give ceil(200 / 40) = 5 marks, so step = 100 / 5 =
                    // 20.
                    step = spacing / (int)Math.Ceiling((float)ClientRectangle.Width / (float)width);

                    // step is 0 when more marks fit than there are values in the range, and then
                    // every value gets a mark.
                    if (step == 0)//not enough space?
                        step = 1; //then draw every value
                    else if (step < spacing)
                    {
                        // A step that does not divide the range is raised until it does, so the
                        // loop lands exactly on Maximum; a step of 14 over a range of 100 climbs
                        // to 20. A step equal to the range already divides it and draws only the
                        // two end values.
                        while (spacing % step != 0)
                            step++;
                    }

                    for (int i = Minimum; i <= Maximum; i += step)
                    {
                        // Tick x is the button's left offset for value i plus half the button
                        // width, where the button's centre would sit.
                        x = GetPositionFromValue(i) + (ControlButton.Width / 2);

                        switch (j)
                        {

                            case TrackBarBase.RulerTypes.Lines:
                                // With the button centred, each line is drawn in two parts, from
                                // the top edge to the button and from the button to the bottom
                                // edge.
                                if (h == ControlButtonPositions.Center)
                                {
                                    using (Pen pen = new Pen(RulersColor, LineRulerThickness))
                                    {
                                        //Draw the line above and below the control button
                                        g.DrawLine(pen, new Point(x, 0), new Point(x, ControlButton.Top));
                                        g.DrawLine(pen, new Point(x, ControlButton.Bottom), new Point(x, ClientRectangle.Height));
                                    }
                                }
                                else
                                    using (Pen pen = new Pen(RulersColor, LineRulerThickness))
                                    {
                                        // Near and Far draw between the two vertical coordinates
                                        // stored in y.
                                        g.DrawLine(pen, new Point(x, y.X), new Point(x, y.Y));
                                    }
                                break;

                            case TrackBarBase.RulerTypes.Values:

                            case TrackBarBase.RulerTypes.CustomValues:

                                // Values and CustomValues share this branch and differ only in
                                // where the text comes from.
                                if (RulersType == RulerTypes.CustomValues)
                                    text = GetCustomValue(i);
                                else
                                    text = String.Format(ValuesFormat, i);

                                maxsw = (int)g.MeasureString(text, Font).Width;
                                maxsh = (int)g.MeasureString(text, Font).Height;

                                // The end labels are kept inside the bitmap: the first starts at
                                // the left edge, the last ends at the right edge, and the others
                                // are centred on their tick.
                                if (i == Minimum)
                                    x = 0;
                                else if (i == Maximum)
                                    x = ClientRectangle.Width - maxsw;
                                else
                                    x = GetPositionFromValue(i) - maxsw / 2 + (ControlButton.Width / 2);

                                switch (h)
                                {
                                    case ControlButtonPositions.Near:
                                        p = new Point(x, ClientRectangle.Height - maxsh);
                                        // The shadow copy is drawn first, shifted by ShadowOffset,
                                        // so the real text paints over it.
                                        if (ShadowEnabled == ExpandedBoolean.True)
                                            g.DrawString(text, Font, (Brush)new SolidBrush(ShadowColor), (PointF)Point.Add(p, new Size(ShadowOffset)));
                                        g.DrawString(text, Font, (Brush)brush, (PointF)p);
                                        break;

                                    case ControlButtonPositions.Center:
                                        // Center draws each label twice, along the top and along
                                        // the bottom, on both sides of the centred button.
                                        p = new Point(x, 0);
                                        imgloc = new Point(x, ClientRectangle.Height - maxsh);
                                        if (ShadowEnabled == ExpandedBoolean.True)
                                        {
                                            g.DrawString(text, Font, (Brush)new SolidBrush(ShadowColor), (PointF)Point.Add(p, new Size(ShadowOffset)));
                                            g.DrawString(text, Font, (Brush)new SolidBrush(ShadowColor), (PointF)Point.Add(imgloc, new Size(ShadowOffset)));
                                        }
                                        g.DrawString(text, Font, (Brush)brush, (PointF)p);
                                        g.DrawString(text, Font, (Brush)brush, (PointF)imgloc);
                                        break;

                                    case ControlButtonPositions.Far:
                                        // y.X is 0 in the Far layout, so labels sit along the top,
                                        // away from the button at the bottom.
                                        p = new Point(x, y.X);
                                        if (ShadowEnabled == ExpandedBoolean.True)
                                            g.DrawString(text, Font, (Brush)new SolidBrush(ShadowColor), (PointF)Point.Add(p, new Size(ShadowOffset)));
                                        g.DrawString(text, Font, (Brush)brush, (PointF)p);
                                        break;
                                }
                                break;

                            case TrackBarBase.RulerTypes.ImageList:
                                // Values without an image are skipped; the others follow the same
                                // edge and centring rules as text labels, using the image width.
                                img = GetImage(i);
                                if (img != null)
                                {
                                    if (i == Minimum)//FIRST IMAGE
                                        x = 0;

                                    else if (i == Maximum)//LAST IMAGE
                                        x = ClientRectangle.Width - img.Width;//LAST image
                                    else//MIDDLE IMAGES
                                        x = GetPositionFromValue(i) - (img.Width / 2) + (ControlButton.Width / 2);

                                    switch (h)
                                    {
                                        case ControlButtonPositions.Near:
                                            p = new Point(x, ClientRectangle.Height - img.Height);
                                            g.DrawImageUnscaled(img, p);
                                            break;

                                        case ControlButtonPositions.Center:
                                            imgloc = new Point(x, 0);
                                            p = new Point(x, ClientRectangle.Height - img.Height);
                                            g.DrawImageUnscaled(img, imgloc);
                                            g.DrawImageUnscaled(img, p);
                                            break;

                                        case ControlButtonPositions.Far:
                                            p = new Point(x, y.X);
                                            g.DrawImageUnscaled(img, p);
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                }

                // Restores the default text hint before the Graphics is disposed.
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            }
        }

        /// <summary>
        /// Event trigerred when the control button is moving
        /// </summary>
        /// <param name="sender">Sender object</param>
        protected override void ControlButton_MouseMove(object sender, MouseEventArgs e)
        {
            // Dragging only acts while m_Moving is set; e is relative to the button, so the
            // pointer's movement since MouseStartPosition is added to the button's current X.
            if (!m_Moving)
                return;

            BaseControl b = (BaseControl)sender;

            Point btn = b.Location;
            btn.X += e.X - MouseStartPosition.X;

            // e.X plus the button's X is the pointer's position in the track bar; left of the
            // control the position pins to 0, past its right edge to the full client width, and in
            // between the shifted button X is kept.
            if (e.X < -ControlButton.Location.X)
                btn.X = 0;
            else if (e.X > this.ClientRectangle.Width - ControlButton.Location.X)
            {
                Rectangle rect = ClientRectangle;
                btn.X = rect.Width;
            }

            // Value is assigned only when the converted value changes, so movement within one
            // value step does not reassign it.
            int newvalue = GetValueFromPosition(btn.X);

            if (newvalue != Value)
            {
                Value = newvalue;
            }

            return;
        }

        /// <summary>
        /// Scrolls the track bar while the mouse button is held down
        /// </summary>
        /// <param name="mevent">Mouse arguments</param>
        protected override void DoMouseDown(MouseEventArgs mevent)
        {
            // A press right of the button's left edge steps up by LargeChange; if the press was
            // recorded on the Near side, the button has already moved past the pointer and
            // MouseDownTimer is stopped instead. A Value at Maximum falls through to the else
            // branch.
            if (mevent.X > Controls[0].Location.X && Value < Maximum)
            {
                if (MouseDownDirection == ControlButtonPositions.Near)
                {
                    MouseDownTimer.Stop();
                    return;
                }

                Value += LargeChange;
                OnTrackScrolling(this, new EventArgs());
            }
            else
            {
                // A press recorded as Far reaching here means the button has reached the pointer
                // or Value is at Maximum, so repeating stops; otherwise the value steps down by
                // LargeChange.
                if (MouseDownDirection == ControlButtonPositions.Far)
                    MouseDownTimer.Stop();
                else
                {
                    Value -= LargeChange;
                    OnTrackScrolling(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Draw the control background
        /// </summary>
        /// <param name="pevent">Paint event arguments</param>
        /// <param name="transparency">Transparency</param>
        protected override void DrawControl(PaintEventArgs pevent, ImagesStructure images, float transparency)
        {
            base.DrawControl(pevent, images, transparency);

            // After the base draws, TrackCenterBitmap is tiled across the full client width in a
            // strip as tall as the bitmap; Near keeps the strip at the top with no transform.
            using (TextureBrush center = new TextureBrush(TrackCenterBitmap, new Rectangle(new Point(), TrackCenterBitmap.Size)))
            {
                Rectangle rect = this.ClientRectangle;
                switch (ControlButtonPosition)
                {
                    case ControlButtonPositions.Near:
                        rect = new Rectangle(0, 0, ClientRectangle.Width, TrackCenterBitmap.Height);
                        break;
                    case ControlButtonPositions.Center:
                        pevent.Graphics.ResetTransform();
                        // The translation moves the strip down, centred for Center and flush with
                        // the bottom for Far. Example: a client height of 30 and a 6-pixel bitmap
                        // give (30 - 6) / 2 = 12, computed in integers before the float cast.
                        pevent.Graphics.TranslateTransform(0.0f, (float)((ClientRectangle.Height - TrackCenterBitmap.Height) / 2));
                        rect = new Rectangle(0, 0, ClientRectangle.Width, TrackCenterBitmap.Height);
                        break;
                    case ControlButtonPositions.Far:
                        pevent.Graphics.ResetTransform();
                        pevent.Graphics.TranslateTransform(0.0f, (float)(ClientRectangle.Height - TrackCenterBitmap.Height));
                        rect = new Rectangle(0, 0, ClientRectangle.Width, TrackCenterBitmap.Height);
                        break;
                }
                pevent.Graphics.FillRectangle(center, rect);
            }
            // Resetting keeps the translation from affecting later drawing on the same Graphics.
            pevent.Graphics.ResetTransform();
        }

        /// <summary>
        /// Draw the control background
        /// </summary>
        /// <param name="pevent">Paint event arguments</param>
        /// <param name="transparency">Transparency</param>
        protected override void DrawControlNonClient(PaintEventArgs pevent, ImagesStructure images, float transparency)
        {
            ControlButtonPositions p = ControlButtonPosition;
            int y;

            base.DrawControlNonClient(pevent, images, transparency);


            // y is in whole-control coordinates, so Near and Center add the height of the top
            // frame image, and Far measures up from the bottom frame image.
            switch (p)
            {
                case ControlButtonPositions.Near:
                    y = images.Top.Height;
                    break;
                case ControlButtonPositions.Center:
                    y = images.Top.Height + ((this.ClientRectangle.Height - TrackNearBitmap.Height) / 2);
                    break;
                case ControlButtonPositions.Far:
                    y = this.Height - images.Bottom.Height - TrackCenterBitmap.Height;
                    break;
                default:
                    y = 0;
                    break;
            }
            // The near cap sits at the left edge and the far cap sits images.Left.Width from the
            // right edge, both at the same y.
            pevent.Graphics.DrawImageUnscaled(TrackNearBitmap, new Point(0, y));
            pevent.Graphics.DrawImageUnscaled(TrackFarBitmap, new Point(this.Width - images.Left.Width, y));

        }

        /// <summary>
        /// Repositions the slider
        /// </summary>
        protected override void RepositionControlButton()
        {
            // top stays 0 for Near, so the button rides the top edge; with no child control there
            // is nothing to place.
            int top = 0;

            if (this.Controls.Count > 0)
            {
                ControlButtonPositions position = this.ControlButtonPosition;
                Rectangle rect;

                switch (position)
                {
                    case ControlButtonPositions.Center:
                        top = (ClientRectangle.Height - ControlButton.Height) / 2;
                        break;
                    case ControlButtonPositions.Far:
                        rect = ClientRectangle;
                        top = rect.Height - ControlButton.Height;
                        break;
                }

                // Only X depends on Value, through the same GetPositionFromValue the ruler marks
                // use, so the button lines up with its tick.
                this.Controls[0].Location = new Point(GetPositionFromValue(Value), top);


            }
        }

        #region Value Calculations

        /// <summary>
        /// Gets the X position from value
        /// </summary>
        /// <param name="value">Value</param>
        /// <returns>X Position</returns>
        private int GetPositionFromValue(int value)
        {
            // The value's fraction of the range scales the usable track, which is the client width
            // minus the Near and Far bounds and one button width. Example: width 200, bounds 5 and
            // 5 and a 20-pixel button give 170 pixels; value 50 of 0 to 100 is 0.5, so 5 + 85 =
            // 90. The product is truncated.
            float percent = (float) (value - Minimum) / (float) (Maximum - Minimum);
	
            return ControlButtonBounds.Near +  (int)(percent  * (ClientRectangle.Width -  ControlButtonBounds.Near - ControlButtonBounds.Far - ControlButton.Width ));
        }

        /// <summary>
        /// Gets the value from X position
        /// </summary>
        /// <param name="xpos">X Position</param>
        /// <returns>Value</returns>
        private int GetValueFromPosition(int xpos)
        {

            // Inverse of GetPositionFromValue, rounding to the nearest value; with the numbers
            // above, x = 90 gives (90 - 5) / 170 * 100 = 50. The result is not clamped to
            // Minimum..Maximum here.
            return Minimum + (int) Math.Round((float) (xpos - (float) ControlButtonBounds.Near)/ (float)   ((this.ClientRectangle.Width  -  ControlButtonBounds.Near - ControlButtonBounds.Far - ControlButton.Width )) *  (Maximum - Minimum));
        }

        #endregion

        protected override void ControlButton_KeyDown(object sender, KeyEventArgs e)
        {


            // arrow keys
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Up)
            {
                // Right and Up raise the value by one and Left and Down lower it by one; each
                // change raises OnTrackScrolling.
                Value += 1;
                OnTrackScrolling(this, new EventArgs());
            }
            else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Down)
            {
                Value -= 1;
                OnTrackScrolling(this, new EventArgs());
            }


            // page up and down keys
            if (e.KeyCode == Keys.PageUp)
            {
                // PageUp and PageDown move by LargeChange and raise OnTrackScrolling in the same
                // way.
                Value += LargeChange;
                OnTrackScrolling(this, new EventArgs());
            }
            else if (e.KeyCode == Keys.PageDown)
            {
                Value -= LargeChange;
                OnTrackScrolling(this, new EventArgs());
            }

        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // The press arguments are stored and the delay timer is started; the repeat timer only
            // gets its interval here and is not started.
            MouseDownEventArgs = mevent;
            MouseDownDelayTimer.Interval = MouseDownDelay;
            MouseDownDelayTimer.Start();
            MouseDownTimer.Interval = MouseDownSpeed;
            // Which side of the button's left edge the press lands on fixes MouseDownDirection for
            // the whole press; DoMouseDown compares it with the button's current position to
            // decide when to stop.
            if (mevent.X > Controls[0].Location.X)
            {
                MouseDownDirection = ControlButtonPositions.Far;
            }
            else
            {
                MouseDownDirection = ControlButtonPositions.Near;
            }

            // One step is taken at once, before any timer fires.
            DoMouseDown(mevent);

            base.OnMouseDown(mevent);
        }



        /// <summary>
        /// Event trigerred when user releases the mouse button
        /// </summary>
        /// <param name="mevent">Mouse event arguments</param>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // Releasing stops the repeat timer and, if it is still counting, the delay timer.
            MouseDownTimer.Stop();
            if (MouseDownDelayTimer.Enabled == true)
                MouseDownDelayTimer.Stop();
            base.OnMouseUp(mevent);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // A positive wheel delta raises the value by LargeChange, and any other delta,
            // including zero, lowers it; OnTrackScrolling is raised either way before the base
            // handler runs.
            if (e.Delta > 0)
            {
                Value += LargeChange;
            }
            else
            {
                Value -= LargeChange;
            }

            OnTrackScrolling(this, new EventArgs());

            base.OnMouseWheel(e);
        }
    }
}
