using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// Skinned message box behind <see cref="MsgBox"/>: a message with an icon and an optional preview image,
    /// its buttons, and a check box that applies the answer to all the next questions of the same kind
    /// (the answer is then OKAll, YesToAll, NoToAll...).
    /// </summary>
    public class MessageBox : SkinnedForm
    {
        private readonly Label m_MessageLabel = new Label();
        private readonly System.Windows.Forms.PictureBox m_IconBox = new System.Windows.Forms.PictureBox();
        private readonly System.Windows.Forms.PictureBox m_PreviewBox = new System.Windows.Forms.PictureBox();
        private readonly CheckBox m_ApplyForAll = new CheckBox();
        private readonly FlowLayoutPanel m_ButtonsPanel = new FlowLayoutPanel();
        private readonly List<Button> m_Buttons = new List<Button>();
        private MessageBoxIcon m_Icon = MessageBoxIcon.None;
        private MessageBoxButtons m_ButtonsType = MessageBoxButtons.OK;
        private MessageBoxDefaultButton m_DefaultButton = MessageBoxDefaultButton.Button1;
        private DialogResult m_Answer = DialogResult.None;
        private bool m_ShowApplyForAll;

        public MessageBox()
        {
            InitializeComponent();
            SetButtons(MessageBoxButtons.OK);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            CanSize = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;

            m_IconBox.Location = new Point(12, 12);
            m_IconBox.Size = new Size(32, 32);
            m_IconBox.Visible = false;

            m_MessageLabel.Location = new Point(12, 12);
            m_MessageLabel.AutoSize = false;

            m_PreviewBox.SizeMode = PictureBoxSizeMode.Zoom;
            m_PreviewBox.Visible = false;

            m_ApplyForAll.Text = "Apply to all";
            m_ApplyForAll.Visible = false;
            m_ApplyForAll.Size = new Size(200, 17);

            m_ButtonsPanel.FlowDirection = FlowDirection.RightToLeft;
            m_ButtonsPanel.Dock = DockStyle.Bottom;
            m_ButtonsPanel.Height = 36;
            m_ButtonsPanel.Padding = new Padding(6);

            ContainerPanel.Controls.Add(m_IconBox);
            ContainerPanel.Controls.Add(m_MessageLabel);
            ContainerPanel.Controls.Add(m_PreviewBox);
            ContainerPanel.Controls.Add(m_ApplyForAll);
            ContainerPanel.Controls.Add(m_ButtonsPanel);
            ResumeLayout(false);
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Message
        {
            get { return m_MessageLabel.Text; }
            set { m_MessageLabel.Text = value; }
        }

        /// <summary>
        /// Gets or sets the icon shown beside the message.
        /// </summary>
        public new MessageBoxIcon Icon
        {
            get { return m_Icon; }
            set
            {
                m_Icon = value;
                Icon icon = null;
                switch (value)
                {
                    case MessageBoxIcon.Error:
                        icon = SystemIcons.Error;
                        break;
                    case MessageBoxIcon.Warning:
                        icon = SystemIcons.Warning;
                        break;
                    case MessageBoxIcon.Information:
                        icon = SystemIcons.Information;
                        break;
                    case MessageBoxIcon.Question:
                        icon = SystemIcons.Question;
                        break;
                }
                m_IconBox.Image = icon == null ? null : icon.ToBitmap();
                m_IconBox.Visible = icon != null;
            }
        }

        public Bitmap MessagePreviewImage
        {
            get { return m_PreviewBox.Image as Bitmap; }
            set
            {
                m_PreviewBox.Image = value;
                m_PreviewBox.Visible = value != null;
            }
        }

        public string ApplyForAllText
        {
            get { return m_ApplyForAll.Text; }
            set { m_ApplyForAll.Text = value; }
        }

        public bool ApplyForAllChecked
        {
            get { return m_ApplyForAll.Checked; }
            set { m_ApplyForAll.Checked = value; }
        }

        public bool ShowApplyForAll
        {
            get { return m_ShowApplyForAll; }
            set
            {
                m_ShowApplyForAll = value;
                m_ApplyForAll.Visible = value;
            }
        }

        public MessageBoxDefaultButton DefaultButton
        {
            get { return m_DefaultButton; }
            set { m_DefaultButton = value; }
        }

        /// <summary>
        /// Gets the buttons of the message box, from the first (leftmost) to the last.
        /// </summary>
        internal IList<Button> Buttons
        {
            get { return m_Buttons; }
        }

        /// <summary>
        /// Replaces the buttons of the message box.
        /// </summary>
        public void SetButtons(MessageBoxButtons buttons)
        {
            m_ButtonsType = buttons;
            foreach (Button button in m_Buttons)
                button.Dispose();
            m_Buttons.Clear();
            m_ButtonsPanel.Controls.Clear();

            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    AddButton("OK", DialogResult.OK);
                    break;
                case MessageBoxButtons.OKCancel:
                    AddButton("OK", DialogResult.OK);
                    AddButton("Cancel", DialogResult.Cancel);
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    AddButton("Abort", DialogResult.Abort);
                    AddButton("Retry", DialogResult.Retry);
                    AddButton("Ignore", DialogResult.Ignore);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    AddButton("Yes", DialogResult.Yes);
                    AddButton("No", DialogResult.No);
                    AddButton("Cancel", DialogResult.Cancel);
                    break;
                case MessageBoxButtons.YesNo:
                    AddButton("Yes", DialogResult.Yes);
                    AddButton("No", DialogResult.No);
                    break;
                case MessageBoxButtons.RetryCancel:
                    AddButton("Retry", DialogResult.Retry);
                    AddButton("Cancel", DialogResult.Cancel);
                    break;
            }
            for (int i = m_Buttons.Count - 1; i >= 0; i--)
                m_ButtonsPanel.Controls.Add(m_Buttons[i]);
        }

        private void AddButton(string text, DialogResult result)
        {
            Button button = new Button();
            button.Text = text;
            button.Size = new Size(75, 23);
            button.Tag = result;
            button.Click += OnButtonClick;
            m_Buttons.Add(button);
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            m_Answer = (DialogResult)((Button)sender).Tag;
            DialogResult = m_Answer;
            Close();
        }

        /// <summary>
        /// Shows the message box over the owner and returns the answer.
        /// </summary>
        public DialogResultType ShowDialogForm(Control owner)
        {
            LayoutMessage();
            m_Answer = DialogResult.None;
            Form ownerForm = owner == null ? null : owner.FindForm();
            if (ownerForm != null)
                ShowDialog(ownerForm);
            else
                ShowDialog();
            return GetResult(m_Answer, ShowApplyForAll && ApplyForAllChecked);
        }

        /// <summary>
        /// The answer of the message box: the pressed button, "for all" when the check box is checked;
        /// closed without a button, the answer is Cancel when there is a Cancel button, else the only button.
        /// </summary>
        private DialogResultType GetResult(DialogResult answer, bool forAll)
        {
            if (answer == DialogResult.None)
            {
                if (m_ButtonsType == MessageBoxButtons.OKCancel || m_ButtonsType == MessageBoxButtons.YesNoCancel || m_ButtonsType == MessageBoxButtons.RetryCancel)
                    answer = DialogResult.Cancel;
                else if (m_ButtonsType == MessageBoxButtons.OK)
                    answer = DialogResult.OK;
            }
            switch (answer)
            {
                case DialogResult.OK:
                    return forAll ? DialogResultType.OKAll : DialogResultType.OK;
                case DialogResult.Cancel:
                    return forAll ? DialogResultType.CancelAll : DialogResultType.Cancel;
                case DialogResult.Abort:
                    return forAll ? DialogResultType.AbortAll : DialogResultType.Abort;
                case DialogResult.Retry:
                    return forAll ? DialogResultType.RetryAll : DialogResultType.Retry;
                case DialogResult.Ignore:
                    return forAll ? DialogResultType.IgnoreAll : DialogResultType.Ignore;
                case DialogResult.Yes:
                    return forAll ? DialogResultType.YesToAll : DialogResultType.Yes;
                case DialogResult.No:
                    return forAll ? DialogResultType.NoToAll : DialogResultType.No;
            }
            return DialogResultType.None;
        }

        private void LayoutMessage()
        {
            int left = m_IconBox.Image != null ? 56 : 12;
            Size text = TextRenderer.MeasureText(Message ?? "", Font, new Size(400, 0), TextFormatFlags.WordBreak);
            m_MessageLabel.Location = new Point(left, 12);
            m_MessageLabel.Size = new Size(Math.Max(text.Width, 200) + 4, Math.Max(text.Height, 32));
            int bottom = m_MessageLabel.Bottom + 8;
            if (m_PreviewBox.Image != null)
            {
                m_PreviewBox.Bounds = new Rectangle(left, bottom, 160, 120);
                bottom = m_PreviewBox.Bottom + 8;
            }
            if (m_ShowApplyForAll)
            {
                m_ApplyForAll.Location = new Point(left, bottom);
                bottom = m_ApplyForAll.Bottom + 8;
            }
            int width = Math.Max(m_MessageLabel.Right + 12, m_Buttons.Count * 81 + 24);
            Rectangle container = GetContainerPanelRectangle();
            ClientSize = new Size(width + ClientSize.Width - container.Width, bottom + m_ButtonsPanel.Height + ClientSize.Height - container.Height);

            int index = (int)m_DefaultButton >> 8;
            if (index < m_Buttons.Count)
            {
                AcceptButton = m_Buttons[index];
                ActiveControl = m_Buttons[index];
            }
            foreach (Button button in m_Buttons)
            {
                if ((DialogResult)button.Tag == DialogResult.Cancel || m_Buttons.Count == 1)
                    CancelButton = button;
            }
        }
    }
}
