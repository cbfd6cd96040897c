/*
 * A wizard that lets the user pick a template plugin and then fill in its settings. Leaving the
 * intro panel for the template panel builds the template lists once. There is one hosted panel per
 * plugin type, each holding image panels for that type's categories. Choosing a type in the list
 * box shows its panel. Clicking a plugin creates that plugin's settings dialog and moves the
 * wizard to the third panel. Callers read the chosen plugin, the editor and its parameters through
 * the public getters after the wizard closes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;
using Dranefen;
using Dranefen.Global;
using Dranefen.GUI;
using Dranefen.PluginServices;
using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.AutoDesigner;


/// <summary>
/// Project wizard.
/// </summary>
public sealed class PluginSetupWizard : Dranefen.General.Forms.WizardBase
{
	#region Constructor, Destructor

	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if( components != null )
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	#endregion


	#region Designer
	private IContainer components = null;

	private HostedPanel panelDefault3;
	private Label labelDefault3;
	private Label label1;
	private ListBox listboxCategories;
	private PanelsHost hstPnlTemplates;
	private HostedPanel hpInheritedTemplates;
	private Dranefen.GUI.GroupBox groupboxCategories;
	private Dranefen.GUI.GroupBox groupboxTemplates;
	private System.Windows.Forms.Panel panel1;
	private LinkLabel lnkGetMoreAddons;

	/// <summary>
	/// Designer - Required method. Don't modify.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginSetupWizard));
		this.panelDefault3 = new Dranefen.GUI.HostedPanel();
		this.labelDefault3 = new System.Windows.Forms.Label();
		this.label1 = new System.Windows.Forms.Label();
		this.listboxCategories = new System.Windows.Forms.ListBox();
		this.hstPnlTemplates = new Dranefen.GUI.PanelsHost();
		this.hpInheritedTemplates = new Dranefen.GUI.HostedPanel();
		this.groupboxCategories = new Dranefen.GUI.GroupBox();
		this.lnkGetMoreAddons = new System.Windows.Forms.LinkLabel();
		this.groupboxTemplates = new Dranefen.GUI.GroupBox();
		this.panel1 = new System.Windows.Forms.Panel();
		this.PanelsHost.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.pictureboxStep)).BeginInit();
		this.defaultPanel1.SuspendLayout();
		this.defaultPanel2.SuspendLayout();
		this.ContainerPanel.SuspendLayout();
		this.hstPnlTemplates.SuspendLayout();
		this.groupboxCategories.SuspendLayout();
		this.groupboxTemplates.SuspendLayout();
		this.panel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// PanelsHost
		// 
		this.PanelsHost.Controls.Add(this.panelDefault3);
		this.PanelsHost.Location = new System.Drawing.Point(160, 38);
		this.PanelsHost.SelectedIndex = 2;
		this.PanelsHost.SelectedPanel = this.panelDefault3;
		this.PanelsHost.Size = new System.Drawing.Size(470, 330);
		this.PanelsHost.SelectedPanelChanged += new Dranefen.GUI.PanelsHost.SelectedPanelChangedHandler(this.OnSelectedPanelChanged);
		this.PanelsHost.Controls.SetChildIndex(this.panelDefault3, 0);
		this.PanelsHost.Controls.SetChildIndex(this.defaultPanel2, 0);
		this.PanelsHost.Controls.SetChildIndex(this.defaultPanel1, 0);
		// 
		// pictureboxStep
		// 
		this.pictureboxStep.Image = ImageResources4.GetBitmap11();
		this.pictureboxStep.Size = new System.Drawing.Size(150, 368);
		// 
		// defaultPanel1
		// 
		this.defaultPanel1.Controls.Add(this.labelDefault3);
		this.defaultPanel1.Size = new System.Drawing.Size(470, 330);
		this.defaultPanel1.Text = "defaultPanel1";
		// 
		// defaultPanel2
		// 
		this.defaultPanel2.Controls.Add(this.groupboxTemplates);
		this.defaultPanel2.Controls.Add(this.panel1);
		this.defaultPanel2.Controls.Add(this.label1);
		this.defaultPanel2.Size = new System.Drawing.Size(470, 330);
		this.defaultPanel2.Text = "defaultPanel2";
		// 
		// ContainerPanel
		// 
		this.ContainerPanel.Size = new System.Drawing.Size(630, 400);
		// 
		// panelDefault3
		// 
		this.panelDefault3.AutoScroll = true;
		this.panelDefault3.Image = null;
		this.panelDefault3.Location = new System.Drawing.Point(0, 0);
		this.panelDefault3.Name = "panelDefault3";
		this.panelDefault3.Size = new System.Drawing.Size(470, 330);
		this.panelDefault3.Text = "panelDefault3";
		// 
		// labelDefault3
		// 
		this.labelDefault3.Dock = System.Windows.Forms.DockStyle.Fill;
		this.labelDefault3.Location = new System.Drawing.Point(0, 0);
		this.labelDefault3.Name = "labelDefault3";
		this.labelDefault3.Size = new System.Drawing.Size(470, 330);
		this.labelDefault3.TabIndex = 0;
		this.labelDefault3.Text = resources.GetString("labelDefault3.Text");
		// 
		// label1
		// 
		this.label1.Dock = System.Windows.Forms.DockStyle.Top;
		this.label1.Location = new System.Drawing.Point(0, 0);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(470, 30);
		this.label1.TabIndex = 0;
		this.label1.Text = "Select template for this project";
		// 
		// listboxCategories
		// 
		this.listboxCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
		| System.Windows.Forms.AnchorStyles.Left) 
		| System.Windows.Forms.AnchorStyles.Right)));
		this.listboxCategories.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.listboxCategories.FormattingEnabled = true;
		this.listboxCategories.Location = new System.Drawing.Point(10, 16);
		this.listboxCategories.Name = "listboxCategories";
		this.listboxCategories.Size = new System.Drawing.Size(94, 234);
		this.listboxCategories.TabIndex = 0;
		this.listboxCategories.SelectedIndexChanged += new System.EventHandler(this.OnCategoriesChanged);
		// 
		// hstPnlTemplates
		// 
		this.hstPnlTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
		| System.Windows.Forms.AnchorStyles.Left) 
		| System.Windows.Forms.AnchorStyles.Right)));
		this.hstPnlTemplates.Controls.Add(this.hpInheritedTemplates);
		this.hstPnlTemplates.Location = new System.Drawing.Point(6, 16);
		this.hstPnlTemplates.Name = "hstPnlTemplates";
		this.hstPnlTemplates.SelectedIndex = 0;
		this.hstPnlTemplates.SelectedPanel = this.hpInheritedTemplates;
		this.hstPnlTemplates.Size = new System.Drawing.Size(342, 278);
		this.hstPnlTemplates.TabIndex = 1;
		// 
		// hpInheritedTemplates
		// 
		this.hpInheritedTemplates.Image = null;
		this.hpInheritedTemplates.Location = new System.Drawing.Point(0, 0);
		this.hpInheritedTemplates.Name = "hpInheritedTemplates";
		this.hpInheritedTemplates.Size = new System.Drawing.Size(342, 278);
		this.hpInheritedTemplates.Text = "hpInheritedTemplates";
		// 
		// groupboxCategories
		// 
		this.groupboxCategories.CaptionColor = System.Drawing.Color.Black;
		this.groupboxCategories.CaptionColorType = Dranefen.GUI.SkinType.Link;
		this.groupboxCategories.Controls.Add(this.listboxCategories);
		this.groupboxCategories.Dock = System.Windows.Forms.DockStyle.Fill;
		this.groupboxCategories.Location = new System.Drawing.Point(0, 0);
		this.groupboxCategories.Name = "groupboxCategories";
		this.groupboxCategories.Size = new System.Drawing.Size(115, 280);
		this.groupboxCategories.TabIndex = 2;
		this.groupboxCategories.TabStop = false;
		this.groupboxCategories.Text = "Categories:";
		// 
		// lnkGetMoreAddons
		// 
		this.lnkGetMoreAddons.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.lnkGetMoreAddons.Location = new System.Drawing.Point(0, 280);
		this.lnkGetMoreAddons.Name = "lnkGetMoreAddons";
		this.lnkGetMoreAddons.Size = new System.Drawing.Size(115, 20);
		this.lnkGetMoreAddons.TabIndex = 1;
		this.lnkGetMoreAddons.TabStop = true;
		this.lnkGetMoreAddons.Text = "Get more templates";
		this.lnkGetMoreAddons.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.lnkGetMoreAddons.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnGetMoreTemplates);
		// 
		// groupboxTemplates
		// 
		this.groupboxTemplates.CaptionColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(100)), ((System.Byte)(100)));
		this.groupboxTemplates.CaptionColorType = Dranefen.GUI.SkinType.Link;
		this.groupboxTemplates.Controls.Add(this.hstPnlTemplates);
		this.groupboxTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
		this.groupboxTemplates.Location = new System.Drawing.Point(115, 30);
		this.groupboxTemplates.Name = "groupboxTemplates";
		this.groupboxTemplates.Size = new System.Drawing.Size(355, 300);
		this.groupboxTemplates.TabIndex = 0;
		this.groupboxTemplates.TabStop = false;
		this.groupboxTemplates.Text = "Templates:";
		// 
		// panel1
		// 
		this.panel1.Controls.Add(this.groupboxCategories);
		this.panel1.Controls.Add(this.lnkGetMoreAddons);
		this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
		this.panel1.Location = new System.Drawing.Point(0, 30);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(115, 300);
		this.panel1.TabIndex = 1;
		// 
		// PluginSetupWizard
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(640, 432);
		this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
		this.MaximumSize = new System.Drawing.Size(1290, 745);
		this.Name = "CreateProjectWizard";
		this.Text = "Create project wizard";
		this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
		this.PanelsHost.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.pictureboxStep)).EndInit();
		this.defaultPanel1.ResumeLayout(false);
		this.defaultPanel2.ResumeLayout(false);
		this.ContainerPanel.ResumeLayout(false);
		this.hstPnlTemplates.ResumeLayout(false);
		this.groupboxCategories.ResumeLayout(false);
		this.groupboxTemplates.ResumeLayout(false);
		this.panel1.ResumeLayout(false);
		this.ResumeLayout(false);

	}
	#endregion




	#region Private Fields

	/// <summary>
	/// Set after the first build, so returning to the template panel does not clear the panels or
	/// add the types to the list box a second time.
	/// </summary>
	private bool templatesInit;
	private AutoDesignerPluginBase autoDesignerPlugin;
	private PluginSettingsEditor settingsForm;

	#endregion




	#region Public Methods

	/// <summary>
	/// Returns null until a plugin has been picked and has supplied a settings dialog.
	/// </summary>
	public PluginParameters GetPluginParameters()
	{
		if( settingsForm == null )
			return null;
		return settingsForm.Parameters;
	}

	public PluginSettingsEditor GetSettingsEditor()
	{
		return settingsForm;
	}

	#endregion




	#region Private Methods

	// Init categories
	private void InitializeTemplates()
	{
		if( templatesInit == false )
		{
			SuspendLayout();
			hstPnlTemplates.HostedPanels.Clear();

			foreach( string type in PluginsManager.AutoDesignerPlugins.GetTypes() )
			{
				HostedPanel container = new HostedPanel();
				foreach( string category in PluginsManager.AutoDesignerPlugins.GetCategories( type ) )
				{
					PluginImagePanel cnt = new PluginImagePanel();
					cnt.Dock = DockStyle.Top;
					cnt.LoadPlugins( type, category );
					cnt.AddPluginSelectedHandler( new EventHandler<PluginEventArgs>( OnAutoDesignerPluginSelected ) );
					cnt.Dock = DockStyle.Top;
					// Only categories that loaded at least one image are kept. Moving each new
					// panel to child index 0 makes the top-docked stack show categories in the
					// order they were loaded.
					if( cnt.GetImageCount() > 0 )
					{
						container.Controls.Add( cnt );
						container.Controls.SetChildIndex( cnt, 0 );
					}
					else
						cnt.Dispose();
				}

				// A type is listed only when it got a panel. This keeps each list box index equal
				// to its hosted panel index, which OnCategoriesChanged relies on.
				if( container.Controls.Count > 0 )
				{
					hstPnlTemplates.HostedPanels.Add( container );
					listboxCategories.Items.Add( type );
				}
				else
					container.Dispose();

				container.AutoScroll = true;
			}

			templatesInit = true;

			ResumeLayout( true );

			// Selecting index 0 raises OnCategoriesChanged, which shows the first type's
			// templates. If no type has templates, the wizard shows a message and closes.
			if( listboxCategories.Items.Count > 0 )
				listboxCategories.SelectedIndex = 0;
			else
			{
				MsgBox.Show( "No templates found.", "No templates",
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk, this );
				Close();
			}
		}
	}

	#endregion




	#region Private Events

	private void OnSelectedPanelChanged( object sender, PanelsHost.HostedPanelEventArgs e )
	{
		if( e.SelectedPanel == defaultPanel1 )
		{
			NextEnabled = true;
		}
		else if( e.SelectedPanel == defaultPanel2 )
		{
			// Next stays disabled until a plugin is clicked; OnAutoDesignerPluginSelected enables
			// it again.
			NextEnabled = false;
			InitializeTemplates();
		}
	}



	/// <summary>
	/// Maps the list box selection straight onto the hosted panel with the same index and uses the
	/// type name as the group caption.
	/// </summary>
	private void OnCategoriesChanged( object sender, EventArgs e )
	{
		hstPnlTemplates.SelectedIndex = listboxCategories.SelectedIndex;
		groupboxTemplates.Text = listboxCategories.SelectedItem.ToString();
	}



	private void OnAutoDesignerPluginSelected( object sender, PluginEventArgs e )
	{
		AutoDesignerPluginController plDesigner = PluginsManager.AutoDesignerPlugins[ e.GetPlugin().GetType().GUID ] as AutoDesignerPluginController;
		autoDesignerPlugin = e.GetPlugin();
		if( InitSettingsForm() == true )
		{
			PanelsHost.SelectedPanel = panelDefault3;
			NextEnabled = true;
		}
	}

	// Create and initialize plugin settings dialog.
	private bool InitSettingsForm()
	{
		// Clearing first means that picking another plugin replaces the earlier settings dialog
		// instead of stacking it below.
		panelDefault3.Controls.Clear();

		settingsForm = autoDesignerPlugin.CreateSettingsDialog();
		if( settingsForm == null )
		{
			// A plugin with no settings dialog ends the wizard at once with OK. Returning false
			// stops the caller from moving to the settings panel.
			DialogResult = DialogResult.OK;
			Close();
			return false;
		}
		settingsForm.Dock = DockStyle.Top;
		panelDefault3.Controls.Add( settingsForm );
		return true;
	}

	public AutoDesignerPluginBase GetSelectedPlugin()
	{
		return autoDesignerPlugin;
	}



	private void OnHelpRequested( object sender, HelpEventArgs e )
	{
		MainApplication.ShowHelp( this, ApplicationHelpTopics.IntroAutoDesigner );
	}



	private void OnGetMoreTemplates( object sender, LinkLabelLinkClickedEventArgs e )
	{
		MainApplication.OpenAddonsLink( this );
	}
	#endregion
}
