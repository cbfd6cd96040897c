using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// About box: the program's picture, name, version and release stage.
    /// </summary>
    public class About : SkinnedForm
    {
        private readonly System.Windows.Forms.PictureBox m_Picture = new System.Windows.Forms.PictureBox();
        private readonly Label m_NameLabel = new Label();
        private readonly Label m_VersionLabel = new Label();
        private readonly Button m_OkButton = new Button();

        public About(string productName, string productVersion, string releaseStage, Bitmap image)
        {
            InitializeComponent();
            Text = "About " + productName;
            m_NameLabel.Text = productName;
            m_VersionLabel.Text = string.IsNullOrEmpty(releaseStage) ? productVersion : productVersion + " " + releaseStage;
            m_Picture.Image = image;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            CanSize = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 220);

            m_Picture.Location = new Point(12, 12);
            m_Picture.Size = new Size(128, 128);
            m_Picture.SizeMode = PictureBoxSizeMode.Zoom;

            m_NameLabel.Location = new Point(152, 16);
            m_NameLabel.Size = new Size(190, 24);
            m_NameLabel.Font = new Font(Font.FontFamily, 12f, FontStyle.Bold);

            m_VersionLabel.Location = new Point(152, 44);
            m_VersionLabel.Size = new Size(190, 20);

            m_OkButton.Text = "OK";
            m_OkButton.DialogResult = DialogResult.OK;
            m_OkButton.Size = new Size(75, 23);
            m_OkButton.Location = new Point(268, 156);

            ContainerPanel.Controls.Add(m_Picture);
            ContainerPanel.Controls.Add(m_NameLabel);
            ContainerPanel.Controls.Add(m_VersionLabel);
            ContainerPanel.Controls.Add(m_OkButton);
            AcceptButton = m_OkButton;
            CancelButton = m_OkButton;
            ResumeLayout(false);
        }
    }
}
