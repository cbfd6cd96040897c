using System;
using System.Windows.Forms;
using Dranefen.FlickrServices;

/// <summary>
/// Signs in to the service with the account of a connector: OK when the service knows the account's token
/// </summary>
internal sealed class LoginDialog : Dranefen.GUI.SkinnedForm
{
    private FlickrConnector connector;
    private Exception lastException;
    private Label messageLabel = new Label();

    public LoginDialog(FlickrConnector connector)
    {
        this.connector = connector;
        this.messageLabel.Dock = DockStyle.Fill;
        this.messageLabel.Cursor = Cursors.WaitCursor;
        this.messageLabel.Text = string.Format("Signing in to {0} ...", connector.FriendlyProviderName);
        this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.ContainerPanel.Controls.Add(this.messageLabel);
        this.CanClose = false;
        this.CanSize = false;
        this.ClientSize = new System.Drawing.Size(250, 65);
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = connector.FriendlyProviderName;
    }

    /// <summary>Why the service refused the account</summary>
    public Exception LastException
    {
        get { return this.lastException; }
    }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        Application.DoEvents();
        try
        {
            this.DialogResult = this.connector.Caller.ID != null ? DialogResult.OK : DialogResult.Cancel;
        }
        catch (Exception x)
        {
            this.lastException = x;
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
