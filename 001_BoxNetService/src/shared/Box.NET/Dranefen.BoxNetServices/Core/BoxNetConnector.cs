#region Using

using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Xml.Serialization;

#endregion

namespace Dranefen.BoxNetServices
{
	/// <summary>
	/// Client of the Box.NET REST api (version 1.0): GET {RestUrl}?action=...&amp;api_key=...&amp;auth_token=...
	/// 
	/// Reference:  http://www.box.net/developers/services
	/// </summary>
	public sealed class BoxNetConnector
	{
		#region Private Members

		private static string restUrl;
		private static string uploadServerUrl;

		private string apiKey;
		private string authToken;
		private string userAgents = "Visions";
		private IWebProxy proxy;
		private int httpTimeout = 100;

		#endregion

		#region Constructors

		public BoxNetConnector(string apiKey, string authToken)
		{
			this.apiKey = apiKey;
			this.authToken = authToken;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The address of the REST api; the RestUrl setting of <see cref="BoxNetConfiguration"/> unless set here.
		/// </summary>
		public static string RestUrl
		{
			get { return restUrl ?? BoxNetConfiguration.Instance.RestUrl; }
			set { restUrl = value; }
		}

		/// <summary>
		/// The address of the upload server; the UploadServerUrl setting of <see cref="BoxNetConfiguration"/> unless set here.
		/// </summary>
		public static string UploadServerUrl
		{
			get { return uploadServerUrl ?? BoxNetConfiguration.Instance.UploadServerUrl; }
			set { uploadServerUrl = value; }
		}

		public string AuthToken
		{
			get { return authToken; }
			set { authToken = value; }
		}

		public string UserAgents
		{
			get { return userAgents; }
			set { userAgents = value; }
		}

		public IWebProxy Proxy
		{
			get { return proxy; }
			set { proxy = value; }
		}

		/// <summary>
		/// Timeout of a request, in seconds.
		/// </summary>
		public int HttpTimeout
		{
			get { return httpTimeout; }
			set { httpTimeout = value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Creates a folder (action create_folder).
		/// </summary>
		public SoapFolder CreateFolder(int parentId, string name, long share)
		{
			RestRequests.RestParameterList parameters = new RestRequests.RestParameterList();
			parameters.Add("parent_id", parentId.ToString(CultureInfo.InvariantCulture));
			parameters.Add("name", Uri.EscapeDataString(name));
			parameters.Add("share", share.ToString(CultureInfo.InvariantCulture));
			CreateFolderResponse response = (CreateFolderResponse)MakeRestRequest("create_folder", parameters, typeof(CreateFolderResponse), "create_ok");
			return response.Folder;
		}

		/// <summary>
		/// Sets the description of a file or folder (action set_description).
		/// </summary>
		public void SetDescription(string target, int targetId, string description)
		{
			RestRequests.RestParameterList parameters = new RestRequests.RestParameterList();
			parameters.Add("target", Uri.EscapeDataString(target));
			parameters.Add("target_id", targetId.ToString(CultureInfo.InvariantCulture));
			parameters.Add("description", Uri.EscapeDataString(description));
			MakeRestRequest("set_description", parameters, typeof(ResponseBase), "s_set_description");
		}

		/// <summary>
		/// Reads an api reply into an object of the given type.
		/// </summary>
		public static object DeserializeXml(string xml, Type type)
		{
			return new XmlSerializer(type).Deserialize(new StringReader(xml));
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Puts the upload server of the settings in place of the server of a Box.NET upload address.
		/// </summary>
		internal static string GetUploadUrl(string url)
		{
			return new Uri(new Uri(UploadServerUrl), new Uri(url).PathAndQuery).ToString();
		}

		#endregion

		#region Private Methods

		private ResponseBase MakeRestRequest(string action, RestRequests.RestParameterList parameters, Type responseType, string successStatus)
		{
			string url = string.Format("{0}?action={1}&api_key={2}&auth_token={3}&{4}", RestUrl, action, apiKey, authToken, parameters);
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.UserAgent = userAgents;
			request.Timeout = httpTimeout * 1000;
			if (proxy != null)
			{
				request.Proxy = proxy;
			}

			string xml;
			using (WebResponse response = request.GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream()))
			{
				xml = reader.ReadToEnd();
			}

			ResponseBase result = (ResponseBase)DeserializeXml(xml, responseType);
			if (result.Status != successStatus)
			{
				throw new BoxNetException(result.Status);
			}
			return result;
		}

		#endregion
	}
}
