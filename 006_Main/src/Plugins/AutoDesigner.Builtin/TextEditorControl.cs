using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.GUI;

namespace Dranefen.Plugins.AutoDesigner
{
    /// <summary>
    /// Edits a text with its font, colour and direction.
    /// </summary>
    public class TextEditorControl : UserControl
    {
        private System.Windows.Forms.TextBox textBox;
        private Dranefen.GUI.Button btnFont;
        private Dranefen.GUI.Button btnColor;
        private Dranefen.GUI.CheckBox chkRightToLeft;
        private Font selectedFont;
        private Color selectedFontColor = Color.Black;

        /// <summary>
        /// Occurs when the text, font, colour or direction changes.
        /// </summary>
        public event EventHandler TextSettingsChanged;

        public TextEditorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return this.textBox.Text; }
            set { this.textBox.Text = value; }
        }

        /// <summary>
        /// Gets or sets the font of the text.
        /// </summary>
        public Font SelectedFont
        {
            get { return this.selectedFont; }
            set
            {
                this.selectedFont = value;
                if (value != null)
                    this.textBox.Font = value;
            }
        }

        /// <summary>
        /// Gets or sets the colour of the text.
        /// </summary>
        public Color SelectedFontColor
        {
            get { return this.selectedFontColor; }
            set
            {
                this.selectedFontColor = value;
                this.textBox.ForeColor = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the text runs from right to left.
        /// </summary>
        public bool TextRightToLeft
        {
            get { return this.chkRightToLeft.Checked; }
            set
            {
                this.chkRightToLeft.Checked = value;
                this.textBox.RightToLeft = value ? RightToLeft.Yes : RightToLeft.No;
            }
        }

        private void OnTextSettingsChanged()
        {
            if (this.TextSettingsChanged != null)
                this.TextSettingsChanged(this, EventArgs.Empty);
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            OnTextSettingsChanged();
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            using (FontDialog dialog = new FontDialog())
            {
                if (this.selectedFont != null)
                    dialog.Font = this.selectedFont;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                this.SelectedFont = dialog.Font;
            }
            OnTextSettingsChanged();
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = this.selectedFontColor;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                this.SelectedFontColor = dialog.Color;
            }
            OnTextSettingsChanged();
        }

        private void chkRightToLeft_CheckedChanged(object sender, EventArgs e)
        {
            this.textBox.RightToLeft = this.chkRightToLeft.Checked ? RightToLeft.Yes : RightToLeft.No;
            OnTextSettingsChanged();
        }

        private void InitializeComponent()
        {
            this.textBox = new System.Windows.Forms.TextBox();
            this.btnFont = new Dranefen.GUI.Button();
            this.btnColor = new Dranefen.GUI.Button();
            this.chkRightToLeft = new Dranefen.GUI.CheckBox();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.AcceptsReturn = true;
            this.textBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.textBox.Location = new Point(3, 3);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.ScrollBars = ScrollBars.Vertical;
            this.textBox.Size = new Size(274, 98);
            this.textBox.TabIndex = 0;
            this.textBox.TextChanged += new EventHandler(this.textBox_TextChanged);
            // 
            // btnFont
            // 
            this.btnFont.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.btnFont.Image = null;
            this.btnFont.Location = new Point(3, 107);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new Size(80, 22);
            this.btnFont.SkinPath = "Skin_Data_Button";
            this.btnFont.TabIndex = 1;
            this.btnFont.Text = "Font...";
            this.btnFont.TextAlign = ContentAlignment.MiddleCenter;
            this.btnFont.Click += new EventHandler(this.btnFont_Click);
            // 
            // btnColor
            // 
            this.btnColor.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.btnColor.Image = null;
            this.btnColor.Location = new Point(89, 107);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new Size(80, 22);
            this.btnColor.SkinPath = "Skin_Data_Button";
            this.btnColor.TabIndex = 2;
            this.btnColor.Text = "Color...";
            this.btnColor.TextAlign = ContentAlignment.MiddleCenter;
            this.btnColor.Click += new EventHandler(this.btnColor_Click);
            // 
            // chkRightToLeft
            // 
            this.chkRightToLeft.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.chkRightToLeft.Location = new Point(175, 110);
            this.chkRightToLeft.Name = "chkRightToLeft";
            this.chkRightToLeft.Size = new Size(102, 17);
            this.chkRightToLeft.TabIndex = 3;
            this.chkRightToLeft.Text = "Right to left";
            this.chkRightToLeft.TextAlign = ContentAlignment.MiddleLeft;
            this.chkRightToLeft.CheckedChanged += new Dranefen.GUI.CheckBox.CheckedChangedHandler(this.chkRightToLeft_CheckedChanged);
            // 
            // TextEditorControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.btnFont);
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.chkRightToLeft);
            this.Name = "TextEditorControl";
            this.Size = new Size(280, 132);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
