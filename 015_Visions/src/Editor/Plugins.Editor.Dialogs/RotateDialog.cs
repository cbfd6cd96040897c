/*
 * Shows a small dialog where the user picks a rotation angle on an angle selector and may tick a
 * horizontal and a vertical flip, then turns that choice into one System.Drawing.RotateFlipType.
 * InitializeComponent builds the controls, places them on ContainerPanel and wires three handlers.
 * The selector's AngleChanged handler keeps the angle field current, the OK handler combines angle
 * and both check boxes into rotFlip, and Cancel sets angle back to 0. Callers read the outcome
 * through GetAngle and GetRotation. The static helpers at the end each cast their object arguments
 * and set or read one property.
 */
using System;
using Dranefen.GUI;
using System.Drawing;
using Dranefen.Editor.Properties;
using Dranefen.General;

namespace RotateFlip
{
    /// <summary>
    /// Sealed form built on SkinnedForm; ContainerPanel, CanSize and the layout calls it uses are
    /// inherited from that base.
    /// </summary>
    internal sealed class RotateFlipDialog : SkinnedForm
    {
        #region Private Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RotateFlipDialog()
        {
            // Every control field is null until this call has run, so the handlers and getters
            // depend on it.
            InitializeComponent();
        }

        /// <summary>
        /// Creates every control first, then suspends layout on the panel and the form so the many
        /// property changes below do not each trigger a layout pass; the ResumeLayout(false) and
        /// PerformLayout calls at the end of the method release it. Controls sit at fixed pixel
        /// positions inside a 241 by 122 panel, and the selector's AngleSteps is set to 90.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ok_Button = new Dranefen.GUI.Button();
            cancel_Button = new Dranefen.GUI.Button();
            hflip_CheckBox = new Dranefen.GUI.CheckBox();
            vflip_CheckBox = new Dranefen.GUI.CheckBox();
            label1 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            angle_AngleSelector = new Dranefen.GUI.AngleSelector();
            SuspendControlLayout(ContainerPanel);
            base.SuspendLayout();
            // 
            // ContainerPanel
            // 
            AddControl(ContainerPanel.Controls, angle_AngleSelector);
            ((System.Windows.Forms.Control.ControlCollection)GetControls(ContainerPanel)).Add((System.Windows.Forms.Control)label2);
            ContainerPanel.Controls.Add((System.Windows.Forms.Control)label3);
            AddControl(ContainerPanel.Controls, label4);
            AddControl(ContainerPanel.Controls, label1);
            ContainerPanel.Controls.Add((System.Windows.Forms.Control)vflip_CheckBox);
            ContainerPanel.Controls.Add((System.Windows.Forms.Control)hflip_CheckBox);
            AddControl(ContainerPanel.Controls, cancel_Button);
            ContainerPanel.Controls.Add((System.Windows.Forms.Control)ok_Button);
            SetSize(ContainerPanel, new System.Drawing.Size(241, 122));
            // 
            // ok_Button
            // 
            SetAnchor(ok_Button, System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            ok_Button.DialogResult = System.Windows.Forms.DialogResult.OK;
            SetButtonImage(ok_Button, GetButtonImage());
            ((System.Windows.Forms.Control)ok_Button).Location = new System.Drawing.Point(167, 95);
            ((System.Windows.Forms.Control)ok_Button).Name = (StringDecoder.aj(""));
            ((System.Windows.Forms.Control)ok_Button).Size = new System.Drawing.Size(70, 24);
            ((Dranefen.GUI.BaseControl)ok_Button).SkinPath = (StringDecoder.aj("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA="));
            ((System.Windows.Forms.Control)ok_Button).TabIndex = 2;
            ((System.Windows.Forms.Control)ok_Button).Text = (StringDecoder.aj("JgBPAEsA"));
            ((Dranefen.GUI.BaseControl)ok_Button).TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ((System.Windows.Forms.Control)ok_Button).Click += (ok_Button_Click);
            // 
            // cancel_Button
            // 
            ((System.Windows.Forms.Control)cancel_Button).Anchor = (((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            SetDialogResult(cancel_Button, System.Windows.Forms.DialogResult.Cancel);
            SetButtonImage(cancel_Button, Resources.q0bwDe6a9());
            ((System.Windows.Forms.Control)cancel_Button).Location = new System.Drawing.Point(94, 95);
            SetControlName(cancel_Button, StringDecoder.aj(""));
            ((System.Windows.Forms.Control)cancel_Button).Size = new System.Drawing.Size(70, 24);
            ((Dranefen.GUI.BaseControl)cancel_Button).SkinPath = (StringDecoder.aj("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA="));
            SetTabIndex(cancel_Button, 2);
            ((System.Windows.Forms.Control)cancel_Button).Text = (StringDecoder.aj("JgBDAGEAbgBjAGUAbAA="));
            ((Dranefen.GUI.BaseControl)cancel_Button).TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ((System.Windows.Forms.Control)cancel_Button).Click += (cancel_Button_Click);
            // 
            // hflip_CheckBox
            // 
            hflip_CheckBox.Checked = false;
            SetCheckState(hflip_CheckBox, System.Windows.Forms.CheckState.Unchecked);
            SetLocation(hflip_CheckBox, new System.Drawing.Point(125, 31));
            ((System.Windows.Forms.Control)hflip_CheckBox).Name = "hflip_CheckBox";
            SetPushed(hflip_CheckBox, false);
            ((System.Windows.Forms.Control)hflip_CheckBox).Size = new System.Drawing.Size(98, 17);
            SetSkinPath(hflip_CheckBox, StringDecoder.aj(""));
            ((System.Windows.Forms.Control)hflip_CheckBox).TabIndex = 4;
            ((System.Windows.Forms.Control)hflip_CheckBox).Text = (StringDecoder.aj(""));
            ((Dranefen.GUI.BaseControl)hflip_CheckBox).TextAlign = (System.Drawing.ContentAlignment.MiddleLeft);
            hflip_CheckBox.ThreeState = false;
            // 
            // vflip_CheckBox
            // 
            SetChecked(vflip_CheckBox, false);
            vflip_CheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            SetLocation(vflip_CheckBox, new System.Drawing.Point(125, 51));
            SetControlName(vflip_CheckBox, "vflip_CheckBox");
            SetPushed(vflip_CheckBox, false);
            ((System.Windows.Forms.Control)vflip_CheckBox).Size = new System.Drawing.Size(98, 17);
            ((Dranefen.GUI.BaseControl)vflip_CheckBox).SkinPath = (StringDecoder.aj(""));
            SetTabIndex(vflip_CheckBox, 4);
            SetText(vflip_CheckBox, StringDecoder.aj(""));
            ((Dranefen.GUI.BaseControl)vflip_CheckBox).TextAlign = (System.Drawing.ContentAlignment.MiddleLeft);
            vflip_CheckBox.ThreeState = false;
            // 
            // label1
            // 
            SetAutoSize(label1, true);
            label1.Location = new System.Drawing.Point(55, 7);
            SetControlName(label1, StringDecoder.aj(""));
            SetSize(label1, new System.Drawing.Size(17, 13));
            label1.TabIndex = 5;
            label1.Text = (StringDecoder.aj("MADaAg=="));
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(48, 82);
            SetControlName(label4, "label4");
            label4.Size = new System.Drawing.Size(29, 13);
            label4.TabIndex = 5;
            label4.Text = (StringDecoder.aj("MQA4ADAA2gI="));
            // 
            // label3
            // 
            SetAutoSize(label3, true);
            SetLocation(label3, new System.Drawing.Point(3, 44));
            label3.Name = "label3";
            SetSize(label3, new System.Drawing.Size(29, 13));
            label3.TabIndex = 5;
            label3.Text = (StringDecoder.aj("MgA3ADAA2gI="));
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(92, 44);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(23, 13);
            label2.TabIndex = 5;
            label2.Text = (StringDecoder.aj("OQAwANoC"));
            // 
            // angle_AngleSelector
            // 
            (angle_AngleSelector).AngleSteps = 90;
            ((System.Windows.Forms.Control)angle_AngleSelector).Location = new System.Drawing.Point(32, 22);
            SetControlName(angle_AngleSelector, StringDecoder.aj("YQBuAHMAQQBuAGcAbABlAA=="));
            ((System.Windows.Forms.Control)angle_AngleSelector).Size = new System.Drawing.Size(58, 58);
            ((System.Windows.Forms.Control)angle_AngleSelector).TabIndex = 6;
            angle_AngleSelector.AngleChanged += (angle_AngleSelector_AngleChanged);
            // 
            // RotateDialog
            // 
            SetAcceptButton(this, ok_Button);
            base.CancelButton = ((System.Windows.Forms.IButtonControl)cancel_Button);
            base.CanSize = (false);
            SetClientSize(this, new System.Drawing.Size(251, 154));
            this.MaximumSize = new System.Drawing.Size(1290, 1001);
            SetFormName(this, "RotateDialog");
            base.ShowInTaskbar = false;
            SetStartPosition(this, System.Windows.Forms.FormStartPosition.CenterParent);
            ((System.Windows.Forms.Control)this).Text = (StringDecoder.aj("UgBvAHQAYQB0AGUAIABDAGEAbgB2AGEAcwA="));
            ContainerPanel.ResumeLayout(false);
            ContainerPanel.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose (disposing true) and only
        /// when it is set; the base call runs in every case so the form still performs its own
        /// cleanup.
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

        /// <summary>
        /// Zeroes angle so GetAngle reports no rotation after a cancel; rotFlip is left as it was,
        /// which is RotateNoneFlipNone, the enum's default, if OK was never clicked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cancel_Button_Click(object sender, EventArgs e)
        {
            angle = 0;
        }

        /// <summary>
        /// Maps the stored angle and both check boxes to one RotateFlipType, using the rule that
        /// flipping on both axes equals a 180 degree turn. For example angle 90 with both boxes
        /// ticked becomes 90 + 180 = 270, so Rotate270FlipNone. With only the vertical box ticked
        /// it becomes Rotate270FlipX, because a Y flip is a 180 turn plus an X flip.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ok_Button_Click(object sender, EventArgs e)
        {
            bool hflip = IsChecked(hflip_CheckBox);
            bool vflip = IsChecked(vflip_CheckBox);
            // An angle other than 0, 90, 180 or 270 matches no case, so rotFlip keeps its previous
            // value.
            switch (angle)
            {
                // A vertical flip alone has no FlipY form in this switch, so it is written as a
                // 180 turn plus an X flip.
                case 0:
                    if (hflip && vflip)
                        rotFlip = System.Drawing.RotateFlipType.Rotate180FlipNone;
                    else if (hflip)
                        rotFlip = System.Drawing.RotateFlipType.RotateNoneFlipX;
                    else if (vflip)
                        rotFlip = System.Drawing.RotateFlipType.Rotate180FlipX;
                    else
                        rotFlip = System.Drawing.RotateFlipType.RotateNoneFlipNone;
                    break;
                case 90:
                    if (hflip && vflip)
                        rotFlip = System.Drawing.RotateFlipType.Rotate270FlipNone;
                    else if (hflip)
                        rotFlip = System.Drawing.RotateFlipType.Rotate90FlipX;
                    else if (vflip)
                        rotFlip = System.Drawing.RotateFlipType.Rotate270FlipX;
                    else
                        rotFlip = System.Drawing.RotateFlipType.Rotate90FlipNone;
                    break;
                // Both flips cancel the 180 turn here: 180 + 180 = 360, so no rotation remains.
                case 180:
                    if (hflip && vflip)
                        rotFlip = System.Drawing.RotateFlipType.RotateNoneFlipNone;
                    else if (hflip)
                        rotFlip = System.Drawing.RotateFlipType.Rotate180FlipX;
                    else if (vflip)
                        rotFlip = System.Drawing.RotateFlipType.RotateNoneFlipX;
                    else
                        rotFlip = System.Drawing.RotateFlipType.Rotate180FlipNone;
                    break;
                // Both flips wrap past a full turn: 270 + 180 = 450, which is 90 degrees.
                case 270:
                    if (hflip && vflip)
                        rotFlip = System.Drawing.RotateFlipType.Rotate90FlipNone;
                    else if (hflip)
                        rotFlip = System.Drawing.RotateFlipType.Rotate270FlipX;
                    else if (vflip)
                        rotFlip = System.Drawing.RotateFlipType.Rotate90FlipX;
                    else
                        rotFlip = System.Drawing.RotateFlipType.Rotate270FlipNone;
                    break;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void angle_AngleSelector_AngleChanged(object sender, EventArgs e)
        {
            // Copies the selector's value on every change, so the OK handler works from the last
            // value shown rather than reading the control itself.
            angle = ReadAngle(angle_AngleSelector);
        }
        #endregion

        #region Variables
        private System.ComponentModel.IContainer components;
        private Dranefen.GUI.Button ok_Button;
        private Dranefen.GUI.Button cancel_Button;
        private Dranefen.GUI.CheckBox hflip_CheckBox;
        private Dranefen.GUI.CheckBox vflip_CheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private Dranefen.GUI.AngleSelector angle_AngleSelector;
        /// <summary>
        /// Result of the last OK click; holds RotateNoneFlipNone until then.
        /// </summary>
        private System.Drawing.RotateFlipType rotFlip;
        /// <summary>
        /// Angle in degrees from the selector; 0 until AngleChanged first fires, and set back to 0
        /// by Cancel.
        /// </summary>
        private int angle;
        #endregion

        #region Properties
        /// <summary>
        /// Returns the stored field, not a fresh read of the selector.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public int GetAngle()
        {
            return angle;
        }

        /// <summary>
        /// Returns the value computed by the most recent OK click.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public System.Drawing.RotateFlipType GetRotation()
        {
            return rotFlip;
        }
        /// <summary>
        /// Each helper from here on casts its object argument to the concrete control, button,
        /// check box or form type, so passing another type throws InvalidCastException; name, text
        /// and skin path arguments are cast to string the same way.
        /// </summary>
        internal static void SuspendControlLayout(object control)
        {
            ((System.Windows.Forms.Control)control).SuspendLayout();
        }
        internal static void AddControl(object controls, object control)
        {
            ((System.Windows.Forms.Control.ControlCollection)controls).Add((System.Windows.Forms.Control)control);
        }
        internal static object GetControls(object control)
        {
            return ((System.Windows.Forms.Control)control).Controls;
        }
        internal static void SetSize(object control, System.Drawing.Size value)
        {
            ((System.Windows.Forms.Control)control).Size = value;
        }
        internal static void SetAnchor(object control, System.Windows.Forms.AnchorStyles value)
        {
            ((System.Windows.Forms.Control)control).Anchor = value;
        }
        /// <summary>
        /// Supplies the OK button's image from the editor's resource class.
        /// </summary>
        internal static object GetButtonImage()
        {
            return Dranefen.Editor.Properties.Resources.ved32U9tg();
        }
        internal static void SetButtonImage(object button, object image)
        {
            ((Dranefen.GUI.Button)button).Image = (System.Drawing.Image)image;
        }
        internal static void SetDialogResult(object button, System.Windows.Forms.DialogResult value)
        {
            ((Dranefen.GUI.Button)button).DialogResult = value;
        }
        internal static void SetControlName(object control, object name)
        {
            ((System.Windows.Forms.Control)control).Name = (string)name;
        }
        internal static void SetTabIndex(object control, int value)
        {
            ((System.Windows.Forms.Control)control).TabIndex = value;
        }
        internal static void SetCheckState(object checkBox, System.Windows.Forms.CheckState value)
        {
            ((Dranefen.GUI.CheckBox)checkBox).CheckState = value;
        }
        internal static void SetLocation(object control, System.Drawing.Point value)
        {
            ((System.Windows.Forms.Control)control).Location = value;
        }
        internal static void SetPushed(object control, bool value)
        {
            ((Dranefen.GUI.BaseControl)control).Pushed = value;
        }
        internal static void SetSkinPath(object control, object value)
        {
            ((Dranefen.GUI.BaseControl)control).SkinPath = (string)value;
        }
        internal static void SetChecked(object checkBox, bool value)
        {
            ((Dranefen.GUI.CheckBox)checkBox).Checked = value;
        }
        internal static void SetText(object control, object value)
        {
            ((System.Windows.Forms.Control)control).Text = (string)value;
        }
        internal static void SetAutoSize(object control, bool value)
        {
            ((System.Windows.Forms.Control)control).AutoSize = value;
        }
        internal static void SetAcceptButton(object form, object button)
        {
            ((System.Windows.Forms.Form)form).AcceptButton = (System.Windows.Forms.IButtonControl)button;
        }
        internal static void SetClientSize(object form, System.Drawing.Size value)
        {
            ((System.Windows.Forms.Form)form).ClientSize = value;
        }
        internal static void SetFormName(object control, object name)
        {
            ((System.Windows.Forms.Control)control).Name = (string)name;
        }
        internal static void SetStartPosition(object form, System.Windows.Forms.FormStartPosition value)
        {
            ((System.Windows.Forms.Form)form).StartPosition = value;
        }
        /// <summary>
        /// Read by the OK handler for each check box at the moment OK is clicked.
        /// </summary>
        internal static bool IsChecked(object checkBox)
        {
            return ((Dranefen.GUI.CheckBox)checkBox).Checked;
        }
        /// <summary>
        /// Read by the AngleChanged handler to refresh the angle field.
        /// </summary>
        internal static int ReadAngle(object selector)
        {
            return ((Dranefen.GUI.AngleSelector)selector).Angle;
        }
        #endregion
    }
}
