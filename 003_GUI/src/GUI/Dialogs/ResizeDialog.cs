/*
 * Lets the user choose a new width and height for a given original size, either as percentages of
 * it or as pixel counts, optionally keeping the original proportion. The two numeric boxes raise
 * value-change handlers that compute newSize. When the ratio lock is on, those handlers also write
 * the derived value into the other box. The shared updating flag makes handlers return at once
 * when this code itself changes a box or combo. The two unit combos always show the same index,
 * and switching unit re-expresses newSize in the other unit; callers read NewSize and
 * OriginalSizeChanged afterwards.
 */
using System;
using Dranefen.GUI.Properties;

namespace Dranefen.GUI.Dialogs
{
   public sealed partial class ResizeDialog : SkinnedForm
   {
      #region Variables Declaration
      /// <summary>
      /// Set while this class writes to the boxes or combos, so the ValueChanged and
      /// SelectedIndexChanged events that follow return early instead of recomputing newSize.
      /// </summary>
      private bool updating;
      private System.Drawing.Size originalSize;
      private System.Drawing.Size newSize;
      private bool originalSizeChanged;
      /// <summary>
      /// True when combo index 0 ("percent") is selected; box values then mean percent of
      /// originalSize.
      /// </summary>
      private bool percentMode;
      private System.Drawing.Size maxPercentSize;
      private System.Drawing.Size maxPixelSize;
      /// <summary>
      /// Width over height of the original, e.g. 800x600 gives about 1.333; used only in pixel mode
      /// to derive one side from the other.
      /// </summary>
      private float aspectRatio;
      private System.ComponentModel.IContainer components;
      private Button okButton1;
      private System.Windows.Forms.Label heightLabel;
      private System.Windows.Forms.Label widthLabel;
      private System.Windows.Forms.NumericUpDown heightSelect;
      private System.Windows.Forms.NumericUpDown widthSelect;
      private CheckBox lockAspectRatio;
      private Button cancelButton1;
      private System.Windows.Forms.ComboBox widthUnitSelect;
      private System.Windows.Forms.ComboBox comboBox1;
      private System.Windows.Forms.PictureBox sizeRawPreview;

      #endregion

      #region Constructor, Destructor
      public ResizeDialog(System.Drawing.Size originalSize)
         : this(originalSize, false)
      {
      }

      /// <summary>Shows <paramref name="originalSize"/>, in pixels or else in percent.</summary>
      public ResizeDialog(System.Drawing.Size originalSize, bool pixelMode)
      {
         this.InitializeComponent();
         // newSize starts equal to the original, so OriginalSizeChanged stays false until an edit.
         this.originalSize = this.newSize = originalSize;
         this.aspectRatio = (float)originalSize.Width / (float)originalSize.Height;
         this.maxPercentSize = new System.Drawing.Size(1000, 1000);
         this.maxPixelSize = new System.Drawing.Size(10000, 10000);
         // Changing the index from its initial -1 raises unitSelect_SelectedIndexChanged, which
         // syncs the second combo, sets percentMode, and sets box maxima and values from newSize.
         this.widthUnitSelect.SelectedIndex = pixelMode ? 1 : 0;
      }
      #endregion Constructor, Destructor

