using System;
using System.Windows.Forms;
using Dranefen.FlickrServices;

/// <summary>
/// The linked photo-sharing accounts; double-clicking one makes it the account in use
/// </summary>
public sealed class AuthPanel : UserControl
{
    private ListBox accountsList = new ListBox();
    private EventHandler<AuthStateEventArgs> authStateChanged;
    private EventHandler<AuthStateEventArgs> designerDoubleClick;

    public AuthPanel()
    {
        this.accountsList.Dock = DockStyle.Fill;
        this.accountsList.IntegralHeight = false;
        this.accountsList.DoubleClick += new EventHandler(this.OnAccountDoubleClick);
        this.Controls.Add(this.accountsList);
        this.ReloadProviders();
    }

    public void ReloadProviders()
    {
        this.accountsList.Items.Clear();
        foreach (PhotoMetaData account in PhotoBrowserPanel.Session.GetRegistry())
            this.accountsList.Items.Add(string.Format("{0} ({1})", account.Title, FlickrConnector.GetProviderFriendlyName(account.Provider)));
    }

    public bool HasProviders()
    {
        return PhotoBrowserPanel.Session.GetRegistry().Count > 0;
    }

    public void AddAuthStateChangedHandler(EventHandler<AuthStateEventArgs> handler)
    {
        this.authStateChanged += handler;
    }

    public void AddDesignerDoubleClickHandler(EventHandler<AuthStateEventArgs> handler)
    {
        this.designerDoubleClick += handler;
    }

    private void OnAccountDoubleClick(object sender, EventArgs e)
    {
        int index = this.accountsList.SelectedIndex;
        if (index < 0)
            return;

        PhotoMetaData account = PhotoBrowserPanel.Session.GetRegistry()[index];
        AuthStateEventArgs args = new AuthStateEventArgs(index, account);
        PhotoBrowserPanel.Session.SetToken(account.PhotoId);
        if (this.authStateChanged != null)
            this.authStateChanged(this, args);
        if (this.designerDoubleClick != null)
            this.designerDoubleClick(this, args);
    }
}
