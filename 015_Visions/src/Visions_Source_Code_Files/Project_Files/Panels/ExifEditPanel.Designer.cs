#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

partial class ExifEditorControl
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.ListView exifListView;
	private System.Windows.Forms.ColumnHeader infoTitleColumnHeader;
	private System.Windows.Forms.ColumnHeader infoValueColumnHeader;
	private System.Windows.Forms.Panel descriptionPanel;
	private System.Windows.Forms.Label descLabel;
	private Dranefen.GUI.CheckBox readOnlyCheckBox;
	private System.Windows.Forms.Label readOnlyLabel;
	private System.Windows.Forms.Panel listViewPanel;
	private Dranefen.GUI.PanelsHost restrictedPanelsHost;
	private Dranefen.GUI.HostedPanel asciiHostedPanel;
	private System.Windows.Forms.TextBox asciiTextBox;
	private Dranefen.GUI.HostedPanel rationalHostedPanel;
	private System.Windows.Forms.DateTimePicker rationalPricisionDateTimePicker;
	private System.Windows.Forms.DateTimePicker rationalDateDateTimePicker;
	private Dranefen.GUI.HostedPanel readOnlyHostedPanel;
	private System.Windows.Forms.Label readOnlyDividerLabel;
	private System.Windows.Forms.Label readOnlyQuotientLabel;
	private System.Windows.Forms.TextBox readOnlyRationalDividendTextBox;
	private System.Windows.Forms.TextBox readOnlyRationalDivisorTextBox;
	private Dranefen.GUI.HostedPanel unknownDataHostedPanel;
	private System.Windows.Forms.Label unknownDataLabel;
	private Dranefen.GUI.HostedPanel restrictedHostedPanel;
	private System.Windows.Forms.Label restrictedSectionsLabel;
	private System.Windows.Forms.ComboBox restrictedSectionsComboBox;
	private System.Windows.Forms.Label restrictedValuesLabel;
	private System.Windows.Forms.ComboBox restrictedValuesComboBox;
	private Dranefen.GUI.Button cancelEditButton;
	private Dranefen.GUI.Button okEditButton;
	private Dranefen.GUI.TaskPanel editTaskPanel;
	private Dranefen.GUI.PanelsHost infoPanelsHost;
	private Dranefen.GUI.HostedPanel infoHostedPanel;
	private Dranefen.GUI.HostedPanel imageNotSupportedHostedPanel;
	private System.Windows.Forms.Label imageNotSupportedMessageLabel;
    private System.Windows.Forms.Panel divider2Panel;
    private System.Windows.Forms.Panel filler1Panel;
    private Dranefen.GUI.Button addExifTagsButton;
    private System.Windows.Forms.Panel optionsPanel;
    private System.Windows.Forms.Panel divider1Panel;
    private System.Windows.Forms.ContextMenuStrip exifListViewContextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem editExifTagMenuItem;
    private System.Windows.Forms.ToolStripMenuItem removeExifTagMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem refreshExifTagsMenuItem;

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
        this.components = new System.ComponentModel.Container();
        System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Media", System.Windows.Forms.HorizontalAlignment.Left);
        System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Advanced", System.Windows.Forms.HorizontalAlignment.Left);
        System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("Formatting", System.Windows.Forms.HorizontalAlignment.Left);
        System.Windows.Forms.ListViewGroup listViewGroup4 = new System.Windows.Forms.ListViewGroup("Misc.", System.Windows.Forms.HorizontalAlignment.Left);
        this.infoPanelsHost = new Dranefen.GUI.PanelsHost();
        this.infoHostedPanel = new Dranefen.GUI.HostedPanel();
        this.listViewPanel = new System.Windows.Forms.Panel();
        this.exifListView = new System.Windows.Forms.ListView();
        this.infoTitleColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.infoValueColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.exifListViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.editExifTagMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.removeExifTagMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.refreshExifTagsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.divider1Panel = new System.Windows.Forms.Panel();
        this.optionsPanel = new System.Windows.Forms.Panel();
        this.addExifTagsButton = new Dranefen.GUI.Button();
        this.readOnlyCheckBox = new Dranefen.GUI.CheckBox();
        this.divider2Panel = new System.Windows.Forms.Panel();
        this.descriptionPanel = new System.Windows.Forms.Panel();
        this.descLabel = new System.Windows.Forms.Label();
        this.readOnlyLabel = new System.Windows.Forms.Label();
        this.editTaskPanel = new Dranefen.GUI.TaskPanel();
        this.restrictedPanelsHost = new Dranefen.GUI.PanelsHost();
        this.asciiHostedPanel = new Dranefen.GUI.HostedPanel();
        this.asciiTextBox = new System.Windows.Forms.TextBox();
        this.rationalHostedPanel = new Dranefen.GUI.HostedPanel();
        this.rationalPricisionDateTimePicker = new System.Windows.Forms.DateTimePicker();
        this.rationalDateDateTimePicker = new System.Windows.Forms.DateTimePicker();
        this.readOnlyHostedPanel = new Dranefen.GUI.HostedPanel();
        this.filler1Panel = new System.Windows.Forms.Panel();
        this.readOnlyDividerLabel = new System.Windows.Forms.Label();
        this.readOnlyQuotientLabel = new System.Windows.Forms.Label();
        this.readOnlyRationalDividendTextBox = new System.Windows.Forms.TextBox();
        this.readOnlyRationalDivisorTextBox = new System.Windows.Forms.TextBox();
        this.unknownDataHostedPanel = new Dranefen.GUI.HostedPanel();
        this.unknownDataLabel = new System.Windows.Forms.Label();
        this.restrictedHostedPanel = new Dranefen.GUI.HostedPanel();
        this.restrictedSectionsComboBox = new System.Windows.Forms.ComboBox();
        this.restrictedSectionsLabel = new System.Windows.Forms.Label();
        this.restrictedValuesComboBox = new System.Windows.Forms.ComboBox();
        this.restrictedValuesLabel = new System.Windows.Forms.Label();
        this.okEditButton = new Dranefen.GUI.Button();
        this.cancelEditButton = new Dranefen.GUI.Button();
        this.imageNotSupportedHostedPanel = new Dranefen.GUI.HostedPanel();
        this.imageNotSupportedMessageLabel = new System.Windows.Forms.Label();
        ((System.Windows.Forms.Control)(this.infoPanelsHost)).SuspendLayout();
        ((System.Windows.Forms.Control)(this.infoHostedPanel)).SuspendLayout();
        this.listViewPanel.SuspendLayout();
        this.exifListViewContextMenuStrip.SuspendLayout();
        this.optionsPanel.SuspendLayout();
        this.descriptionPanel.SuspendLayout();
        ((System.Windows.Forms.Control)(this.editTaskPanel)).SuspendLayout();
        ((System.Windows.Forms.Control)(this.editTaskPanel)).SuspendLayout();
        ((System.Windows.Forms.Control)(this.restrictedPanelsHost)).SuspendLayout();
        ((System.Windows.Forms.Control)(this.asciiHostedPanel)).SuspendLayout();
        ((System.Windows.Forms.Control)(this.rationalHostedPanel)).SuspendLayout();
        ((System.Windows.Forms.Control)(this.readOnlyHostedPanel)).SuspendLayout();
        ((System.Windows.Forms.Control)(this.unknownDataHostedPanel)).SuspendLayout();
        ((System.Windows.Forms.Control)(this.restrictedHostedPanel)).SuspendLayout();
        ((System.Windows.Forms.Control)(this.imageNotSupportedHostedPanel)).SuspendLayout();
        this.SuspendLayout();
        // 
        // infoPanelsHost
        // 
        ((System.Windows.Forms.Control)(this.infoPanelsHost)).Controls.Add((System.Windows.Forms.Control)(this.infoHostedPanel));
        ((System.Windows.Forms.Control)(this.infoPanelsHost)).Controls.Add((System.Windows.Forms.Control)(this.imageNotSupportedHostedPanel));
        ((System.Windows.Forms.Control)(this.infoPanelsHost)).Dock = System.Windows.Forms.DockStyle.Fill;
        ((System.Windows.Forms.Control)(this.infoPanelsHost)).Location = new System.Drawing.Point(0, 0);
        ((System.Windows.Forms.Control)(this.infoPanelsHost)).Name = "infoPanelsHost";
        this.infoPanelsHost.SelectedIndex = 0;
        this.infoPanelsHost.SelectedPanel = this.infoHostedPanel;
        ((System.Windows.Forms.Control)(this.infoPanelsHost)).Size = new System.Drawing.Size(300, 400);
        ((System.Windows.Forms.Control)(this.infoPanelsHost)).TabIndex = 7;
        // 
        // infoHostedPanel
        // 
        ((System.Windows.Forms.Control)(this.infoHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.listViewPanel));
        ((System.Windows.Forms.Control)(this.infoHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.divider1Panel));
        ((System.Windows.Forms.Control)(this.infoHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.optionsPanel));
        ((System.Windows.Forms.Control)(this.infoHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.divider2Panel));
        ((System.Windows.Forms.Control)(this.infoHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.descriptionPanel));
        ((System.Windows.Forms.Control)(this.infoHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.editTaskPanel));
        this.infoHostedPanel.Image = null;
        ((System.Windows.Forms.Control)(this.infoHostedPanel)).Location = new System.Drawing.Point(0, 0);
        ((System.Windows.Forms.Control)(this.infoHostedPanel)).Name = "infoHostedPanel";
        ((System.Windows.Forms.Control)(this.infoHostedPanel)).Size = new System.Drawing.Size(300, 400);
        this.infoHostedPanel.TabFontColor = System.Drawing.Color.Empty;
        ((System.Windows.Forms.Control)(this.infoHostedPanel)).Text = "hostedPanel1";
        // 
        // listViewPanel
        // 
        this.listViewPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.listViewPanel.Controls.Add(this.exifListView);
        this.listViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.listViewPanel.Location = new System.Drawing.Point(0, 0);
        this.listViewPanel.Name = "listViewPanel";
        this.listViewPanel.Size = new System.Drawing.Size(300, 192);
        this.listViewPanel.TabIndex = 10;
        // 
        // exifListView
        // 
        this.exifListView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.exifListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.exifListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.infoTitleColumnHeader,
        this.infoValueColumnHeader});
        this.exifListView.ContextMenuStrip = this.exifListViewContextMenuStrip;
        this.exifListView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.exifListView.Font = new System.Drawing.Font("Segoe UI", 6.75F);
        this.exifListView.FullRowSelect = true;
        listViewGroup1.Header = "Media";
        listViewGroup1.Name = "mediaGroup";
        listViewGroup2.Header = "Advanced";
        listViewGroup2.Name = "advancedGroup";
        listViewGroup3.Header = "Formatting";
        listViewGroup3.Name = "formattingGroup";
        listViewGroup4.Header = "Misc.";
        listViewGroup4.Name = "miscGroup";
        this.exifListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
        listViewGroup1,
        listViewGroup2,
        listViewGroup3,
        listViewGroup4});
        this.exifListView.Location = new System.Drawing.Point(0, 0);
        this.exifListView.Name = "exifListView";
        this.exifListView.Size = new System.Drawing.Size(300, 192);
        this.exifListView.TabIndex = 0;
        this.exifListView.UseCompatibleStateImageBehavior = false;
        this.exifListView.View = System.Windows.Forms.View.Details;
        this.exifListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.exifListView_ColumnClick);
        this.exifListView.ItemActivate += new System.EventHandler(this.exifListView_ItemActivate);
        this.exifListView.SelectedIndexChanged += new System.EventHandler(this.exifListView_SelectedIndexChanged);
        this.exifListView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.exifListView_KeyUp);
        // 
        // infoTitleColumnHeader
        // 
        this.infoTitleColumnHeader.Text = "Info";
        this.infoTitleColumnHeader.Width = 100;
        // 
        // infoValueColumnHeader
        // 
        this.infoValueColumnHeader.Text = "Value";
        this.infoValueColumnHeader.Width = 199;
        // 
        // exifListViewContextMenuStrip
        // 
        this.exifListViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.editExifTagMenuItem,
        this.removeExifTagMenuItem,
        this.toolStripSeparator1,
        this.refreshExifTagsMenuItem});
        this.exifListViewContextMenuStrip.Name = "exifListViewContextMenuStrip";
        this.exifListViewContextMenuStrip.Size = new System.Drawing.Size(158, 76);
        // 
        // editExifTagMenuItem
        // 
        this.editExifTagMenuItem.Enabled = false;
        this.editExifTagMenuItem.Image = ImageResources2.GetBitmap17();
        this.editExifTagMenuItem.Name = "editExifTagMenuItem";
        this.editExifTagMenuItem.Size = new System.Drawing.Size(157, 22);
        this.editExifTagMenuItem.Text = "Edit Tag...";
        this.editExifTagMenuItem.Click += new System.EventHandler(this.editExifTagMenuItem_Click);
        // 
        // removeExifTagMenuItem
        // 
        this.removeExifTagMenuItem.Enabled = false;
        this.removeExifTagMenuItem.Image = ImageResources2.GetBitmap15();
        this.removeExifTagMenuItem.Name = "removeExifTagMenuItem";
        this.removeExifTagMenuItem.Size = new System.Drawing.Size(157, 22);
        this.removeExifTagMenuItem.Text = "Remove Tag(s)";
        this.removeExifTagMenuItem.Click += new System.EventHandler(this.removeExifTagMenuItem_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(154, 6);
        // 
        // refreshExifTagsMenuItem
        // 
        this.refreshExifTagsMenuItem.Image = ImageResources2.GetBitmap44();
        this.refreshExifTagsMenuItem.Name = "refreshExifTagsMenuItem";
        this.refreshExifTagsMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
        this.refreshExifTagsMenuItem.Size = new System.Drawing.Size(157, 22);
        this.refreshExifTagsMenuItem.Text = "Add Tag(s)...";
        this.refreshExifTagsMenuItem.Click += new System.EventHandler(this.refreshExifTagsMenuItem_Click);
        // 
        // divider1Panel
        // 
        this.divider1Panel.BackColor = System.Drawing.Color.Silver;
        this.divider1Panel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.divider1Panel.Location = new System.Drawing.Point(0, 192);
        this.divider1Panel.Name = "divider1Panel";
        this.divider1Panel.Size = new System.Drawing.Size(300, 1);
        this.divider1Panel.TabIndex = 11;
        // 
        // optionsPanel
        // 
        this.optionsPanel.Controls.Add((System.Windows.Forms.Control)(this.addExifTagsButton));
        this.optionsPanel.Controls.Add((System.Windows.Forms.Control)(this.readOnlyCheckBox));
        this.optionsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.optionsPanel.Location = new System.Drawing.Point(0, 193);
        this.optionsPanel.Name = "optionsPanel";
        this.optionsPanel.Size = new System.Drawing.Size(300, 29);
        this.optionsPanel.TabIndex = 8;
        // 
        // addExifTagsButton
        // 
        this.addExifTagsButton.Image = null;
        ((System.Windows.Forms.Control)(this.addExifTagsButton)).Location = new System.Drawing.Point(6, 4);
        ((System.Windows.Forms.Control)(this.addExifTagsButton)).Name = "addExifTagsButton";
        ((System.Windows.Forms.Control)(this.addExifTagsButton)).Size = new System.Drawing.Size(80, 22);
        this.addExifTagsButton.SkinPath = "BaseControls/Button";
        ((System.Windows.Forms.Control)(this.addExifTagsButton)).TabIndex = 0;
        ((System.Windows.Forms.Control)(this.addExifTagsButton)).Text = "Add Tags...";
        this.addExifTagsButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        ((System.Windows.Forms.Control)(this.addExifTagsButton)).Click += new System.EventHandler(this.addExifTagsButton_Click);
        // 
        // readOnlyCheckBox
        // 
        this.readOnlyCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.readOnlyCheckBox.Checked = false;
        this.readOnlyCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
        this.readOnlyCheckBox.Font = new System.Drawing.Font("Segoe UI", 6.75F);
        this.readOnlyCheckBox.Location = new System.Drawing.Point(223, 6);
        this.readOnlyCheckBox.Name = "readOnlyCheckBox";
        this.readOnlyCheckBox.Pushed = false;
        this.readOnlyCheckBox.Size = new System.Drawing.Size(61, 17);
        this.readOnlyCheckBox.SkinPath = "BaseControls/CheckBox";
        this.readOnlyCheckBox.TabIndex = 1;
        this.readOnlyCheckBox.Text = "Read-Only";
        this.readOnlyCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.readOnlyCheckBox.ThreeState = false;
        this.readOnlyCheckBox.CheckedChanged += new Dranefen.GUI.CheckBox.CheckedChangedHandler(this.readOnlyCheckBox_CheckedChanged);
        // 
        // divider2Panel
        // 
        this.divider2Panel.BackColor = System.Drawing.Color.Silver;
        this.divider2Panel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.divider2Panel.Location = new System.Drawing.Point(0, 222);
        this.divider2Panel.Name = "divider2Panel";
        this.divider2Panel.Size = new System.Drawing.Size(300, 1);
        this.divider2Panel.TabIndex = 10;
        // 
        // descriptionPanel
        // 
        this.descriptionPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.descriptionPanel.Controls.Add(this.descLabel);
        this.descriptionPanel.Controls.Add(this.readOnlyLabel);
        this.descriptionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.descriptionPanel.Location = new System.Drawing.Point(0, 223);
        this.descriptionPanel.Name = "descriptionPanel";
        this.descriptionPanel.Size = new System.Drawing.Size(300, 63);
        this.descriptionPanel.TabIndex = 6;
        // 
        // descLabel
        // 
        this.descLabel.AutoSize = true;
        this.descLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.descLabel.Location = new System.Drawing.Point(3, 9);
        this.descLabel.Name = "descLabel";
        this.descLabel.Size = new System.Drawing.Size(74, 13);
        this.descLabel.TabIndex = 7;
        this.descLabel.Text = "Description:";
        // 
        // readOnlyLabel
        // 
        this.readOnlyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.readOnlyLabel.Font = new System.Drawing.Font("Segoe UI", 7F);
        this.readOnlyLabel.Location = new System.Drawing.Point(4, 26);
        this.readOnlyLabel.Name = "readOnlyLabel";
        this.readOnlyLabel.Size = new System.Drawing.Size(286, 29);
        this.readOnlyLabel.TabIndex = 9;
        this.readOnlyLabel.Text = "Select an item";
        // 
        // editTaskPanel
        // 
        ((System.Windows.Forms.Control)(this.editTaskPanel)).Controls.Add((System.Windows.Forms.Control)(this.restrictedPanelsHost));
        ((System.Windows.Forms.Control)(this.editTaskPanel)).Controls.Add((System.Windows.Forms.Control)(this.okEditButton));
        ((System.Windows.Forms.Control)(this.editTaskPanel)).Controls.Add((System.Windows.Forms.Control)(this.cancelEditButton));
        ((System.Windows.Forms.Control)(this.editTaskPanel)).Dock = System.Windows.Forms.DockStyle.Bottom;
        this.editTaskPanel.EnableStateChange = false;
        ((System.Windows.Forms.Control)(this.editTaskPanel)).Location = new System.Drawing.Point(0, 286);
        ((System.Windows.Forms.Control)(this.editTaskPanel)).MinimumSize = new System.Drawing.Size(82, 39);
        ((System.Windows.Forms.Control)(this.editTaskPanel)).Name = "editTaskPanel";
        ((System.Windows.Forms.Control)(this.editTaskPanel)).Size = new System.Drawing.Size(300, 114);
        this.editTaskPanel.State = Dranefen.GUI.TaskPanel.StateTypes.Expanded;
        ((System.Windows.Forms.Control)(this.editTaskPanel)).TabIndex = 26;
        ((System.Windows.Forms.Control)(this.editTaskPanel)).TabStop = false;
        ((System.Windows.Forms.Control)(this.editTaskPanel)).Text = "Editing: (tag-desc) (0x9999)";
        ((System.Windows.Forms.Control)(this.editTaskPanel)).Visible = false;
        // 
        // restrictedPanelsHost
        // 
        ((System.Windows.Forms.Control)(this.restrictedPanelsHost)).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        ((System.Windows.Forms.Control)(this.restrictedPanelsHost)).Controls.Add((System.Windows.Forms.Control)(this.asciiHostedPanel));
        ((System.Windows.Forms.Control)(this.restrictedPanelsHost)).Controls.Add((System.Windows.Forms.Control)(this.rationalHostedPanel));
        ((System.Windows.Forms.Control)(this.restrictedPanelsHost)).Controls.Add((System.Windows.Forms.Control)(this.readOnlyHostedPanel));
        ((System.Windows.Forms.Control)(this.restrictedPanelsHost)).Controls.Add((System.Windows.Forms.Control)(this.unknownDataHostedPanel));
        ((System.Windows.Forms.Control)(this.restrictedPanelsHost)).Controls.Add((System.Windows.Forms.Control)(this.restrictedHostedPanel));
        ((System.Windows.Forms.Control)(this.restrictedPanelsHost)).Dock = System.Windows.Forms.DockStyle.Top;
        ((System.Windows.Forms.Control)(this.restrictedPanelsHost)).Location = new System.Drawing.Point(0, 0);
        ((System.Windows.Forms.Control)(this.restrictedPanelsHost)).Name = "restrictedPanelsHost";
        this.restrictedPanelsHost.SelectedIndex = 0;
        this.restrictedPanelsHost.SelectedPanel = this.asciiHostedPanel;
        ((System.Windows.Forms.Control)(this.restrictedPanelsHost)).Size = new System.Drawing.Size(288, 53);
        ((System.Windows.Forms.Control)(this.restrictedPanelsHost)).TabIndex = 6;
        // 
        // asciiHostedPanel
        // 
        ((System.Windows.Forms.Control)(this.asciiHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.asciiTextBox));
        this.asciiHostedPanel.Image = null;
        ((System.Windows.Forms.Control)(this.asciiHostedPanel)).Location = new System.Drawing.Point(0, 0);
        ((System.Windows.Forms.Control)(this.asciiHostedPanel)).Name = "asciiHostedPanel";
        ((System.Windows.Forms.Control)(this.asciiHostedPanel)).Size = new System.Drawing.Size(288, 53);
        this.asciiHostedPanel.TabFontColor = System.Drawing.Color.Empty;
        // 
        // asciiTextBox
        // 
        this.asciiTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.asciiTextBox.Location = new System.Drawing.Point(3, 3);
        this.asciiTextBox.Name = "asciiTextBox";
        this.asciiTextBox.Size = new System.Drawing.Size(282, 20);
        this.asciiTextBox.TabIndex = 0;
        this.asciiTextBox.TextChanged += new System.EventHandler(this.asciiTextBox_TextChanged);
        this.asciiTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.asciiTextBox_KeyPress);
        this.asciiTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.anyValueTextbox_Validating);
        // 
        // rationalHostedPanel
        // 
        ((System.Windows.Forms.Control)(this.rationalHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.rationalPricisionDateTimePicker));
        ((System.Windows.Forms.Control)(this.rationalHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.rationalDateDateTimePicker));
        this.rationalHostedPanel.Image = null;
        ((System.Windows.Forms.Control)(this.rationalHostedPanel)).Location = new System.Drawing.Point(0, 0);
        ((System.Windows.Forms.Control)(this.rationalHostedPanel)).Name = "rationalHostedPanel";
        ((System.Windows.Forms.Control)(this.rationalHostedPanel)).Size = new System.Drawing.Size(288, 53);
        this.rationalHostedPanel.TabFontColor = System.Drawing.Color.Empty;
        // 
        // rationalPricisionDateTimePicker
        // 
        this.rationalPricisionDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.rationalPricisionDateTimePicker.CustomFormat = "";
        this.rationalPricisionDateTimePicker.Font = new System.Drawing.Font("Segoe UI", 8.25F);
        this.rationalPricisionDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
        this.rationalPricisionDateTimePicker.Location = new System.Drawing.Point(3, 28);
        this.rationalPricisionDateTimePicker.Name = "rationalPricisionDateTimePicker";
        this.rationalPricisionDateTimePicker.ShowUpDown = true;
        this.rationalPricisionDateTimePicker.Size = new System.Drawing.Size(282, 21);
        this.rationalPricisionDateTimePicker.TabIndex = 1;
        this.rationalPricisionDateTimePicker.ValueChanged += new System.EventHandler(this.rationalDateTimePicker_ValueChanged);
        this.rationalPricisionDateTimePicker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rationalDateTimePicker_KeyPress);
        // 
        // rationalDateDateTimePicker
        // 
        this.rationalDateDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.rationalDateDateTimePicker.CustomFormat = "MM/dd/yyyy";
        this.rationalDateDateTimePicker.Font = new System.Drawing.Font("Segoe UI", 8.25F);
        this.rationalDateDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.rationalDateDateTimePicker.Location = new System.Drawing.Point(3, 4);
        this.rationalDateDateTimePicker.Name = "rationalDateDateTimePicker";
        this.rationalDateDateTimePicker.Size = new System.Drawing.Size(282, 21);
        this.rationalDateDateTimePicker.TabIndex = 1;
        this.rationalDateDateTimePicker.ValueChanged += new System.EventHandler(this.rationalDateTimePicker_ValueChanged);
        this.rationalDateDateTimePicker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rationalDateTimePicker_KeyPress);
        // 
        // readOnlyHostedPanel
        // 
        ((System.Windows.Forms.Control)(this.readOnlyHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.filler1Panel));
        ((System.Windows.Forms.Control)(this.readOnlyHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.readOnlyDividerLabel));
        ((System.Windows.Forms.Control)(this.readOnlyHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.readOnlyQuotientLabel));
        ((System.Windows.Forms.Control)(this.readOnlyHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.readOnlyRationalDividendTextBox));
        ((System.Windows.Forms.Control)(this.readOnlyHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.readOnlyRationalDivisorTextBox));
        this.readOnlyHostedPanel.Image = null;
        ((System.Windows.Forms.Control)(this.readOnlyHostedPanel)).Location = new System.Drawing.Point(0, 0);
        ((System.Windows.Forms.Control)(this.readOnlyHostedPanel)).Name = "readOnlyHostedPanel";
        ((System.Windows.Forms.Control)(this.readOnlyHostedPanel)).Size = new System.Drawing.Size(288, 53);
        this.readOnlyHostedPanel.TabFontColor = System.Drawing.Color.Empty;
        // 
        // filler1Panel
        // 
        this.filler1Panel.BackColor = System.Drawing.Color.Black;
        this.filler1Panel.Location = new System.Drawing.Point(3, 27);
        this.filler1Panel.Name = "filler1Panel";
        this.filler1Panel.Size = new System.Drawing.Size(140, 1);
        this.filler1Panel.TabIndex = 5;
        // 
        // readOnlyDividerLabel
        // 
        this.readOnlyDividerLabel.AutoSize = true;
        this.readOnlyDividerLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
        this.readOnlyDividerLabel.Location = new System.Drawing.Point(161, 18);
        this.readOnlyDividerLabel.Name = "readOnlyDividerLabel";
        this.readOnlyDividerLabel.Size = new System.Drawing.Size(25, 13);
        this.readOnlyDividerLabel.TabIndex = 4;
        this.readOnlyDividerLabel.Text = "131";
        this.readOnlyDividerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // readOnlyQuotientLabel
        // 
        this.readOnlyQuotientLabel.AutoSize = true;
        this.readOnlyQuotientLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
        this.readOnlyQuotientLabel.Location = new System.Drawing.Point(147, 18);
        this.readOnlyQuotientLabel.Name = "readOnlyQuotientLabel";
        this.readOnlyQuotientLabel.Size = new System.Drawing.Size(15, 13);
        this.readOnlyQuotientLabel.TabIndex = 4;
        this.readOnlyQuotientLabel.Text = "=";
        this.readOnlyQuotientLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // readOnlyRationalDividendTextBox
        // 
        this.readOnlyRationalDividendTextBox.Location = new System.Drawing.Point(3, 30);
        this.readOnlyRationalDividendTextBox.Name = "readOnlyRationalDividendTextBox";
        this.readOnlyRationalDividendTextBox.Size = new System.Drawing.Size(140, 20);
        this.readOnlyRationalDividendTextBox.TabIndex = 3;
        this.readOnlyRationalDividendTextBox.Tag = "Rational Dividend";
        this.readOnlyRationalDividendTextBox.Text = "0";
        this.readOnlyRationalDividendTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.readOnlyRationalDividendTextBox.TextChanged += new System.EventHandler(this.readOnlyRationalTextbox_TextChanged);
        this.readOnlyRationalDividendTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.readOnlyRationalTextbox_KeyPress);
        this.readOnlyRationalDividendTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.nonZeroTextbox_Validating);
        this.readOnlyRationalDividendTextBox.Validated += new System.EventHandler(this.readOnlyRationalTextbox_Validated);
        // 
        // readOnlyRationalDivisorTextBox
        // 
        this.readOnlyRationalDivisorTextBox.Location = new System.Drawing.Point(3, 4);
        this.readOnlyRationalDivisorTextBox.Name = "readOnlyRationalDivisorTextBox";
        this.readOnlyRationalDivisorTextBox.Size = new System.Drawing.Size(140, 20);
        this.readOnlyRationalDivisorTextBox.TabIndex = 1;
        this.readOnlyRationalDivisorTextBox.Tag = "Rational Divisor";
        this.readOnlyRationalDivisorTextBox.Text = "0";
        this.readOnlyRationalDivisorTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.readOnlyRationalDivisorTextBox.TextChanged += new System.EventHandler(this.readOnlyRationalTextbox_TextChanged);
        this.readOnlyRationalDivisorTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.readOnlyRationalTextbox_KeyPress);
        this.readOnlyRationalDivisorTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.anyValueTextbox_Validating);
        this.readOnlyRationalDivisorTextBox.Validated += new System.EventHandler(this.readOnlyRationalTextbox_Validated);
        // 
        // unknownDataHostedPanel
        // 
        ((System.Windows.Forms.Control)(this.unknownDataHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.unknownDataLabel));
        this.unknownDataHostedPanel.Image = null;
        ((System.Windows.Forms.Control)(this.unknownDataHostedPanel)).Location = new System.Drawing.Point(0, 0);
        ((System.Windows.Forms.Control)(this.unknownDataHostedPanel)).Name = "unknownDataHostedPanel";
        ((System.Windows.Forms.Control)(this.unknownDataHostedPanel)).Size = new System.Drawing.Size(288, 53);
        this.unknownDataHostedPanel.TabFontColor = System.Drawing.Color.Empty;
        // 
        // unknownDataLabel
        // 
        this.unknownDataLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.unknownDataLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
        this.unknownDataLabel.Location = new System.Drawing.Point(0, 0);
        this.unknownDataLabel.Name = "unknownDataLabel";
        this.unknownDataLabel.Size = new System.Drawing.Size(288, 53);
        this.unknownDataLabel.TabIndex = 0;
        this.unknownDataLabel.Text = "This Exif tag is not currently supported for editing in a list-view panel.\r\n\r\nPlea" +
            "se wait untill the next version of visions for support.\r\n";
        this.unknownDataLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // restrictedHostedPanel
        // 
        ((System.Windows.Forms.Control)(this.restrictedHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.restrictedSectionsComboBox));
        ((System.Windows.Forms.Control)(this.restrictedHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.restrictedSectionsLabel));
        ((System.Windows.Forms.Control)(this.restrictedHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.restrictedValuesComboBox));
        ((System.Windows.Forms.Control)(this.restrictedHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.restrictedValuesLabel));
        this.restrictedHostedPanel.Image = null;
        ((System.Windows.Forms.Control)(this.restrictedHostedPanel)).Location = new System.Drawing.Point(0, 0);
        ((System.Windows.Forms.Control)(this.restrictedHostedPanel)).Name = "restrictedHostedPanel";
        ((System.Windows.Forms.Control)(this.restrictedHostedPanel)).Size = new System.Drawing.Size(288, 53);
        this.restrictedHostedPanel.TabFontColor = System.Drawing.Color.Empty;
        // 
        // restrictedSectionsComboBox
        // 
        this.restrictedSectionsComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.restrictedSectionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.restrictedSectionsComboBox.FormattingEnabled = true;
        this.restrictedSectionsComboBox.Items.AddRange(new object[] {
        "131"});
        this.restrictedSectionsComboBox.Location = new System.Drawing.Point(55, 4);
        this.restrictedSectionsComboBox.Name = "restrictedSectionsComboBox";
        this.restrictedSectionsComboBox.Size = new System.Drawing.Size(230, 21);
        this.restrictedSectionsComboBox.TabIndex = 2;
        this.restrictedSectionsComboBox.SelectedIndexChanged += new System.EventHandler(this.restrictedSectionsComboBox_SelectedIndexChanged);
        this.restrictedSectionsComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.restrictedComboBox_KeyPress);
        // 
        // restrictedSectionsLabel
        // 
        this.restrictedSectionsLabel.Location = new System.Drawing.Point(5, 7);
        this.restrictedSectionsLabel.Name = "restrictedSectionsLabel";
        this.restrictedSectionsLabel.Size = new System.Drawing.Size(53, 13);
        this.restrictedSectionsLabel.TabIndex = 3;
        this.restrictedSectionsLabel.Text = "Section:";
        this.restrictedSectionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // restrictedValuesComboBox
        // 
        this.restrictedValuesComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.restrictedValuesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.restrictedValuesComboBox.FormattingEnabled = true;
        this.restrictedValuesComboBox.Location = new System.Drawing.Point(55, 29);
        this.restrictedValuesComboBox.Name = "restrictedValuesComboBox";
        this.restrictedValuesComboBox.Size = new System.Drawing.Size(230, 21);
        this.restrictedValuesComboBox.TabIndex = 0;
        this.restrictedValuesComboBox.SelectedIndexChanged += new System.EventHandler(this.restrictedValuesComboBox_SelectedIndexChanged);
        this.restrictedValuesComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.restrictedComboBox_KeyPress);
        // 
        // restrictedValuesLabel
        // 
        this.restrictedValuesLabel.Location = new System.Drawing.Point(5, 32);
        this.restrictedValuesLabel.Name = "restrictedValuesLabel";
        this.restrictedValuesLabel.Size = new System.Drawing.Size(40, 13);
        this.restrictedValuesLabel.TabIndex = 1;
        this.restrictedValuesLabel.Text = "Value:";
        this.restrictedValuesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // okEditButton
        // 
        this.okEditButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.okEditButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.okEditButton.Enabled = false;
        this.okEditButton.Image = ImageResources2.GetBitmap02();
        this.okEditButton.Location = new System.Drawing.Point(216, 57);
        this.okEditButton.Name = "okEditButton";
        this.okEditButton.Size = new System.Drawing.Size(70, 24);
        this.okEditButton.SkinPath = "BaseControls/Button";
        this.okEditButton.TabIndex = 0;
        this.okEditButton.Text = "Done";
        this.okEditButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.okEditButton.Click += new System.EventHandler(this.okEditButton_Click);
        // 
        // cancelEditButton
        // 
        this.cancelEditButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.cancelEditButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.cancelEditButton.Image = ImageResources2.GetBitmap08();
        this.cancelEditButton.Location = new System.Drawing.Point(143, 57);
        this.cancelEditButton.Name = "cancelEditButton";
        this.cancelEditButton.Size = new System.Drawing.Size(70, 24);
        this.cancelEditButton.SkinPath = "BaseControls/Button";
        this.cancelEditButton.TabIndex = 1;
        this.cancelEditButton.Text = "Cancel";
        this.cancelEditButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.cancelEditButton.Click += new System.EventHandler(this.cancelEditButton_Click);
        // 
        // imageNotSupportedHostedPanel
        // 
        ((System.Windows.Forms.Control)(this.imageNotSupportedHostedPanel)).Controls.Add((System.Windows.Forms.Control)(this.imageNotSupportedMessageLabel));
        this.imageNotSupportedHostedPanel.Image = null;
        ((System.Windows.Forms.Control)(this.imageNotSupportedHostedPanel)).Location = new System.Drawing.Point(0, 0);
        ((System.Windows.Forms.Control)(this.imageNotSupportedHostedPanel)).Name = "imageNotSupportedHostedPanel";
        ((System.Windows.Forms.Control)(this.imageNotSupportedHostedPanel)).Size = new System.Drawing.Size(300, 400);
        this.imageNotSupportedHostedPanel.TabFontColor = System.Drawing.Color.Empty;
        ((System.Windows.Forms.Control)(this.imageNotSupportedHostedPanel)).Text = "Not Supported";
        // 
        // imageNotSupportedMessageLabel
        // 
        this.imageNotSupportedMessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.imageNotSupportedMessageLabel.Location = new System.Drawing.Point(0, 0);
        this.imageNotSupportedMessageLabel.Name = "imageNotSupportedMessageLabel";
        this.imageNotSupportedMessageLabel.Size = new System.Drawing.Size(300, 400);
        this.imageNotSupportedMessageLabel.TabIndex = 0;
        this.imageNotSupportedMessageLabel.Text = "Exif data is not supported for this file type.";
        this.imageNotSupportedMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // ExifEditorControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
        this.Controls.Add((System.Windows.Forms.Control)(this.infoPanelsHost));
        this.Name = "ExifEditPanel";
        this.Size = new System.Drawing.Size(300, 400);
        ((System.Windows.Forms.Control)(this.infoPanelsHost)).ResumeLayout(false);
        ((System.Windows.Forms.Control)(this.infoHostedPanel)).ResumeLayout(false);
        ((System.Windows.Forms.Control)(this.infoHostedPanel)).PerformLayout();
        this.listViewPanel.ResumeLayout(false);
        this.exifListViewContextMenuStrip.ResumeLayout(false);
        this.optionsPanel.ResumeLayout(false);
        this.optionsPanel.PerformLayout();
        this.descriptionPanel.ResumeLayout(false);
        this.descriptionPanel.PerformLayout();
        ((System.Windows.Forms.Control)(this.editTaskPanel)).ResumeLayout(false);
        ((System.Windows.Forms.Control)(this.editTaskPanel)).ResumeLayout(false);
        ((System.Windows.Forms.Control)(this.editTaskPanel)).PerformLayout();
        ((System.Windows.Forms.Control)(this.restrictedPanelsHost)).ResumeLayout(false);
        ((System.Windows.Forms.Control)(this.asciiHostedPanel)).ResumeLayout(false);
        ((System.Windows.Forms.Control)(this.asciiHostedPanel)).PerformLayout();
        ((System.Windows.Forms.Control)(this.rationalHostedPanel)).ResumeLayout(false);
        ((System.Windows.Forms.Control)(this.readOnlyHostedPanel)).ResumeLayout(false);
        ((System.Windows.Forms.Control)(this.readOnlyHostedPanel)).PerformLayout();
        ((System.Windows.Forms.Control)(this.unknownDataHostedPanel)).ResumeLayout(false);
        ((System.Windows.Forms.Control)(this.restrictedHostedPanel)).ResumeLayout(false);
        ((System.Windows.Forms.Control)(this.imageNotSupportedHostedPanel)).ResumeLayout(false);
        this.ResumeLayout(false);

	}
}
