#pragma warning disable 1591

using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.Editor
{
    partial class FillingSizeForm
    {
        #region Variables declaration

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelHeight;
        private System.Windows.Forms.Label labelWidth;
        private GUI.RadioButton rbFillImageInSize;
        private GUI.RadioButton rbFitToSize;
        private GUI.RadioButton rbStretchToSize;
        private System.Windows.Forms.Panel pSize;
        private System.Windows.Forms.NumericUpDown numHeight;
        private System.Windows.Forms.NumericUpDown numWidth;
        private System.Windows.Forms.Panel pNonClientAreaSize;
        private System.Windows.Forms.Label labelNonClientWidth;
        private System.Windows.Forms.NumericUpDown numNonClientHeight;
        private System.Windows.Forms.Label labelNonClientHeight;
        private System.Windows.Forms.NumericUpDown numNonClientWidth;
        private GUI.Button btOK;
        private GUI.Button btCancel;
        private global::Dranefen.GUI.AdvancedPictureBox.SelectionTypes _SelectionType;
        private System.Drawing.Size _WantedSize;
        private System.Drawing.Size _nonClientAreaSize;
        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            rbStretchToSize = new GUI.RadioButton();
            rbFillImageInSize = new GUI.RadioButton();
            rbFitToSize = new GUI.RadioButton();
            labelWidth = new System.Windows.Forms.Label();
            labelHeight = new System.Windows.Forms.Label();
            numWidth = new System.Windows.Forms.NumericUpDown();
            numHeight = new System.Windows.Forms.NumericUpDown();
            pSize = new System.Windows.Forms.Panel();
            pNonClientAreaSize = new System.Windows.Forms.Panel();
            labelNonClientWidth = new System.Windows.Forms.Label();
            numNonClientHeight = new System.Windows.Forms.NumericUpDown();
            labelNonClientHeight = new System.Windows.Forms.Label();
            numNonClientWidth = new System.Windows.Forms.NumericUpDown();
            btCancel = new GUI.Button();
            btOK = new GUI.Button();
            ContainerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numWidth).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numHeight).BeginInit();
            pSize.SuspendLayout();
            pNonClientAreaSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numNonClientHeight).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numNonClientWidth).BeginInit();
            SuspendLayout();
            // 
            // ContainerPanel
            // 
            ContainerPanel.Controls.Add(btCancel);
            ContainerPanel.Controls.Add(btOK);
            ContainerPanel.Controls.Add(pNonClientAreaSize);
            ContainerPanel.Controls.Add(pSize);
            ContainerPanel.Controls.Add(rbFillImageInSize);
            ContainerPanel.Controls.Add(rbFitToSize);
            ContainerPanel.Controls.Add(rbStretchToSize);
            ContainerPanel.Size = new System.Drawing.Size(319, 112);
            // 
            // rbStretchToSize
            // 
            rbStretchToSize.BaseColor = Color.FromArgb(20, 20, 20);
            rbStretchToSize.Checked = true;
            rbStretchToSize.Location = new System.Drawing.Point(7, 7);
            rbStretchToSize.Name = "rbStretchToSize";
            rbStretchToSize.Pushed = false;
            rbStretchToSize.Size = new System.Drawing.Size(58, 16);
            rbStretchToSize.SkinPath = "Editor/Window";
            rbStretchToSize.TabIndex = 0;
            rbStretchToSize.Text = Localization_Untranslated.Rastyanut_na_ukazannii_rasmer;
            rbStretchToSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            rbStretchToSize.CheckedChanged += rbStretchToSize_CheckedChanged;
            // 
            // rbFillImageInSize
            // 
            rbFillImageInSize.BaseColor = Color.FromArgb(20, 20, 20);
            rbFillImageInSize.Checked = false;
            rbFillImageInSize.Location = new System.Drawing.Point(7, 29);
            rbFillImageInSize.Name = "rbFillImageInSize";
            rbFillImageInSize.Pushed = false;
            rbFillImageInSize.Size = new System.Drawing.Size(115, 16);
            rbFillImageInSize.SkinPath = "Editor/Window";
            rbFillImageInSize.TabIndex = 1;
            rbFillImageInSize.Text = Localization_Untranslated.Parameteri_ukazannogo_rasmerа;
            rbFillImageInSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            rbFillImageInSize.CheckedChanged += rbFillImageInSize_CheckedChanged;
            // 
            // rbFitToSize
            // 
            rbFitToSize.BaseColor = Color.FromArgb(20, 20, 20);
            rbFitToSize.Checked = false;
            rbFitToSize.Location = new System.Drawing.Point(7, 51);
            rbFitToSize.Name = "rbFitToSize";
            rbFitToSize.Pushed = false;
            rbFitToSize.Size = new System.Drawing.Size(73, 16);
            rbFitToSize.SkinPath = "Editor/Window";
            rbFitToSize.TabIndex = 2;
            rbFitToSize.Text = Localization_Untranslated.Vpisat_v_ukazannii_rasmer;
            rbFitToSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            rbFitToSize.CheckedChanged += rbFitToSize_CheckedChanged;
            // 
            // labelWidth
            // 
            labelWidth.AutoSize = true;
            labelWidth.Location = new System.Drawing.Point(2, 3);
            labelWidth.Name = "labelWidth";
            labelWidth.Size = new System.Drawing.Size(39, 13);
            labelWidth.TabIndex = 2;
            labelWidth.Text = Localization_Untranslated.v_tochkah__X;
            // 
            // labelHeight
            // 
            labelHeight.AutoSize = true;
            labelHeight.Location = new System.Drawing.Point(91, 3);
            labelHeight.Name = "labelHeight";
            labelHeight.Size = new System.Drawing.Size(42, 13);
            labelHeight.TabIndex = 2;
            labelHeight.Text = "Y = ";
            // 
            // numWidth
            // 
            numWidth.Location = new System.Drawing.Point(41, 1);
            numWidth.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            numWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numWidth.Name = "numWidth";
            numWidth.Size = new System.Drawing.Size(47, 20);
            numWidth.TabIndex = 0;
            numWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numWidth.ValueChanged += numWidth_ValueChanged;
            // 
            // numHeight
            // 
            numHeight.Location = new System.Drawing.Point(133, 1);
            numHeight.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            numHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numHeight.Name = "numHeight";
            numHeight.Size = new System.Drawing.Size(47, 20);
            numHeight.TabIndex = 1;
            numHeight.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numHeight.ValueChanged += numHeight_ValueChanged;
            // 
            // pSize
            // 
            pSize.Controls.Add(labelWidth);
            pSize.Controls.Add(numHeight);
            pSize.Controls.Add(labelHeight);
            pSize.Controls.Add(numWidth);
            pSize.Location = new System.Drawing.Point(131, 28);
            pSize.Name = "pSize";
            pSize.Size = new System.Drawing.Size(182, 23);
            pSize.TabIndex = 4;
            // 
            // pNonClientAreaSize
            // 
            pNonClientAreaSize.Controls.Add(labelNonClientWidth);
            pNonClientAreaSize.Controls.Add(numNonClientHeight);
            pNonClientAreaSize.Controls.Add(labelNonClientHeight);
            pNonClientAreaSize.Controls.Add(numNonClientWidth);
            pNonClientAreaSize.Location = new System.Drawing.Point(131, 51);
            pNonClientAreaSize.Name = "pNonClientAreaSize";
            pNonClientAreaSize.Size = new System.Drawing.Size(182, 23);
            pNonClientAreaSize.TabIndex = 4;
            // 
            // labelNonClientWidth
            // 
            labelNonClientWidth.AutoSize = true;
            labelNonClientWidth.Location = new System.Drawing.Point(2, 3);
            labelNonClientWidth.Name = "labelNonClientWidth";
            labelNonClientWidth.Size = new System.Drawing.Size(39, 13);
            labelNonClientWidth.TabIndex = 2;
            labelNonClientWidth.Text = Localization_Untranslated.Dopustimaя_poreшnostь_razmerov;
            // 
            // numNonClientHeight
            // 
            numNonClientHeight.Location = new System.Drawing.Point(133, 1);
            numNonClientHeight.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            numNonClientHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numNonClientHeight.Name = "numNonClientHeight";
            numNonClientHeight.Size = new System.Drawing.Size(47, 20);
            numNonClientHeight.TabIndex = 1;
            numNonClientHeight.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            numNonClientHeight.ValueChanged += numNonClientHeight_ValueChanged;
            // 
            // labelNonClientHeight
            // 
            labelNonClientHeight.AutoSize = true;
            labelNonClientHeight.Location = new System.Drawing.Point(91, 3);
            labelNonClientHeight.Name = "labelNonClientHeight";
            labelNonClientHeight.Size = new System.Drawing.Size(42, 13);
            labelNonClientHeight.TabIndex = 2;
            labelNonClientHeight.Text = Localization_Untranslated._dюймов;
            // 
            // numNonClientWidth
            // 
            numNonClientWidth.Location = new System.Drawing.Point(41, 1);
            numNonClientWidth.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            numNonClientWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numNonClientWidth.Name = "numNonClientWidth";
            numNonClientWidth.Size = new System.Drawing.Size(47, 20);
            numNonClientWidth.TabIndex = 0;
            numNonClientWidth.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            numNonClientWidth.ValueChanged += numNonClientWidth_ValueChanged;
            // 
            // btCancel
            // 
            btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btCancel.BaseColor = Color.FromArgb(20, 20, 20);
            btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btCancel.Image = Editor.Properties.Resources.Cancel;
            btCancel.Location = new System.Drawing.Point(151, 83);
            btCancel.Name = "btCancel";
            btCancel.Size = new System.Drawing.Size(80, 24);
            btCancel.SkinPath = "Editor/Window";
            btCancel.TabIndex = 4;
            btCancel.Text = "Cancel";
            btCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btOK
            // 
            btOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btOK.BaseColor = Color.FromArgb(20, 20, 20);
            btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btOK.Image = Editor.Properties.Resources.OK;
            btOK.Location = new System.Drawing.Point(234, 83);
            btOK.Name = "btOK";
            btOK.Size = new System.Drawing.Size(80, 24);
            btOK.SkinPath = "Editor/Window";
            btOK.TabIndex = 3;
            btOK.Text = "OK";
            btOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FillingSizeForm
            // 
            CanSize = false;
            ClientSize = new System.Drawing.Size(329, 144);
            MaximumSize = new System.Drawing.Size(1290, 1001);
            Name = Localization_Untranslated.Spravka;
            ShowInTaskbar = false;
            StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Filling size";
            ContainerPanel.ResumeLayout(false);
            ContainerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numWidth).EndInit();
            ((System.ComponentModel.ISupportInitialize)numHeight).EndInit();
            pSize.ResumeLayout(false);
            pSize.PerformLayout();
            pNonClientAreaSize.ResumeLayout(false);
            pNonClientAreaSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numNonClientHeight).EndInit();
            ((System.ComponentModel.ISupportInitialize)numNonClientWidth).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
#pragma warning restore 1591
