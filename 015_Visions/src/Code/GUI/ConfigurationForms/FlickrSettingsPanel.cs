/*
 * Shows two checkboxes that mirror two boolean settings of a ShowroomConfiguration.
 * UpdateConfigurationPanel copies the stored values into the boxes. When the configuration raises
 * SavingConfiguration, SaveConfiguration writes the box states back, so changes stay local until a
 * save is triggered.
 */
using Dranefen.General;
using Dranefen.GUI;

public sealed class FlickrSettingsPanel : ConfigurationPanel
{
    System.ComponentModel.IContainer components;

    private System.Windows.Forms.GroupBox gbprog;
    private GroupBox gbxNavigation;
    private CheckBox chkOutside;
    private CheckBox chkSinglePage;
    ShowroomConfiguration configuration;

    public FlickrSettingsPanel(ShowroomConfiguration config)
    {
        InitializeComponent();
        this.configuration = config;
        // The Disposed handler below removes this subscription. A new delegate for the same
        // instance method compares equal, so the removal works and a disposed panel stops writing
        // into the configuration.
        this.configuration.SavingConfiguration += new System.EventHandler(SaveConfiguration);
        this.Disposed += delegate { this.configuration.SavingConfiguration -= new System.EventHandler(this.SaveConfiguration); };
    }

    protected override void Dispose( bool disposing )
    {
        if (disposing)     
        if (this.components != null) 
            this.components.Dispose();
        base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.gbprog = new System.Windows.Forms.GroupBox();
        this.gbxNavigation = new Dranefen.GUI.GroupBox();
        this.chkOutside = new Dranefen.GUI.CheckBox();
        this.chkSinglePage = new Dranefen.GUI.CheckBox();
        this.gbxNavigation.SuspendLayout();
        this.SuspendLayout();
        // 
        // gbprog
        // 
        this.gbprog.Dock = System.Windows.Forms.DockStyle.Top;
        this.gbprog.Location = new System.Drawing.Point(3, 3);
        this.gbprog.Name = "gbprog";
        this.gbprog.Size = new System.Drawing.Size(338, 100);
        this.gbprog.TabIndex = 0;
        this.gbprog.TabStop = false;
        this.gbprog.Text = "Program options";
        // 
        // gbxNavigation
        // 
        this.gbxNavigation.CaptionColor = System.Drawing.Color.Black;
        this.gbxNavigation.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.gbxNavigation.Controls.Add(this.chkOutside);
        this.gbxNavigation.Controls.Add(this.chkSinglePage);
        this.gbxNavigation.Dock = System.Windows.Forms.DockStyle.Top;
        this.gbxNavigation.Location = new System.Drawing.Point(0, 0);
        this.gbxNavigation.Name = "gbxNavigation";
        this.gbxNavigation.Size = new System.Drawing.Size(490, 65);
        this.gbxNavigation.TabIndex = 0;
        this.gbxNavigation.Text = "Navigation";
        // 
        // chkOutside
        // 
        this.chkOutside.Checked = false;
        this.chkOutside.CheckState = System.Windows.Forms.CheckState.Unchecked;
        this.chkOutside.Location = new System.Drawing.Point(22, 36);
        this.chkOutside.Name = "chkOutside";
        this.chkOutside.Pushed = false;
        this.chkOutside.Size = new System.Drawing.Size(192, 17);
        this.chkOutside.SkinPath = "skin://checkbox";
        this.chkOutside.TabIndex = 1;
        this.chkOutside.Text = "Outside can navigate the manager";
        this.chkOutside.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.chkOutside.ThreeState = false;
        // 
        // chkSinglePage
        // 
        this.chkSinglePage.Checked = false;
        this.chkSinglePage.CheckState = System.Windows.Forms.CheckState.Unchecked;
        this.chkSinglePage.Location = new System.Drawing.Point(22, 18);
        this.chkSinglePage.Name = "chkSinglePage";
        this.chkSinglePage.Pushed = false;
        this.chkSinglePage.Size = new System.Drawing.Size(119, 17);
        this.chkSinglePage.SkinPath = "skin://checkbox";
        this.chkSinglePage.TabIndex = 0;
        this.chkSinglePage.Text = "Snap to pages";
        this.chkSinglePage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.chkSinglePage.ThreeState = false;
        // 
        // ConfGeneral
        // 
        this.Controls.Add(this.gbxNavigation);
        this.Name = "ConfGeneral";
        this.Size = new System.Drawing.Size(490, 433);
        this.gbxNavigation.ResumeLayout(false);
        this.gbxNavigation.PerformLayout();
        this.ResumeLayout(false);
    }
    #endregion

    public override string Title
    {
        get
        {
            return "Program";
        }
    }
    public override string Description
    {
        get
        {
            return "Program configuration";
        }
    }

    public override void UpdateConfigurationPanel()
    {
        base.UpdateConfigurationPanel ();
        // chkOutside pairs with the visible flag and chkSinglePage with the enabled flag.
        // SaveConfiguration writes the same pairs back, so any change to the mapping must be made
        // in both methods.
        this.chkOutside.Checked = this.configuration.GetVisible();
        this.chkSinglePage.Checked = this.configuration.GetEnabled();
    }

    private void SaveConfiguration(object sender, System.EventArgs e)
    {
        this.configuration.SetVisible(this.chkOutside.Checked);
        this.configuration.SetEnabled(this.chkSinglePage.Checked);
    }
}
