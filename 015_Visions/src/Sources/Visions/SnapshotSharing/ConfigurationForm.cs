/*
 * A settings panel that loads a FlickrConfiguration into its controls and writes the controls back
 * when that configuration raises SavingConfiguration. UpdateConfigurationPanel fills the account
 * list, the default-account box, the cache size label, two checkboxes, four numeric fields and two
 * amount-plus-unit timeout pairs. While it runs, the inUpdateConfigurationPanel flag is set so the
 * change handlers do not write back half-loaded values. OnSavingConfiguration undoes the same
 * scalings, rebuilds the account registry from the list items, saves the connectors and stores the
 * default token. Each list entry is an AccountListItem carrying its provider, token, user name and
 * id, and defaultAccount holds the token of the chosen default.
 */
using System;
using Dranefen.General;
using Dranefen.GUI;
using Dranefen.GUI.Components;
using System.Windows.Forms;
using Dranefen.FlickrServices;
using System.ComponentModel;

[ToolboxItem(false)]
public sealed class CacheConfigurationPanel : ConfigurationPanel
{
	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components;
	private Dranefen.GUI.GroupBox gbAccounts;
	private System.Windows.Forms.TextBox tbDefaultAccount;
	private System.Windows.Forms.Label label16;
	private Dranefen.GUI.CheckBox chkReportUsageStat;
	private Dranefen.GUI.CheckBox chkUsePixelization;
	private Dranefen.GUI.GroupBox gbPhotoCookie;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.NumericUpDown nudPhotoCookieTTL;
	private System.Windows.Forms.Label label1;
	private Dranefen.GUI.GroupBox groupBox4;
	private System.Windows.Forms.Label label14;
	private System.Windows.Forms.NumericUpDown nudSnapshotCookieTTL;
	private System.Windows.Forms.Label label13;
	private System.Windows.Forms.Label label9;
	private System.Windows.Forms.NumericUpDown nudSetCookieTTL;
	private System.Windows.Forms.Label label8;
	private Dranefen.GUI.GroupBox groupBox2;
	private System.Windows.Forms.Label label12;
	private System.Windows.Forms.ComboBox cmbSnapshotCookieTTLSuffix;
	private System.Windows.Forms.NumericUpDown nudSnapshotCookieTTLViewers;
	private System.Windows.Forms.Label label11;
	private System.Windows.Forms.ComboBox cmbSetCookieTTLSuffix;
	private System.Windows.Forms.NumericUpDown nudSetCookieTTLViewers;
	private Dranefen.GUI.Button btnClearFlickrCahce;
	private System.Windows.Forms.Label label18;
	private System.Windows.Forms.Label label17;
	private Dranefen.GUI.GroupBox groupBox1;
	private System.Windows.Forms.NumericUpDown nudCacheMaxAgeDays;
	private System.Windows.Forms.Label label23;
	private Dranefen.GUI.Button btnAddAccount;
	private Dranefen.GUI.Button btnRemoveAccount;
	private Dranefen.GUI.Button btnSetDefaultAccount;
	private System.Windows.Forms.Label lbl_label471;
	private System.Windows.Forms.ListView lstAccounts;
	private System.Windows.Forms.ColumnHeader colName;
	private System.Windows.Forms.ColumnHeader colScreenName;
	private TabbedPanelsHost MainTabsHost;
	private HostedPanel pnlAccounts;
	private HostedPanel pnlParameters;
	private HostedPanel pnlGeneral;
	private Dranefen.GUI.Components.ToolTip toolTip;
	private System.Windows.Forms.ColumnHeader colServiceProvider;

	/// <summary>
	/// While true, the two checkbox handlers and btnAddAccount_Click return at once, so loading
	/// controls does not push values back into _settings.
	/// </summary>
	private bool inUpdateConfigurationPanel = false;
	private FlickrConfiguration _settings;
	
