using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Serialization;
using Dranefen.General;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// An object that connects to Flickr and accesses the photos available to the caller.
	/// This part holds the connection: the account, the signed requests, the replies and the cache.
	/// </summary>
	public sealed partial class FlickrConnector
	{
		/// <summary>
		/// The address the service answers under: REST calls go to "rest/", uploads to "upload/",
		/// replacements to "replace/" and the sign-in pages to "auth/".
		/// </summary>
		public static string ServiceBaseUrl = "http://api.flickr.com/services/";

		/// <summary>
		/// The address of the photo files; {0} stands for the photo's farm.
		/// </summary>
		public static string PhotoSourceBaseUrl = "http://farm{0}.static.flickr.com/";

		private static FlickrConnector instance;
		private static readonly CacheRegistry cacheRegistry = new CacheRegistry();
		private static readonly Dictionary<Type, XmlSerializer> serializers = new Dictionary<Type, XmlSerializer>();

		private readonly string apiKey;
		private readonly string secret;
		// the replies are read again from the service and cached anew
		private bool forceRecaching;
		// the provider
		private TargetProvider targetProvider;
		// the account's token
		private string accountToken;
		// how long replies are kept in the cache
		private TimeSpan cacheTextTimeout = new TimeSpan(1, 0, 0);
		private bool cacheText = true;
		private bool cacheImages = true;
		private TimeSpan cacheImagesTimeout = new TimeSpan(90, 0, 0, 0);
		private CallerDetails caller;
		private PermissionLevels permissions;
		private UploadStatus accountDetails;
		private IWebProxy proxy;
		private int httpTimeout = 30000;
		private string userAgents = "Visions";

		/// <summary>
		/// Creates a connector to a provider with the application's key and secret, for the account of a token
		/// </summary>
		/// <param name="provider">The service</param>
		/// <param name="apiKey">The application's key</param>
		/// <param name="secret">The application's shared secret, which signs the calls</param>
		/// <param name="tokenProfile">The account's token; empty for no account</param>
		public FlickrConnector(TargetProvider provider, string apiKey, string secret, string tokenProfile)
		{
			this.targetProvider = provider;
			this.apiKey = apiKey;
			this.secret = secret;
			this.accountToken = string.IsNullOrEmpty(tokenProfile) ? null : tokenProfile;
			instance = this;
		}

		/// <summary>
		/// The connector created last
		/// </summary>
		public static FlickrConnector Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// The service; free and pro accounts are both Flickr's (the pro flag is the service's, in AccountDetails)
		/// </summary>
		public TargetProvider Provider
		{
			get { return targetProvider == TargetProvider.FreeFlickr || targetProvider == TargetProvider.ProFlickr ? TargetProvider.Flickr : targetProvider; }
		}

		public string FriendlyProviderName
		{
			get { return GetProviderFriendlyName(targetProvider); }
		}

		/// <summary>
		/// The name of a provider as the user knows it
		/// </summary>
		public static string GetProviderFriendlyName(TargetProvider provider)
		{
			switch (provider)
			{
				case TargetProvider.Hq23:
					return "23hq";
				case TargetProvider.SmugMug:
					return "SmugMug";
				default:
					return "Flickr";
			}
		}

		/// <summary>
		/// Uses another account
		/// </summary>
		public void SetToken(TargetProvider provider, string token)
		{
			targetProvider = provider;
			accountToken = string.IsNullOrEmpty(token) ? null : token;
			caller = null;
			accountDetails = null;
		}

		/// <summary>
		/// The account the calls are made for, as the service knows its token; its ID is null without a token
		/// </summary>
		public CallerDetails Caller
		{
			get
			{
				if (caller == null)
				{
					if (string.IsNullOrEmpty(accountToken))
					{
						permissions = PermissionLevels.None;
						return new CallerDetails(null, null, null);
					}
					Auth auth = Auth_CheckToken();
					permissions = auth.Permissions;
					caller = new CallerDetails(auth.User.NSID, auth.User.UserName, accountToken);
				}
				return caller;
			}
		}

		/// <summary>
		/// What the account allowed the application to do
		/// </summary>
		public PermissionLevels ApplicationPermissoions
		{
			get
			{
				CallerDetails details = Caller;
				return permissions;
			}
		}

		/// <summary>
		/// The account's upload status, with its pro flag
		/// </summary>
		public UploadStatus AccountDetails
		{
			get
			{
				if (accountDetails == null)
				{
					Hashtable args = new Hashtable();
					args.Add("method", "flickr.people.getUploadStatus");
					UploadStatusResponse response = (UploadStatusResponse)MakeRestRequest(args, typeof(UploadStatusResponse));
					if (response.Status != ResponseStatus.OK)
						throw new FlickrException(response.Error);
					accountDetails = response.UploadStatus;
				}
				return accountDetails;
			}
		}

		/// <summary>
		/// Whether the account may edit a comment, note or tag: it owns the photo or wrote the item
		/// </summary>
		public bool CanEditMeta(string ownerId, string authorId)
		{
			string id = Caller.ID;
			return id != null && (id == ownerId || id == authorId);
		}

		#region Settings

		public bool ForceRecaching
		{
			get { return forceRecaching; }
			set { forceRecaching = value; }
		}

		public bool CacheText
		{
			get { return cacheText; }
			set { cacheText = value; }
		}

		public bool CacheImages
		{
			get { return cacheImages; }
			set { cacheImages = value; }
		}

		public TimeSpan CacheTextTimeout
		{
			get { return cacheTextTimeout; }
			set { cacheTextTimeout = value; }
		}

		public TimeSpan CacheImagesTimeout
		{
			get { return cacheImagesTimeout; }
			set { cacheImagesTimeout = value; }
		}

		public IWebProxy Proxy
		{
			get { return proxy; }
			set { proxy = value; }
		}

		/// <summary>
		/// Time allowed for a call, in milliseconds
		/// </summary>
		public int HttpTimeout
		{
			get { return httpTimeout; }
			set { httpTimeout = value; }
		}

		public string UserAgents
		{
			get { return userAgents; }
			set { userAgents = value; }
		}

		#endregion

		#region Cache

		/// <summary>
		/// The cache of replies and photos, shared by all connectors
		/// </summary>
		public static Cache.Cache CacheManager
		{
			get { return Cache.Cache.Instance; }
		}

		/// <summary>
		/// Writes the cache to its folder
		/// </summary>
		public static void SaveCacheState()
		{
			Cache.Cache.Instance.SaveState();
		}

		public string CachingFolder
		{
			get { return Cache.Cache.Instance.Folder; }
		}

		public bool IsPhotoCached(string url, string cacheId)
		{
			return Cache.Cache.Instance.RetrieveCacheItem(url) != null;
		}

		public void RemoveCachedPhoto(CacheItem item)
		{
			Cache.Cache.Instance.Remove(item);
		}

		#endregion

		#region Photo addresses

		/// <summary>
		/// The address of a photo's file in a size: square, thumbnail, small, medium, large, original, or Flickr's letter for it
		/// </summary>
		public static string GetPhotoSourceUrl(TargetProvider provider, FullPhotoDetails details, string size)
		{
			return GetPhotoSourceUrl(provider, details.Farm, details.Server, details.ID, details.Secret, size, null);
		}

		public static string GetPhotoSourceUrl(FlickrConnector connector, FullPhotoDetails details, string size)
		{
			return GetPhotoSourceUrl(connector.Provider, details, size);
		}

		/// <param name="sizeSuffix">Flickr's letter for the size; when empty, the letter of <paramref name="size"/></param>
		public static string GetPhotoSourceUrl(TargetProvider provider, int farm, int server, string id, string secret, string size, string sizeSuffix)
		{
			string suffix = string.IsNullOrEmpty(sizeSuffix) ? GetSizeSuffix(size) : sizeSuffix;
			return string.Format(PhotoSourceBaseUrl, farm) + server + "/" + id + "_" + secret + (suffix.Length > 0 ? "_" + suffix : string.Empty) + ".jpg";
		}

		private static string GetSizeSuffix(string size)
		{
			switch ((size ?? string.Empty).ToLowerInvariant())
			{
				case "square":
					return "s";
				case "thumbnail":
					return "t";
				case "small":
					return "m";
				case "medium":
					return string.Empty;
				case "large":
					return "b";
				case "original":
					return "o";
				default:
					return size ?? string.Empty;
			}
		}

		#endregion

		#region Requests

		/// <summary>
		/// Flickr's api_sig: the MD5 of the secret followed by every argument's name and value, sorted by name
		/// </summary>
		internal static string CalculateSignature(string secret, Hashtable args)
		{
			List<string> keys = new List<string>();
			foreach (object key in args.Keys)
				keys.Add((string)key);
			keys.Sort(string.CompareOrdinal);
			StringBuilder text = new StringBuilder(secret);
			foreach (string key in keys)
				text.Append(key).Append(FormatValue(args[key]));
			return Cryptography.GetMD5HashFromString(text.ToString());
		}

		// enumerations go as their numbers
		private static string FormatValue(object value)
		{
			if (value is Enum)
				return Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture);
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The call's arguments with the key, the account's token and the signature
		/// </summary>
		internal Hashtable SignArgs(Hashtable args)
		{
			Hashtable signed = new Hashtable();
			foreach (DictionaryEntry entry in args)
				signed[entry.Key] = FormatValue(entry.Value);
			signed["api_key"] = apiKey;
			if (!string.IsNullOrEmpty(accountToken))
				signed["auth_token"] = accountToken;
			signed["api_sig"] = CalculateSignature(secret, signed);
			return signed;
		}

		internal static string EncodeArgs(Hashtable args)
		{
			List<string> keys = new List<string>();
			foreach (object key in args.Keys)
				keys.Add((string)key);
			keys.Sort(string.CompareOrdinal);
			StringBuilder text = new StringBuilder();
			foreach (string key in keys)
			{
				if (text.Length > 0)
					text.Append('&');
				text.Append(Uri.EscapeDataString(key)).Append('=').Append(Uri.EscapeDataString(FormatValue(args[key])));
			}
			return text.ToString();
		}

		internal void SetupWebRequest(HttpWebRequest request)
		{
			if (proxy != null)
				request.Proxy = proxy;
			request.Timeout = httpTimeout;
			request.UserAgent = userAgents;
			request.KeepAlive = false;
		}

		/// <summary>
		/// Calls the REST service and returns the reply's XML
		/// </summary>
		private string Fetch(Hashtable args, bool post)
		{
			string query = EncodeArgs(SignArgs(args));
			string url = ServiceBaseUrl + "rest/";
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(post ? url : url + "?" + query);
				SetupWebRequest(request);
				if (post)
				{
					byte[] body = Encoding.UTF8.GetBytes(query);
					request.Method = "POST";
					request.ContentType = "application/x-www-form-urlencoded";
					request.ContentLength = body.Length;
					using (Stream stream = request.GetRequestStream())
						stream.Write(body, 0, body.Length);
				}
				using (WebResponse response = request.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
					return reader.ReadToEnd();
			}
			catch (WebException ex)
			{
				throw CommunicationError(ex);
			}
		}

		internal static FlickrException CommunicationError(WebException ex)
		{
			HttpWebResponse response = ex.Response as HttpWebResponse;
			if (ex.Status == WebExceptionStatus.ProtocolError && response != null)
				return new FlickrException((int)response.StatusCode, response.StatusDescription);
			if (ex.Status == WebExceptionStatus.Timeout)
				return new FlickrException(301, "Request timeout");
			return new FlickrException(9999, "Communication error: " + ex.Message + ".");
		}

		/// <summary>
		/// A call whose reply is not cached
		/// </summary>
		private object MakeRestRequest(Hashtable args, Type t)
		{
			return ConvertXmlToObject(Fetch(args, false), t);
		}

		/// <summary>
		/// A call that changes something; it is posted and its reply is never cached
		/// </summary>
		private object SendRequest(Hashtable args, Type t, CachingModes mode)
		{
			return ConvertXmlToObject(Fetch(args, true), t);
		}

		private object GetCachedResponse(Hashtable args, Type t, EntityTypes entity, string id)
		{
			return _Call(args, t, entity, id);
		}

		/// <summary>
		/// A call whose reply is cached under an entity, which changes to it invalidate
		/// </summary>
		private object _Call(Hashtable args, Type t, EntityTypes entity, string id)
		{
			return ConvertXmlToObject((string)FetchCachedContent(args, CachingModes.Custom, entity, id), t);
		}

		/// <summary>
		/// The reply's XML, from the cache when it holds it
		/// </summary>
		private object FetchCachedContent(Hashtable args, CachingModes mode, EntityTypes entity, string id)
		{
			bool useCache = cacheText && mode != CachingModes.None;
			Hashtable keyArgs = PrepareCallArgsForKeyComputation(args, accountToken);
			if (useCache && !forceRecaching)
			{
				CacheItem item = Cache.Cache.Instance.RetrieveCacheItem(FlickrIOObjectContainer.GetKey(keyArgs));
				if (item != null)
					return Encoding.UTF8.GetString(item.Data);
			}
			string xml = Fetch(args, false);
			if (useCache && xml.IndexOf("stat=\"ok\"", StringComparison.Ordinal) >= 0)
			{
				cacheRegistry.AddToOptionGuide(FlickrIOObjectContainer.FromCallArgs(keyArgs, xml, mode), cacheTextTimeout,
					FlickrCallDependancy.ProduceCacheDependancy(entity, id));
			}
			return xml;
		}

		/// <summary>
		/// The arguments a cached reply is known by: the call's own and the account's token
		/// </summary>
		private static Hashtable PrepareCallArgsForKeyComputation(Hashtable args, string token)
		{
			Hashtable keyArgs = new Hashtable(args);
			keyArgs["auth_token"] = token ?? string.Empty;
			return keyArgs;
		}

		/// <summary>
		/// Reads a reply into its type
		/// </summary>
		internal static object ConvertXmlToObject(string xml, Type t)
		{
			XmlSerializer serializer;
			lock (serializers)
			{
				if (!serializers.TryGetValue(t, out serializer))
				{
					serializer = new XmlSerializer(t);
					serializers.Add(t, serializer);
				}
			}
			try
			{
				using (StringReader reader = new StringReader(xml))
					return serializer.Deserialize(reader);
			}
			catch (InvalidOperationException ex)
			{
				throw new FlickrException(9999, "Unreadable reply: " + ex.Message);
			}
		}

		/// <summary>
		/// Stand-in for a missing routine: the connector's methods call it for their hidden texts, and the routine is
		/// not part of the source. It returns one fixed placeholder.
		/// </summary>
		private static class decoder
		{
			internal static string Decode(string value)
			{
				return "[hidden]";
			}
		}

		#endregion
	}

	/// <summary>
	/// The account a connector calls for
	/// </summary>
	public sealed class CallerDetails
	{
		private readonly string id;
		private readonly string userName;
		private readonly string authToken;

		public CallerDetails(string id, string userName, string authToken)
		{
			this.id = id;
			this.userName = userName;
			this.authToken = authToken;
		}

		/// <summary>
		/// The account's NSID
		/// </summary>
		public string ID
		{
			get { return id; }
		}

		public string UserName
		{
			get { return userName; }
		}

		public string AuthToken
		{
			get { return authToken; }
		}
	}
}