      #region EventHandlers
      private void lockAspectRatio_CheckedChanged(object e, EventArgs f)
      {
         // Unchecking only hides the bracket image; both sizes keep their values.
         if (!this.lockAspectRatio.Checked)
         {
            this.sizeRawPreview.Visible = false;
            return;
         }
         // Re-locking resets both boxes to the original size, 100 percent or the original pixels,
         // with updating set so the value handlers do not derive one side from the other.
         this.updating = true;
         if (this.percentMode)
         {
            this.widthSelect.Value = 100;
            this.heightSelect.Value = 100;
         }
         else
         {
            this.widthSelect.Value = (decimal)this.originalSize.Width;
            this.heightSelect.Value = (decimal)this.originalSize.Height;
         }
         this.newSize = this.originalSize;
         this.sizeRawPreview.Visible = true;
         this.updating = false;
         this.updateSizeChanged();
      }
      private void widthSelect_ValueChanged(object e, EventArgs f)
      {
         if (this.updating)
         {
            return;
         }
         this.updating = true;
         if (this.percentMode)
         {
            // Percent becomes pixels against the original width, e.g. 50 of 1024 gives 512.
            this.newSize.Width = (int)Math.Round((double)(this.originalSize.Width * ((float)this.widthSelect.Value / 100f)));
         }
         else
         {
            this.newSize.Width = (int)this.widthSelect.Value;
         }
         if (this.lockAspectRatio.Checked)
         {
            if (this.percentMode)
            {
               // In percent mode the lock copies the same percentage, so proportion comes from
               // originalSize rather than aspectRatio.
               this.heightSelect.Value = this.widthSelect.Value;
               this.newSize.Height = (int)Math.Round((double)(this.originalSize.Height * ((float)this.widthSelect.Value / 100f)));
            }
            else
            {
               // Height is derived from width and truncated, e.g. width 400 at ratio 1.333 gives
               // 300. InRange keeps it within the box's Minimum and Maximum before it is assigned
               // to Value.
               this.newSize.Height = (int)InRange(this.heightSelect, (int)(this.newSize.Width / this.aspectRatio));
               this.heightSelect.Value = (decimal)this.newSize.Height;
            }
         }
         this.updating = false;
         this.updateSizeChanged();
      }
      private void heightSelect_ValueChanged(object e, EventArgs f)
      {
         if (this.updating)
         {
            return;
         }
         this.updating = true;
         if (this.percentMode)
         {
            this.newSize.Height = (int)Math.Round((double)(this.originalSize.Height * ((float)this.heightSelect.Value / 100f)));
         }
         else
         {
            this.newSize.Height = (int)this.heightSelect.Value;
         }
         if (this.lockAspectRatio.Checked)
         {
            if (this.percentMode)
            {
               this.widthSelect.Value = this.heightSelect.Value;
               this.newSize.Width = (int)Math.Round((double)(this.originalSize.Width * ((float)this.heightSelect.Value / 100f)));
            }
            else
            {
               // Mirror of the width case: height 300 times about 1.3333 gives 400 after
               // truncation.
               this.newSize.Width = (int)InRange(this.widthSelect, (int)(this.newSize.Height * this.aspectRatio));
               this.widthSelect.Value = (decimal)this.newSize.Width;
            }
         }
         this.updating = false;
         this.updateSizeChanged();
      }
      #endregion EventHandlers

