using System.Globalization;

namespace Dranefen.BoxNetServices
{
	/// <summary>
	/// The settings of the backup to Box.NET: the api key, the account's auth token, the folder that backups go into and the
	/// addresses of the Box.NET api (the REST address and the upload server). Kept in BoxNet.config.xml.
	/// </summary>
	public sealed class BoxNetConfiguration : Dranefen.General.Configuration
	{
		private static BoxNetConfiguration instance;

		private BoxNetConfiguration()
			: base("BoxNet")
		{
		}

		public static BoxNetConfiguration Instance
		{
			get
			{
				if (instance == null)
					instance = new BoxNetConfiguration();
				return instance;
			}
		}

		public override void LoadDefaults()
		{
			Parameters.SetDefaultParameter("ApiKey", "");
			Parameters.SetDefaultParameter("AuthToken", "");
			Parameters.SetDefaultParameter("BackupFolderId", "0");
			Parameters.SetDefaultParameter("RestUrl", "http://www.box.net/api/1.0/rest");
			Parameters.SetDefaultParameter("UploadServerUrl", "http://upload.box.net/");
		}

		/// <summary>The "Box.net" page of the preferences.</summary>
		public override Dranefen.General.ConfigurationPanel ConfigurationPanel
		{
			get { return new BoxNetConfigurationPanel(this); }
		}

		/// <summary>The api key the program signs its requests with.</summary>
		public string ApiKey
		{
			get { return Parameters.GetParameter("ApiKey"); }
			set { Parameters.SetParameter("ApiKey", value); }
		}

		/// <summary>The auth token of the signed-in account.</summary>
		public string AuthToken
		{
			get { return Parameters.GetParameter("AuthToken"); }
			set { Parameters.SetParameter("AuthToken", value); }
		}

		/// <summary>The Box.NET folder that backups go into (0: the account's root).</summary>
		public int BackupFolderId
		{
			get { return int.Parse(Parameters.GetParameter("BackupFolderId"), CultureInfo.InvariantCulture); }
			set { Parameters.SetParameter("BackupFolderId", value.ToString(CultureInfo.InvariantCulture)); }
		}

		/// <summary>The address of the Box.NET REST api.</summary>
		public string RestUrl
		{
			get { return Parameters.GetParameter("RestUrl"); }
			set { Parameters.SetParameter("RestUrl", value); }
		}

		/// <summary>The address of the Box.NET upload server.</summary>
		public string UploadServerUrl
		{
			get { return Parameters.GetParameter("UploadServerUrl"); }
			set { Parameters.SetParameter("UploadServerUrl", value); }
		}
	}
}
