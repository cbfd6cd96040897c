using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// A dial whose hand the mouse turns to an angle in degrees, counter-clockwise from the right, in steps.
    /// </summary>
    [ToolboxItem(true)]
    [DefaultEvent("AngleChanged")]
    public class AngleSelector : Control
    {
        private int angle;
        private int angleSteps = 1;

        public AngleSelector()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Size = new Size(58, 58);
        }

        public event EventHandler AngleChanged;

        /// <summary>The angle in degrees, 0 to 359.</summary>
        [DefaultValue(0)]
        public int Angle
        {
            get { return angle; }
            set
            {
                int normalized = ((value % 360) + 360) % 360;
                if (normalized == angle)
                    return;
                angle = normalized;
                Invalidate();
                if (AngleChanged != null)
                    AngleChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>The step in degrees that the mouse sets the angle by.</summary>
        [DefaultValue(1)]
        public int AngleSteps
        {
            get { return angleSteps; }
            set { angleSteps = Math.Max(1, value); }
        }

        /// <summary>The angle of a point of the dial, rounded to the steps.</summary>
        public int GetAngleAt(Point location)
        {
            double degrees = Math.Atan2(Height / 2.0 - location.Y, location.X - Width / 2.0) * 180.0 / Math.PI;
            return (int)(Math.Round(degrees / angleSteps) * angleSteps);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                Angle = GetAngleAt(e.Location);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                Angle = GetAngleAt(e.Location);
            base.OnMouseMove(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle dial = new Rectangle(1, 1, Width - 3, Height - 3);
            PointF center = new PointF(Width / 2f, Height / 2f);
            double radians = angle * Math.PI / 180.0;
            PointF hand = new PointF(center.X + (float)Math.Cos(radians) * dial.Width / 2f, center.Y - (float)Math.Sin(radians) * dial.Height / 2f);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush back = new SolidBrush(BackColor))
                e.Graphics.FillEllipse(back, dial);
            using (Pen pen = new Pen(ForeColor))
            {
                e.Graphics.DrawEllipse(pen, dial);
                e.Graphics.DrawLine(pen, center, hand);
            }
            base.OnPaint(e);
        }
    }
}