	public CacheConfigurationPanel(FlickrConfiguration settings)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		_settings = settings;
		// The handler is removed when the panel is disposed, so a later save no longer reads this
		// panel's controls; a new delegate for the same method and target compares equal, so the
		// removal matches.
		_settings.SavingConfiguration += new EventHandler(OnSavingConfiguration);
		Disposed += delegate {
			_settings.SavingConfiguration -= new EventHandler(OnSavingConfiguration);
		};
	}

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
				components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Builds three tabs: accounts, parameters and general. Remove and SetDefault start disabled
	/// and are enabled only while the list has a selection, and each unit combo is enabled only
	/// while its amount is above 0.
	/// </summary>
	void InitializeComponent()
	{
		this.gbAccounts = new Dranefen.GUI.GroupBox();
		this.lstAccounts = new System.Windows.Forms.ListView();
		this.colName = new System.Windows.Forms.ColumnHeader();
		this.colScreenName = new System.Windows.Forms.ColumnHeader();
		this.colServiceProvider = new System.Windows.Forms.ColumnHeader();
		this.btnAddAccount = new Dranefen.GUI.Button();
		this.btnRemoveAccount = new Dranefen.GUI.Button();
		this.btnSetDefaultAccount = new Dranefen.GUI.Button();
		this.lbl_label471 = new System.Windows.Forms.Label();
		this.label16 = new System.Windows.Forms.Label();
		this.tbDefaultAccount = new System.Windows.Forms.TextBox();
		this.gbPhotoCookie = new Dranefen.GUI.GroupBox();
		this.nudCacheMaxAgeDays = new System.Windows.Forms.NumericUpDown();
		this.label23 = new System.Windows.Forms.Label();
		this.btnClearFlickrCahce = new Dranefen.GUI.Button();
		this.label18 = new System.Windows.Forms.Label();
		this.label17 = new System.Windows.Forms.Label();
		this.label2 = new System.Windows.Forms.Label();
		this.nudPhotoCookieTTL = new System.Windows.Forms.NumericUpDown();
		this.label1 = new System.Windows.Forms.Label();
		this.groupBox4 = new Dranefen.GUI.GroupBox();
		this.label14 = new System.Windows.Forms.Label();
		this.nudSnapshotCookieTTL = new System.Windows.Forms.NumericUpDown();
		this.label13 = new System.Windows.Forms.Label();
		this.label9 = new System.Windows.Forms.Label();
		this.nudSetCookieTTL = new System.Windows.Forms.NumericUpDown();
		this.label8 = new System.Windows.Forms.Label();
		this.groupBox2 = new Dranefen.GUI.GroupBox();
		this.label12 = new System.Windows.Forms.Label();
		this.cmbSnapshotCookieTTLSuffix = new System.Windows.Forms.ComboBox();
		this.nudSnapshotCookieTTLViewers = new System.Windows.Forms.NumericUpDown();
		this.label11 = new System.Windows.Forms.Label();
		this.cmbSetCookieTTLSuffix = new System.Windows.Forms.ComboBox();
		this.nudSetCookieTTLViewers = new System.Windows.Forms.NumericUpDown();
		this.groupBox1 = new Dranefen.GUI.GroupBox();
		this.chkReportUsageStat = new Dranefen.GUI.CheckBox();
		this.chkUsePixelization = new Dranefen.GUI.CheckBox();
		this.MainTabsHost = new Dranefen.GUI.TabbedPanelsHost();
		this.pnlAccounts = new Dranefen.GUI.HostedPanel();
		this.pnlParameters = new Dranefen.GUI.HostedPanel();
		this.pnlGeneral = new Dranefen.GUI.HostedPanel();
		this.toolTip = new Dranefen.GUI.Components.ToolTip();
		this.gbAccounts.SuspendLayout();
		this.groupBox2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudSnapshotCookieTTLViewers)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nudSetCookieTTLViewers)).BeginInit();
		this.groupBox4.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudPhotoCookieTTL)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nudSnapshotCookieTTL)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nudSetCookieTTL)).BeginInit();
		this.groupBox1.SuspendLayout();
		this.gbPhotoCookie.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudCacheMaxAgeDays)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.MainTabsHost)).BeginInit();
		this.MainTabsHost.SuspendLayout();
		this.pnlAccounts.SuspendLayout();
		this.pnlParameters.SuspendLayout();
		this.pnlGeneral.SuspendLayout();
		this.SuspendLayout();
		// 
		// gbAccounts
		// 
		this.gbAccounts.CaptionColor = System.Drawing.Color.Black;
		this.gbAccounts.Controls.Add(this.lstAccounts);
		this.gbAccounts.Controls.Add(this.btnSetDefaultAccount);
		this.gbAccounts.Controls.Add(this.btnRemoveAccount);
		this.gbAccounts.Controls.Add(this.btnAddAccount);
		this.gbAccounts.Controls.Add(this.lbl_label471);
		this.gbAccounts.Controls.Add(this.label16);
		this.gbAccounts.Controls.Add(this.tbDefaultAccount);
		this.gbAccounts.Dock = System.Windows.Forms.DockStyle.Top;
		this.gbAccounts.Location = new System.Drawing.Point(0, 0);
		this.gbAccounts.Name = "gbAccounts";
		this.gbAccounts.Size = new System.Drawing.Size(482, 396);
		this.gbAccounts.TabIndex = 3;
		this.gbAccounts.Text = "FlickrAccounts";
		this.toolTip.SetToolTip(this.gbAccounts, "");
		// 
		// lstAccounts
		// 
		this.lstAccounts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
		this.lstAccounts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.colName,
        this.colScreenName,
        this.colServiceProvider});
		this.lstAccounts.FullRowSelect = true;
		this.lstAccounts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.lstAccounts.HideSelection = false;
		this.lstAccounts.Location = new System.Drawing.Point(19, 58);
		this.lstAccounts.Name = "lstAccounts";
		this.lstAccounts.Size = new System.Drawing.Size(443, 301);
		this.lstAccounts.TabIndex = 1;
		this.toolTip.SetToolTip(this.lstAccounts, "");
		this.lstAccounts.UseCompatibleStateImageBehavior = false;
		this.lstAccounts.View = System.Windows.Forms.View.Details;
		this.lstAccounts.SelectedIndexChanged += delegate(object sender, EventArgs e) {
			btnRemoveAccount.Enabled = btnSetDefaultAccount.Enabled = lstAccounts.SelectedIndices.Count > 0;
		};
		// 
		// colName
		// 
		this.colName.Text = "Name";
		this.colName.Width = 249;
		// 
		// colScreenName
		// 
		this.colScreenName.Text = "ScreenName";
		this.colScreenName.Width = 129;
		// 
		// colServiceProvider
		// 
		this.colServiceProvider.Text = "Provider";
		// 
		// btnSetDefaultAccount
		// 
		this.btnSetDefaultAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.btnSetDefaultAccount.Enabled = false;
		this.btnSetDefaultAccount.Image = null;
		this.btnSetDefaultAccount.Location = new System.Drawing.Point(353, 365);
		this.btnSetDefaultAccount.Name = "btnSetDefaultAccount";
		this.btnSetDefaultAccount.Size = new System.Drawing.Size(109, 22);
		this.btnSetDefaultAccount.SkinPath = "Settings/Button-Slim";
		this.btnSetDefaultAccount.TabIndex = 4;
		this.btnSetDefaultAccount.Text = "SetDefault";
		this.btnSetDefaultAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.toolTip.SetToolTip(this.btnSetDefaultAccount, "Sets the currently selected account as default");
		this.btnSetDefaultAccount.Click += new System.EventHandler(this.btnSetDefaultAccount_Click);
		// 
		// btnRemoveAccount
		// 
		this.btnRemoveAccount.Enabled = false;
		this.btnRemoveAccount.Image = null;
		this.btnRemoveAccount.Location = new System.Drawing.Point(96, 365);
		this.btnRemoveAccount.Name = "btnRemoveAccount";
		this.btnRemoveAccount.Size = new System.Drawing.Size(71, 22);
		this.btnRemoveAccount.SkinPath = "Settings/Button-Slim";
		this.btnRemoveAccount.TabIndex = 3;
		this.btnRemoveAccount.Text = "Remove";
		this.btnRemoveAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.toolTip.SetToolTip(this.btnRemoveAccount, "Removes the selected account");
		this.btnRemoveAccount.Click += new System.EventHandler(this.btnRemoveAccount_Click);
		// 
		// btnAddAccount
		// 
		this.btnAddAccount.Image = null;
		this.btnAddAccount.Location = new System.Drawing.Point(19, 365);
		this.btnAddAccount.Name = "btnAddAccount";
		this.btnAddAccount.Size = new System.Drawing.Size(71, 22);
		this.btnAddAccount.SkinPath = "Settings/Button-Slim";
		this.btnAddAccount.TabIndex = 2;
		this.btnAddAccount.Text = "AddFlickrAccount";
		this.btnAddAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.toolTip.SetToolTip(this.btnAddAccount, "Adds new account");
		this.btnAddAccount.Click += new System.EventHandler(this.btnAddAccount_Click);
		// 
		// lbl_label471
		// 
		this.lbl_label471.AutoSize = true;
		this.lbl_label471.Location = new System.Drawing.Point(19, 42);
		this.lbl_label471.Name = "lbl_label471";
		this.lbl_label471.Size = new System.Drawing.Size(51, 13);
		this.lbl_label471.TabIndex = 4;
		this.lbl_label471.Text = "FlickrAccountsList";
		this.toolTip.SetToolTip(this.lbl_label471, "");
		// 
		// label16
		// 
		this.label16.AutoSize = true;
		this.label16.Location = new System.Drawing.Point(19, 22);
		this.label16.Name = "label16";
		this.label16.Size = new System.Drawing.Size(67, 13);
		this.label16.TabIndex = 4;
		this.label16.Text = "Default:";
		this.toolTip.SetToolTip(this.label16, "");
		// 
		// tbDefaultAccount
		// 
		this.tbDefaultAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
		this.tbDefaultAccount.BackColor = System.Drawing.Color.WhiteSmoke;
		this.tbDefaultAccount.Location = new System.Drawing.Point(92, 18);
		this.tbDefaultAccount.Name = "tbDefaultAccount";
		this.tbDefaultAccount.ReadOnly = true;
		this.tbDefaultAccount.Size = new System.Drawing.Size(370, 20);
		this.tbDefaultAccount.TabIndex = 0;
		this.tbDefaultAccount.Text = "No default";
		this.toolTip.SetToolTip(this.tbDefaultAccount, "");
		// 
		// groupBox2
		// 
		this.groupBox2.CaptionColor = System.Drawing.Color.Black;
		this.groupBox2.Controls.Add(this.cmbSnapshotCookieTTLSuffix);
		this.groupBox2.Controls.Add(this.nudSnapshotCookieTTLViewers);
		this.groupBox2.Controls.Add(this.label12);
		this.groupBox2.Controls.Add(this.cmbSetCookieTTLSuffix);
		this.groupBox2.Controls.Add(this.nudSetCookieTTLViewers);
		this.groupBox2.Controls.Add(this.label11);
		this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
		this.groupBox2.Location = new System.Drawing.Point(0, 184);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(482, 78);
		this.groupBox2.TabIndex = 2;
		this.groupBox2.Text = "CacheTimeoutsListeners";
		this.toolTip.SetToolTip(this.groupBox2, "");
		// 
		// cmbSnapshotCookieTTLSuffix
		// 
		this.cmbSnapshotCookieTTLSuffix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbSnapshotCookieTTLSuffix.Enabled = false;
		this.cmbSnapshotCookieTTLSuffix.FormattingEnabled = true;
		this.cmbSnapshotCookieTTLSuffix.Items.AddRange(new object[] {
        "minutes",
        "hours",
        "days"});
		this.cmbSnapshotCookieTTLSuffix.Location = new System.Drawing.Point(243, 42);
		this.cmbSnapshotCookieTTLSuffix.Name = "cmbSnapshotCookieTTLSuffix";
		this.cmbSnapshotCookieTTLSuffix.Size = new System.Drawing.Size(70, 21);
		this.cmbSnapshotCookieTTLSuffix.TabIndex = 3;
		this.toolTip.SetToolTip(this.cmbSnapshotCookieTTLSuffix, "");
		// 
		// nudSnapshotCookieTTLViewers
		// 
		this.nudSnapshotCookieTTLViewers.Location = new System.Drawing.Point(164, 42);
		this.nudSnapshotCookieTTLViewers.Maximum = new decimal(new int[] {
        9999,
        0,
        0,
        0});
		this.nudSnapshotCookieTTLViewers.Name = "nudSnapshotCookieTTLViewers";
		this.nudSnapshotCookieTTLViewers.Size = new System.Drawing.Size(73, 20);
		this.nudSnapshotCookieTTLViewers.TabIndex = 2;
		this.toolTip.SetToolTip(this.nudSnapshotCookieTTLViewers, "");
		this.nudSnapshotCookieTTLViewers.ValueChanged += new System.EventHandler(delegate(object sender, EventArgs e) {
			cmbSnapshotCookieTTLSuffix.Enabled = nudSnapshotCookieTTLViewers.Value > 0;
		});
		// 
		// label12
		// 
		this.label12.Location = new System.Drawing.Point(19, 45);
		this.label12.Name = "label12";
		this.label12.Size = new System.Drawing.Size(153, 19);
		this.label12.TabIndex = 9;
		this.label12.Text = "Since snapshot taken:";
		this.toolTip.SetToolTip(this.label12, "The time that the SnapshotSet served from Flickr will remain in the Cache since " +
				"the date of a snapshot being taken");
		// 
		// cmbSetCookieTTLSuffix
		// 
		this.cmbSetCookieTTLSuffix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbSetCookieTTLSuffix.FormattingEnabled = true;
		this.cmbSetCookieTTLSuffix.Items.AddRange(new object[] {
        "minutes",
        "hours",
        "days"});
		this.cmbSetCookieTTLSuffix.Location = new System.Drawing.Point(243, 19);
		this.cmbSetCookieTTLSuffix.Name = "cmbSetCookieTTLSuffix";
		this.cmbSetCookieTTLSuffix.Size = new System.Drawing.Size(70, 21);
		this.cmbSetCookieTTLSuffix.TabIndex = 1;
		this.toolTip.SetToolTip(this.cmbSetCookieTTLSuffix, "");
		// 
		// nudSetCookieTTLViewers
		// 
		this.nudSetCookieTTLViewers.Location = new System.Drawing.Point(164, 19);
		this.nudSetCookieTTLViewers.Maximum = new decimal(new int[] {
        9999,
        0,
        0,
        0});
		this.nudSetCookieTTLViewers.Name = "nudSetCookieTTLViewers";
		this.nudSetCookieTTLViewers.Size = new System.Drawing.Size(73, 20);
		this.nudSetCookieTTLViewers.TabIndex = 0;
		this.toolTip.SetToolTip(this.nudSetCookieTTLViewers, "");
		this.nudSetCookieTTLViewers.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
		this.nudSetCookieTTLViewers.ValueChanged += new System.EventHandler(this.UpdateSetCookieTTLSuffix);
		// 
		// label11
		// 
		this.label11.Location = new System.Drawing.Point(19, 22);
		this.label11.Name = "label11";
		this.label11.Size = new System.Drawing.Size(136, 19);
		this.label11.TabIndex = 4;
		this.label11.Text = "Not yet seen by listeners:";
		this.toolTip.SetToolTip(this.label11, "The time that the SnapshotSet served from Flickr will remain in the Cache until f" +
				"irst viewed by a listener");
		// 
		// groupBox4
		// 
		this.groupBox4.CaptionColor = System.Drawing.Color.Black;
		this.groupBox4.Controls.Add(this.btnClearFlickrCahce);
		this.groupBox4.Controls.Add(this.label18);
		this.groupBox4.Controls.Add(this.label17);
		this.groupBox4.Controls.Add(this.label2);
		this.groupBox4.Controls.Add(this.nudPhotoCookieTTL);
		this.groupBox4.Controls.Add(this.label1);
		this.groupBox4.Controls.Add(this.label14);
		this.groupBox4.Controls.Add(this.nudSnapshotCookieTTL);
		this.groupBox4.Controls.Add(this.label13);
		this.groupBox4.Controls.Add(this.label9);
		this.groupBox4.Controls.Add(this.nudSetCookieTTL);
		this.groupBox4.Controls.Add(this.label8);
		this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
		this.groupBox4.Location = new System.Drawing.Point(0, 0);
		this.groupBox4.Name = "groupBox4";
		this.groupBox4.Size = new System.Drawing.Size(482, 118);
		this.groupBox4.TabIndex = 0;
		this.groupBox4.Text = "CacheTimeouts";
		this.toolTip.SetToolTip(this.groupBox4, "");
		// 
		// btnClearFlickrCahce
		// 
		this.btnClearFlickrCahce.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.btnClearFlickrCahce.Image = null;
		this.btnClearFlickrCahce.Location = new System.Drawing.Point(385, 88);
		this.btnClearFlickrCahce.Name = "btnClearFlickrCahce";
		this.btnClearFlickrCahce.Size = new System.Drawing.Size(85, 22);
		this.btnClearFlickrCahce.SkinPath = "Settings/Button-Slim";
		this.btnClearFlickrCahce.TabIndex = 3;
		this.btnClearFlickrCahce.Text = "Clear Now";
		this.btnClearFlickrCahce.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.toolTip.SetToolTip(this.btnClearFlickrCahce, "Clear the cache on photosharing services");
		this.btnClearFlickrCahce.Click += new System.EventHandler(delegate(object sender, EventArgs e) {
			if (MsgBox.Show("This operation cannot be undone.\r\nAre you sure you want to continue?", "Warning!", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,this) == DialogResultType.OK)
			{
				Cursor = Cursors.WaitCursor;
				FlickrConnector.CacheManager.Clear();
				label18.Text="Nothing cached";
				Cursor = Cursors.Default;
			}
		});
		// 
		// label18
		// 
		this.label18.Location = new System.Drawing.Point(147, 90);
		this.label18.Name = "label18";
		this.label18.Size = new System.Drawing.Size(94, 16);
		this.label18.TabIndex = 15;
		this.label18.Text = "Nothing cached";
		this.toolTip.SetToolTip(this.label18, "");
		// 
		// label17
		// 
		this.label17.Location = new System.Drawing.Point(19, 90);
		this.label17.Name = "label17";
		this.label17.Size = new System.Drawing.Size(131, 16);
		this.label17.TabIndex = 15;
		this.label17.Text = "Cached on services:";
		this.toolTip.SetToolTip(this.label17, "");
		// 
		// label2
		// 
		this.label2.Location = new System.Drawing.Point(225, 68);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(27, 13);
		this.label2.TabIndex = 14;
		this.label2.Text = "sec.";
		this.toolTip.SetToolTip(this.label2, "");
		// 
		// nudPhotoCookieTTL
		// 
		this.nudPhotoCookieTTL.Location = new System.Drawing.Point(150, 66);
		this.nudPhotoCookieTTL.Maximum = new decimal(new int[] {
        10000000,
        0,
        0,
        0});
		this.nudPhotoCookieTTL.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
		this.nudPhotoCookieTTL.Name = "nudPhotoCookieTTL";
		this.nudPhotoCookieTTL.Size = new System.Drawing.Size(73, 20);
		this.nudPhotoCookieTTL.TabIndex = 2;
		this.toolTip.SetToolTip(this.nudPhotoCookieTTL, "");
		this.nudPhotoCookieTTL.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
		// 
		// label1
		// 
		this.label1.Location = new System.Drawing.Point(19, 68);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(136, 13);
		this.label1.TabIndex = 12;
		this.label1.Text = "Photoset TTL:";
		this.toolTip.SetToolTip(this.label1, "The time that the info about the Photoset will remain in the Cache");
		// 
		// label14
		// 
		this.label14.Location = new System.Drawing.Point(225, 45);
		this.label14.Name = "label14";
		this.label14.Size = new System.Drawing.Size(27, 13);
		this.label14.TabIndex = 10;
		this.label14.Text = "min.";
		this.toolTip.SetToolTip(this.label14, "");
		// 
		// nudSnapshotCookieTTL
		// 
		this.nudSnapshotCookieTTL.Location = new System.Drawing.Point(150, 43);
		this.nudSnapshotCookieTTL.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
		this.nudSnapshotCookieTTL.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
		this.nudSnapshotCookieTTL.Name = "nudSnapshotCookieTTL";
		this.nudSnapshotCookieTTL.Size = new System.Drawing.Size(73, 20);
		this.nudSnapshotCookieTTL.TabIndex = 1;
		this.toolTip.SetToolTip(this.nudSnapshotCookieTTL, "");
		this.nudSnapshotCookieTTL.Value = new decimal(new int[] {
        10,
        0,
        0,
        0});
		// 
		// label13
		// 
		this.label13.Location = new System.Drawing.Point(19, 45);
		this.label13.Name = "label13";
		this.label13.Size = new System.Drawing.Size(125, 13);
		this.label13.TabIndex = 8;
		this.label13.Text = "Since snapshot taken:";
		this.toolTip.SetToolTip(this.label13, "The time that the SnapshotSet will remain in the Cache since the date of a snapsh" +
				"ot being taken");
		this.label13.Click += new System.EventHandler(this.UpdateSetCookieTTLSuffix);
		// 
		// label9
		// 
		this.label9.Location = new System.Drawing.Point(225, 22);
		this.label9.Name = "label9";
		this.label9.Size = new System.Drawing.Size(133, 13);
		this.label9.TabIndex = 6;
		this.label9.Text = "min.";
		this.toolTip.SetToolTip(this.label9, "");
		// 
		// nudSetCookieTTL
		// 
		this.nudSetCookieTTL.Location = new System.Drawing.Point(150, 20);
		this.nudSetCookieTTL.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
		this.nudSetCookieTTL.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
		this.nudSetCookieTTL.Name = "nudSetCookieTTL";
		this.nudSetCookieTTL.Size = new System.Drawing.Size(73, 20);
		this.nudSetCookieTTL.TabIndex = 0;
		this.toolTip.SetToolTip(this.nudSetCookieTTL, "");
		this.nudSetCookieTTL.Value = new decimal(new int[] {
        1000,
        0,
        0,
        0});
		// 
		// label8
		// 
		this.label8.Location = new System.Drawing.Point(19, 22);
		this.label8.Name = "label8";
		this.label8.Size = new System.Drawing.Size(125, 13);
		this.label8.TabIndex = 4;
		this.label8.Text = "Set info (from Flickr):";
		this.toolTip.SetToolTip(this.label8, "The time that the info about the SnapshotSet served from Flickr will remain in th" +
				"e Cache");
		// 
		// groupBox1
		// 
		this.groupBox1.CaptionColor = System.Drawing.Color.Black;
		this.groupBox1.Controls.Add(this.chkReportUsageStat);
		this.groupBox1.Controls.Add(this.chkUsePixelization);
		this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
		this.groupBox1.Location = new System.Drawing.Point(0, 118);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(482, 66);
		this.groupBox1.TabIndex = 1;
		this.groupBox1.Text = "General";
		this.toolTip.SetToolTip(this.groupBox1, "");
		// 
		// chkReportUsageStat
		// 
		this.chkReportUsageStat.Checked = false;
		this.chkReportUsageStat.CheckState = System.Windows.Forms.CheckState.Unchecked;
		this.chkReportUsageStat.Location = new System.Drawing.Point(22, 18);
		this.chkReportUsageStat.Name = "chkReportUsageStat";
		this.chkReportUsageStat.Pushed = false;
		this.chkReportUsageStat.Size = new System.Drawing.Size(76, 17);
		this.chkReportUsageStat.SkinPath = "Settings/Checkbox";
		this.chkReportUsageStat.TabIndex = 0;
		this.chkReportUsageStat.Text = "Report usage";
		this.chkReportUsageStat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.chkReportUsageStat.ThreeState = false;
		this.toolTip.SetToolTip(this.chkReportUsageStat, "When checked, the plugin will send anonymous usage statistics back to developers." +
				"");
		this.chkReportUsageStat.CheckedChanged += new Dranefen.GUI.CheckBox.CheckedChangedHandler(this.chkReportUsageStat_CheckedChanged);
		// 
		// chkUsePixelization
		// 
		this.chkUsePixelization.Checked = false;
		this.chkUsePixelization.CheckState = System.Windows.Forms.CheckState.Unchecked;
		this.chkUsePixelization.Location = new System.Drawing.Point(22, 36);
		this.chkUsePixelization.Name = "chkUsePixelization";
		this.chkUsePixelization.Pushed = false;
		this.chkUsePixelization.Size = new System.Drawing.Size(92, 17);
		this.chkUsePixelization.SkinPath = "Settings/Checkbox";
		this.chkUsePixelization.TabIndex = 1;
		this.chkUsePixelization.Text = "Use pixelization";
		this.chkUsePixelization.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.chkUsePixelization.ThreeState = false;
		this.toolTip.SetToolTip(this.chkUsePixelization, "When checked, the pixelization effect will be visible in private mode");
		this.chkUsePixelization.CheckedChanged += new Dranefen.GUI.CheckBox.CheckedChangedHandler(this.chkUsePixelization_CheckedChanged);
		// 
		// gbPhotoCookie
		// 
		this.gbPhotoCookie.CaptionColor = System.Drawing.Color.Black;
		this.gbPhotoCookie.Controls.Add(this.nudCacheMaxAgeDays);
		this.gbPhotoCookie.Controls.Add(this.label23);
		this.gbPhotoCookie.Dock = System.Windows.Forms.DockStyle.Top;
		this.gbPhotoCookie.Location = new System.Drawing.Point(0, 0);
		this.gbPhotoCookie.Name = "gbPhotoCookie";
		this.gbPhotoCookie.Size = new System.Drawing.Size(482, 54);
		this.gbPhotoCookie.TabIndex = 3;
		this.gbPhotoCookie.Text = "Cache";
		this.toolTip.SetToolTip(this.gbPhotoCookie, "");
		// 
		// nudCacheMaxAgeDays
		// 
		this.nudCacheMaxAgeDays.Location = new System.Drawing.Point(112, 20);
		this.nudCacheMaxAgeDays.Maximum = new decimal(new int[] {
        30,
        0,
        0,
        0});
		this.nudCacheMaxAgeDays.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
		this.nudCacheMaxAgeDays.Name = "nudCacheMaxAgeDays";
		this.nudCacheMaxAgeDays.Size = new System.Drawing.Size(51, 20);
		this.nudCacheMaxAgeDays.TabIndex = 0;
		this.toolTip.SetToolTip(this.nudCacheMaxAgeDays, "");
		this.nudCacheMaxAgeDays.Value = new decimal(new int[] {
        25,
        0,
        0,
        0});
		// 
		// label23
		// 
		this.label23.AutoSize = true;
		this.label23.Location = new System.Drawing.Point(19, 22);
		this.label23.Name = "label23";
		this.label23.Size = new System.Drawing.Size(90, 13);
		this.label23.TabIndex = 2;
		this.label23.Text = "Max age (in days):";
		this.toolTip.SetToolTip(this.label23, "Items older than maximum age will be automatically removed from the cache");
		// 
		// MainTabsHost
		// 
		this.MainTabsHost.Controls.Add(this.pnlAccounts);
		this.MainTabsHost.Controls.Add(this.pnlParameters);
		this.MainTabsHost.Controls.Add(this.pnlGeneral);
		this.MainTabsHost.Dock = System.Windows.Forms.DockStyle.Fill;
		this.MainTabsHost.ItemsSizeMode = Dranefen.GUI.TabbedPanelsHost.ItemsSizeModes.SizeToFit;
		this.MainTabsHost.Location = new System.Drawing.Point(0, 0);
		this.MainTabsHost.Name = "MainTabsHost";
		this.MainTabsHost.SelectedIndex = 0;
		this.MainTabsHost.SelectedPanel = this.pnlAccounts;
		this.MainTabsHost.Size = new System.Drawing.Size(490, 433);
		this.MainTabsHost.TabIndex = 1;
		this.toolTip.SetToolTip(this.MainTabsHost, "");
		// 
		// pnlAccounts
		// 
		this.pnlAccounts.Controls.Add(this.gbAccounts);
		this.pnlAccounts.Image = null;
		this.pnlAccounts.Location = new System.Drawing.Point(4, 34);
		this.pnlAccounts.Name = "pnlAccounts";
		this.pnlAccounts.Size = new System.Drawing.Size(482, 395);
		this.pnlAccounts.TabFontColor = System.Drawing.Color.Empty;
		this.pnlAccounts.Text = "Accounts";
		this.toolTip.SetToolTip(this.pnlAccounts, "");
		// 
		// pnlParameters
		// 
		this.pnlParameters.Controls.Add(this.groupBox2);
		this.pnlParameters.Controls.Add(this.groupBox1);
		this.pnlParameters.Controls.Add(this.groupBox4);
		this.pnlParameters.Image = null;
		this.pnlParameters.Location = new System.Drawing.Point(4, 34);
		this.pnlParameters.Name = "pnlParameters";
		this.pnlParameters.Size = new System.Drawing.Size(482, 395);
		this.pnlParameters.TabFontColor = System.Drawing.Color.Empty;
		this.pnlParameters.Text = "PhotoParameters";
		this.toolTip.SetToolTip(this.pnlParameters, "");
		// 
		// pnlGeneral
		// 
		this.pnlGeneral.Controls.Add(this.gbPhotoCookie);
		this.pnlGeneral.Image = null;
		this.pnlGeneral.Location = new System.Drawing.Point(4, 34);
		this.pnlGeneral.Name = "pnlGeneral";
		this.pnlGeneral.Size = new System.Drawing.Size(482, 395);
		this.pnlGeneral.TabFontColor = System.Drawing.Color.Empty;
		this.pnlGeneral.Text = "General";
		this.toolTip.SetToolTip(this.pnlGeneral, "");
		// 
		// Config
		// 
		this.Controls.Add(this.MainTabsHost);
		this.Name = "Config";
		this.Size = new System.Drawing.Size(490, 433);
		this.toolTip.SetToolTip(this, "");
		this.gbAccounts.ResumeLayout(false);
		this.gbAccounts.PerformLayout();
		this.groupBox2.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.nudSnapshotCookieTTLViewers)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.nudSetCookieTTLViewers)).EndInit();
		this.groupBox4.ResumeLayout(false);
		this.groupBox4.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudPhotoCookieTTL)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.nudSnapshotCookieTTL)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.nudSetCookieTTL)).EndInit();
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		this.gbPhotoCookie.ResumeLayout(false);
		this.gbPhotoCookie.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudCacheMaxAgeDays)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.MainTabsHost)).EndInit();
		this.MainTabsHost.ResumeLayout(false);
		this.MainTabsHost.PerformLayout();
		this.pnlAccounts.ResumeLayout(false);
		this.pnlParameters.ResumeLayout(false);
		this.pnlGeneral.ResumeLayout(false);
		this.ResumeLayout(false);
	}
	#endregion

	public override string Title
	{
		get { return "Photo sharing"; }
	}

	public override string Description
	{
		get { return "Multiservice photosharing support"; }
	}


	public override void UpdateConfigurationPanel()
	{
		base.UpdateConfigurationPanel();
		// The flag is cleared at the end, so the handlers resume once every control has been
		// filled.
		inUpdateConfigurationPanel=true;

		// account list
		defaultAccount = _settings.GetToken();
		// With no registry, no accounts are added.
		if( _settings.GetRegistry() != null) {
			for(int idx = 0; idx < _settings.GetRegistry().Count; ++idx) {
				PhotoMetaData value = _settings.GetRegistry()[idx];
				lstAccounts.Items.Add(
					new AccountListItem(
						value.Provider,
						value.PhotoId,
						value.Title,
						value.Description));
			}
		}

		if (string.IsNullOrEmpty(_settings.GetToken())) {
			SetDefaultAccount(null,null);
		}
		else {
			// The token set as default is looked up in the registry to show its label and id.
			SetDefaultAccount(_settings.GetRegistry().GetLabel(_settings.GetToken()),_settings.GetRegistry().GetId(_settings.GetToken()));
		}

		// cache info
		label18.Text=string.Format("{0} kb",(FlickrConnector.CacheManager.TotalCacheFolderSize/1024).ToString());

		// general settings
		chkReportUsageStat.Checked = _settings.GetCacheText();
		chkUsePixelization.Checked = _settings.GetCacheImages();
		// Stored values are divided by 1000*1000, the inverse of the save path, for example
		// 250,000,000 becomes 250; the result must lie in the control's 1–1000 range, since
		// setting Value outside Minimum and Maximum throws.
		nudSetCookieTTL.Value = _settings.GetCacheFolderSize()/1000/1000;
		nudSnapshotCookieTTL.Value = _settings.GetCacheBufferSize()/1000/1000;
		nudCacheMaxAgeDays.Value = _settings.GetDownloadLimit();
		// Divided by 1000 to match the multiply in OnSavingConfiguration; the result must fall
		// between 1 and 10,000,000.
		nudPhotoCookieTTL.Value = _settings.GetMinimumCacheItemSize()/1000;

		SetupTimeSpan(nudSetCookieTTLViewers,cmbSetCookieTTLSuffix,_settings.GetCacheTextTimeout());
		SetupTimeSpan(nudSnapshotCookieTTLViewers,cmbSnapshotCookieTTLSuffix,_settings.GetCacheImagesTimeout());
		inUpdateConfigurationPanel=false;
	}

	/// <summary>
	/// Shows a TimeSpan as one amount in the largest nonzero unit and drops smaller parts: 1 day 6
	/// hours shows as 1 days, and 90 minutes shows as 1 hours. MaxValue shows as 0 minutes, which
	/// GetTimeSpan reads back as MaxValue.
	/// </summary>
	static private void SetupTimeSpan(NumericUpDown nud, System.Windows.Forms.ComboBox cbx, TimeSpan ts)
	{
		if( ts == TimeSpan.MaxValue) {
			cbx.SelectedIndex = 0;
			nud.Value = 0;
		}
		else if (ts.Days > 0) {
			cbx.SelectedIndex = 2;
			nud.Value = ts.Days;
		}
		else if (ts.Hours > 0) {
			cbx.SelectedIndex = 1;
			nud.Value = ts.Hours;
		}
		else {
			cbx.SelectedIndex = 0;
			nud.Value = ts.Minutes;
		}
	}

	void OnSavingConfiguration(object sender,EventArgs args)
	{
		// Each amount and unit pair is turned back into a TimeSpan, and an amount of 0 means no
		// timeout.
		_settings.SetCacheTextTimeout(GetTimeSpan(nudSetCookieTTLViewers,cmbSetCookieTTLSuffix));
		_settings.SetCacheImagesTimeout(GetTimeSpan(nudSnapshotCookieTTLViewers,cmbSnapshotCookieTTLSuffix));

		_settings.SetCacheImages(chkUsePixelization.Checked);
		_settings.SetCacheText(chkReportUsageStat.Checked);
		_settings.SetCacheFolderSize((long)nudSetCookieTTL.Value*1000*1000);
		_settings.SetCacheBufferSize((long)nudSnapshotCookieTTL.Value*1000*1000);
		_settings.SetMinimumCacheItemSize((long)nudPhotoCookieTTL.Value*1000);
		_settings.SetDownloadLimit((long)nudCacheMaxAgeDays.Value);

		// The registry is emptied and refilled in list order, so accounts removed from the list
		// drop out of the saved registry.
		_settings.GetRegistry().Clear();

		AccountListItem item;
		for (int iIndex = 0; iIndex < lstAccounts.Items.Count; iIndex++) {
			// Both add paths insert AccountListItem objects, so the cast yields a usable item.
			item = lstAccounts.Items[iIndex] as AccountListItem;
			_settings.GetRegistry().AddProvider(item.provider,item.token,item.userName,item.userNsid);
		}
		// Connectors are saved after the registry has been rebuilt, and the default token is
		// written after that.
		_settings.SaveConnectors();

		_settings.SetToken(defaultAccount);
	}

	/// <summary>
	/// Amount 3 with index 1 gives 3 hours. An amount of 0, or no unit selected (index -1), leaves
	/// TimeSpan.MaxValue.
	/// </summary>
	static private TimeSpan GetTimeSpan(NumericUpDown nud, System.Windows.Forms.ComboBox cbx)
	{
		TimeSpan ts = TimeSpan.MaxValue;
		if( nud.Value > 0) {
			switch(cbx.SelectedIndex) {
			case 0:
				ts = new TimeSpan(0,(int)(nud.Value),0);
				break;
				
			case 1:
				ts = new TimeSpan((int)(nud.Value),0,0);
				break;
				
			case 2:
				ts = new TimeSpan((int)(nud.Value),0,0,0);
				break;
			}
		}
		return ts;
	}

	private void btnAddAccount_Click(object sender, EventArgs e)
	{
		if ( inUpdateConfigurationPanel)
		{
			return;
		}
		var accountForm = new FlickrAuthForm();
		// The account is read from the auth form only when the dialog returns OK.
		System.Windows.Forms.DialogResult dialogResult = accountForm.ShowDialog(this);
		if (dialogResult == System.Windows.Forms.DialogResult.OK) {
			var newAccount = new AccountListItem(accountForm.GetTargetProvider(),accountForm.GetAuth().Token,accountForm.GetAuth().User.UserName,accountForm.GetAuth().User.NSID);
			// An entry with the same NSID is replaced, not duplicated, and the break stops after
			// the first match.
			foreach (AccountListItem item in lstAccounts.Items) {
				if ( item.userNsid == newAccount.userNsid) {
					lstAccounts.Items.Remove(item);
					break;
				}
			}
			// Checked after the replace step, so the first account added, or a re-added sole
			// account, becomes the default.
			if (lstAccounts.Items.Count == 0) {
				SetDefaultAccount(newAccount);
			}
			lstAccounts.Items.Add(newAccount);
		}
	}

	private void chkReportUsageStat_CheckedChanged(object sender, EventArgs e)
	{
		if ( inUpdateConfigurationPanel)
			return;
		// The setting is written at once as well as on save.
		_settings.SetCacheText(chkReportUsageStat.Checked);
	}

	private void chkUsePixelization_CheckedChanged(object sender, EventArgs e)
	{
		if ( inUpdateConfigurationPanel)
			return;
		_settings.SetCacheImages(chkUsePixelization.Checked);
	}

	/// <summary>
	/// Shared handler: the unit combo is usable only while its amount is above 0.
	/// </summary>
	private void UpdateSetCookieTTLSuffix(object sender, EventArgs e)
	{
		cmbSetCookieTTLSuffix.Enabled = nudSetCookieTTLViewers.Value > 0;
	}
	
	private void btnRemoveAccount_Click(object sender, EventArgs e)
	{
		DialogResultType result = MsgBox.Show(
			"Are you sure you want remove the selected accounts",
			"Remove accounts?",
			MessageBoxButtons.YesNo,
			MessageBoxIcon.Warning,
			this);
		if( result == DialogResultType.Yes) {
			AccountListItem item;
			// Walks the selection from the end, because each removal also shrinks SelectedItems
			// and would shift any lower indexes.
			for(int i=lstAccounts.SelectedItems.Count-1;i>=0;i--) {
				item = lstAccounts.SelectedItems[i] as AccountListItem;
				lstAccounts.Items.Remove(item);
				// Removing the default account clears both the stored token and the display.
				if ( defaultAccount == item.token) {
					defaultAccount = string.Empty;
					SetDefaultAccount(null,null);
				}
			}
		}
	}
	
	/// <summary>
	/// Records the token to save and shows the account's name and id.
	/// </summary>
	private void SetDefaultAccount(AccountListItem item)
	{
		defaultAccount = item.token;
		SetDefaultAccount(item.userName,item.userNsid);
	}
	
	/// <summary>
	/// Token of the default account, with empty meaning none; OnSavingConfiguration writes it to
	/// _settings.
	/// </summary>
	string defaultAccount=string.Empty;
	private void SetDefaultAccount(string account, string userId)
	{
		// Whether a default is shown depends on the id only, so a null or empty id shows "No
		// default" whatever the name.
		if (string.IsNullOrEmpty(userId)) {
			tbDefaultAccount.Text = "No default";
		}
		else {
			tbDefaultAccount.Text = string.Format("{0} ({1})",account,userId);
		}
	}

	private void btnSetDefaultAccount_Click(object sender, EventArgs e)
	{
		// The button is enabled only while the selection is non-empty, so index 0 exists; when
		// several items are selected, the first one is used.
		SetDefaultAccount(lstAccounts.SelectedItems[0] as AccountListItem);
	}

	/// <summary>
	/// Text and the two sub-items fill the Name, ScreenName and Provider columns, and the public
	/// fields keep what the save path needs.
	/// </summary>
	private sealed class AccountListItem : ListViewItem
	{
		public TargetProvider provider;
		public string userNsid;
		public string token;
		public string userName;
		
		public AccountListItem(TargetProvider targetProvider, string userToken, string screenName, string userId)
		{
			provider = targetProvider;
			userNsid = userId;
			token = userToken;
			userName = screenName;
			Text = screenName;
			SubItems.Add(userId);
			SubItems.Add(
				FlickrConnector.GetProviderFriendlyName(targetProvider)
			);
		}
	}
}
