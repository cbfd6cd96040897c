/*
 * Fixed-size, centred dialog that hosts a panel filling its container and closes with an OK result
 * when that panel reports a double click.
 */
using System;
using System.ComponentModel;

using Dranefen.GUI;

#region My Designers

public sealed class PluginPickerDialog : SkinnedForm
{
    #region IDisposable

    protected override void Dispose( bool disposing )
    {
        if( disposing && (components != null) )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }
    #endregion

    #region * Construction *

    public PluginPickerDialog()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        this.designersBrowser = new AuthPanel();
        this.ContainerPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel
        // 
        this.ContainerPanel.Controls.Add(this.designersBrowser);
        this.ContainerPanel.Size = new System.Drawing.Size(249, 356);
        // 
        // designersBrowser
        // 
        this.designersBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
        this.designersBrowser.Location = new System.Drawing.Point(0, 0);
        this.designersBrowser.MinimumSize = new System.Drawing.Size(250, 355);
        this.designersBrowser.Name = "designersBrowser";
        this.designersBrowser.Size = new System.Drawing.Size(250, 356);
        this.designersBrowser.TabIndex = 0;
        this.designersBrowser.AddDesignerDoubleClickHandler(onDesignerDoubleClick);
        // 
        // MyDesignsSelectionForm
        // 
        this.CanSize = false;
        this.ClientSize = new System.Drawing.Size(259, 388);
        this.MaximumSize = new System.Drawing.Size(1290, 1001);
        this.Name = "MyDesignsSelectionForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "My Designers";
        this.ContainerPanel.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion

    #region * Events *

    // designer event.
    private void onDesignerDoubleClick(object sender, AuthStateEventArgs ev)
    {
        // Setting DialogResult before Close makes ShowDialog return OK to the caller after a
        // double click.
        this.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.Close();
    }

    #endregion

    #region Private Data Members

    private System.ComponentModel.IContainer components;

    private AuthPanel designersBrowser;
    #endregion
}
#endregion
