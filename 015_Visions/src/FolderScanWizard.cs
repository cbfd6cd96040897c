/*
 * Runs a wizard that picks image folders and links photo-sharing accounts. The folder page starts
 * with every logical drive selected. On advancing, the selection is either filtered through a scan
 * dialog that keeps folders meeting a minimum image count or copied unchanged, and the result is
 * kept in selectedFolders. Closing with an OK result hands those folders to the shared folder
 * settings. The accounts page registers an authorised account in the session registry and advances
 * the wizard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dranefen.Global;

public sealed class FolderScanWizard : Dranefen.General.Forms.WizardBase
{
    private IContainer components;
    private Dranefen.GUI.HostedPanel fileTypesPanel;
    private Label selectFoldersLabel;
    private Label fileTypesLabel;
    private LinkLabel flickrLinkLabel;
    private LinkLabel fileTypesLinkLabel;
    private PictureBox secondServicePictureBox;
    private PictureBox firstServicePictureBox;
    private Label servicesLabel;
    private Label accountsLabel;
    private Label servicesSeparatorLabel;
    private PictureBox foldersPictureBox;
    private PictureBox fileTypesPictureBox;
    private PictureBox accountsPictureBox;
    private Dranefen.GUI.PathChooser pathChooser;
    private Dranefen.GUI.CheckBox filterCheckBox;
    private NumericUpDown minimumImagesUpDown;
    private Label imagesLabel;
    private Label accountsHintLabel;
    private Label fileTypesHintLabel;
    private string[] selectedFolders;

    public FolderScanWizard()
    {
        // Must follow InitializeComponent, which sets the chooser's directories to null and its
        // selection from resources; this replaces both with the drive list.
        InitializeComponent();
        LoadDrives();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Besides layout, this wires the account link's click handler. After the auth dialog returns
    /// OK, any registry entry whose Description equals the user's NSID is removed. The new provider
    /// is then added with its token, user name and NSID, connectors are saved and the wizard
    /// advances.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FolderScanWizard));
        this.selectFoldersLabel = new Label();
        this.fileTypesPanel = new Dranefen.GUI.HostedPanel();
        this.fileTypesHintLabel = new Label();
        this.fileTypesPictureBox = new PictureBox();
        this.fileTypesLinkLabel = new LinkLabel();
        this.fileTypesLabel = new Label();
        this.flickrLinkLabel = new LinkLabel();
        this.secondServicePictureBox = new PictureBox();
        this.firstServicePictureBox = new PictureBox();
        this.servicesLabel = new Label();
        this.accountsLabel = new Label();
        this.servicesSeparatorLabel = new Label();
        this.foldersPictureBox = new PictureBox();
        this.accountsPictureBox = new PictureBox();
        this.pathChooser = new Dranefen.GUI.PathChooser();
        this.filterCheckBox = new Dranefen.GUI.CheckBox();
        this.minimumImagesUpDown = new NumericUpDown();
        this.imagesLabel = new Label();
        this.accountsHintLabel = new Label();
        this.PanelsHost.SuspendLayout();
        ((ISupportInitialize)(this.pictureboxStep)).BeginInit();
        this.defaultPanel1.SuspendLayout();
        this.defaultPanel2.SuspendLayout();
        this.ContainerPanel.SuspendLayout();
        this.fileTypesPanel.SuspendLayout();
        ((ISupportInitialize)(this.fileTypesPictureBox)).BeginInit();
        ((ISupportInitialize)(this.secondServicePictureBox)).BeginInit();
        ((ISupportInitialize)(this.firstServicePictureBox)).BeginInit();
        ((ISupportInitialize)(this.foldersPictureBox)).BeginInit();
        ((ISupportInitialize)(this.accountsPictureBox)).BeginInit();
        ((ISupportInitialize)(this.pathChooser)).BeginInit();
        ((ISupportInitialize)(this.minimumImagesUpDown)).BeginInit();
        this.SuspendLayout();

        this.PanelsHost.Controls.Add(this.fileTypesPanel);
        this.PanelsHost.Location = new Point(160, 38);
        this.PanelsHost.Size = new Size(370, 303);
        this.PanelsHost.TabIndex = 0;
        this.PanelsHost.Controls.SetChildIndex(this.fileTypesPanel, 0);
        this.PanelsHost.Controls.SetChildIndex(this.defaultPanel2, 0);
        this.PanelsHost.Controls.SetChildIndex(this.defaultPanel1, 0);

        this.pictureboxStep.Image = ((Image)(resources.GetObject(StringDecryptor.DecryptString(-949703047))));
        this.pictureboxStep.Size = new Size(150, 341);

        this.defaultPanel1.Controls.Add(this.pathChooser);
        this.defaultPanel1.Controls.Add(this.filterCheckBox);
        this.defaultPanel1.Controls.Add(this.minimumImagesUpDown);
        this.defaultPanel1.Controls.Add(this.imagesLabel);
        this.defaultPanel1.Controls.Add(this.foldersPictureBox);
        this.defaultPanel1.Controls.Add(this.selectFoldersLabel);
        this.defaultPanel1.Size = new Size(370, 303);
        this.defaultPanel1.Text = StringDecryptor.DecryptString(-949703086);

        this.defaultPanel2.Controls.Add(this.accountsHintLabel);
        this.defaultPanel2.Controls.Add(this.accountsPictureBox);
        this.defaultPanel2.Controls.Add(this.servicesSeparatorLabel);
        this.defaultPanel2.Controls.Add(this.accountsLabel);
        this.defaultPanel2.Controls.Add(this.servicesLabel);
        this.defaultPanel2.Controls.Add(this.secondServicePictureBox);
        this.defaultPanel2.Controls.Add(this.firstServicePictureBox);
        this.defaultPanel2.Controls.Add(this.flickrLinkLabel);
        this.defaultPanel2.Size = new Size(370, 303);
        this.defaultPanel2.Text = StringDecryptor.DecryptString(-949703118);

        this.ContainerPanel.Size = new Size(530, 373);

        this.selectFoldersLabel.Location = new Point(110, 11);
        this.selectFoldersLabel.Name = StringDecryptor.DecryptString(-949703147);
        this.selectFoldersLabel.Size = new Size(253, 40);
        this.selectFoldersLabel.TabIndex = 0;
        this.selectFoldersLabel.Text = StringDecryptor.DecryptString(-949703153);

        this.fileTypesPanel.Controls.Add(this.fileTypesHintLabel);
        this.fileTypesPanel.Controls.Add(this.fileTypesPictureBox);
        this.fileTypesPanel.Controls.Add(this.fileTypesLinkLabel);
        this.fileTypesPanel.Controls.Add(this.fileTypesLabel);
        this.fileTypesPanel.Image = null;
        this.fileTypesPanel.Location = new Point(0, 0);
        this.fileTypesPanel.Name = StringDecryptor.DecryptString(-949703040);
        this.fileTypesPanel.Size = new Size(370, 303);
        this.fileTypesPanel.TabFontColor = Color.Empty;
        this.fileTypesPanel.Text = StringDecryptor.DecryptString(-949702789);

        this.fileTypesHintLabel.AutoSize = true;
        this.fileTypesHintLabel.Location = new Point(3, 51);
        this.fileTypesHintLabel.Name = StringDecryptor.DecryptString(-949665775);
        this.fileTypesHintLabel.Size = new Size(249, 13);
        this.fileTypesHintLabel.TabIndex = 6;
        this.fileTypesHintLabel.Text = StringDecryptor.DecryptString(-949702828);

        this.fileTypesPictureBox.Image = ImageResources.GetBitmap22();
        this.fileTypesPictureBox.Location = new Point(0, 0);
        this.fileTypesPictureBox.Name = StringDecryptor.DecryptString(-949643293);
        this.fileTypesPictureBox.Size = new Size(48, 48);
        this.fileTypesPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
        this.fileTypesPictureBox.TabIndex = 5;
        this.fileTypesPictureBox.TabStop = false;

        this.fileTypesLinkLabel.AutoSize = true;
        this.fileTypesLinkLabel.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.fileTypesLinkLabel.Location = new Point(205, 73);
        this.fileTypesLinkLabel.Name = StringDecryptor.DecryptString(-949702893);
        this.fileTypesLinkLabel.Size = new Size(158, 13);
        this.fileTypesLinkLabel.TabIndex = 4;
        this.fileTypesLinkLabel.TabStop = true;
        this.fileTypesLinkLabel.Text = StringDecryptor.DecryptString(-949702668);
        this.fileTypesLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnFileTypesLinkClicked);

        this.fileTypesLabel.Location = new Point(46, 3);
        this.fileTypesLabel.Name = StringDecryptor.DecryptString(-949681592);
        this.fileTypesLabel.Size = new Size(324, 28);
        this.fileTypesLabel.TabIndex = 2;
        this.fileTypesLabel.Text = StringDecryptor.DecryptString(-949702695);

        this.flickrLinkLabel.AutoSize = true;
        this.flickrLinkLabel.Font = new Font(StringDecryptor.DecryptString(-949639828), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.flickrLinkLabel.Location = new Point(173, 74);
        this.flickrLinkLabel.Name = StringDecryptor.DecryptString(-949703571);
        this.flickrLinkLabel.Size = new Size(190, 13);
        this.flickrLinkLabel.TabIndex = 3;
        this.flickrLinkLabel.TabStop = true;
        this.flickrLinkLabel.Text = StringDecryptor.DecryptString(-949703612);
        this.flickrLinkLabel.Click += new EventHandler((object sender, EventArgs e) =>
        {
            FlickrAuthForm authForm = new FlickrAuthForm();
            System.Windows.Forms.DialogResult result = authForm.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                bool exists = false;
                foreach (PhotoMetaData account in PhotoBrowserPanel.Session.GetRegistry())
                {
                    if (authForm.GetAuth().User.NSID == account.Description)
                    {
                        exists = true;
                        break;
                    }
                }
                if (exists)
                {
                    PhotoBrowserPanel.Session.GetRegistry().RemoveById(authForm.GetAuth().User.NSID);
                }
                PhotoBrowserPanel.Session.GetRegistry().AddProvider(authForm.GetTargetProvider(), authForm.GetAuth().Token, authForm.GetAuth().User.UserName, authForm.GetAuth().User.NSID);
                PhotoBrowserPanel.Session.SaveConnectors();
                base.OnNextFinishClicked();
            }
        });

        this.secondServicePictureBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.secondServicePictureBox.Cursor = Cursors.Hand;
        this.secondServicePictureBox.Image = ImageResources.GetBitmap01();
        this.secondServicePictureBox.Location = new Point(128, 278);
        this.secondServicePictureBox.Name = StringDecryptor.DecryptString(-949678592);
        this.secondServicePictureBox.Size = new Size(25, 19);
        this.secondServicePictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
        this.secondServicePictureBox.TabIndex = 17;
        this.secondServicePictureBox.TabStop = false;
        this.secondServicePictureBox.Click += new EventHandler(this.OnSecondServiceClicked);

        this.firstServicePictureBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.firstServicePictureBox.Cursor = Cursors.Hand;
        this.firstServicePictureBox.Image = ImageResources.GetBitmap17();
        this.firstServicePictureBox.Location = new Point(58, 273);
        this.firstServicePictureBox.Name = StringDecryptor.DecryptString(-949678352);
        this.firstServicePictureBox.Size = new Size(50, 28);
        this.firstServicePictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
        this.firstServicePictureBox.TabIndex = 16;
        this.firstServicePictureBox.TabStop = false;
        this.firstServicePictureBox.Click += new EventHandler(this.OnFirstServiceClicked);

        this.servicesLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.servicesLabel.AutoSize = true;
        this.servicesLabel.Font = new Font(StringDecryptor.DecryptString(-949639828), 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.servicesLabel.Location = new Point(2, 282);
        this.servicesLabel.Name = StringDecryptor.DecryptString(-949639637);
        this.servicesLabel.Size = new Size(56, 11);
        this.servicesLabel.TabIndex = 18;
        this.servicesLabel.Text = StringDecryptor.DecryptString(-949703638);

        this.accountsLabel.Location = new Point(48, 2);
        this.accountsLabel.Name = StringDecryptor.DecryptString(-949640511);
        this.accountsLabel.Size = new Size(319, 46);
        this.accountsLabel.TabIndex = 19;
        this.accountsLabel.Text = StringDecryptor.DecryptString(-949703651);

        this.servicesSeparatorLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.servicesSeparatorLabel.AutoSize = true;
        this.servicesSeparatorLabel.Font = new Font(StringDecryptor.DecryptString(-949639828), 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.servicesSeparatorLabel.Location = new Point(108, 282);
        this.servicesSeparatorLabel.Name = StringDecryptor.DecryptString(-949639307);
        this.servicesSeparatorLabel.Size = new Size(20, 11);
        this.servicesSeparatorLabel.TabIndex = 20;
        this.servicesSeparatorLabel.Text = StringDecryptor.DecryptString(-949703300);

        this.foldersPictureBox.Image = ImageResources.GetBitmap32();
        this.foldersPictureBox.Location = new Point(9, 6);
        this.foldersPictureBox.Name = StringDecryptor.DecryptString(-949643516);
        this.foldersPictureBox.Size = new Size(100, 50);
        this.foldersPictureBox.TabIndex = 22;
        this.foldersPictureBox.TabStop = false;

        this.accountsPictureBox.Image = ImageResources.GetBitmap31();
        this.accountsPictureBox.Location = new Point(0, 0);
        this.accountsPictureBox.Name = StringDecryptor.DecryptString(-949641748);
        this.accountsPictureBox.Size = new Size(48, 48);
        this.accountsPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
        this.accountsPictureBox.TabIndex = 21;
        this.accountsPictureBox.TabStop = false;

        this.pathChooser.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.pathChooser.ImageIndex = 0;
        this.pathChooser.InitalDirectories = null;
        this.pathChooser.Location = new Point(9, 62);
        this.pathChooser.Name = StringDecryptor.DecryptString(-949703322);
        this.pathChooser.SelectedImageIndex = 0;
        this.pathChooser.SelectedNode = null;
        this.pathChooser.SelectedPaths = ((List<string>)(resources.GetObject(StringDecryptor.DecryptString(-949703335))));
        this.pathChooser.Size = new Size(354, 211);
        this.pathChooser.TabIndex = 26;
        this.pathChooser.Text = StringDecryptor.DecryptString(-949703370);

        this.filterCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.filterCheckBox.BaseColor = Color.FromArgb(20, 20, 20);
        this.filterCheckBox.Checked = true;
        this.filterCheckBox.CheckState = CheckState.Checked;
        this.filterCheckBox.Location = new Point(9, 279);
        this.filterCheckBox.Name = StringDecryptor.DecryptString(-949703381);
        this.filterCheckBox.Pushed = false;
        this.filterCheckBox.Size = new Size(242, 17);
        this.filterCheckBox.SkinPath = StringDecryptor.DecryptString(-949639883);
        this.filterCheckBox.TabIndex = 23;
        this.filterCheckBox.Text = StringDecryptor.DecryptString(-949703420);
        this.filterCheckBox.TextAlign = ContentAlignment.MiddleLeft;
        this.filterCheckBox.ThreeState = false;

        this.minimumImagesUpDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.minimumImagesUpDown.Location = new Point(251, 278);
        this.minimumImagesUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
        this.minimumImagesUpDown.Name = StringDecryptor.DecryptString(-949703208);
        this.minimumImagesUpDown.Size = new Size(44, 20);
        this.minimumImagesUpDown.TabIndex = 24;
        this.minimumImagesUpDown.TextAlign = HorizontalAlignment.Center;
        this.minimumImagesUpDown.Value = new decimal(new int[] { 25, 0, 0, 0 });

        this.imagesLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.imagesLabel.AutoSize = true;
        this.imagesLabel.Location = new Point(295, 281);
        this.imagesLabel.Name = StringDecryptor.DecryptString(-949640384);
        this.imagesLabel.Size = new Size(49, 13);
        this.imagesLabel.TabIndex = 25;
        this.imagesLabel.Text = StringDecryptor.DecryptString(-949703245);

        this.accountsHintLabel.AutoSize = true;
        this.accountsHintLabel.Location = new Point(1, 51);
        this.accountsHintLabel.Name = StringDecryptor.DecryptString(-949639528);
        this.accountsHintLabel.Size = new Size(228, 13);
        this.accountsHintLabel.TabIndex = 22;
        this.accountsHintLabel.Text = StringDecryptor.DecryptString(-949703261);

        this.ClientSize = new Size(540, 405);
        this.Icon = ((Icon)(resources.GetObject(StringDecryptor.DecryptString(-949649397))));
        this.MaximumSize = new Size(1290, 1001);
        this.Name = StringDecryptor.DecryptString(-949704071);
        this.ShowIcon = true;
        this.ShowInTaskbar = true;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = StringDecryptor.DecryptString(-949704081);

        this.PanelsHost.ResumeLayout(false);
        ((ISupportInitialize)(this.pictureboxStep)).EndInit();
        this.defaultPanel1.ResumeLayout(false);
        this.defaultPanel1.PerformLayout();
        this.defaultPanel2.ResumeLayout(false);
        this.defaultPanel2.PerformLayout();
        this.ContainerPanel.ResumeLayout(false);
        this.ContainerPanel.PerformLayout();
        this.fileTypesPanel.ResumeLayout(false);
        this.fileTypesPanel.PerformLayout();
        ((ISupportInitialize)(this.fileTypesPictureBox)).EndInit();
        ((ISupportInitialize)(this.secondServicePictureBox)).EndInit();
        ((ISupportInitialize)(this.firstServicePictureBox)).EndInit();
        ((ISupportInitialize)(this.foldersPictureBox)).EndInit();
        ((ISupportInitialize)(this.accountsPictureBox)).EndInit();
        ((ISupportInitialize)(this.pathChooser)).EndInit();
        ((ISupportInitialize)(this.minimumImagesUpDown)).EndInit();
        this.ResumeLayout(false);
    }

    private void LoadDrives()
    {
        string[] drives = Environment.GetLogicalDrives();
        pathChooser.InitalDirectories = drives;
        pathChooser.SelectedPaths = new List<string>(drives);
    }

    protected override void OnNextFinishClicked()
    {
        if (PanelsHost.SelectedPanel == defaultPanel1)
        {
            if (pathChooser.SelectedPaths.Count == 0)
            {
                Dranefen.GUI.MsgBox.Show(StringDecryptor.DecryptString(-949704122), StringDecryptor.DecryptString(-949704188), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, this);
                return;
            }
            if (filterCheckBox.Checked)
            {
                // The cast truncates the spinner's decimal; the designer bounds it to 0 to 10000
                // with 25 as default.
                int minimumImages = (int)minimumImagesUpDown.Value;
                string[] paths = new string[pathChooser.SelectedPaths.Count];
                for (int i = 0; i < pathChooser.SelectedPaths.Count; i++)
                {
                    paths[i] = pathChooser.SelectedPaths[i];
                }
                FolderScanDialog scanDialog = new FolderScanDialog(minimumImages, paths, 8);
                System.Windows.Forms.DialogResult result = scanDialog.ShowDialog(this);
                // A scan that does not end with OK asks for confirmation, defaulting to No, which
                // stays on the page; Yes advances without changing selectedFolders.
                if (result != System.Windows.Forms.DialogResult.OK)
                {
                    Dranefen.GUI.DialogResultType answer = Dranefen.GUI.MsgBox.Show(StringDecryptor.DecryptString(-949703940), StringDecryptor.DecryptString(-949704012), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, this);
                    if (answer == Dranefen.GUI.DialogResultType.No)
                    {
                        return;
                    }
                }
                else
                {
                    // An empty scan result is confirmed the same way; Yes stores an empty array.
                    if (scanDialog.GetResultPaths().Count == 0)
                    {
                        Dranefen.GUI.DialogResultType answer = Dranefen.GUI.MsgBox.Show(StringDecryptor.DecryptString(-949704021), StringDecryptor.DecryptString(-949703836), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, this);
                        if (answer == Dranefen.GUI.DialogResultType.No)
                        {
                            return;
                        }
                    }
                    selectedFolders = scanDialog.GetResultPaths().ToArray();
                }
            }
            else
            {
                selectedFolders = new string[pathChooser.SelectedPaths.Count];
                pathChooser.SelectedPaths.CopyTo(selectedFolders, 0);
            }
        }
        // Other pages, and accepted folder choices, advance through the base wizard.
        base.OnNextFinishClicked();
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        // Any close before the wizard finishes asks for confirmation; No cancels the close.
        if (!Finished)
        {
            Dranefen.GUI.DialogResultType answer = Dranefen.GUI.MsgBox.Show(StringDecryptor.DecryptString(-949703843), StringDecryptor.DecryptString(-949703709), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, this);
            if (answer == Dranefen.GUI.DialogResultType.No)
            {
                e.Cancel = true;
            }
        }
        // Checked after the prompt, so a cancelled close never adds folders; the null check skips
        // a close where no selection was stored.
        if (base.DialogResult == System.Windows.Forms.DialogResult.OK && !e.Cancel && selectedFolders != null)
        {
            ImageBrowserPanel.folderSettings.AddFolders(selectedFolders);
        }
        base.OnFormClosing(e);
    }

    private void OnFileTypesLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        GlobalConfigurationPanel.StartElevatedFileTypeDialog(this);
    }

    private void OnFirstServiceClicked(object sender, EventArgs e)
    {
        Dranefen.General.Web.Services.OpenUrl(StringDecryptor.DecryptString(-949678630));
    }

    private void OnSecondServiceClicked(object sender, EventArgs e)
    {
        Dranefen.General.Web.Services.OpenUrl(StringDecryptor.DecryptString(-949678666));
    }
}
