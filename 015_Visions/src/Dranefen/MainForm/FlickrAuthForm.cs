/*
 * Runs a Flickr sign-in dialog. The first click fetches a frob through a connector chosen by the
 * free/pro radio buttons. It then builds a delete-permission approval URL and offers it in a
 * context menu that either opens or copies it, and either action enables the footer link. Clicking
 * the footer link exchanges the frob for credentials and closes with OK, or shows the error panel.
 * The flickr, frob and authenticateUrl fields carry state between the two clicks, so the first
 * click must come before the second.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Dranefen.FlickrServices;
using Dranefen.GUI;
using Dranefen.General;

public sealed class FlickrAuthForm:SkinnedForm {
	protected override void Dispose(bool disposing) {
		if( disposing )
			if( components != null )
				components.Dispose();
		base.Dispose(disposing);
	}
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer      components;
	private System.Windows.Forms.ContextMenuStrip contextMenu1;
	private System.Windows.Forms.ToolStripMenuItem copyTokenToClipboardToolStripMenuItem;
	private System.Windows.Forms.ToolStripMenuItem openTokenUrlToolStripMenuItem;
	private System.Windows.Forms.LinkLabel flickrAuthLink;
	private System.Windows.Forms.Panel MainPanel;
	private PanelsHost panelsHost1;
	private HostedPanel step1;
	private System.Windows.Forms.LinkLabel ClickHereText;
	private HostedPanel authorizing;
	private System.Windows.Forms.Label authorizingWaitText1;
	private HostedPanel authorizingError;
	private System.Windows.Forms.Label authorizingErrorMsg;
	private HostedPanel authorized;
	private System.Windows.Forms.Label authorizedOkMsg;
	private System.Windows.Forms.Label welcomeMsg3;
	private System.Windows.Forms.Label welcomeMsg2;
	private System.Windows.Forms.Panel PhpHeader;
	private System.Windows.Forms.PictureBox signupArrow;
    private System.Windows.Forms.PictureBox getStartedArrow;
	private System.Windows.Forms.Label welcomeMsg;
	private Dranefen.GUI.RadioButton proVersionRb;
	private Dranefen.GUI.RadioButton freeVersionRb;
	private System.Windows.Forms.Label proInfo;

	/// <summary>
	/// Set by OnOpenFlickrAuthorizationUrl and reused by OnFlickrAuthLinkClicked; it is null until
	/// then.
	/// </summary>
	private FlickrConnector flickr;
	private string frob;
	private PermissionLevels permissions;
	private string authenticateUrl;
	private Auth authCredentials;

	public FlickrAuthForm() {
		InitializeComponent();
	}

	private void InitializeComponent() {
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlickrAuthForm));
		this.contextMenu1 = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.copyTokenToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.openTokenUrlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.flickrAuthLink = new System.Windows.Forms.LinkLabel();
		this.MainPanel = new System.Windows.Forms.Panel();
		this.panelsHost1 = new PanelsHost();
		this.step1 = new HostedPanel();
		this.proInfo = new System.Windows.Forms.Label();
		this.proVersionRb = new Dranefen.GUI.RadioButton();
		this.getStartedArrow = new System.Windows.Forms.PictureBox();
		this.signupArrow = new System.Windows.Forms.PictureBox();
		this.freeVersionRb = new Dranefen.GUI.RadioButton();
		this.welcomeMsg3 = new System.Windows.Forms.Label();
		this.ClickHereText = new System.Windows.Forms.LinkLabel();
		this.welcomeMsg2 = new System.Windows.Forms.Label();
		this.authorizing = new HostedPanel();
		this.authorizingWaitText1 = new System.Windows.Forms.Label();
		this.authorizingError = new HostedPanel();
		this.authorizingErrorMsg = new System.Windows.Forms.Label();
		this.authorized = new HostedPanel();
		this.authorizedOkMsg = new System.Windows.Forms.Label();
		this.PhpHeader = new System.Windows.Forms.Panel();
		this.welcomeMsg = new System.Windows.Forms.Label();
		this.ContainerPanel.SuspendLayout();
		this.contextMenu1.SuspendLayout();
		this.MainPanel.SuspendLayout();
		this.panelsHost1.SuspendLayout();
		this.step1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.getStartedArrow)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.signupArrow)).BeginInit();
		this.authorizing.SuspendLayout();
		this.authorizingError.SuspendLayout();
		this.authorized.SuspendLayout();
		this.PhpHeader.SuspendLayout();
		this.SuspendLayout();
		// 
		// ContainerPanel
		// 
		this.ContainerPanel.Controls.Add(this.MainPanel);
		this.ContainerPanel.Size = new System.Drawing.Size(422, 232);
		// 
		// contextMenu1
		// 
		this.contextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.copyTokenToClipboardToolStripMenuItem,
        this.openTokenUrlToolStripMenuItem});
		this.contextMenu1.Name = "contextMenu1";
		this.contextMenu1.Size = new System.Drawing.Size(254, 48);
		// 
		// copyTokenToClipboardToolStripMenuItem
		// 
		this.copyTokenToClipboardToolStripMenuItem.Name = "copyTokenToClipboardToolStripMenuItem";
		this.copyTokenToClipboardToolStripMenuItem.Size = new System.Drawing.Size(253, 22);
		this.copyTokenToClipboardToolStripMenuItem.Text = "Open URL in web browser";
		this.copyTokenToClipboardToolStripMenuItem.Click += new System.EventHandler(delegate(object sender, EventArgs e) {
			try {
				System.Diagnostics.Process.Start(this.authenticateUrl);
			}
			catch {}
			finally {
			    ClickHereText.Enabled = false;
			    flickrAuthLink.Enabled = true;
			}
		});
		// 
		// openTokenUrlToolStripMenuItem
		// 
		this.openTokenUrlToolStripMenuItem.Name = "openTokenUrlToolStripMenuItem";
		this.openTokenUrlToolStripMenuItem.Size = new System.Drawing.Size(253, 22);
		this.openTokenUrlToolStripMenuItem.Text = "Copy URL to clipboard";
		this.openTokenUrlToolStripMenuItem.Click += new System.EventHandler(delegate(object sender, EventArgs e) {
		    OpenTokenUrl();
		});
		// 
		// flickrAuthLink
		// 
		this.flickrAuthLink.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.flickrAuthLink.Enabled = false;
		this.flickrAuthLink.Location = new System.Drawing.Point(0, 200);
		this.flickrAuthLink.Name = "flickrAuthLink";
		this.flickrAuthLink.Size = new System.Drawing.Size(422, 32);
		this.flickrAuthLink.TabIndex = 1;
		this.flickrAuthLink.TabStop = true;
		this.flickrAuthLink.Text = "Click here to link to this Flickr account";
		this.flickrAuthLink.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.flickrAuthLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnFlickrAuthLinkClicked);
		// 
		// MainPanel
		// 
		this.MainPanel.Controls.Add(this.panelsHost1);
		this.MainPanel.Controls.Add(this.PhpHeader);
		this.MainPanel.Controls.Add(this.flickrAuthLink);
		this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.MainPanel.Location = new System.Drawing.Point(0, 0);
		this.MainPanel.Name = "MainPanel";
		this.MainPanel.Size = new System.Drawing.Size(422, 232);
		this.MainPanel.TabIndex = 11;
		// 
		// panelsHost1
		// 
		this.panelsHost1.Controls.Add(this.step1);
		this.panelsHost1.Controls.Add(this.authorizing);
		this.panelsHost1.Controls.Add(this.authorizingError);
		this.panelsHost1.Controls.Add(this.authorized);
		this.panelsHost1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panelsHost1.Location = new System.Drawing.Point(0, 33);
		this.panelsHost1.Name = "panelsHost1";
		this.panelsHost1.SelectedIndex = 0;
		this.panelsHost1.SelectedPanel = this.step1;
		this.panelsHost1.Size = new System.Drawing.Size(422, 167);
		this.panelsHost1.TabIndex = 0;
		// 
		// step1
		// 
		this.step1.Controls.Add(this.proInfo);
		this.step1.Controls.Add(this.proVersionRb);
		this.step1.Controls.Add(this.getStartedArrow);
		this.step1.Controls.Add(this.signupArrow);
		this.step1.Controls.Add(this.freeVersionRb);
		this.step1.Controls.Add(this.welcomeMsg3);
		this.step1.Controls.Add(this.ClickHereText);
		this.step1.Controls.Add(this.welcomeMsg2);
		this.step1.Image = null;
		this.step1.Location = new System.Drawing.Point(0, 0);
		this.step1.Name = "step1";
		this.step1.Size = new System.Drawing.Size(422, 167);
		this.step1.TabFontColor = System.Drawing.Color.Empty;
		this.step1.Text = "hostedPanel";
		// 
		// proInfo
		// 
		this.proInfo.AutoSize = true;
		this.proInfo.Location = new System.Drawing.Point(240, 39);
		this.proInfo.Name = "proInfo";
		this.proInfo.Size = new System.Drawing.Size(17, 13);
		this.proInfo.TabIndex = 16;
		this.proInfo.Text = "(1)";
		// 
		// proVersionRb
		// 
		this.proVersionRb.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
		this.proVersionRb.Checked = false;
		this.proVersionRb.Location = new System.Drawing.Point(259, 37);
		this.proVersionRb.Name = "proVersionRb";
		this.proVersionRb.Pushed = false;
		this.proVersionRb.Size = new System.Drawing.Size(18, 16);
		this.proVersionRb.SkinPath = "FlickrAgent/RadioButton";
		this.proVersionRb.TabIndex = 12;
		this.proVersionRb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// getStartedArrow
		// 
		this.getStartedArrow.Anchor = System.Windows.Forms.AnchorStyles.Right;
		this.getStartedArrow.Cursor = System.Windows.Forms.Cursors.Hand;
		this.getStartedArrow.Image = ImageResources3.GetBitmap01();
		this.getStartedArrow.Location = new System.Drawing.Point(278, 36);
		this.getStartedArrow.Name = "getStartedArrow";
		this.getStartedArrow.Size = new System.Drawing.Size(25, 19);
		this.getStartedArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.getStartedArrow.TabIndex = 15;
		this.getStartedArrow.TabStop = false;
		this.getStartedArrow.Click += new System.EventHandler(delegate(object sender, EventArgs e) {
			Dranefen.General.Web.Services.OpenUrl("http://www.flickr.com/signup.gne");
		});
		// 
		// signupArrow
		// 
		this.signupArrow.Anchor = System.Windows.Forms.AnchorStyles.Right;
		this.signupArrow.Cursor = System.Windows.Forms.Cursors.Hand;
		this.signupArrow.Image = ImageResources3.GetBitmap18();
		this.signupArrow.Location = new System.Drawing.Point(186, 31);
		this.signupArrow.Name = "signupArrow";
		this.signupArrow.Size = new System.Drawing.Size(50, 28);
		this.signupArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.signupArrow.TabIndex = 13;
		this.signupArrow.TabStop = false;
		this.signupArrow.Click += new System.EventHandler(this.signupArrow_Click);
		// 
		// freeVersionRb
		// 
		this.freeVersionRb.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
		this.freeVersionRb.Checked = true;
		this.freeVersionRb.Location = new System.Drawing.Point(167, 37);
		this.freeVersionRb.Name = "freeVersionRb";
		this.freeVersionRb.Pushed = false;
		this.freeVersionRb.Size = new System.Drawing.Size(18, 16);
		this.freeVersionRb.SkinPath = "FlickrAgent/RadioButton";
		this.freeVersionRb.TabIndex = 12;
		this.freeVersionRb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// welcomeMsg3
		// 
		this.welcomeMsg3.AutoSize = true;
		this.welcomeMsg3.Location = new System.Drawing.Point(120, 39);
		this.welcomeMsg3.Name = "welcomeMsg3";
		this.welcomeMsg3.Size = new System.Drawing.Size(45, 13);
		this.welcomeMsg3.TabIndex = 11;
		this.welcomeMsg3.Text = "(optional)";
		// 
		// ClickHereText
		// 
		this.ClickHereText.Location = new System.Drawing.Point(67, 82);
		this.ClickHereText.Name = "ClickHereText";
		this.ClickHereText.Size = new System.Drawing.Size(288, 20);
		this.ClickHereText.TabIndex = 2;
		this.ClickHereText.TabStop = true;
		this.ClickHereText.Text = "Once you have granted authorization access, then click here ...";
		this.ClickHereText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.ClickHereText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnOpenFlickrAuthorizationUrl);
		// 
		// welcomeMsg2
		// 
		this.welcomeMsg2.Location = new System.Drawing.Point(68, 126);
		this.welcomeMsg2.Name = "welcomeMsg2";
		this.welcomeMsg2.Size = new System.Drawing.Size(286, 33);
		this.welcomeMsg2.TabIndex = 4;
		this.welcomeMsg2.Text = "Create a free account if you have not already done so, then click here to achieve" +
    " authorization with Flickr";
		// 
		// authorizing
		// 
		this.authorizing.Controls.Add(this.authorizingWaitText1);
		this.authorizing.Image = null;
		this.authorizing.Location = new System.Drawing.Point(0, 0);
		this.authorizing.Name = "authorizing";
		this.authorizing.Size = new System.Drawing.Size(422, 167);
		this.authorizing.TabFontColor = System.Drawing.Color.Empty;
		this.authorizing.Text = "hostedPanel";
		// 
		// authorizingWaitText1
		// 
		this.authorizingWaitText1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.authorizingWaitText1.Location = new System.Drawing.Point(0, 0);
		this.authorizingWaitText1.Name = "authorizingWaitText1";
		this.authorizingWaitText1.Size = new System.Drawing.Size(422, 167);
		this.authorizingWaitText1.TabIndex = 5;
		this.authorizingWaitText1.Text = "Authorizing ...";
		this.authorizingWaitText1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// authorizingError
		// 
		this.authorizingError.Controls.Add(this.authorizingErrorMsg);
		this.authorizingError.Image = null;
		this.authorizingError.Location = new System.Drawing.Point(0, 0);
		this.authorizingError.Name = "authorizingError";
		this.authorizingError.Size = new System.Drawing.Size(422, 167);
		this.authorizingError.TabFontColor = System.Drawing.Color.Empty;
		this.authorizingError.Text = "hostedPanel";
		// 
		// authorizingErrorMsg
		// 
		this.authorizingErrorMsg.Dock = System.Windows.Forms.DockStyle.Fill;
		this.authorizingErrorMsg.Location = new System.Drawing.Point(0, 0);
		this.authorizingErrorMsg.Name = "authorizingErrorMsg";
		this.authorizingErrorMsg.Size = new System.Drawing.Size(422, 167);
		this.authorizingErrorMsg.TabIndex = 6;
		this.authorizingErrorMsg.Text = "Your authorization request has been denied";
		this.authorizingErrorMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// authorized
		// 
		this.authorized.Controls.Add(this.authorizedOkMsg);
		this.authorized.Image = null;
		this.authorized.Location = new System.Drawing.Point(0, 0);
		this.authorized.Name = "authorized";
		this.authorized.Size = new System.Drawing.Size(422, 167);
		this.authorized.TabFontColor = System.Drawing.Color.Empty;
		this.authorized.Text = "hostedPanel";
		// 
		// authorizedOkMsg
		// 
		this.authorizedOkMsg.Dock = System.Windows.Forms.DockStyle.Fill;
		this.authorizedOkMsg.Location = new System.Drawing.Point(0, 0);
		this.authorizedOkMsg.Name = "authorizedOkMsg";
		this.authorizedOkMsg.Size = new System.Drawing.Size(422, 167);
		this.authorizedOkMsg.TabIndex = 5;
		this.authorizedOkMsg.Text = resources.GetString("welcomeMsg0.Text");
		this.authorizedOkMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// PhpHeader
		// 
		this.PhpHeader.Controls.Add(this.welcomeMsg);
		this.PhpHeader.Dock = System.Windows.Forms.DockStyle.Top;
		this.PhpHeader.Location = new System.Drawing.Point(0, 0);
		this.PhpHeader.Name = "PhpHeader";
		this.PhpHeader.Size = new System.Drawing.Size(422, 33);
		this.PhpHeader.TabIndex = 12;
		// 
		// welcomeMsg
		// 
		this.welcomeMsg.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.welcomeMsg.AutoSize = true;
		this.welcomeMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.welcomeMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(100)))), ((int)(((byte)(220)))));
		this.welcomeMsg.Location = new System.Drawing.Point(7, 8);
		this.welcomeMsg.Name = "welcomeMsg";
		this.welcomeMsg.Size = new System.Drawing.Size(218, 16);
		this.welcomeMsg.TabIndex = 16;
		this.welcomeMsg.Text = "Welcome to Visions for Flickr!";
		this.welcomeMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// DialogBox
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CanSize = false;
		this.ClientSize = new System.Drawing.Size(432, 264);
		this.MaximumSize = new System.Drawing.Size(1290, 745);
		this.Name = "DialogBox";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Dranefen - Authentification with Flickr services";
		this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(delegate(object sender, System.Windows.Forms.FormClosedEventArgs e) {
		    if( this.panelsHost1.SelectedPanel == this.authorizing )
		        DialogResult = System.Windows.Forms.DialogResult.OK;
		});
		this.Controls.SetChildIndex(this.ContainerPanel, 0);
		this.ContainerPanel.ResumeLayout(false);
		this.contextMenu1.ResumeLayout(false);
		this.MainPanel.ResumeLayout(false);
		this.panelsHost1.ResumeLayout(false);
		this.step1.ResumeLayout(false);
		this.step1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.getStartedArrow)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.signupArrow)).EndInit();
		this.authorizing.ResumeLayout(false);
		this.authorizingError.ResumeLayout(false);
		this.authorized.ResumeLayout(false);
		this.PhpHeader.ResumeLayout(false);
		this.PhpHeader.PerformLayout();
		this.ResumeLayout(false);

	}

	/// <summary>
	/// Sets the header, footer label, footer enabled state and visible panel together, so the
	/// footer matches the panel shown.
	/// </summary>
	private void ShowPanel( HostedPanel panel, string header, string footer, bool enable ) {
		this.welcomeMsg.Text = header;
		this.flickrAuthLink.Text = footer;
		this.flickrAuthLink.Enabled = enable;
		this.panelsHost1.SelectedPanel = panel;
	}

	/// <summary>
	/// On a successful copy, the first link is disabled and the footer link enabled; on failure it
	/// is the reverse, and answering Yes retries by calling itself again.
	/// </summary>
	private void OpenTokenUrl() {
		try {
			System.Windows.Forms.Clipboard.SetText(authenticateUrl);
            ClickHereText.Enabled = false;
            flickrAuthLink.Enabled = true;
		}
		catch {
            ClickHereText.Enabled = true;
            flickrAuthLink.Enabled = false;
            
            DialogResultType result = MsgBox.Show("An error occurred while launching your web browser.", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, this);
            if ( result == DialogResultType.Yes )
                OpenTokenUrl();
		}
	}

	/// <summary>
	/// Invoked when the user clicked the link label requesting the Flickr authorization URL.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void OnOpenFlickrAuthorizationUrl(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
		bool success = true;

		this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

		try {
			this.flickr = PhotoBrowserPanel.Session.CreateConnector( GetTargetProvider() );

			this.frob   = flickr.Auth_GetFrob();
			if( String.IsNullOrEmpty(this.frob) ) {
				success = false;
			}
			else {
				this.permissions = PermissionLevels.Delete;

				// Built only from a non-empty frob; both context menu items use this string.
				authenticateUrl = flickr.Auth_CreateApplicationApprovalUrl( frob, permissions ).ToString();

				
				this.contextMenu1.Show( this.ClickHereText, ClickHereText.Width/2, ClickHereText.Height/2 );
                
				success = true;
			}
		}
		catch {
			success = false;
		}
		finally {
			// Covers both an empty frob and any thrown exception.
			if( ! success ) 
				this.ShowPanel( authorizingError, "Authorization error", "Close", true );
		}

		// Reached even on failure, because the catch swallows every exception.
		this.Cursor = System.Windows.Forms.Cursors.Default;
	}

	/// <summary>
	/// Invoked when the user clicked the "Click here to link to this Flickr account" link label.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void OnFlickrAuthLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
		// Index 0 is set alongside step1 in InitializeComponent. This branch needs the flickr and
		// frob fields from an earlier click, which the footer link enforces by starting disabled.
		switch( this.panelsHost1.SelectedIndex ) {
			case 0:
				bool success = true;

				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

				try {
					this.authCredentials = flickr.Auth_GetToken( this.frob );

					if( this.authCredentials != null ) {
						this.DialogResult = System.Windows.Forms.DialogResult.OK;
						this.Close();
					}
				}
				catch( FlickrException fe ) {
					// Only code 108 is matched here; other errors are swallowed without a message.
					if( fe.Code == 108 ) {
						this.ShowPanel( authorizingError, "Authorization error", "Close", true );
						success = false;
					}
				}
				catch {
					// failure
				}

				if( success ) 
					this.ShowPanel( authorizingError, "Authorization error", "Close", true );

				this.Cursor = System.Windows.Forms.Cursors.Default;
				break;

			case 1:
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
				break;

			// Returns to the first step with the footer link disabled and the first link enabled
			// again, so the flow can restart.
			case 2:
			case 3:
				this.ClickHereText.Enabled = true;
				this.ShowPanel( step1, "Welcome to Visions for Flickr!", "Click here to link to this Flickr account", false );
				break;

			default:
				break;
		}
	}

	/// <summary>
	/// freeVersionRb starts checked, so Free is the default.
	/// </summary>
	public TargetProvider GetTargetProvider() {
		if( proVersionRb.Checked )
			return TargetProvider.ProFlickr;
		else
			return TargetProvider.FreeFlickr;
	}

	/// <summary>
	/// Get the Flickr token obtained by user authentication
	/// </summary>
	public Auth GetAuth() {
		// Null until OnFlickrAuthLinkClicked obtains credentials.
		return this.authCredentials;
	}

	private void signupArrow_Click(object sender, EventArgs e) {
		Dranefen.General.Web.Services.OpenUrl("http://proservices.flickr.com/payments/plan/?flow=");
	}
}
