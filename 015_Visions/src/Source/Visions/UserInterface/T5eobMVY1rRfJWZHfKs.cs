/*
 * Builds a fixed-size skinned dialog that holds an options panel and a single close button.
 * CreateOptions places both children in the form's ContainerPanel while layout is suspended, then
 * sets sizes, positions and form properties before resuming layout. The close button closes the
 * form on click and serves as both accept and cancel button.
 */
using System;
using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;

using Dranefen.GUI;
using Rectangle = System.Drawing.Rectangle;

namespace T5eobMVY1rRfJWZHfKs
{
    sealed class z : SkinnedForm
    {
        IContainer components;
        Ts1FheVyT9aXg1VPgcr.ab optionsPanel;
        Dranefen.GUI.Button closeButton;

        static z()
        {
        }
        void CloseButtonClick(object sender, EventArgs e)
        {
            Close();
        }


        #region Form
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        // Build the options form
        void CreateOptions()
        {
            closeButton = new Dranefen.GUI.Button();
            optionsPanel = new Ts1FheVyT9aXg1VPgcr.ab();

            // Layout is suspended on both the container and the form so the many property changes
            // below do not each trigger a relayout; both are resumed at the end.
            ContainerPanel.SuspendLayout();
            SuspendLayout();

            // Control
            ContainerPanel.Controls.Add(closeButton);
            ContainerPanel.Controls.Add(optionsPanel);

            // 
            // button1 (Close)
            // 
            closeButton.Click += CloseButtonClick;

            // Attributes and order
            ((Control)closeButton).Size = new Size(80, 22);
            ((BaseControl)closeButton).SkinPath = n.am("");
            optionsPanel.Size = new Size(390, 279);

            ((Control)closeButton).Anchor = AnchorStyles.Bottom;

            // 
            // OptionForm
            // 
            Name = n.am("");
            // Accept and cancel both point at closeButton, so Enter and Escape both act like
            // clicking it.
            AcceptButton = (IButtonControl)closeButton;
            ((Control)closeButton).Text = n.am("");
            // When the form is shown with ShowDialog, pressing this button ends it with
            // DialogResult.Cancel.
            closeButton.DialogResult = DialogResult.Cancel;

            CancelButton = (IButtonControl)closeButton;
            optionsPanel.Name = n.am("");
            optionsPanel.Font = new Font(n.am(""), 8.25F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(177)));

            closeButton.Image = null;

            ((Control)closeButton).Location = new Point(155, 255);
            ((Control)closeButton).Name = n.am("");
            ((Control)closeButton).TabIndex = 0;
            ((BaseControl)closeButton).TextAlign = ContentAlignment.MiddleCenter;

            optionsPanel.Location = new Point(0, 0);
            // At 390 pixels wide, the 80-pixel close button placed at x 155 sits centered, since
            // (390 − 80) / 2 = 155; with only a bottom anchor it stays centered if the width
            // changes.
            ContainerPanel.Size = new Size(390, 279);
            optionsPanel.MinimumSize = new Size(200, 245);
            optionsPanel.TabIndex = 1;
            // Docking to fill overrides the location and size set above, so the panel follows the
            // container, while MinimumSize keeps it from shrinking below 200×245.
            optionsPanel.Dock = DockStyle.Fill;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            CanSize = false;
            Text = n.am("");
            ClientSize = new Size(400, 311);

            ((BaseControl)closeButton).BaseColor = Color.FromArgb(20, 20, 20);

            // The container is resumed and laid out first so its children are positioned before
            // the form's own layout resumes.
            ContainerPanel.ResumeLayout(false);
            ContainerPanel.PerformLayout();
            ResumeLayout(false);
        }
        #endregion


    }
    // class
}
// namespace
