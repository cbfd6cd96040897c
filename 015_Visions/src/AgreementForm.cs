/*
 * Shows an album details panel filling a fixed-size skinned form, which closes on the panel's
 * reverted or saved event; disposal clears the panel's album first.
 */
using System;
using System.ComponentModel;

internal sealed class AgreementForm : Dranefen.GUI.SkinnedForm
{
    private IContainer components;
    private AlbumDetailsPanel detailsPanel;

    protected override void Dispose(bool disposing)
    {
        this.detailsPanel.SetAlbum(null);
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.detailsPanel = new AlbumDetailsPanel();
        this.ContainerPanel.SuspendLayout();
        this.SuspendLayout();
        this.ContainerPanel.Controls.Add(this.detailsPanel);
        this.ContainerPanel.Size = new System.Drawing.Size(349, 167);
        this.detailsPanel.SetAlbum(null);
        this.detailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.detailsPanel.Location = new System.Drawing.Point(0, 0);
        this.detailsPanel.Name = "msgInternetPrivacy1";
        this.detailsPanel.Size = new System.Drawing.Size(349, 167);
        this.detailsPanel.TabIndex = 0;
        this.detailsPanel.AddReverted(new System.EventHandler((object sender, System.EventArgs e) => {
            Close();
        }));
        this.detailsPanel.AddSaved(new System.EventHandler(this.OnPanelSaved));
        this.CanSize = false;
        this.ClientSize = new System.Drawing.Size(359, 199);
        this.Name = "VisionsFirstRun";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.ContainerPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    private void OnPanelSaved(object sender, System.EventArgs e)
    {
        base.Close();
    }
}
