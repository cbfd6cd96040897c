/*
 * Shows a plugin's settings editor control inside a skinned dialog titled after the plugin, and
 * sizes the dialog so the editor fits inside the container panel with a 25-pixel strip left for
 * the buttons. The constructor snapshots the editor's state before any edit. OnOK closes the
 * dialog and loads that snapshot back into the editor, while OnResetSettings asks the editor to
 * reset itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Dranefen.GUI;
using Dranefen.General.Controls;
using Dranefen.Global;
using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.Searching;

/// <summary>
/// Distrbute to outer components settings for advanced searching.
/// </summary>
internal sealed class PluginSettingsForm : SkinnedForm {
    private DialogState savedState;
    private PluginSettingsEditor settingsToEdit;
    
    private System.ComponentModel.IContainer components;
    private Dranefen.GUI.Button cancelButton;
    private System.Windows.Forms.Panel advSearchSetPanel;
    private Dranefen.GUI.Button defaultButton;
    private Dranefen.GUI.Button okButton;

    /// <summary>
    /// Initializes new instance of the <see cref="PluginSettingsForm"/> class.
    /// </summary>
    /// 
    /// <param name="plugin">Plugin for searching that can dispaly advanced settings.</param>
    /// <param name="editor">Advanced searching settings.</param>
    public PluginSettingsForm(SearchingPluginBase plugin, PluginSettingsEditor editor) {
        this.InitializeComponent();

        this.settingsToEdit = editor;
        // Taken before the editor is added and shown, so the snapshot holds the values as they
        // were when the dialog opened.
        this.savedState = settingsToEdit.SaveState();
        advSearchSetPanel.Controls.Add(settingsToEdit);

        this.Text = string.Format("{0} Advanced Search Settings", plugin.Title);
        Rectangle panel = base.GetContainerPanelRectangle();
        // Adds the form's border on each side of the panel to the editor's size. For example, an
        // editor 300 wide in a form 460 wide, whose panel starts at X 5 and ends at 455, gives 300
        // + 5 + 5 = 310. The extra 25 in height leaves room below the editor for the button row.
        this.Size = new Size(settingsToEdit.Width + panel.X + base.Width - panel.Right, settingsToEdit.Height + panel.Y + base.Height - panel.Bottom + 25);
    }

    /// <summary>
    /// Settings to edit.
    /// </summary>
    public PluginSettingsEditor GetSettingsEditor() {
        return this.settingsToEdit;
    }

    private void OnCancel(Object sender, EventArgs e) {
        Close();
    }

    private void OnOK(Object sender, EventArgs e) {
        Close();
        this.settingsToEdit.LoadState(savedState);
    }

    private void OnResetSettings(Object sender, EventArgs e) {
        settingsToEdit.ResetSettings();
    }

    /// <summary>
    /// Release acquired resources.
    /// </summary>
    /// 
    /// <param name="disposing">Indicates if managed or unamanged resources are disposing.</param>
    protected override void Dispose(Boolean disposing) {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.okButton = new Dranefen.GUI.Button();
        this.advSearchSetPanel = new System.Windows.Forms.Panel();
        this.defaultButton = new Dranefen.GUI.Button();
        this.cancelButton = new Dranefen.GUI.Button();
        this.ContainerPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // ContainerPanel
        // 
        this.ContainerPanel.Controls.Add(this.cancelButton);
        this.ContainerPanel.Controls.Add(this.advSearchSetPanel);
        this.ContainerPanel.Controls.Add(this.defaultButton);
        this.ContainerPanel.Controls.Add(this.okButton);
        this.ContainerPanel.Size = new System.Drawing.Size(450, 350);
        // 
        // okButton
        // 
        this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.okButton.BaseColor = System.Drawing.Color.FromArgb(((int) (((byte) (20)))), ((int) (((byte) (20)))), ((int) (((byte) (20)))));
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.okButton.Image = null;
        this.okButton.Location = new System.Drawing.Point(366, 325);
        this.okButton.Name = "okButton";
        this.okButton.Size = new System.Drawing.Size(80, 22);
        this.okButton.SkinPath = "buttonD.png";
        this.okButton.TabIndex = 1;
        this.okButton.Text = "O&K";
        this.okButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.okButton.Click += new System.EventHandler(this.OnCancel);
        // 
        // advSearchSetPanel
        // 
        this.advSearchSetPanel.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.advSearchSetPanel.Location = new System.Drawing.Point(0, 0);
        this.advSearchSetPanel.Name = "advSearchSetPanel";
        this.advSearchSetPanel.Size = new System.Drawing.Size(450, 323);
        this.advSearchSetPanel.TabIndex = 0;
        // 
        // defaultButton
        // 
        this.defaultButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.defaultButton.BaseColor = System.Drawing.Color.FromArgb(((int) (((byte) (20)))), ((int) (((byte) (20)))), ((int) (((byte) (20)))));
        this.defaultButton.Image = null;
        this.defaultButton.Location = new System.Drawing.Point(3, 325);
        this.defaultButton.Name = "defaultButton";
        this.defaultButton.Size = new System.Drawing.Size(80, 22);
        this.defaultButton.SkinPath = "buttonD.png";
        this.defaultButton.TabIndex = 3;
        this.defaultButton.Text = "De&faults";
        this.defaultButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.defaultButton.Click += new System.EventHandler(this.OnResetSettings);
        // 
        // cancelButton
        // 
        this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.cancelButton.BaseColor = System.Drawing.Color.FromArgb(((int) (((byte) (20)))), ((int) (((byte) (20)))), ((int) (((byte) (20)))));
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Image = null;
        this.cancelButton.Location = new System.Drawing.Point(283, 325);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Size = new System.Drawing.Size(80, 22);
        this.cancelButton.SkinPath = "buttonD.png";
        this.cancelButton.TabIndex = 2;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.cancelButton.Click += new System.EventHandler(this.OnOK);
        // 
        // PluginSettingsForm
        // 
        this.AcceptButton = this.okButton;
        this.CancelButton = this.cancelButton;
        this.CanClose = false;
        this.CanSize = false;
        this.ClientSize = new System.Drawing.Size(460, 382);
        this.MaximizeBox = false;
        this.Name = "AdvancedSearchSettings";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "AdvSearch Settings";
        this.ContainerPanel.ResumeLayout(false);
        this.ContainerPanel.PerformLayout();
        this.ResumeLayout(false);
    }
}
