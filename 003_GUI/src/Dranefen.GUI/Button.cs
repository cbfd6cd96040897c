using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// Skinned push button with an optional image. A button with <see cref="EnablePushState"/> stays pushed
    /// after a click; among sibling <see cref="ButtonsGroupMember"/> buttons only one stays pushed.
    /// </summary>
    [ToolboxItem(true)]
    [DefaultEvent("Click")]
    public class Button : BaseControl, IButtonControl
    {
        internal ControlStates ControlState = ControlStates.Normal;

        private Image m_Image;
        private StringAlignment m_ImageAlignment = StringAlignment.Near;
        private StringTrimming m_TextTrimming = StringTrimming.EllipsisCharacter;
        private bool m_EnablePushState;
        private bool m_ButtonsGroupMember;
        private bool m_AutoSize;
        private bool m_IsMouseDown;
        private bool m_IsDefault;
        private DialogResult m_DialogResult = DialogResult.None;
        private StringFormat m_TextFormat = new StringFormat();

        public Button()
        {
            SetStyle(ControlStyles.Selectable, true);
            ApplyTextAlign(TextAlign, m_TextFormat);
            SetTextFormatFlags();
        }

        protected override string DefaultSkinPath
        {
            get
            {
                SkinnedForm form = FindForm() as SkinnedForm;
                if (SkinType == SkinType.Inherit && form != null && !string.IsNullOrEmpty(form.SkinDesign.Button.Path))
                    return form.SkinDesign.Button.Path;
                return Definitions.DefaultButtonPath;
            }
        }

        protected override Color DefaultBaseColor
        {
            get
            {
                SkinnedForm form = FindForm() as SkinnedForm;
                if (BaseColorType == SkinType.Inherit && form != null && form.SkinDesign.Button.BaseColor != Color.Empty)
                    return form.SkinDesign.Button.BaseColor;
                return base.DefaultBaseColor;
            }
        }

        [DefaultValue(false)]
        public virtual bool EnablePushState
        {
            get { return m_EnablePushState; }
            set { m_EnablePushState = value; }
        }

        /// <summary>
        /// Gets or sets whether pushing this button releases its pushed siblings.
        /// </summary>
        [DefaultValue(false)]
        public bool ButtonsGroupMember
        {
            get { return m_ButtonsGroupMember; }
            set { m_ButtonsGroupMember = value; }
        }

        [DefaultValue(null)]
        public virtual Image Image
        {
            get { return m_Image; }
            set
            {
                m_Image = value;
                Invalidate();
            }
        }

        [DefaultValue(typeof(StringAlignment), "Near")]
        public virtual StringAlignment ImageAlignment
        {
            get { return m_ImageAlignment; }
            set
            {
                m_ImageAlignment = value;
                Invalidate();
            }
        }

        public virtual StringTrimming TextTrimming
        {
            get { return m_TextTrimming; }
            set
            {
                m_TextTrimming = value;
                SetTextFormatFlags();
                Invalidate();
            }
        }

        public override ContentAlignment TextAlign
        {
            get { return base.TextAlign; }
            set
            {
                base.TextAlign = value;
                ApplyTextAlign(value, m_TextFormat);
            }
        }

        [DefaultValue(false)]
        public override bool AutoSize
        {
            get { return m_AutoSize; }
            set
            {
                m_AutoSize = value;
                if (value && InitialSkinLoaded)
                    Size = GetExpectedSize();
            }
        }

        [Browsable(false)]
        public bool IsMouseDown
        {
            get { return m_IsMouseDown; }
        }

        [Browsable(false)]
        public StringFormat TextFormat
        {
            get { return m_TextFormat; }
        }

        [DefaultValue(typeof(DialogResult), "None")]
        public DialogResult DialogResult
        {
            get { return m_DialogResult; }
            set { m_DialogResult = value; }
        }

        public void NotifyDefault(bool value)
        {
            m_IsDefault = value;
        }

        public void PerformClick()
        {
            if (CanSelect || Enabled)
                OnClick(EventArgs.Empty);
        }

        /// <summary>
        /// Sets the alignment of a string format from a content alignment.
        /// </summary>
        protected void ApplyTextAlign(ContentAlignment alignment, StringFormat format)
        {
            using (StringFormat aligned = CreateStringFormat(alignment))
            {
                format.Alignment = aligned.Alignment;
                format.LineAlignment = aligned.LineAlignment;
            }
        }

        protected void SetTextFormatFlags()
        {
            m_TextFormat.Trimming = m_TextTrimming;
            m_TextFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            m_TextFormat.FormatFlags = StringFormatFlags.LineLimit;
        }

        protected override Size GetAutoSize()
        {
            Size size = TextRenderer.MeasureText(Text, Font);
            size.Width += 10;
            if (Image != null)
            {
                size.Width += Image.Width + 4;
                size.Height = Math.Max(size.Height, Image.Height);
            }
            size.Height = Math.Max(size.Height + 6, CurrentStructure.DefaultSize.Height);
            return size;
        }

        protected override ImagesStructure GetStateImages()
        {
            if (Enabled && (m_IsMouseDown || ControlState == ControlStates.Pushed))
                return CurrentStructure.Pushed;
            return base.GetStateImages();
        }

        /// <summary>
        /// Called when the mouse button is released over the button: keeps it pushed if it has a push state.
        /// </summary>
        protected virtual void ButtonReleased()
        {
            if (!EnablePushState)
                return;
            if (ButtonsGroupMember)
            {
                Pushed = true;
                if (Parent != null)
                {
                    foreach (Control control in Parent.Controls)
                    {
                        Button button = control as Button;
                        if (button != null && button != this && button.ButtonsGroupMember)
                            button.Pushed = false;
                    }
                }
            }
            else
                Pushed = !Pushed;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_IsMouseDown = true;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            bool wasDown = m_IsMouseDown;
            m_IsMouseDown = false;
            if (wasDown && ClientRectangle.Contains(e.Location))
                ButtonReleased();
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnClick(EventArgs e)
        {
            Form form = FindForm();
            if (form != null && m_DialogResult != DialogResult.None)
                form.DialogResult = m_DialogResult;
            base.OnClick(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
                PerformClick();
            base.OnKeyUp(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            Rectangle textRectangle = GetClientRectangle();
            textRectangle.Inflate(-2, 0);
            if (Image != null)
            {
                Point offset = Point.Empty;
                DrawImage(pevent, offset);
                if (ImageAlignment == StringAlignment.Near)
                {
                    textRectangle.X += Image.Width + 4;
                    textRectangle.Width -= Image.Width + 4;
                }
                else if (ImageAlignment == StringAlignment.Far)
                    textRectangle.Width -= Image.Width + 4;
                else
                    return;
            }
            DrawText(Text, pevent, textRectangle, Enabled ? ForeColor : SystemColors.GrayText, Font);
        }

        /// <summary>
        /// Draws the image of the button at its alignment, moved by the offset.
        /// </summary>
        protected virtual void DrawImage(PaintEventArgs pevent, Point imageOffset)
        {
            if (Image == null)
                return;
            Rectangle client = GetClientRectangle();
            int x;
            if (ImageAlignment == StringAlignment.Near)
                x = client.X + 3;
            else if (ImageAlignment == StringAlignment.Far)
                x = client.Right - Image.Width - 3;
            else
                x = client.X + (client.Width - Image.Width) / 2;
            Point location = new Point(x + imageOffset.X, client.Y + (client.Height - Image.Height) / 2 + imageOffset.Y);
            if (Enabled)
                pevent.Graphics.DrawImage(Image, new Rectangle(location, Image.Size));
            else
            {
                using (ImageAttributes attributes = new ImageAttributes())
                {
                    ColorMatrix matrix = new ColorMatrix();
                    matrix.Matrix33 = 0.5f;
                    attributes.SetColorMatrix(matrix);
                    pevent.Graphics.DrawImage(Image, new Rectangle(location, Image.Size), 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, attributes);
                }
            }
        }

        protected virtual void DrawText(string text, PaintEventArgs pevent, Rectangle location, Color textColor, Font font)
        {
            DrawText(text, pevent, location, textColor, font, m_TextFormat);
        }

        protected virtual void DrawText(string text, PaintEventArgs pevent, Rectangle location, Color textColor, Font font, StringFormat format)
        {
            if (string.IsNullOrEmpty(text))
                return;
            if (ShadowEnabled == ExpandedBoolean.True)
            {
                Rectangle shadow = location;
                shadow.Offset(ShadowOffset);
                using (Brush brush = new SolidBrush(ShadowColor))
                    pevent.Graphics.DrawString(text, font, brush, shadow, format);
            }
            using (Brush brush = new SolidBrush(textColor))
                pevent.Graphics.DrawString(text, font, brush, location, format);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_TextFormat.Dispose();
            base.Dispose(disposing);
        }
    }
}
