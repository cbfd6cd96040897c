using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.GUI;

namespace Dranefen.General
{
    /// <summary>
    /// The preferences dialog: a list of pages on the left, each the <see cref="Configuration.ConfigurationPanel"/> of a
    /// configuration; OK saves the configurations whose pages were opened, Cancel leaves them as they were.
    /// </summary>
    public class ApplicationPreferences : SkinnedForm
    {
        private sealed class ConfigPage
        {
            public Configuration Configuration;
            public string Title;
            public Bitmap Image;
            public ConfigurationPanel Panel;
            public bool PanelCreated;
        }

        private readonly List<ConfigPage> m_Pages = new List<ConfigPage>();
        private ListBox m_PagesList;
        private System.Windows.Forms.Panel m_PagePanel;
        private Label m_TitleLabel;
        private Dranefen.GUI.Button m_OkButton;
        private Dranefen.GUI.Button m_CancelButton;

        public ApplicationPreferences()
        {
            InitializeComponent();
        }

        /// <summary>Adds the page of a configuration, with its title and picture.</summary>
        public void AddConfigPanel(Configuration configuration, string title, Bitmap image)
        {
            ConfigPage page = new ConfigPage();
            page.Configuration = configuration;
            page.Title = title;
            page.Image = image;
            m_Pages.Add(page);
            m_PagesList.Items.Add(title);
        }

        /// <summary>Shows the page of the given configuration.</summary>
        public void SetConfigPanel(Configuration configuration)
        {
            for (int i = 0; i < m_Pages.Count; i++)
            {
                if (m_Pages[i].Configuration == configuration)
                {
                    m_PagesList.SelectedIndex = i;
                    return;
                }
            }
        }

        private void ShowPage(ConfigPage page)
        {
            if (!page.PanelCreated)
            {
                page.PanelCreated = true;
                page.Panel = page.Configuration.ConfigurationPanel;
                if (page.Panel != null)
                {
                    page.Panel.Dock = DockStyle.Fill;
                    page.Panel.UpdateConfigurationPanel();
                }
            }

            m_PagePanel.SuspendLayout();
            m_PagePanel.Controls.Clear();
            if (page.Panel != null)
                m_PagePanel.Controls.Add(page.Panel);
            m_PagePanel.ResumeLayout(true);
            m_TitleLabel.Text = page.Title;
        }

        private void OnPagesListSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_PagesList.SelectedIndex >= 0)
                ShowPage(m_Pages[m_PagesList.SelectedIndex]);
        }

        private void OnPagesListDrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;
            e.DrawBackground();
            ConfigPage page = m_Pages[e.Index];
            int x = e.Bounds.Left + 4;
            if (page.Image != null)
            {
                e.Graphics.DrawImage(page.Image, x, e.Bounds.Top + (e.Bounds.Height - 32) / 2, 32, 32);
                x += 38;
            }
            TextRenderer.DrawText(e.Graphics, page.Title, e.Font, new Rectangle(x, e.Bounds.Top, e.Bounds.Right - x, e.Bounds.Height), e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            e.DrawFocusRectangle();
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            foreach (ConfigPage page in m_Pages)
            {
                if (page.Panel != null)
                    page.Configuration.SaveConfiguration();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ConfigPage page in m_Pages)
                {
                    if (page.Panel != null)
                        page.Panel.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            m_PagesList = new ListBox();
            m_PagePanel = new System.Windows.Forms.Panel();
            m_TitleLabel = new Label();
            m_OkButton = new Dranefen.GUI.Button();
            m_CancelButton = new Dranefen.GUI.Button();
            ContainerPanel.SuspendLayout();
            SuspendLayout();

            m_PagesList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            m_PagesList.DrawMode = DrawMode.OwnerDrawFixed;
            m_PagesList.ItemHeight = 40;
            m_PagesList.IntegralHeight = false;
            m_PagesList.Location = new Point(8, 8);
            m_PagesList.Size = new Size(160, 430);
            m_PagesList.DrawItem += OnPagesListDrawItem;
            m_PagesList.SelectedIndexChanged += OnPagesListSelectedIndexChanged;

            m_TitleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_TitleLabel.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
            m_TitleLabel.Location = new Point(176, 8);
            m_TitleLabel.Size = new Size(440, 24);

            m_PagePanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_PagePanel.AutoScroll = true;
            m_PagePanel.Location = new Point(176, 36);
            m_PagePanel.Size = new Size(440, 402);

            m_OkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_OkButton.DialogResult = DialogResult.OK;
            m_OkButton.Location = new Point(460, 446);
            m_OkButton.Size = new Size(75, 23);
            m_OkButton.Text = "OK";
            m_OkButton.Click += OnOkClick;

            m_CancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_CancelButton.DialogResult = DialogResult.Cancel;
            m_CancelButton.Location = new Point(541, 446);
            m_CancelButton.Size = new Size(75, 23);
            m_CancelButton.Text = "Cancel";

            ContainerPanel.Controls.Add(m_PagesList);
            ContainerPanel.Controls.Add(m_TitleLabel);
            ContainerPanel.Controls.Add(m_PagePanel);
            ContainerPanel.Controls.Add(m_OkButton);
            ContainerPanel.Controls.Add(m_CancelButton);
            AcceptButton = m_OkButton;
            CancelButton = m_CancelButton;
            ClientSize = new Size(634, 510);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Preferences";

            ContainerPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
