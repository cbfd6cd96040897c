using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// A dial on which an angle is picked by clicking or dragging, in steps of <see cref="AngleSteps"/> degrees;
    /// 0 points up and the angle grows clockwise.
    /// </summary>
    [ToolboxItem(true)]
    public class AngleSelector : Control
    {
        private int m_Angle;
        private int m_AngleSteps = 1;

        /// <summary>Raised when <see cref="Angle"/> changes.</summary>
        public event EventHandler AngleChanged;

        public AngleSelector()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>The angle in degrees, 0 to 359.</summary>
        public int Angle
        {
            get { return m_Angle; }
            set
            {
                int angle = ((value % 360) + 360) % 360;
                if (angle == m_Angle) return;
                m_Angle = angle;
                Invalidate();
                if (AngleChanged != null) AngleChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>The steps in degrees the angle is picked in.</summary>
        public int AngleSteps
        {
            get { return m_AngleSteps; }
            set { m_AngleSteps = Math.Max(1, value); }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) PickAngle(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left) PickAngle(e.Location);
        }

        private void PickAngle(Point location)
        {
            double degrees = Math.Atan2(location.X - Width / 2.0, Height / 2.0 - location.Y) * 180.0 / Math.PI;
            Angle = (int)Math.Round(degrees / m_AngleSteps) * m_AngleSteps;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle dial = new Rectangle(2, 2, Math.Max(1, Width - 5), Math.Max(1, Height - 5));
            PointF center = new PointF(dial.Left + dial.Width / 2f, dial.Top + dial.Height / 2f);
            double radians = m_Angle * Math.PI / 180.0;
            PointF hand = new PointF(center.X + (float)(Math.Sin(radians) * dial.Width / 2), center.Y - (float)(Math.Cos(radians) * dial.Height / 2));
            using (Pen pen = new Pen(Enabled ? ForeColor : SystemColors.GrayText, 2f))
            {
                e.Graphics.DrawEllipse(pen, dial);
                e.Graphics.DrawLine(pen, center, hand);
            }
        }
    }
}
