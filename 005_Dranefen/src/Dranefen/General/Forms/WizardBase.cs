using System;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.GUI;

namespace Dranefen.General.Forms
{
    /// <summary>
    /// A wizard: the pages (<see cref="HostedPanel"/>s) of <see cref="PanelsHost"/> one after the other, a picture of the
    /// step on the left, and the Back, Next (Finish on the last page) and Cancel buttons.
    /// </summary>
    public class WizardBase : SkinnedForm
    {
        protected Dranefen.GUI.PanelsHost PanelsHost;
        protected System.Windows.Forms.PictureBox pictureboxStep;
        protected HostedPanel defaultPanel1;
        protected HostedPanel defaultPanel2;

        private Label m_StepLabel;
        private Dranefen.GUI.Button m_BackButton;
        private Dranefen.GUI.Button m_NextFinishButton;
        private Dranefen.GUI.Button m_CancelButton;
        private bool m_Finished;
        private bool m_NextEnabled = true;

        public WizardBase()
        {
            InitializeComponent();
        }

        /// <summary>Whether the user went through the last page with Finish.</summary>
        protected bool Finished
        {
            get { return m_Finished; }
        }

        /// <summary>Gets or sets whether the Next (Finish) button can be clicked.</summary>
        protected bool NextEnabled
        {
            get { return m_NextEnabled; }
            set
            {
                m_NextEnabled = value;
                m_NextFinishButton.Enabled = value;
            }
        }

        /// <summary>
        /// Goes to the next page; on the last page ends the wizard with <see cref="DialogResult.OK"/>.
        /// </summary>
        protected virtual void OnNextFinishClicked()
        {
            if (IsLastPage())
            {
                m_Finished = true;
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            PanelsHost.SelectedIndex = PanelsHost.SelectedIndex + 1;
        }

        /// <summary>Goes back to the previous page.</summary>
        protected virtual void OnBackClicked()
        {
            if (PanelsHost.SelectedIndex > 0)
                PanelsHost.SelectedIndex = PanelsHost.SelectedIndex - 1;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (PanelsHost.SelectedPanel == null && PanelsHost.HostedPanels.Count > 0)
                PanelsHost.SelectedIndex = 0;
            UpdateStep();
        }

        private bool IsLastPage()
        {
            return PanelsHost.SelectedIndex >= PanelsHost.HostedPanels.Count - 1;
        }

        private void UpdateStep()
        {
            m_StepLabel.Text = PanelsHost.SelectedPanel != null ? PanelsHost.SelectedPanel.Text : string.Empty;
            m_BackButton.Enabled = PanelsHost.SelectedIndex > 0;
            m_NextFinishButton.Text = IsLastPage() ? "Finish" : "Next >";
        }

        private void OnSelectedPanelChanged(object sender, Dranefen.GUI.PanelsHost.HostedPanelEventArgs e)
        {
            UpdateStep();
        }

        private void InitializeComponent()
        {
            PanelsHost = new Dranefen.GUI.PanelsHost();
            pictureboxStep = new System.Windows.Forms.PictureBox();
            defaultPanel1 = new HostedPanel();
            defaultPanel2 = new HostedPanel();
            m_StepLabel = new Label();
            m_BackButton = new Dranefen.GUI.Button();
            m_NextFinishButton = new Dranefen.GUI.Button();
            m_CancelButton = new Dranefen.GUI.Button();
            ContainerPanel.SuspendLayout();
            PanelsHost.SuspendLayout();
            SuspendLayout();

            PanelsHost.Controls.Add(defaultPanel1);
            PanelsHost.Controls.Add(defaultPanel2);
            PanelsHost.Location = new Point(160, 38);
            PanelsHost.Size = new Size(370, 300);
            PanelsHost.SelectedPanelChanged += OnSelectedPanelChanged;

            pictureboxStep.Location = new Point(0, 0);
            pictureboxStep.Size = new Size(150, 340);

            defaultPanel1.Text = "defaultPanel1";
            defaultPanel2.Text = "defaultPanel2";

            m_StepLabel.Location = new Point(160, 8);
            m_StepLabel.Size = new Size(370, 24);
            m_StepLabel.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);

            m_BackButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_BackButton.Location = new Point(290, 346);
            m_BackButton.Size = new Size(75, 23);
            m_BackButton.Text = "< Back";
            m_BackButton.Click += delegate { OnBackClicked(); };

            m_NextFinishButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_NextFinishButton.Location = new Point(370, 346);
            m_NextFinishButton.Size = new Size(75, 23);
            m_NextFinishButton.Text = "Next >";
            m_NextFinishButton.Click += delegate { OnNextFinishClicked(); };

            m_CancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_CancelButton.Location = new Point(450, 346);
            m_CancelButton.Size = new Size(75, 23);
            m_CancelButton.Text = "Cancel";
            m_CancelButton.DialogResult = DialogResult.Cancel;

            ContainerPanel.Controls.Add(PanelsHost);
            ContainerPanel.Controls.Add(pictureboxStep);
            ContainerPanel.Controls.Add(m_StepLabel);
            ContainerPanel.Controls.Add(m_BackButton);
            ContainerPanel.Controls.Add(m_NextFinishButton);
            ContainerPanel.Controls.Add(m_CancelButton);
            ContainerPanel.Size = new Size(530, 373);
            CancelButton = m_CancelButton;
            CanSize = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(540, 405);
            StartPosition = FormStartPosition.CenterParent;

            PanelsHost.ResumeLayout(false);
            ContainerPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
