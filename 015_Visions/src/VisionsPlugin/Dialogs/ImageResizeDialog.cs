/*
 * Lets the user pick one of three selection types and edit two width and height pairs, keeping
 * private fields in step with the controls. The radio buttons' CheckedChanged handlers set
 * selectionType, and each up-down's ValueChanged handler writes one dimension of customSize or
 * fixedSize. The Set methods push values into a field and its controls, and the Get methods return
 * the fields, so callers set values before showing the dialog and read them after it closes.
 */
using System;
using Dranefen.GUI;
using System.Drawing;
using System.Windows.Forms;

namespace ImageResizeDialogs
{
    internal sealed class ImageResizeDialog : SkinnedForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label customHeightLabel;
        private System.Windows.Forms.Label customWidthLabel;
        private Dranefen.GUI.RadioButton customSizeRadioButton;
        private Dranefen.GUI.RadioButton fixedSizeRadioButton;
        private Dranefen.GUI.RadioButton defaultRadioButton;
        private System.Windows.Forms.Panel customSizePanel;
        private System.Windows.Forms.NumericUpDown customHeightUpDown;
        private System.Windows.Forms.NumericUpDown customWidthUpDown;
        private System.Windows.Forms.Panel fixedSizePanel;
        private System.Windows.Forms.Label fixedWidthLabel;
        private System.Windows.Forms.NumericUpDown fixedHeightUpDown;
        private System.Windows.Forms.Label fixedHeightLabel;
        private System.Windows.Forms.NumericUpDown fixedWidthUpDown;
        private Dranefen.GUI.Button okButton;
        private Dranefen.GUI.Button cancelButton;
        /// <summary>
        /// Mirrors the radio buttons: defaultRadioButton gives Default, customSizeRadioButton gives
        /// Square and fixedSizeRadioButton gives Rectangle.
        /// </summary>
        private Dranefen.GUI.AdvancedPictureBox.SelectionTypes selectionType;
        /// <summary>
        /// Both sizes start at 0 by 0 rather than the up-downs' initial 1 or 1000.
        /// InitializeComponent sets each Value before it attaches the ValueChanged handler, so the
        /// fields follow the controls only after a Set call or an edit.
        /// </summary>
        private System.Drawing.Size customSize;
        private System.Drawing.Size fixedSize;

