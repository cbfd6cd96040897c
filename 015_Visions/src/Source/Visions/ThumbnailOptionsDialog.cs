/*
 * A fixed-size skinned dialog that loads the profile for a user id into a FlickrProfileView
 * filling its container. One button serves as both accept and cancel, and it closes the dialog.
 */
using System.ComponentModel;
using Dranefen.General;
using System.Drawing;
using Dranefen.GUI;
using System.Windows.Forms;
using Button = Dranefen.GUI.Button;

namespace Dranefen.Visions
{
    sealed class ThumbnailOptionsDialog : SkinnedForm
    {
        private IContainer components;
        private FlickrProfileView profileView;
        private Button closeButton;

        public ThumbnailOptionsDialog(string userId)
        {
            InitializeComponent();
            // This runs after InitializeComponent because profileView is created there.
            profileView.LoadProfile(userId);
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            closeButton = new Button();
            profileView = new FlickrProfileView();
            ContainerPanel.SuspendLayout();
            SuspendLayout();
            // ContainerPanel
            ContainerPanel.Controls.Add(closeButton);
            ContainerPanel.Controls.Add(profileView);
            ContainerPanel.Size = new Size(390, 279);
            // closeButton
            closeButton.Anchor = AnchorStyles.Bottom;
            closeButton.BaseColor = Color.FromArgb(20, 20, 20);
            closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            closeButton.Image = null;
            closeButton.Location = new Point(155, 255);
            closeButton.Name = StringDecryptor.DecryptString(-949638976);
            closeButton.Size = new Size(80, 22);
            closeButton.SkinPath = StringDecryptor.DecryptString(-949639332);
            closeButton.TabIndex = 0;
            closeButton.Text = StringDecryptor.DecryptString(-949620256);
            closeButton.TextAlign = ContentAlignment.MiddleCenter;
            closeButton.Click += (sender, e) =>
            {
                Close();
            };
            // profileView
            profileView.Dock = DockStyle.Fill;
            profileView.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            profileView.Location = new Point(0, 0);
            profileView.MinimumSize = new Size(200, 245);
            profileView.Name = StringDecryptor.DecryptString(-949680343);
            profileView.Size = new Size(390, 279);
            profileView.TabIndex = 1;
            // ThumbnailOptionsDialog
            AcceptButton = closeButton;
            CancelButton = closeButton;
            CanSize = false;
            ClientSize = new Size(400, 311);
            Name = StringDecryptor.DecryptString(-949680353);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = StringDecryptor.DecryptString(-949680137);
            ContainerPanel.ResumeLayout(false);
            ContainerPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
