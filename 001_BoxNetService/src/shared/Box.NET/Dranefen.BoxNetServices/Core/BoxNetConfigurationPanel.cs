using System.Windows.Forms;

namespace Dranefen.BoxNetServices
{
	/// <summary>
	/// The "Box.net" page of the preferences: the api key, the auth token, the backup folder and the addresses of
	/// the Box.NET api. A change is a change of the setting.
	/// </summary>
	public sealed class BoxNetConfigurationPanel : Dranefen.General.ConfigurationPanel
	{
		private readonly BoxNetConfiguration configuration;
		private readonly TextBox apiKeyBox = new TextBox();
		private readonly TextBox authTokenBox = new TextBox();
		private readonly NumericUpDown backupFolderBox = new NumericUpDown();
		private readonly TextBox restUrlBox = new TextBox();
		private readonly TextBox uploadServerUrlBox = new TextBox();

		public BoxNetConfigurationPanel(BoxNetConfiguration configuration)
		{
			this.configuration = configuration;
			backupFolderBox.Maximum = int.MaxValue;
			TableLayoutPanel table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			AddRow(table, "Api key:", apiKeyBox);
			AddRow(table, "Auth token:", authTokenBox);
			AddRow(table, "Backup folder id:", backupFolderBox);
			AddRow(table, "REST address:", restUrlBox);
			AddRow(table, "Upload server:", uploadServerUrlBox);
			Controls.Add(table);
			UpdateConfigurationPanel();
			apiKeyBox.TextChanged += delegate { configuration.ApiKey = apiKeyBox.Text; };
			authTokenBox.TextChanged += delegate { configuration.AuthToken = authTokenBox.Text; };
			backupFolderBox.ValueChanged += delegate { configuration.BackupFolderId = (int)backupFolderBox.Value; };
			restUrlBox.TextChanged += delegate { configuration.RestUrl = restUrlBox.Text; };
			uploadServerUrlBox.TextChanged += delegate { configuration.UploadServerUrl = uploadServerUrlBox.Text; };
		}

		private static void AddRow(TableLayoutPanel table, string text, Control box)
		{
			box.Dock = DockStyle.Fill;
			table.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left });
			table.Controls.Add(box);
		}

		/// <summary>Shows the settings' current values.</summary>
		public override void UpdateConfigurationPanel()
		{
			apiKeyBox.Text = configuration.ApiKey;
			authTokenBox.Text = configuration.AuthToken;
			backupFolderBox.Value = configuration.BackupFolderId;
			restUrlBox.Text = configuration.RestUrl;
			uploadServerUrlBox.Text = configuration.UploadServerUrl;
		}
	}
}