        public ImageResizeDialog() {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.defaultRadioButton = new Dranefen.GUI.RadioButton();
            this.customSizeRadioButton = new Dranefen.GUI.RadioButton();
            this.fixedSizeRadioButton = new Dranefen.GUI.RadioButton();
            this.customWidthLabel = new System.Windows.Forms.Label();
            this.customHeightLabel = new System.Windows.Forms.Label();
            this.customWidthUpDown = new System.Windows.Forms.NumericUpDown();
            this.customHeightUpDown = new System.Windows.Forms.NumericUpDown();
            this.customSizePanel = new System.Windows.Forms.Panel();
            this.fixedSizePanel = new System.Windows.Forms.Panel();
            this.fixedWidthLabel = new System.Windows.Forms.Label();
            this.fixedHeightUpDown = new System.Windows.Forms.NumericUpDown();
            this.fixedHeightLabel = new System.Windows.Forms.Label();
            this.fixedWidthUpDown = new System.Windows.Forms.NumericUpDown();
            this.cancelButton = new Dranefen.GUI.Button();
            this.okButton = new Dranefen.GUI.Button();
            this.ContainerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customWidthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customHeightUpDown)).BeginInit();
            this.customSizePanel.SuspendLayout();
            this.fixedSizePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fixedHeightUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fixedWidthUpDown)).BeginInit();
            this.SuspendLayout();
            this.ContainerPanel.Controls.Add(this.cancelButton);
            this.ContainerPanel.Controls.Add(this.okButton);
            this.ContainerPanel.Controls.Add(this.fixedSizePanel);
            this.ContainerPanel.Controls.Add(this.customSizePanel);
            this.ContainerPanel.Controls.Add(this.customSizeRadioButton);
            this.ContainerPanel.Controls.Add(this.fixedSizeRadioButton);
            this.ContainerPanel.Controls.Add(this.defaultRadioButton);
            this.ContainerPanel.Size = new System.Drawing.Size(319, 112);
            this.defaultRadioButton.Checked = true;
            this.defaultRadioButton.Location = new System.Drawing.Point(7, 7);
            this.defaultRadioButton.Name = StringDecoder.aj("");
            this.defaultRadioButton.Pushed = false;
            this.defaultRadioButton.Size = new System.Drawing.Size(69, 16);
            this.defaultRadioButton.SkinPath = StringDecoder.aj("");
            this.defaultRadioButton.TabIndex = 0;
            this.defaultRadioButton.Text = StringDecoder.aj("");
            this.defaultRadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.defaultRadioButton.CheckedChanged += new Dranefen.GUI.RadioButton.CheckedChangedHandler(this.DefaultRadioButton_CheckedChanged);
            this.customSizeRadioButton.Checked = false;
            this.customSizeRadioButton.Location = new System.Drawing.Point(7, 29);
            this.customSizeRadioButton.Name = StringDecoder.aj("");
            this.customSizeRadioButton.Pushed = false;
            this.customSizeRadioButton.Size = new System.Drawing.Size(124, 16);
            this.customSizeRadioButton.SkinPath = StringDecoder.aj("");
            this.customSizeRadioButton.TabIndex = 0;
            this.customSizeRadioButton.Text = StringDecoder.aj("");
            this.customSizeRadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.customSizeRadioButton.CheckedChanged += new Dranefen.GUI.RadioButton.CheckedChangedHandler(this.CustomSizeRadioButton_CheckedChanged);
            this.fixedSizeRadioButton.Checked = false;
            this.fixedSizeRadioButton.Location = new System.Drawing.Point(7, 51);
            this.fixedSizeRadioButton.Name = StringDecoder.aj("");
            this.fixedSizeRadioButton.Pushed = false;
            this.fixedSizeRadioButton.Size = new System.Drawing.Size(100, 16);
            this.fixedSizeRadioButton.SkinPath = StringDecoder.aj("");
            this.fixedSizeRadioButton.TabIndex = 0;
            this.fixedSizeRadioButton.Text = StringDecoder.aj("");
            this.fixedSizeRadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fixedSizeRadioButton.CheckedChanged += new Dranefen.GUI.RadioButton.CheckedChangedHandler(this.FixedSizeRadioButton_CheckedChanged);
            this.customWidthLabel.AutoSize = true;
            this.customWidthLabel.Location = new System.Drawing.Point(3, 3);
            this.customWidthLabel.Name = StringDecoder.aj("");
            this.customWidthLabel.Size = new System.Drawing.Size(38, 13);
            this.customWidthLabel.TabIndex = 2;
            this.customWidthLabel.Text = StringDecoder.aj("");
            this.customHeightLabel.AutoSize = true;
            this.customHeightLabel.Location = new System.Drawing.Point(92, 3);
            this.customHeightLabel.Name = StringDecoder.aj("");
            this.customHeightLabel.Size = new System.Drawing.Size(41, 13);
            this.customHeightLabel.TabIndex = 2;
            this.customHeightLabel.Text = StringDecoder.aj("");
            this.customWidthUpDown.Location = new System.Drawing.Point(41, 1);
            this.customWidthUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.customWidthUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.customWidthUpDown.Name = StringDecoder.aj("");
            this.customWidthUpDown.Size = new System.Drawing.Size(47, 20);
            this.customWidthUpDown.TabIndex = 3;
            this.customWidthUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.customWidthUpDown.ValueChanged += new System.EventHandler(this.CustomWidthUpDown_ValueChanged);
            this.customHeightUpDown.Location = new System.Drawing.Point(133, 1);
            this.customHeightUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.customHeightUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.customHeightUpDown.Name = StringDecoder.aj("");
            this.customHeightUpDown.Size = new System.Drawing.Size(47, 20);
            this.customHeightUpDown.TabIndex = 3;
            this.customHeightUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.customHeightUpDown.ValueChanged += new System.EventHandler(this.CustomHeightUpDown_ValueChanged);
            this.customSizePanel.Controls.Add(this.customWidthLabel);
            this.customSizePanel.Controls.Add(this.customHeightUpDown);
            this.customSizePanel.Controls.Add(this.customHeightLabel);
            this.customSizePanel.Controls.Add(this.customWidthUpDown);
            this.customSizePanel.Location = new System.Drawing.Point(131, 28);
            this.customSizePanel.Name = StringDecoder.aj("");
            this.customSizePanel.Size = new System.Drawing.Size(182, 23);
            this.customSizePanel.TabIndex = 4;
            this.fixedSizePanel.Controls.Add(this.fixedWidthLabel);
            this.fixedSizePanel.Controls.Add(this.fixedHeightUpDown);
            this.fixedSizePanel.Controls.Add(this.fixedHeightLabel);
            this.fixedSizePanel.Controls.Add(this.fixedWidthUpDown);
            this.fixedSizePanel.Location = new System.Drawing.Point(131, 51);
            this.fixedSizePanel.Name = StringDecoder.aj("");
            this.fixedSizePanel.Size = new System.Drawing.Size(182, 23);
            this.fixedSizePanel.TabIndex = 4;
            this.fixedWidthLabel.AutoSize = true;
            this.fixedWidthLabel.Location = new System.Drawing.Point(3, 3);
            this.fixedWidthLabel.Name = StringDecoder.aj("");
            this.fixedWidthLabel.Size = new System.Drawing.Size(38, 13);
            this.fixedWidthLabel.TabIndex = 2;
            this.fixedWidthLabel.Text = StringDecoder.aj("");
            this.fixedHeightUpDown.Location = new System.Drawing.Point(133, 1);
            this.fixedHeightUpDown.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.fixedHeightUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.fixedHeightUpDown.Name = StringDecoder.aj("");
            this.fixedHeightUpDown.Size = new System.Drawing.Size(47, 20);
            this.fixedHeightUpDown.TabIndex = 3;
            this.fixedHeightUpDown.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            this.fixedHeightUpDown.ValueChanged += new System.EventHandler(this.FixedHeightUpDown_ValueChanged);
            this.fixedHeightLabel.AutoSize = true;
            this.fixedHeightLabel.Location = new System.Drawing.Point(92, 3);
            this.fixedHeightLabel.Name = StringDecoder.aj("");
            this.fixedHeightLabel.Size = new System.Drawing.Size(41, 13);
            this.fixedHeightLabel.TabIndex = 2;
            this.fixedHeightLabel.Text = StringDecoder.aj("");
            this.fixedWidthUpDown.Location = new System.Drawing.Point(41, 1);
            this.fixedWidthUpDown.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.fixedWidthUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.fixedWidthUpDown.Name = StringDecoder.aj("");
            this.fixedWidthUpDown.Size = new System.Drawing.Size(47, 20);
            this.fixedWidthUpDown.TabIndex = 3;
            this.fixedWidthUpDown.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            this.fixedWidthUpDown.ValueChanged += new System.EventHandler(this.FixedWidthUpDown_ValueChanged);
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Image = ImageResources2.GetBitmap08();
            this.cancelButton.Location = new System.Drawing.Point(151, 83);
            this.cancelButton.Name = StringDecoder.aj("");
            this.cancelButton.Size = new System.Drawing.Size(80, 24);
            this.cancelButton.SkinPath = StringDecoder.aj("");
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = StringDecoder.aj("");
            this.cancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Image = ImageResources2.GetBitmap02();
            this.okButton.Location = new System.Drawing.Point(234, 83);
            this.okButton.Name = StringDecoder.aj("");
            this.okButton.Size = new System.Drawing.Size(80, 24);
            this.okButton.SkinPath = StringDecoder.aj("");
            this.okButton.TabIndex = 5;
            this.okButton.Text = StringDecoder.aj("");
            this.okButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.CanSize = false;
            this.ClientSize = new System.Drawing.Size(329, 144);
            this.MaximumSize = new System.Drawing.Size(1290, 1001);
            this.Name = StringDecoder.aj("");
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringDecoder.aj("");
            this.ContainerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.customWidthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customHeightUpDown)).EndInit();
            this.customSizePanel.ResumeLayout(false);
            this.customSizePanel.PerformLayout();
            this.fixedSizePanel.ResumeLayout(false);
            this.fixedSizePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fixedHeightUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fixedWidthUpDown)).EndInit();
            this.ResumeLayout(false);
        }
        public Dranefen.GUI.AdvancedPictureBox.SelectionTypes GetSelectionType() {
            return this.selectionType;
        }
        /// <summary>
        /// The field is set before a button is checked. A type other than these three changes only
        /// the field and leaves the buttons as they were.
        /// </summary>
        public void SetSelectionType(Dranefen.GUI.AdvancedPictureBox.SelectionTypes type) {
            this.selectionType = type;
            switch (type) {
                case Dranefen.GUI.AdvancedPictureBox.SelectionTypes.Default: this.defaultRadioButton.Checked = true; break;
                case Dranefen.GUI.AdvancedPictureBox.SelectionTypes.Square: this.customSizeRadioButton.Checked = true; break;
                case Dranefen.GUI.AdvancedPictureBox.SelectionTypes.Rectangle: this.fixedSizeRadioButton.Checked = true; break;
            }
        }
        public System.Drawing.Size GetCustomSize() {
            return this.customSize;
        }
        /// <summary>
        /// Width and height must lie in 1 to 1000, or the NumericUpDown.Value setter throws
        /// ArgumentOutOfRangeException after customSize has already been replaced. For example, new
        /// Size(0, 5) fails on the width. Each assignment raises ValueChanged, which writes the
        /// same number back into the field.
        /// </summary>
        public void SetCustomSize(System.Drawing.Size size) {
            this.customSize = size;
            this.customWidthUpDown.Value = (decimal) size.Width;
            this.customHeightUpDown.Value = (decimal) size.Height;
        }
        public System.Drawing.Size GetFixedSize() {
            return this.fixedSize;
        }
        /// <summary>
        /// Works like SetCustomSize, but the fixed up-downs accept 1 to 5000. So new Size(1200,
        /// 800) is kept here, while SetCustomSize would throw on it.
        /// </summary>
        public void SetFixedSize(System.Drawing.Size size) {
            this.fixedSize = size;
            this.fixedWidthUpDown.Value = (decimal) size.Width;
            this.fixedHeightUpDown.Value = (decimal) size.Height;
        }
        /// <summary>
        /// Each radio handler sets its type without reading Checked, so the stored type comes from
        /// whichever handler ran last.
        /// </summary>
        private void DefaultRadioButton_CheckedChanged(object sender, System.EventArgs args) {
            this.selectionType = Dranefen.GUI.AdvancedPictureBox.SelectionTypes.Default;
        }
        private void CustomSizeRadioButton_CheckedChanged(object sender, System.EventArgs args) {
            this.selectionType = Dranefen.GUI.AdvancedPictureBox.SelectionTypes.Square;
        }
        private void FixedSizeRadioButton_CheckedChanged(object sender, System.EventArgs args) {
            this.selectionType = Dranefen.GUI.AdvancedPictureBox.SelectionTypes.Rectangle;
        }
        /// <summary>
        /// Size is a struct, so assigning Width through the field changes the stored value in place
        /// and leaves Height as it was.
        /// </summary>
        private void CustomWidthUpDown_ValueChanged(object sender, System.EventArgs args) {
            this.customSize.Width = (int) this.customWidthUpDown.Value;
        }
        private void CustomHeightUpDown_ValueChanged(object sender, System.EventArgs args) {
            this.customSize.Height = (int) this.customHeightUpDown.Value;
        }
        private void FixedWidthUpDown_ValueChanged(object sender, System.EventArgs args) {
            this.fixedSize.Width = (int) this.fixedWidthUpDown.Value;
        }
        private void FixedHeightUpDown_ValueChanged(object sender, System.EventArgs args) {
            this.fixedSize.Height = (int) this.fixedHeightUpDown.Value;
        }
    }
}
