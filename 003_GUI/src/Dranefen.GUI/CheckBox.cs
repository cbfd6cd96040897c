using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// Skinned check box with an optional third (indeterminate) state.
    /// </summary>
    [ToolboxItem(true)]
    [DefaultEvent("CheckedChanged")]
    public class CheckBox : BaseControl
    {
        /// <summary>
        /// Handles the change of the Checked property.
        /// </summary>
        public delegate void CheckedChangedHandler(object sender, EventArgs e);

        private const int BoxSize = 13;

        private CheckState m_CheckState = CheckState.Unchecked;
        private bool m_ThreeState;

        public CheckBox()
        {
            SetStyle(ControlStyles.Selectable, true);
        }

        protected override string DefaultSkinPath
        {
            get { return "Skin_Data_CheckBox"; }
        }

        /// <summary>
        /// Occurs when the Checked property changes.
        /// </summary>
        public event CheckedChangedHandler CheckedChanged;

        [DefaultValue(false)]
        public bool Checked
        {
            get { return m_CheckState != CheckState.Unchecked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        [DefaultValue(typeof(CheckState), "Unchecked")]
        public CheckState CheckState
        {
            get { return m_CheckState; }
            set
            {
                if (m_CheckState == value)
                    return;
                m_CheckState = value;
                Invalidate();
                if (CheckedChanged != null)
                    CheckedChanged(this, EventArgs.Empty);
            }
        }

        [DefaultValue(false)]
        public bool ThreeState
        {
            get { return m_ThreeState; }
            set { m_ThreeState = value; }
        }

        protected override void OnClick(EventArgs e)
        {
            if (m_ThreeState)
                CheckState = m_CheckState == CheckState.Unchecked ? CheckState.Checked : m_CheckState == CheckState.Checked ? CheckState.Indeterminate : CheckState.Unchecked;
            else
                Checked = !Checked;
            base.OnClick(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
                OnClick(EventArgs.Empty);
            base.OnKeyUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle box = new Rectangle(0, (Height - BoxSize) / 2, BoxSize - 1, BoxSize - 1);
            e.Graphics.FillRectangle(Enabled ? Brushes.White : SystemBrushes.Control, box);
            e.Graphics.DrawRectangle(Pens.Gray, box);
            if (m_CheckState == CheckState.Checked)
            {
                using (Pen pen = new Pen(Enabled ? ForeColor : SystemColors.GrayText, 2))
                    e.Graphics.DrawLines(pen, new Point[] { new Point(box.X + 3, box.Y + 6), new Point(box.X + 5, box.Y + 9), new Point(box.X + 10, box.Y + 3) });
            }
            else if (m_CheckState == CheckState.Indeterminate)
            {
                Rectangle inner = box;
                inner.Inflate(-3, -3);
                e.Graphics.FillRectangle(Brushes.Gray, inner);
            }
            DrawText(e, new Rectangle(BoxSize + 3, 0, Width - BoxSize - 3, Height));
        }
    }
}
