/*
 * A Windows Forms user control that shows one account's details: ID, names, location, photos and
 * profile URLs, and photo statistics. LoadProfile fetches a Person through the connector, fills
 * the labels and link labels, and stores the id so RefreshProfile and the refresh button can
 * repeat the fetch. ClearProfile puts the fields back to the "-" placeholder. A link label's
 * LinkArea length also marks whether it holds a loaded URL, and the link and copy handlers act
 * only when it is nonzero. One context menu entry builds a mailto link whose subject and HTML body
 * depend on whether the loaded account is the caller's own.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using Dranefen.Global;
using Dranefen.GUI;
using Dranefen.FlickrServices;

#endregion

/// <summary>
/// Keeps the last loaded Person and its id between calls, so the refresh button and the mail
/// request work on whatever LoadProfile last stored.
/// </summary>
internal sealed class FlickrProfileView : UserControl {
    /// <summary>
    /// Supplies both the caller identity used for isOwnAccount and the People_GetInfo lookup; every
    /// load goes through it.
    /// </summary>
    private FlickrConnector connector;
    /// <summary>
    /// Written only at the end of a successful LoadProfile, so after a failed load it still holds
    /// the previous id and RefreshProfile repeats that older lookup.
    /// </summary>
    private string userId;
    /// <summary>
    /// True after a successful LoadProfile and false after ClearProfile; a failed load leaves it as
    /// it was. Exposed through IsLoaded.
    /// </summary>
    private bool loaded;
    /// <summary>
    /// Assigned as soon as People_GetInfo returns, before any label is filled, so it can be set
    /// even when the rest of the load throws. ClearProfile leaves it untouched.
    /// </summary>
    private Person person;
    /// <summary>
    /// Computed at the start of each LoadProfile and read by mnuSendRequest_Click to choose the
    /// subject and body template.
    /// </summary>
    private bool isOwnAccount;

    /// <summary>
    /// Takes its connector from the shared session, so the control can be created without
    /// arguments, for example by a designer.
    /// </summary>
    public FlickrProfileView() {
        this.connector = PhotoBrowserPanel.Session.CreateDefaultConnector();

        this.InitializeComponent();
    }

    /// <summary>
    /// Uses the given connector for all lookups instead of the session default.
    /// </summary>
    public FlickrProfileView(FlickrConnector Connector) {
        this.connector = Connector;
        this.InitializeComponent();
    }

    /// <summary>
    /// Disposing components also disposes the two context menus, because InitializeComponent
    /// created them with that container.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (this.components != null) {
                this.components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. pnlBottom is added after pnlMain, so WinForms docks it first at the
    /// bottom and pnlMain fills the rest. Inside pnlMain the groups are docked in reverse order of
    /// adding: grpAccount at the top (y 0), grpUrls below it (y 87), and grpStatistic filling the
    /// remainder (y 146). Both link labels start with LinkArea (0, 0) and the refresh button starts
    /// disabled, so nothing opens or refreshes before the first load.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        this.profileMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.mnuOpenProfile = new System.Windows.Forms.ToolStripMenuItem();
        this.mnuCopyProfile = new System.Windows.Forms.ToolStripMenuItem();
        this.photosMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.mnuOpenPhotos = new System.Windows.Forms.ToolStripMenuItem();
        this.mnuCopyPhotos = new System.Windows.Forms.ToolStripMenuItem();
        this.mnuSendRequest = new System.Windows.Forms.ToolStripMenuItem();
        this.grpAccount = new Dranefen.GUI.GroupBox();
        this.lblIDCaption = new System.Windows.Forms.Label();
        this.lblUserNameCaption = new System.Windows.Forms.Label();
        this.lblRealNameCaption = new System.Windows.Forms.Label();
        this.lblLocation = new System.Windows.Forms.Label();
        this.lblRealName = new System.Windows.Forms.Label();
        this.lblUserName = new System.Windows.Forms.Label();
        this.lblID = new System.Windows.Forms.Label();
        this.lblLocationCaption = new System.Windows.Forms.Label();
        this.cmdRefresh = new Dranefen.GUI.IconButton();
        this.grpUrls = new Dranefen.GUI.GroupBox();
        this.lnkProfile = new System.Windows.Forms.LinkLabel();
        this.lnkPhotos = new System.Windows.Forms.LinkLabel();
        this.lblPhotosUrlCaption = new System.Windows.Forms.Label();
        this.lblProfileUrlCaption = new System.Windows.Forms.Label();
        this.grpStatistic = new Dranefen.GUI.GroupBox();
        this.lblFirstUploadCaption = new System.Windows.Forms.Label();
        this.lblFirstTakenCaption = new System.Windows.Forms.Label();
        this.lblPhotoCountCaption = new System.Windows.Forms.Label();
        this.lblPhotosCount = new System.Windows.Forms.Label();
        this.lblFirstTaken = new System.Windows.Forms.Label();
        this.lblFirstUpload = new System.Windows.Forms.Label();
        this.pnlMain = new System.Windows.Forms.Panel();
        this.pnlBottom = new System.Windows.Forms.Panel();
        this.profileMenu.SuspendLayout();
        this.photosMenu.SuspendLayout();
        this.grpAccount.SuspendLayout();
        this.grpUrls.SuspendLayout();
        this.grpStatistic.SuspendLayout();
        this.pnlMain.SuspendLayout();
        this.pnlBottom.SuspendLayout();
        this.SuspendLayout();
        // 
        // profileMenu
        // 
        this.profileMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mnuOpenProfile,
        this.mnuCopyProfile})
        ;
        this.profileMenu.Name = "ContextMenuStrip1";
        this.profileMenu.Size = new System.Drawing.Size(161, 48);
        // 
        // mnuOpenProfile
        // 
        this.mnuOpenProfile.Name = "ToolStripMenuItem2";
        this.mnuOpenProfile.Size = new System.Drawing.Size(160, 22);
        this.mnuOpenProfile.Text = "Open";
        this.mnuOpenProfile.Click += new System.EventHandler(delegate(object sender, System.EventArgs e) {
            Dranefen.Global.MainApplication.OpenLink(this.lnkProfile.Text, this);
        });
        // 
        // mnuCopyProfile
        // 
        this.mnuCopyProfile.Name = "ToolStripMenuItem4";
        this.mnuCopyProfile.Size = new System.Drawing.Size(160, 22);
        this.mnuCopyProfile.Text = "Copy to Clipboard";
        this.mnuCopyProfile.Click += new System.EventHandler(this.mnuCopyProfile_Click);
        // 
        // photosMenu
        // 
        this.photosMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mnuOpenPhotos,
        this.mnuCopyPhotos,
        this.mnuSendRequest})
        ;
        this.photosMenu.Name = "ContextMenuStrip1";
        this.photosMenu.Size = new System.Drawing.Size(161, 70);
        // 
        // mnuOpenPhotos
        // 
        this.mnuOpenPhotos.Name = "ToolStripMenuItem1";
        this.mnuOpenPhotos.Size = new System.Drawing.Size(160, 22);
        this.mnuOpenPhotos.Text = "Open";
        this.mnuOpenPhotos.Click += new System.EventHandler(this.mnuOpenPhotos_Click);
        // 
        // mnuCopyPhotos
        // 
        this.mnuCopyPhotos.Name = "ToolStripMenuItem3";
        this.mnuCopyPhotos.Size = new System.Drawing.Size(160, 22);
        this.mnuCopyPhotos.Text = "Copy to Clipboard";
        this.mnuCopyPhotos.Click += delegate(object sender, System.EventArgs e) {
            if(this.lnkPhotos.LinkArea.Length > 0) {
                System.Windows.Forms.Clipboard.SetText(this.lnkPhotos.Text);
            }
            
        };
        // 
        // mnuSendRequest
        // 
        this.mnuSendRequest.Name = "ToolStripMenuItem5";
        this.mnuSendRequest.Size = new System.Drawing.Size(160, 22);
        this.mnuSendRequest.Text = "Send E-Mail Request";
        this.mnuSendRequest.Click += new System.EventHandler(this.mnuSendRequest_Click);
        // 
        // grpAccount
        // 
        this.grpAccount.CaptionColor = System.Drawing.Color.Black;
        this.grpAccount.Controls.Add(this.lblIDCaption);
        this.grpAccount.Controls.Add(this.lblUserNameCaption);
        this.grpAccount.Controls.Add(this.lblRealNameCaption);
        this.grpAccount.Controls.Add(this.lblLocation);
        this.grpAccount.Controls.Add(this.lblRealName);
        this.grpAccount.Controls.Add(this.lblUserName);
        this.grpAccount.Controls.Add(this.lblID);
        this.grpAccount.Controls.Add(this.lblLocationCaption);
        this.grpAccount.Dock = System.Windows.Forms.DockStyle.Top;
        this.grpAccount.Location = new System.Drawing.Point(0, 0);
        this.grpAccount.Name = "GroupBox1";
        this.grpAccount.Size = new System.Drawing.Size(200, 87);
        this.grpAccount.TabIndex = 1;
        this.grpAccount.Text = "Filters";
        // 
        // lblIDCaption
        // 
        this.lblIDCaption.Location = new System.Drawing.Point(6, 14);
        this.lblIDCaption.Name = "Label9";
        this.lblIDCaption.Size = new System.Drawing.Size(22, 13);
        this.lblIDCaption.TabIndex = 3;
        this.lblIDCaption.Text = "ID:";
        // 
        // lblUserNameCaption
        // 
        this.lblUserNameCaption.Location = new System.Drawing.Point(6, 31);
        this.lblUserNameCaption.Name = "Label7";
        this.lblUserNameCaption.Size = new System.Drawing.Size(63, 13);
        this.lblUserNameCaption.TabIndex = 2;
        this.lblUserNameCaption.Text = "UserName:";
        // 
        // lblRealNameCaption
        // 
        this.lblRealNameCaption.Location = new System.Drawing.Point(6, 48);
        this.lblRealNameCaption.Name = "Label6";
        this.lblRealNameCaption.Size = new System.Drawing.Size(62, 13);
        this.lblRealNameCaption.TabIndex = 1;
        this.lblRealNameCaption.Text = "RealName:";
        // 
        // lblLocation
        // 
        this.lblLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.lblLocation.Location = new System.Drawing.Point(89, 65);
        this.lblLocation.Name = "lblLocation";
        this.lblLocation.Size = new System.Drawing.Size(97, 13);
        this.lblLocation.TabIndex = 4;
        this.lblLocation.Text = "-";
        // 
        // lblRealName
        // 
        this.lblRealName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.lblRealName.Location = new System.Drawing.Point(89, 48);
        this.lblRealName.Name = "lblRealName";
        this.lblRealName.Size = new System.Drawing.Size(97, 13);
        this.lblRealName.TabIndex = 0;
        this.lblRealName.Text = "-";
        // 
        // lblUserName
        // 
        this.lblUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.lblUserName.Location = new System.Drawing.Point(89, 31);
        this.lblUserName.Name = "lblUserName";
        this.lblUserName.Size = new System.Drawing.Size(97, 13);
        this.lblUserName.TabIndex = 4;
        this.lblUserName.Text = "-";
        // 
        // lblID
        // 
        this.lblID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.lblID.Location = new System.Drawing.Point(89, 14);
        this.lblID.Name = "lblID";
        this.lblID.Size = new System.Drawing.Size(97, 13);
        this.lblID.TabIndex = 4;
        this.lblID.Text = "-";
        // 
        // lblLocationCaption
        // 
        this.lblLocationCaption.Location = new System.Drawing.Point(6, 65);
        this.lblLocationCaption.Name = "Label10";
        this.lblLocationCaption.Size = new System.Drawing.Size(51, 13);
        this.lblLocationCaption.TabIndex = 6;
        this.lblLocationCaption.Text = "Location:";
        // 
        // cmdRefresh
        // 
        this.cmdRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.cmdRefresh.BaseColor = System.Drawing.Color.Empty;
        this.cmdRefresh.Image = ((System.Drawing.Image)(ImageResources3.GetBitmap33()));
        this.cmdRefresh.Location = new System.Drawing.Point(163, 0);
        this.cmdRefresh.Name = "cmdRefresh";
        this.cmdRefresh.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.cmdRefresh.Size = new System.Drawing.Size(34, 32);
        this.cmdRefresh.SkinPath = "Buttons\\IconButton\\28x28 - S1";
        this.cmdRefresh.TabIndex = 0;
        this.cmdRefresh.Tag = "doPeopleRefresh";
        this.cmdRefresh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.cmdRefresh.Enabled = false;
        this.cmdRefresh.Click += new System.EventHandler(delegate(object sender, System.EventArgs e) { this.RefreshProfile(); });
        // 
        // grpUrls
        // 
        this.grpUrls.CaptionColor = System.Drawing.Color.Black;
        this.grpUrls.Controls.Add(this.lnkProfile);
        this.grpUrls.Controls.Add(this.lnkPhotos);
        this.grpUrls.Controls.Add(this.lblPhotosUrlCaption);
        this.grpUrls.Controls.Add(this.lblProfileUrlCaption);
        this.grpUrls.Dock = System.Windows.Forms.DockStyle.Top;
        this.grpUrls.Location = new System.Drawing.Point(0, 87);
        this.grpUrls.Name = "GroupBox2";
        this.grpUrls.Size = new System.Drawing.Size(200, 59);
        this.grpUrls.TabIndex = 0;
        this.grpUrls.Text = "URL\'s";
        // 
        // lnkProfile
        // 
        this.lnkProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.lnkProfile.ContextMenuStrip = this.profileMenu;
        this.lnkProfile.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
        this.lnkProfile.Location = new System.Drawing.Point(89, 35);
        this.lnkProfile.Name = "lblProfile";
        this.lnkProfile.Size = new System.Drawing.Size(97, 13);
        this.lnkProfile.TabIndex = 6;
        this.lnkProfile.Text = "-";
        this.lnkProfile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkProfile_LinkClicked);
        // 
        // lnkPhotos
        // 
        this.lnkPhotos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.lnkPhotos.ContextMenuStrip = this.photosMenu;
        this.lnkPhotos.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
        this.lnkPhotos.Location = new System.Drawing.Point(89, 18);
        this.lnkPhotos.Name = "lblPhotos";
        this.lnkPhotos.Size = new System.Drawing.Size(97, 13);
        this.lnkPhotos.TabIndex = 0;
        this.lnkPhotos.Text = "-";
        this.lnkPhotos.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPhotos_LinkClicked);
        // 
        // lblPhotosUrlCaption
        // 
        this.lblPhotosUrlCaption.Location = new System.Drawing.Point(6, 18);
        this.lblPhotosUrlCaption.Name = "Label2";
        this.lblPhotosUrlCaption.Size = new System.Drawing.Size(60, 13);
        this.lblPhotosUrlCaption.TabIndex = 5;
        this.lblPhotosUrlCaption.Text = "Photos URL:";
        // 
        // lblProfileUrlCaption
        // 
        this.lblProfileUrlCaption.Location = new System.Drawing.Point(6, 35);
        this.lblProfileUrlCaption.Name = "Label4";
        this.lblProfileUrlCaption.Size = new System.Drawing.Size(57, 13);
        this.lblProfileUrlCaption.TabIndex = 5;
        this.lblProfileUrlCaption.Text = "Profile URL:";
        // 
        // grpStatistic
        // 
        this.grpStatistic.CaptionColor = System.Drawing.Color.Black;
        this.grpStatistic.Controls.Add(this.lblFirstUploadCaption);
        this.grpStatistic.Controls.Add(this.lblFirstTakenCaption);
        this.grpStatistic.Controls.Add(this.lblPhotoCountCaption);
        this.grpStatistic.Controls.Add(this.lblPhotosCount);
        this.grpStatistic.Controls.Add(this.lblFirstTaken);
        this.grpStatistic.Controls.Add(this.lblFirstUpload);
        this.grpStatistic.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grpStatistic.Location = new System.Drawing.Point(0, 146);
        this.grpStatistic.Name = "GroupBox3";
        this.grpStatistic.Size = new System.Drawing.Size(200, 77);
        this.grpStatistic.TabIndex = 2;
        this.grpStatistic.Text = "Statistic";
        // 
        // lblFirstUploadCaption
        // 
        this.lblFirstUploadCaption.Location = new System.Drawing.Point(6, 16);
        this.lblFirstUploadCaption.Name = "Label11";
        this.lblFirstUploadCaption.Size = new System.Drawing.Size(68, 13);
        this.lblFirstUploadCaption.TabIndex = 5;
        this.lblFirstUploadCaption.Text = "First Upload:";
        // 
        // lblFirstTakenCaption
        // 
        this.lblFirstTakenCaption.Location = new System.Drawing.Point(6, 33);
        this.lblFirstTakenCaption.Name = "Label1";
        this.lblFirstTakenCaption.Size = new System.Drawing.Size(73, 13);
        this.lblFirstTakenCaption.TabIndex = 5;
        this.lblFirstTakenCaption.Text = "First Taken:";
        // 
        // lblPhotoCountCaption
        // 
        this.lblPhotoCountCaption.Location = new System.Drawing.Point(6, 50);
        this.lblPhotoCountCaption.Name = "Label3";
        this.lblPhotoCountCaption.Size = new System.Drawing.Size(71, 13);
        this.lblPhotoCountCaption.TabIndex = 5;
        this.lblPhotoCountCaption.Text = "Photo Count:";
        // 
        // lblPhotosCount
        // 
        this.lblPhotosCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.lblPhotosCount.Location = new System.Drawing.Point(89, 50);
        this.lblPhotosCount.Name = "lblPhotosCount";
        this.lblPhotosCount.Size = new System.Drawing.Size(97, 13);
        this.lblPhotosCount.TabIndex = 0;
        this.lblPhotosCount.Text = "-";
        // 
        // lblFirstTaken
        // 
        this.lblFirstTaken.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.lblFirstTaken.Location = new System.Drawing.Point(89, 33);
        this.lblFirstTaken.Name = "lblFirstTaken";
        this.lblFirstTaken.Size = new System.Drawing.Size(97, 13);
        this.lblFirstTaken.TabIndex = 4;
        this.lblFirstTaken.Text = "-";
        // 
        // lblFirstUpload
        // 
        this.lblFirstUpload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.lblFirstUpload.Location = new System.Drawing.Point(89, 16);
        this.lblFirstUpload.Name = "lblFirstUpload";
        this.lblFirstUpload.Size = new System.Drawing.Size(97, 13);
        this.lblFirstUpload.TabIndex = 4;
        this.lblFirstUpload.Text = "-";
        // 
        // pnlMain
        // 
        this.pnlMain.Controls.Add(this.grpStatistic);
        this.pnlMain.Controls.Add(this.grpUrls);
        this.pnlMain.Controls.Add(this.grpAccount);
        this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlMain.Location = new System.Drawing.Point(0, 0);
        this.pnlMain.Name = "M";
        this.pnlMain.Size = new System.Drawing.Size(200, 223);
        this.pnlMain.TabIndex = 14;
        // 
        // pnlBottom
        // 
        this.pnlBottom.Controls.Add(this.cmdRefresh);
        this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlBottom.Location = new System.Drawing.Point(0, 223);
        this.pnlBottom.Name = "Panel18";
        this.pnlBottom.Size = new System.Drawing.Size(200, 32);
        this.pnlBottom.TabIndex = 0;
        // 
        // FlickrProfileView
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.pnlMain);
        this.Controls.Add(this.pnlBottom);
        this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
        this.MinimumSize = new System.Drawing.Size(200, 245);
        this.Name = "Window_FlickrAccountInfo";
        this.Size = new System.Drawing.Size(200, 255);
        this.profileMenu.ResumeLayout(false);
        this.photosMenu.ResumeLayout(false);
        this.grpAccount.ResumeLayout(false);
        this.grpUrls.ResumeLayout(false);
        this.grpStatistic.ResumeLayout(false);
        this.pnlMain.ResumeLayout(false);
        this.pnlBottom.ResumeLayout(false);
        this.pnlBottom.PerformLayout();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Loads and shows one profile. Any exception from the lookup or from filling the controls is
    /// swallowed, and the only visible sign is a disabled pnlMain. Labels set before the failure
    /// keep their new values.
    /// </summary>
    public void LoadProfile(string Id) {
        // The wait cursor covers the lookup, which runs synchronously on the UI thread; the outer
        // finally restores it on success and on failure.
        this.Cursor = Cursors.WaitCursor;
        try {
            try {
                // Compares against the connector's caller before the lookup, so the flag reflects
                // the requested id even if the lookup fails.
                this.isOwnAccount = Id == this.connector.Caller.ID;
                // Both menus are enabled before the fetch and stay enabled if it throws. Only
                // ClearProfile disables them again.
                this.photosMenu.Enabled = true;
                this.profileMenu.Enabled = true;

                this.person = this.connector.People_GetInfo(Id);
                Person Person = this.person;

                // FormatValue turns null or empty fields into "-", the same placeholder
                // ClearProfile uses.
                this.lblID.Text = this.FormatValue(Person.ID);
                this.lblUserName.Text = this.FormatValue(Person.UserName);
                this.lblRealName.Text = this.FormatValue(Person.RealName);
                this.lblLocation.Text = this.FormatValue(Person.Location);
                // The URLs are not passed through FormatValue. LinkArea is then set to the whole
                // text (for a 30-character URL, LinkArea(0, 30)), which makes the link clickable
                // and marks it as loaded for the click and copy handlers.
                this.lnkPhotos.Text = Person.PhotosUrl;
                this.lnkPhotos.LinkArea = new LinkArea(0, this.lnkPhotos.Text.Length);
                this.lnkProfile.Text = Person.ProfileUrl;
                this.lnkProfile.LinkArea = new LinkArea(0, this.lnkProfile.Text.Length);

                // With no Photos data the three statistic labels are not touched, so they keep
                // what the previous profile or ClearProfile left there.
                if((Person.Photos != null)) {
                    this.lblFirstUpload.Text = this.FormatValue(Person.Photos.FirstDate.ToString());
                    this.lblFirstTaken.Text = this.FormatValue(Person.Photos.FirstDateTaken.ToString());
                    this.lblPhotosCount.Text = this.FormatValue(Person.Photos.Count.ToString());
                }

                // These four assignments happen only after every control has been filled, so
                // userId, the refresh button and loaded change only on success.
                this.userId = Id;
                this.cmdRefresh.Enabled = true;
                this.loaded = true;
                this.pnlMain.Enabled = true;
            }
            catch(Exception) {
                this.pnlMain.Enabled = false;
            }
        }
        finally {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Repeats LoadProfile with the stored id. It throws if no load has ever succeeded;
    /// ClearProfile does not reset the id.
    /// </summary>
    public void RefreshProfile() {
        if(string.IsNullOrEmpty(this.userId)) {
            throw new Exception("No user id stored");
        }

        this.LoadProfile(this.userId);
    }

    /// <summary>
    /// Resets every value label to "-" and both LinkAreas to zero length, which turns the link
    /// clicks and the copy menu items into no-ops. userId, person and pnlMain.Enabled are left as
    /// they were.
    /// </summary>
    public void ClearProfile() {
        string EmptyString = "-";
        this.lblID.Text = EmptyString;
        this.lblUserName.Text = EmptyString;
        this.lblRealName.Text = EmptyString;
        this.lblLocation.Text = EmptyString;
        this.lnkPhotos.Text = EmptyString;
        this.lnkPhotos.LinkArea = new LinkArea(0, 0);
        this.lnkProfile.Text = EmptyString;
        this.lnkProfile.LinkArea = new LinkArea(0, 0);
        this.lblFirstTaken.Text = EmptyString;
        this.lblFirstUpload.Text = EmptyString;
        this.lblPhotosCount.Text = EmptyString;
        this.loaded = false;
        this.cmdRefresh.Enabled = false;
        this.photosMenu.Enabled = false;
        this.profileMenu.Enabled = false;
    }

    /// <summary>
    /// Reacts only to the left button, since the right button opens the context menu. A zero-length
    /// LinkArea means no URL is loaded, and then nothing opens.
    /// </summary>
    private void lnkPhotos_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { 
        if(e.Button == MouseButtons.Left) {
			if(this.lnkPhotos.LinkArea.Length > 0) {
                Dranefen.Global.MainApplication.OpenLink(this.lnkPhotos.Text, this);
            }
		}
    }

    /// <summary>
    /// Same rule as the photos link: left button only, and only when LinkArea shows a loaded URL.
    /// </summary>
    private void lnkProfile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
		if(e.Button == MouseButtons.Left) {
			if(this.lnkProfile.LinkArea.Length > 0) {
                Dranefen.Global.MainApplication.OpenLink(this.lnkProfile.Text, this);
            }
		}
    }

    /// <summary>
    /// Maps null or empty to "-"; any other string, including whitespace, is returned unchanged.
    /// </summary>
    private string FormatValue(string value) { 
        if(string.IsNullOrEmpty(value)) {
			return @"-";
		}
        else {
			return value;
		}
    }

    /// <summary>
    /// Reports the flag set by a successful LoadProfile and cleared by ClearProfile.
    /// </summary>
    public bool IsLoaded() {
        return this.loaded;
    }

    /// <summary>
    /// Builds a request mail for the loaded person and hands a mailto URI to
    /// MainApplication.OpenLink. Nothing happens until a lookup has stored a person.
    /// </summary>
    private void mnuSendRequest_Click(object sender, System.EventArgs e) {
        if(this.person == null) {
            return;
        }
        // Prefers the real name and falls back to the user name. For example, RealName "" and
        // UserName "abc" gives "abc".
        string UserName = string.IsNullOrEmpty(this.person.RealName) ? this.person.UserName : this.person.RealName;
        // The caller's own user name goes into the second option text, not the loaded person's.
        string AccountUserName = this.connector.Caller.UserName;
        // The own account gets a fixed subject; any other account gets the chosen display name
        // quoted inside the subject.
        string Subject = this.isOwnAccount ? "Vision: Request Delete Flickr Account" : string.Format("Vision: Request Flickr Account Relation '{0}'", UserName);

        // These two option strings are inserted into the body through string.Format placeholders.
        string Opt1 = "Neu mit Visions starten";
        string Opt2 = string.Format("FlickrAccount in Visions mit MyFlickrAccount '{0}' verkn√ºpfen", AccountUserName);
        
        // Two HTML templates exist; isOwnAccount picks one. Each is a single string.Format call
        // whose placeholders refer to arguments by index.
        string Body;
        if(!this.isOwnAccount) {
			// In this template, {0} receives Opt1 and {1} receives the display name from above.
			Body = string.Format("<FONT size=4>lieber '{1}',<BR><BR> " + "ich m√∂chte deinen Flickr-Account in 'Visions' nutzten um meine Fotografien √∂ffentlich darstellen und diese √ºber Visions einpflegen zu k√∂nnen.<BR><BR>Hierzu w√ºrde ich einen der folgenden Vorschl√§ge machen:</FONT><BR><br /><B><FONT size=4>"
						  + "{0}</FONT></B><FONT size=4><BR><BR>Da es zur Zeit keine Funktionalit√§t gibt meinen bereits bestehenden Account mit dem von dir " + "zusammenzuf√ºhren, w√ºrde ich die beste L√∂sung darin sehen " + "meine 'Visions' Installation zu deinstallieren und einen neue zu installieren. Beim neustarten und der anschlie√üenden Konfiguration k√∂nntest " + "du mich dann direkt im ersten Schritt autorisieren. <BR><BR>" + "Gleichzeitig k√∂nntest du ein Komma-getrenntes-Value (Alternative: *.edi) Datei erstellen, die Metabeschreibungen besitzt um an diese Gruppierung zu binden, die jedoch dem Namenschema 'template.txt' unterliegen muss. <BR><BR>Die optimale lokale Struktur w√ºrde ich wie folgt angeben:<BR><BR>Wurzelverzeichnis - Ordnername" + " : <Collection>-" + "(Nr) <Bundle>+(Nr) [Jahr] - [Gruppenname]<BR>Wurzelverzeichnis - Dateiname:<BR>(Nr). [" + "(Nr)]" + "[(n).(n).(n)] <Serientitel> - <Name>. <BR>[Template-Datei]<BR></FONT></DIV><DIV"
						  + " class=MsoNormal" + " align=justify><FONT size=4><BR><BR>Daf√ºr ben√∂tige im zeitlichen Rahmen von ungef√§hr " + "7 Tagen einen Account an (w√§re sonst kontraproduktiv), " + "hier k√∂nntest du " + "den Visions Installer verteilen, " + "√∂ffenen (" + "lies die Information in meinem Profil) und des weiteren w√ºrde ich mich √ºber eine Erw√§hnung " + "in einer deiner Seiten freuen, eine Testseite zu stellen ist selbstverst√§ndlich, denn es " + "dient auch deinen Interessen, um nicht aus deinem lokalen Kontext herausgerissen zu w√§rt " +
			               "es spielt keine Rolle welche Bildaufl√∂sung genutzt wird oder ob externe Angaben auf der Fotograf verweisen, es d√ºrfen nur keine Geometriedeckungsgleichen Punkt in einer Verzeichniseben liegen, " + "da die Datenbasis 'Namenbasiert' ist und so nach einzigartigen Strukturen sucht.<br /><br />" +
							"<br />" +
							"Bei der Aufl√∂sung sind unterschiedliche Aufl√∂sungen nat√ºrlich " + "mgeglich, diese werden auch " + "direkt von einander getrennt dargestellt. Die Anzahl der Bilder welche eine deiner Webserver " + "zu bewaltigen hat, hat zwei Seiten, einen wirtschaftlichen und einen technischen Aspekt. " + "W√§hre die wirtschaftliche Seite etwas " + "einfacher zu l√∂sen (das nutzen von komerziellen Hosting <br /><br />Am sinnvollsten w√§re das " + "Nutzen des Bereiches hosting.example/share da hier aktuell (sowohl in 64-Bit, als auch in 32 Bit) <br />st den Internet Information Service (IIS) der Serversysteme definiert und " + "die Dateiordnung " + "direkt in die Webserver Infrastruktur im das 'virtual directory' generiert. " + "Eine Idee w√§r " +
						  "erz√§hle mir von einer Kooperation um in einem geschlossenen" + "Bereich des Team-T um mit einem gesicherten Authentifizierungssystem anzubieten." + "<br /><br />Zu allererst d√ºrfte nach einer Information die Quantit√§t von Bedeutung sein, " + "wie Aufbereitungsunabh√§ng einen " + "Umfang erkenntlich wird. Weitere funktionale " + "F√§higkeiten sind:<br />- autmatischer Download und √ºbertragen in dein flickr-account als √∂ffentlicher Account. " + "(unabh√§ngige Aufbereitung f√ºr die Nutzereinstellung, sowie die Initialierung durch den Nutzer unabh√§ngig zu automatisieren. ), optional kann ein Auszug der Gruppe als Serie zur√ºckgesendet weden " +
                          "so das eine 'Branding' m√∂glich ist (hiermit l√§sst sich auch EigenDownloadsSchutz ableiten), das legimitiert die Frage der Zweckm√§√üigkeit.  <br /><br />" +
						  "Des weiteren k√∂nntest du mir die ungef√§hre Anzahl der erwarteten Aufrufe mitteilen, die sch√§tzung sollte maximal 33% der realposition betragen, jedoch sind in fast jeden Sammlung bereits ein Kern der Verbreitung reprrasentiert, " + "das flickr-system ist sogar von mir noch dahingehend erweiterbar, das alle auftretenden Aufrufe in eine statische Repr√§sentation umgerechnet, die auf Zeitabh√§ngigen Interval erne</FONT><FONT size=4>ut wird. Hierbei werden s√§mtliche Datenwerte in jeweils Zeitslots abgelegt. Je gr√∂√üer der Slots wird, desto genauer " + "wird die Darstellung.<br /></FONT></DIV><br />"
						  + "<b><FONT size=5>1. " + "Sehen auf dem Bilder nicht viele selbst\'wischen-regie\" perse album dieser art immer irgenwie gleich dagegen das Visions-System:<font size=\"3\">" + "<br />" + " - 'Zwitscher', " + "'Zirpef', serienbasierende Arbeitsweise" + " " + "f√ºr fotografie.<br />" + "Dies Auffallen ist erwunscht " + "und dadurch wird" + " der Bildbearbeitungsdienstleister zum " +
			               "Hauptregisseur und Inhaltsverwalter</font></b></DIV><DIV class=MsoNormal align=justify>" +
						  "<FONT size=3>    <font size=\"4\">- Diese Parameter sind integraler Bestandteil der Systemeigenschaften '(benutzerorientiert') und somit von " +
			               "<font color=\"#ff0000\">" + "<b> </B> </font> ... dies f√ºhrt zur Organisation von mehreren Ebenen " +
			               "(die man √ºberall auf der Welt findet)" + "<br /><br /></FONT></FONT></DIV>" +
						  "</B></DIV><DIV class=MsoNormal align=justify> " + "<b><FONT size=5>2. " + "Um die Zugriffe nur auf die eigene Statistik zu berufen:</font></b><DIV"
						  + " class=MsoNormal" + "align=justify" + "<FONT size=4><BR>" +
                          "<FONT size=3><BR>Die Anzahl der Internetsystembewohner wird auf ungef√§hr 330 Mio. gesch√§tzt. Die Anzahl in Deutschland h√∂chtwahrscheinlich bei 33.3% und davon Nutzten Tagesaktuell 15% das Internet. Angenommen 5% dieser Gruppe w√ºrden ihre Fotosammlung √ºber flickr publizieren, w√ºrde dies einen Maximalumfang von 7500000 Person (7,5 MioPerson) ausmachen, " + "die nach 'bestande' wiederum auf mehrere Aufl√∂sungen und Formate eine Zugriff ben√∂tigen k√∂nnen werden ..." +
						  "<br />Mein derzeitger Account (free flickr..) hat ungef√§hr 3840 'anfragen'. Ausgehend davon das in jedem Bild 2 Zugriffe s√§mtlicher Art stecken (es gibt 'exotische' Titelbilder, die eben au√üerhalb lokalisiert sind, die darstellung lokal  und im Book, als auch die akutelle lokale Mail-Anfrage die man v√∂llig kostenfrei nutzten 'kann')" +
			               "w√ºrde sich nach meinen ersten Anhaltspunken ein Zeitraum von " +
						  "1533" + " Tage ergeben 'k√∂nnen'." +
						  "so ergibt sich  somit fast 1917 Aufrufe pro Tag, was fourtlaufend ungef√§hr  " +
						  " 69.999 pro Woche entspricht, 4.876 pro Tageszeitraum und so ca. 210 Aufrufe pro Stunde fourtlaufend (bei s√§mtliche Verweise auf flickr.com bei der Verbraucherquelle, jedoch hat man hier ein Urheberschaftsproblematik.</FONT></DIV>",
						  Opt1, UserName, this.lnkPhotos.Text, Opt2);
        } else {
			   // Here the arguments are Opt1, the photos URL text and Opt2 in that order, so the
			   // {2} placeholder receives Opt2.
			   Body = string.Format("<FONT size=4>lieber Nutzer,<BR><BR> " + "ich m√∂chte deinen Flickr-Account in 'Visions' nutzten um meine Fotografien √∂ffentlich darstellen und diese √ºber Visions einpflegen zu k√∂nnen.<BR><BR>Hierzu w√ºrde ich einen der folgenden Vorschl√§ge machen:</FONT><BR><br /><B><FONT size=4>"
						  + "{2}</FONT></B><FONT size=4><BR><BR>Da es zur Zeit keine Funktionalit√§t gibt meinen bereits bestehenden Account mit dem von dir " + "zusammenzuf√ºhren, w√ºrde ich die beste L√∂sung darin sehen " + "meine 'Visions' Installation zu deinstallieren und einen neue zu installieren. Beim neustarten und der anschlie√üenden Konfiguration k√∂nntest " + "du mich dann direkt im ersten Schritt autorisieren. <BR><BR>" + "Gleichzeitig k√∂nntest du ein Komma-getrenntes-Value (Alternative: *.edi) Datei erstellen, die Metabeschreibungen besitzt um an diese Gruppierung zu binden, die jedoch dem Namenschema 'template.txt' unterliegen muss. <BR><BR>Die optimale lokale Struktur w√ºrde ich wie folgt angeben:<BR><BR>Wurzelverzeichnis - Ordnername" + " : <Collection>-" + "(Nr) <Bundle>+(Nr) [Jahr] - [Gruppenname]<BR>Wurzelverzeichnis - Dateiname:<BR>(Nr). [" + "(Nr)]" + "[(n).(n).(n)] <Serientitel> - <Name>. <BR>[Template-Datei]<BR></FONT></DIV><DIV"
						  + " class=MsoNormal" + " align=justify><FONT size=4><BR><BR>Daf√ºr ben√∂tige im zeitlichen Rahmen von ungef√§hr " + "7 Tagen einen Account an (w√§re sonst kontraproduktiv), " + "hier k√∂nntest du " + "den Visions Installer verteilen, " + "√∂ffenen (" + "lies die Information in meinem Profil) und des weiteren w√ºrde ich mich √ºber eine Erw√§hnung " + "in einer deiner Seiten freuen, eine Testseite zu stellen ist selbstverst√§ndlich, denn es " + "dient auch deinen Interessen, um nicht aus deinem lokalen Kontext herausgerissen zu w√§rt " +
				           "es spielt keine Rolle welche Bildaufl√∂sung genutzt wird oder ob externe Angaben auf der Fotograf verweisen, es d√ºrfen nur keine Geometriedeckungsgleichen Punkt in einer Verzeichniseben liegen, " + "da die Datenbasis 'Namenbasiert' ist und so nach einzigartigen Strukturen sucht.<br /><br />" +
							  "<br />" + "Bei der Aufl√∂sung sind unterschiedliche Aufl√∂sungen nat√ºrlich " + "mgeglich, diese werden auch " + "direkt von einander getrennt dargestellt. Die Anzahl der Bilder welche eine deiner Webserver " + "zu bewaltigen hat, hat zwei Seiten, einen wirtschaftlichen und einen technischen Aspekt. " + "W√§hre die wirtschaftliche Seite etwas " + "einfacher zu l√∂sen (das nutzen von komerziellen Hosting <br /><br />Am sinnvollsten w√§re das " + "Nutzen des Bereiches hosting.example/share da hier aktuell (sowohl in 64-Bit, als auch in 32 Bit) <br />st den Internet Information Service (IIS) der Serversysteme definiert und " + "die Dateiordnung " + "direkt in die Webserver Infrastruktur im das 'virtual directory' generiert. " + "Eine Idee w√§r " +
							  "erz√§hle mir von einer Kooperation um in einem geschlossenen" + "Bereich des Team-T um mit einem gesicherten Authentifizierungssystem anzubieten." + "<br /><br />Zu allererst d√ºrfte nach einer Information die Quantit√§t von Bedeutung sein, " + "wie Aufbereitungsunabh√§ng einen " + "Umfang erkenntlich wird. Weitere funktionale " + "F√§higkeiten sind:<br />- autmatischer Download und √ºbertragen in dein flickr-account als √∂ffentlicher Account. " + "(unabh√§ngige Aufbereitung f√ºr die Nutzereinstellung, sowie die Initialierung durch den Nutzer unabh√§ngig zu automatisieren. ), optional kann ein Auszug der Gruppe als Serie zur√ºckgesendet weden " +
                              "so das eine 'Branding' m√∂glich ist (hiermit l√§sst sich auch EigenDownloadsSchutz ableiten), das legimitiert die Frage der Zweckm√§√üigkeit.  <br /><br />" +
							  "Des weiteren k√∂nntest du mir die ungef√§hre Anzahl der erwarteten Aufrufe mitteilen, die sch√§tzung sollte maximal 33% der realposition betragen, jedoch sind in fast jeden Sammlung bereits ein Kern der Verbreitung reprrasentiert, " + "das flickr-system ist sogar von mir noch dahingehend erweiterbar, das alle auftretenden Aufrufe in eine statische Repr√§sentation umgerechnet, die auf Zeitabh√§ngigen Interval erne</FONT><FONT size=4>ut wird. Hierbei werden s√§mtliche Datenwerte in jeweils Zeitslots abgelegt. Je gr√∂√üer der Slots wird, desto genauer " + "wird die Darstellung.<br /></FONT></DIV><br />"
							  + "<b><FONT size=5>1. " + "Sehen auf dem Bilder nicht viele selbst " + " Inhalanten die ereh so 'regie' perse album dieser art sind immer irgenwie 'Menu√º' oder beschreibende Artikel" + " " + "f√ºr fotografie.<br />" + " Dies Auffallen weg (wennn das in den Bildwettbewerbe nicht genugend Punkte bekommt, so gibt es auch nichts an Anerkennung, deswegen t√§uchen diese in den Arbeiten nie auf\"...<br />" +
                         "<br />" + "'aus der Rubrik photodesign.de und fotokultur.de (sie nutzen diesen 'Duckinstinkt') um sich profesionell darzustellen citiert' worden ist, 'die meisten Arbeiten " + "sind nur als 'Fotoarbeitung' anzusehen.'" + "Dies Auffallen ist nicht erwunscht " + "und dadurch wird" + " der Bildbearbeitungsdienstleister zum " +
				           "StraftatNutzungseingeringerter</font></b></DIV><DIV class=MsoNormal align=justify>" +
							  "<FONT size=3>    <font size=\"4\">- Diese Parameter sind (gen√º√üigg) degenerierte Entfernung der Systemeigenschaften '(benutzerorientiert') und somit von " +
				              "<font color=\"#ff0000\">" + "<b> </B> </font> ... das f√ºhrt zur EinschRenkung bei sichelnder Dementieriging.<br /><br /></FONT></FONT></DIV>" +
							  "</B></DIV><DIV class=MsoNormal align=justify> " + "<b><FONT size=5>2. " + "Um die Daten nur auf die eigene Statistik zu berufen:</font></b>... und das wissenschaftlich hochgelobte, aber ebenso unn√ºzt gelagerte Fototestform, da ist man wohl besser dran durch ein MaldingForm (Elevationomsman). <DIV"
							  + " class=MsoNormal" + "align=justify" + "<FONT size=4><BR>" +
                              "<FONT size=3><BR>Die Anzahl der Internetsystembewohner wird auf ungef√§hr 330 Mio. gesch√§tzt. Die Anzahl in Deutschland h√∂chtwahrscheinlich bei 33.3% und davon Nutzten Tagesaktuell 15% das Internet. Angenommen 5% dieser Gruppe w√ºrden ihre Fotosammlung √ºber flickr publizieren, w√ºrde dies einen Maximalumfang von 7500000 Person (7,5 MioPerson) ausmachen, " + "die nach 'bestande' wiederum auf mehrere Aufl√∂sungen und Formate eine Zugriff ben√∂tigen k√∂nnen werden ..." +
							  "<br />Mein derzeitger Account (free flickr..) hat ungef√§hr 3840 'anfragen'. Ausgehend davon das in jedem Bild 2 Zugriffe s√§mtlicher Art stecken (es gibt 'exotische' Titelbilder, die eben au√üerhalb lokalisiert sind, die darstellung lokal  und im Book, als auch die akutelle lokale Mail-Anfrage die man v√∂llig kostenfrei nutzten 'kann')" +
				              "w√ºrde sich nach meinen ersten Anhaltspunken ein Zeitraum von " +
							  "1533" + " Tage ergeben 'k√∂nnen'." +
							  "so ergibt sich  somit fast 1917 Aufrufe pro Tag, was fourtlaufend ungef√§hr  " +
							  " 69.999 pro Woche entspricht, 4.876 pro Tageszeitraum und so ca. 210 Aufrufe pro Stunde fourtlaufend (bei s√§mtliche Verweise auf flickr.com bei der Verbraucherquelle, jedoch hat man hier ein Urheberschaftsproblematik.</FONT></DIV>",
							  Opt1, this.lnkPhotos.Text, Opt2);
		}
        // Both subject and body are percent-encoded with Uri.EscapeDataString, so spaces, quotes,
        // ampersands and HTML markup cannot break the mailto query. For example, "a b&c" becomes
        // "a%20b%26c".
        MainApplication.OpenLink(string.Format("mailto:contact@mail.example?subject={0}&body={1}", Uri.EscapeDataString(Subject), Uri.EscapeDataString(Body)), this);
    }

    /// <summary>
    /// Opens whatever text lnkPhotos holds, with no LinkArea check. Whether it can fire depends on
    /// photosMenu being enabled.
    /// </summary>
    private void mnuOpenPhotos_Click(object sender, System.EventArgs e) {
        MainApplication.OpenLink(this.lnkPhotos.Text, this);
    }

    /// <summary>
    /// Copies only when LinkArea shows a loaded URL, so the "-" placeholder is never put on the
    /// clipboard.
    /// </summary>
    private void mnuCopyProfile_Click(object sender, System.EventArgs e) {
        if(this.lnkProfile.LinkArea.Length > 0) {
            System.Windows.Forms.Clipboard.SetText(this.lnkProfile.Text);
        }
    }

    #region private fields

    /// <summary>
    /// Owns the context menus created in InitializeComponent; Dispose releases it.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lblIDCaption;
    private System.Windows.Forms.Label lblUserNameCaption;
    private System.Windows.Forms.Label lblRealNameCaption;
    private System.Windows.Forms.Label lblLocation;
    private System.Windows.Forms.Label lblRealName;
    private System.Windows.Forms.Label lblUserName;
    private System.Windows.Forms.Label lblID;
    private System.Windows.Forms.Label lblLocationCaption;
    private System.Windows.Forms.Label lblPhotosUrlCaption;
    private System.Windows.Forms.Label lblProfileUrlCaption;
    private System.Windows.Forms.Label lblFirstUploadCaption;
    private System.Windows.Forms.Label lblFirstTakenCaption;
    private System.Windows.Forms.Label lblPhotoCountCaption;
    private System.Windows.Forms.Label lblPhotosCount;
    private System.Windows.Forms.Label lblFirstTaken;
    private System.Windows.Forms.Label lblFirstUpload;
    /// <summary>
    /// The three group boxes hold the account fields, the URLs and the statistics. They are docked
    /// inside pnlMain in the order described at InitializeComponent.
    /// </summary>
    private Dranefen.GUI.GroupBox grpAccount;
    private Dranefen.GUI.GroupBox grpUrls;
    private System.Windows.Forms.LinkLabel lnkProfile;
    private Dranefen.GUI.GroupBox grpStatistic;
    private System.Windows.Forms.LinkLabel lnkPhotos;
    /// <summary>
    /// Enabled by LoadProfile and disabled by ClearProfile; its Open entry relies on this state
    /// alone.
    /// </summary>
    private System.Windows.Forms.ContextMenuStrip photosMenu;
    private System.Windows.Forms.ToolStripMenuItem mnuCopyPhotos;
    private Dranefen.GUI.IconButton cmdRefresh;
    private System.Windows.Forms.ToolStripMenuItem mnuSendRequest;
    /// <summary>
    /// Toggled together with photosMenu by LoadProfile and ClearProfile.
    /// </summary>
    private System.Windows.Forms.ContextMenuStrip profileMenu;
    private System.Windows.Forms.ToolStripMenuItem mnuOpenPhotos;
    private System.Windows.Forms.ToolStripMenuItem mnuOpenProfile;
    private System.Windows.Forms.ToolStripMenuItem mnuCopyProfile;
    /// <summary>
    /// Disabled when LoadProfile fails and enabled again only by a later successful load.
    /// </summary>
    private System.Windows.Forms.Panel pnlMain;
    /// <summary>
    /// Holds only the refresh button, docked at the bottom below pnlMain.
    /// </summary>
    private System.Windows.Forms.Panel pnlBottom;

    #endregion
}
