/*
 * Shows a skinned dialog holding one text editor control. The Apply and Cancel buttons close it
 * with OK or Cancel through their DialogResult. The caller then reads the text, font, color and
 * right-to-left setting through read-only properties that forward to the editor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.GUI;
namespace Dranefen.Plugins.AutoDesigner
{
    public class TextEditorDialog : SkinnedForm
    {
        private System.ComponentModel.IContainer components = null;
        private Dranefen.GUI.Button bBtnApply;
        private Dranefen.GUI.Button bBtnCancel;
        private TextEditorControl textEditorControl1;

        public TextEditorDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each property reads the editor's current value on every call, not a copy taken when the
        /// dialog closes.
        /// </summary>
        public string ItemText
        {
            get { return this.textEditorControl1.Text; }
        }

        public Font SelectedFont
        {
            get { return this.textEditorControl1.SelectedFont; }
        }

        public Color SelectedFontColor
        {
            get { return this.textEditorControl1.SelectedFontColor; }
        }

        public bool TextRightToLeft
        {
            get { return this.textEditorControl1.TextRightToLeft; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the controls are added and sized, then resumed on the panel
        /// before the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.bBtnApply = new Dranefen.GUI.Button();
            this.bBtnCancel = new Dranefen.GUI.Button();
            this.textEditorControl1 = new TextEditorControl();
            this.ContainerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContainerPanel
            // 
            this.ContainerPanel.Controls.Add(this.bBtnCancel);
            this.ContainerPanel.Controls.Add(this.bBtnApply);
            this.ContainerPanel.Controls.Add(this.textEditorControl1);
            this.ContainerPanel.Size = new System.Drawing.Size(479, 302);
            // 
            // bBtnApply
            // 
            this.bBtnApply.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.bBtnApply.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
            this.bBtnApply.DialogResult = DialogResult.OK;
            this.bBtnApply.Image = null;
            this.bBtnApply.Location = new System.Drawing.Point(395, 276);
            this.bBtnApply.Name = Utilities.DecodeBase64Unicode("YgB0AG4AQQBwAHAAbAB5AA==");
            this.bBtnApply.Size = new System.Drawing.Size(80, 22);
            this.bBtnApply.SkinPath = Utilities.DecodeBase64Unicode("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.bBtnApply.TabIndex = 1;
            this.bBtnApply.Text = Utilities.DecodeBase64Unicode("QQBwAHAAbAB5AA==");
            this.bBtnApply.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bBtnCancel
            // 
            this.bBtnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.bBtnCancel.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
            this.bBtnCancel.DialogResult = DialogResult.Cancel;
            this.bBtnCancel.Image = null;
            this.bBtnCancel.Location = new System.Drawing.Point(313, 276);
            this.bBtnCancel.Name = Utilities.DecodeBase64Unicode("");
            this.bBtnCancel.Size = new System.Drawing.Size(80, 22);
            this.bBtnCancel.SkinPath = Utilities.DecodeBase64Unicode("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
            this.bBtnCancel.TabIndex = 2;
            this.bBtnCancel.Text = Utilities.DecodeBase64Unicode("");
            this.bBtnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textEditorControl1
            // 
            this.textEditorControl1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.textEditorControl1.Location = new System.Drawing.Point(0, 0);
            this.textEditorControl1.Name = Utilities.DecodeBase64Unicode("dABlAHgAdABFAGQAaQB0AG8AcgBDAG8AbgB0AHIAbwBsADEA");
            this.textEditorControl1.SelectedFont = null;
            this.textEditorControl1.SelectedFontColor = System.Drawing.Color.Black;
            this.textEditorControl1.Size = new System.Drawing.Size(479, 276);
            this.textEditorControl1.TabIndex = 0;
            this.textEditorControl1.TextRightToLeft = false;
            // 
            // TextEditorDialog
            // 
            base.ClientSize = new System.Drawing.Size(489, 334);
            this.Name = Utilities.DecodeBase64Unicode("");
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Utilities.DecodeBase64Unicode("VABlAHgAdAAgAEUAZABpAHQAbwByAA==");
            this.ContainerPanel.ResumeLayout(false);
            this.ContainerPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