      #region Methods
      private void updateSizeChanged()
      {
         this.originalSizeChanged = ((this.newSize.Width != this.originalSize.Width) || (this.newSize.Height != this.originalSize.Height));
      }
      /// <summary>The nearest value to <paramref name="value"/> that <paramref name="box"/> takes.</summary>
      private static decimal InRange(System.Windows.Forms.NumericUpDown box, decimal value)
      {
         // E.g. a box ranging 1..10000 turns 15000 into 10000 and 0 into 1.
         return Math.Max(box.Minimum, Math.Min(box.Maximum, value));
      }
      private void cancelButton_Click(object e, EventArgs f)
      {
         // NewSize then reports the original size.
         this.newSize = this.originalSize;
      }
      private void unitSelect_SelectedIndexChanged(object e, EventArgs f)
      {
         if (this.updating)
         {
            return;
         }
         this.updating = true;
         // Both unit combos share this handler; the sender tells which one changed.
         System.Windows.Forms.ComboBox _comboBox = e as System.Windows.Forms.ComboBox;
         if (_comboBox == this.widthUnitSelect)
         {
            // The other combo's own event returns early because updating is already set.
            this.comboBox1.SelectedIndex = this.widthUnitSelect.SelectedIndex;
         }
         else
         {
            this.widthUnitSelect.SelectedIndex = this.comboBox1.SelectedIndex;
         }
         this.percentMode = (_comboBox.SelectedIndex == 0);
         if (this.percentMode)
         {
            // Maxima are set before values, so InRange clamps to the new unit's range; the value
            // writes do not recompute newSize because updating is set.
            this.widthSelect.Maximum = (decimal)this.maxPercentSize.Width;
            this.heightSelect.Maximum = (decimal)this.maxPercentSize.Height;
            // newSize is re-expressed as percent of the original, e.g. 512 of 1024 gives 50,
            // clamped to 1..1000.
            this.widthSelect.Value = InRange(this.widthSelect, (int)Math.Round((float)this.newSize.Width / (float)this.originalSize.Width * 100f));
            this.heightSelect.Value = InRange(this.heightSelect, (int)Math.Round((double)((float)this.newSize.Height / (float)this.originalSize.Height * 100f)));
         }
         else
         {
            this.widthSelect.Maximum = (decimal)this.maxPixelSize.Width;
            this.heightSelect.Maximum = (decimal)this.maxPixelSize.Height;
            // Values return to newSize's pixel counts, clamped to 1..10000.
            this.widthSelect.Value = InRange(this.widthSelect, this.newSize.Width);
            this.heightSelect.Value = InRange(this.heightSelect, this.newSize.Height);
         }
         this.updating = false;
      }
      private void widthSelect_Scroll(object e, System.Windows.Forms.ScrollEventArgs f)
      {
         // Assigning Value raises ValueChanged, so scrolling goes through the normal width
         // handler.
         this.widthSelect.Value = (decimal)f.NewValue;
      }
      private void heightSelect_Scroll(object e, System.Windows.Forms.ScrollEventArgs f)
      {
         this.heightSelect.Value = (decimal)f.NewValue;
      }
      protected override void Dispose(bool disposing)
      {
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }
      /// <summary>
      /// Each box's Value and the checkbox's Checked are set before their handlers are attached, so
      /// no handler runs while the controls are built.
      /// </summary>
      private void InitializeComponent()
      {
         this.okButton1 = new Button();
         this.heightLabel = new System.Windows.Forms.Label();
         this.widthLabel = new System.Windows.Forms.Label();
         this.heightSelect = new System.Windows.Forms.NumericUpDown();
         this.widthSelect = new System.Windows.Forms.NumericUpDown();
         this.lockAspectRatio = new CheckBox();
         this.cancelButton1 = new Button();
         this.widthUnitSelect = new System.Windows.Forms.ComboBox();
         this.comboBox1 = new System.Windows.Forms.ComboBox();
         this.sizeRawPreview = new System.Windows.Forms.PictureBox();
         this.ContainerPanel.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)this.heightSelect).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.widthSelect).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.sizeRawPreview).BeginInit();
         this.SuspendLayout();

         this.ContainerPanel.Controls.Add(this.sizeRawPreview);
         this.ContainerPanel.Controls.Add(this.comboBox1);
         this.ContainerPanel.Controls.Add(this.widthUnitSelect);
         this.ContainerPanel.Controls.Add(this.cancelButton1);
         this.ContainerPanel.Controls.Add(this.okButton1);
         this.ContainerPanel.Controls.Add(this.heightLabel);
         this.ContainerPanel.Controls.Add(this.widthLabel);
         this.ContainerPanel.Controls.Add(this.heightSelect);
         this.ContainerPanel.Controls.Add(this.widthSelect);
         this.ContainerPanel.Controls.Add(this.lockAspectRatio);
         this.ContainerPanel.Size = new System.Drawing.Size(254, 113);

         this.okButton1.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
         this.okButton1.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
         this.okButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.okButton1.Image = Resources.OkIcon();
         this.okButton1.Location = new System.Drawing.Point(180, 86);
         this.okButton1.Name = "okButton";
         this.okButton1.Size = new System.Drawing.Size(70, 24);
         this.okButton1.SkinPath = c.v("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
         this.okButton1.TabIndex = 5;
         this.okButton1.Text = c.v("TwBLAA==");
         this.okButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

         this.heightLabel.AutoSize = true;
         this.heightLabel.Location = new System.Drawing.Point(8, 37);
         this.heightLabel.Name = "heightLabel";
         this.heightLabel.Size = new System.Drawing.Size(42, 13);
         this.heightLabel.TabIndex = 25;
         this.heightLabel.Text = "Height:";

         this.widthLabel.AutoSize = true;
         this.widthLabel.Location = new System.Drawing.Point(8, 15);
         this.widthLabel.Name = "";
         this.widthLabel.Size = new System.Drawing.Size(39, 13);
         this.widthLabel.TabIndex = 26;
         this.widthLabel.Text = "Width:";

         this.heightSelect.Location = new System.Drawing.Point(50, 35);
         this.heightSelect.Minimum = 1;
         this.heightSelect.Name = "";
         this.heightSelect.Size = new System.Drawing.Size(79, 20);
         this.heightSelect.TabIndex = 2;
         this.heightSelect.Value = 100;
         this.heightSelect.ValueChanged += new System.EventHandler(heightSelect_ValueChanged);
         this.heightSelect.Scroll += new System.Windows.Forms.ScrollEventHandler(heightSelect_Scroll);

         this.widthSelect.Location = new System.Drawing.Point(50, 11);
         this.widthSelect.Minimum = 1;
         this.widthSelect.Name = c.v("dQBwAGQAbwB3AG4AUgBlAHMAaQB6AGUAVwBpAGQAdABoAA==");
         this.widthSelect.Size = new System.Drawing.Size(79, 20);
         this.widthSelect.TabIndex = 0;
         this.widthSelect.ThousandsSeparator = true;
         this.widthSelect.Value = 100;
         this.widthSelect.ValueChanged += new System.EventHandler(widthSelect_ValueChanged);
         this.widthSelect.Scroll += new System.Windows.Forms.ScrollEventHandler(widthSelect_Scroll);

         this.lockAspectRatio.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
         this.lockAspectRatio.Checked = true;
         this.lockAspectRatio.CheckState = System.Windows.Forms.CheckState.Checked;
         this.lockAspectRatio.Location = new System.Drawing.Point(50, 62);
         this.lockAspectRatio.Name = c.v("YwBiAE0AYQBpAG4AdABhAGkAbgBBAHMAcABlAGMAdABSAGEAdABpAG8A");
         this.lockAspectRatio.Pushed = false;
         this.lockAspectRatio.Size = new System.Drawing.Size(125, 17);
         this.lockAspectRatio.SkinPath = "";
         this.lockAspectRatio.TabIndex = 4;
         this.lockAspectRatio.Text = c.v("TQBhAGkAbgB0AGEAaQBuACAAYQBzAHAAZQBjAHQAIAByAGEAdABpAG8A");
         this.lockAspectRatio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.lockAspectRatio.ThreeState = false;
         this.lockAspectRatio.CheckedChanged += new CheckBox.CheckedChangedHandler(lockAspectRatio_CheckedChanged);

         this.cancelButton1.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
         this.cancelButton1.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
         this.cancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.cancelButton1.Image = Resources.CancelIcon();
         this.cancelButton1.Location = new System.Drawing.Point(107, 86);
         this.cancelButton1.Name = "cancelButton";
         this.cancelButton1.Size = new System.Drawing.Size(70, 24);
         this.cancelButton1.SkinPath = c.v("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
         this.cancelButton1.TabIndex = 6;
         this.cancelButton1.Text = "Cancel";
         this.cancelButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.cancelButton1.Click += new System.EventHandler(cancelButton_Click);

         this.widthUnitSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.widthUnitSelect.FormattingEnabled = true;
         this.widthUnitSelect.Items.AddRange(new object[] { "percent", "pixels" });
         this.widthUnitSelect.Location = new System.Drawing.Point(135, 11);
         this.widthUnitSelect.MaxDropDownItems = 2;
         this.widthUnitSelect.Name = "widthSelectWidth";
         this.widthUnitSelect.Size = new System.Drawing.Size(91, 21);
         this.widthUnitSelect.TabIndex = 1;
         this.widthUnitSelect.SelectedIndexChanged += new System.EventHandler(unitSelect_SelectedIndexChanged);

         this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboBox1.FormattingEnabled = true;
         this.comboBox1.Items.AddRange(new object[] { "percent", "pixels" });
         this.comboBox1.Location = new System.Drawing.Point(135, 35);
         this.comboBox1.MaxDropDownItems = 2;
         this.comboBox1.Name = "comboBox";
         this.comboBox1.Size = new System.Drawing.Size(91, 21);
         this.comboBox1.TabIndex = 3;
         this.comboBox1.SelectedIndexChanged += new System.EventHandler(unitSelect_SelectedIndexChanged);

         this.sizeRawPreview.BackgroundImage = Resources.AspectRatioBracket();
         this.sizeRawPreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         this.sizeRawPreview.Location = new System.Drawing.Point(228, 15);
         this.sizeRawPreview.Name = "";
         this.sizeRawPreview.Size = new System.Drawing.Size(19, 43);
         this.sizeRawPreview.TabIndex = 32;
         this.sizeRawPreview.TabStop = false;

         this.AcceptButton = this.okButton1;
         this.CancelButton = this.cancelButton1;
         this.CanSize = false;
         this.ClientSize = new System.Drawing.Size(264, 145);
         this.MaximumSize = new System.Drawing.Size(1290, 1001);
         this.Name = "Resize";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = c.v("UgBlAHMAaQB6AGUAIABJAG0AYQBnAGUA");
         this.ContainerPanel.ResumeLayout(false);
         this.ContainerPanel.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)this.heightSelect).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.widthSelect).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.sizeRawPreview).EndInit();
         this.ResumeLayout(false);
      }
      #endregion Methods

      #region Properties
      /// <summary>
      /// The chosen size, valid in pixels whichever unit was shown.
      /// </summary>
      public System.Drawing.Size NewSize
      {
         get
         {
            return this.newSize;
         }
      }

      /// <summary>
      /// True when the last edit left newSize different from originalSize.
      /// </summary>
      public bool OriginalSizeChanged
      {
         get
         {
            return this.originalSizeChanged;
         }
      }
      #endregion Properties

      #region Static Constructor
      static ResizeDialog()
      {
      }
      #endregion Static Constructor
   }
}
