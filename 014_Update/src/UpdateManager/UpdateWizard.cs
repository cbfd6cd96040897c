using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Dranefen.GUI;
using UpdateManager.Planning;
using UpdateManager.VersionComparison;

namespace Dranefen.Update
{
  /// <summary>
  /// Shows what a new version of the product changes and installs it, with progress.
  /// </summary>
  public class UpdateWizard : SkinnedForm
  {
    private readonly ApplicationLocations locations;
    private readonly UpdateServerDetails serverDetails;
    private readonly string productName;
    private readonly SerializableVersion installedVersion;
    private readonly ReleaseStage stage;
    private readonly bool restartWhenDone;
    private ProductVersion currentVersion;
    private ProductVersion targetVersion;
    private bool installed;

    private Label titleLabel;
    private TextBox changesBox;
    private System.Windows.Forms.ProgressBar progressBar;
    private Label statusLabel;
    private Dranefen.GUI.Button installButton;
    private Dranefen.GUI.Button closeButton;

    public UpdateWizard(ApplicationLocations locations, UpdateServerDetails serverDetails, string productName, SerializableVersion version, ReleaseStage stage, bool restartWhenDone)
      : this(locations, serverDetails, restartWhenDone)
    {
      this.productName = productName;
      this.installedVersion = version;
      this.stage = stage;
    }

    public UpdateWizard(ApplicationLocations locations, UpdateServerDetails serverDetails, ProductVersion currentVersion, ProductVersion targetVersion, bool restartWhenDone)
      : this(locations, serverDetails, restartWhenDone)
    {
      this.productName = currentVersion.ProductName;
      this.installedVersion = currentVersion.Version;
      this.currentVersion = currentVersion;
      this.targetVersion = targetVersion;
    }

    private UpdateWizard(ApplicationLocations locations, UpdateServerDetails serverDetails, bool restartWhenDone)
    {
      this.locations = locations;
      this.serverDetails = serverDetails;
      this.restartWhenDone = restartWhenDone;
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.titleLabel = new Label { Dock = DockStyle.Top, Height = 40, Font = new Font(Font.FontFamily, 10f, FontStyle.Bold), Padding = new Padding(8) };
      this.changesBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, TabStop = false };
      this.progressBar = new System.Windows.Forms.ProgressBar { Dock = DockStyle.Bottom, Height = 18 };
      this.statusLabel = new Label { Dock = DockStyle.Bottom, Height = 22, Padding = new Padding(4) };
      this.installButton = new Dranefen.GUI.Button { Text = "Install", Enabled = false, Size = new Size(80, 22) };
      this.closeButton = new Dranefen.GUI.Button { Text = "Close", Size = new Size(80, 22), DialogResult = DialogResult.Cancel };
      FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
      buttons.Controls.Add(this.closeButton);
      buttons.Controls.Add(this.installButton);
      this.installButton.Click += OnInstallButtonClick;
      this.closeButton.Click += delegate { Close(); };

      this.ContainerPanel.Controls.Add(this.changesBox);
      this.ContainerPanel.Controls.Add(this.titleLabel);
      this.ContainerPanel.Controls.Add(this.statusLabel);
      this.ContainerPanel.Controls.Add(this.progressBar);
      this.ContainerPanel.Controls.Add(buttons);
      this.CancelButton = this.closeButton;
      this.ClientSize = new Size(480, 360);
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Update";
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      this.Text = this.productName + " Update";
      try
      {
        if (this.targetVersion == null)
        {
          this.targetVersion = UpdateInfoManager.GetLatestVersionDetails(this.serverDetails, this.productName, this.stage);
          if (this.targetVersion != null)
          {
            this.currentVersion = UpdateInfoManager.GetProductVersionDetails(this.serverDetails, this.productName, this.installedVersion);
          }
        }
      }
      catch (Exception ex)
      {
        this.titleLabel.Text = "The update service could not be reached.";
        this.changesBox.Text = ex.Message;
        return;
      }
      if (this.targetVersion == null || this.targetVersion.Version.Equals(this.installedVersion))
      {
        this.titleLabel.Text = string.Format("{0} {1} is the latest version.", this.productName, this.installedVersion);
        return;
      }
      this.titleLabel.Text = string.Format("{0} {1} is available (you have {2}).", this.productName, this.targetVersion.Version, this.installedVersion);
      this.changesBox.Text = DescribeChanges(this.targetVersion);
      this.installButton.Enabled = true;
    }

    private static string DescribeChanges(ProductVersion version)
    {
      StringBuilder text = new StringBuilder();
      if (version.Meta != null)
      {
        text.AppendLine(version.Meta.Description);
        text.AppendLine();
        foreach (VersionChange change in version.Meta.Changes ?? new VersionChange[0])
        {
          text.AppendFormat("{0}: {1}", change.ChangeType, change.Description).AppendLine();
        }
      }
      return text.ToString();
    }

    private void OnInstallButtonClick(object sender, EventArgs e)
    {
      this.installButton.Enabled = false;
      this.closeButton.Enabled = false;
      UpdatePlan plan = this.currentVersion != null ? new UpdatePlan(this.locations, this.currentVersion, this.targetVersion) : UpdatePlan.CreateForNewInstallation(this.locations, this.targetVersion);
      UpdateInstaller installer = new UpdateInstaller(this.serverDetails, plan);
      installer.ProgressChanged += OnInstallerProgressChanged;
      Thread thread = new Thread(() =>
      {
        Exception error = null;
        try
        {
          installer.Install();
        }
        catch (Exception ex)
        {
          error = ex;
        }
        BeginInvoke(new Action<Exception>(OnInstallFinished), error);
      });
      thread.IsBackground = true;
      thread.Start();
    }

    private void OnInstallerProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      BeginInvoke(new Action(() =>
      {
        this.progressBar.Value = Math.Min(100, e.ProgressPercentage);
        this.statusLabel.Text = (string)e.UserState;
      }));
    }

    private void OnInstallFinished(Exception error)
    {
      this.closeButton.Enabled = true;
      if (error != null)
      {
        this.statusLabel.Text = "The update failed; the previous version was restored.";
        this.changesBox.Text = error.Message;
        return;
      }
      this.installed = true;
      this.statusLabel.Text = string.Format("{0} {1} was installed.", this.productName, this.targetVersion.Version);
      this.closeButton.DialogResult = DialogResult.OK;
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      base.OnFormClosed(e);
      if (this.installed && this.restartWhenDone)
      {
        Application.Restart();
      }
    }
  }
}
