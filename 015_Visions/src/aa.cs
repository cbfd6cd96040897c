/*
 * Holds the plugin's settings in the inherited Parameters store, pushes the cache sizes to the
 * static FlickrConnector.CacheManager, and keeps a ProviderList that is rebuilt from four parallel
 * string arrays when settings load and written back by SaveConnectors. LoadDefaults must run
 * before the getters, because each getter parses the stored string. Connectors made by
 * CreateDefaultConnector are kept in a list, and updateToken pushes the current token and cache
 * settings to each of them whenever a setting changes. The service URLs are static on
 * FlickrConnector, so loading a configuration changes them for every connector.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;

using Dranefen.GlobalConfiguration;
using Dranefen.PluginServices;
using Dranefen.FlickrServices;
using Dranefen.GUI;
using Dranefen.General;
using Dranefen.General.Imaging;
using Dranefen.Imaging;
using Dranefen.BoxNetServices;

using System.Globalization;

public sealed class FlickrConfiguration : Dranefen.General.Configuration
{
	/// <summary>
	/// Lazily created by GetConnector and reused on every later call.
	/// </summary>
	private FlickrConnector flickrConnector;
	/// <summary>
	/// Named profiles, one per stored writer entry; GetToken only accepts a name this list
	/// contains.
	/// </summary>
	private ProviderList connectorTockenProfile = new ProviderList();
	/// <summary>
	/// Connectors that updateToken keeps in sync; CreateConnector's results are not added here.
	/// </summary>
	private List<FlickrConnector> connectors = new List<FlickrConnector>();

	public FlickrConfiguration() : base(StringDecryptor.DecryptString(-949617226)) {}

	public override void LoadDefaults()
	{
		// The text cache starts off and the image cache on; the text timeout defaults to one hour
		// and the image timeout to 90 days.
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949617244), Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949617277), false.ToString());
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949618053), true.ToString());
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949618091), new TimeSpan(1, 0, 0).ToString());
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949618126), new TimeSpan(90, 0, 0, 0).ToString());
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949618158), StringDecryptor.DecryptString(-949617936));
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949617949), StringDecryptor.DecryptString(-949617983));
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949617970), StringDecryptor.DecryptString(-949618029));
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949618020), false.ToString());
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949617794), true.ToString());
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949642659), string.Empty);
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949617853), TargetProvider.Flickr.ToString());
		// The four writer arrays start as null, so a fresh configuration loads with an empty
		// provider list.
		string[] nullArray = null;
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949617886), nullArray);
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949617920), nullArray);
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949617695), nullArray);
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949617701), nullArray);
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949617737), StringDecryptor.DecryptString(-949617775));
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949617762), StringDecryptor.DecryptString(-949646847));
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949618566), StringDecryptor.DecryptString(-949618596));
		// The URL defaults are whatever FlickrConnector holds now, so an unchanged configuration
		// keeps its built-in endpoints.
		Parameters.SetDefaultParameter("ServiceBaseUrl", FlickrConnector.ServiceBaseUrl);
		Parameters.SetDefaultParameter("PhotoSourceBaseUrl", FlickrConnector.PhotoSourceBaseUrl);

		// Reads the values back through the getters, so they are parsed from the strings just
		// stored.
		FlickrConnector.CacheManager.SetCacheBufferSize(GetCacheBufferSize());
		FlickrConnector.CacheManager.SetCacheFolderSize(GetCacheFolderSize());
		FlickrConnector.CacheManager.SetMinimumCacheItemSize(GetMinimumCacheItemSize());
	}

	#region ConfigurationPanel

	/// <summary>Returns the configuration panel for this plugin</summary>
	public override ConfigurationPanel ConfigurationPanel
	{
		// Each access builds a new panel bound to this configuration.
		get { return new CacheConfigurationPanel(this); }
	}

	#endregion

	protected override void OnConfigurationLoaded(object sender, EventArgs e)
	{
		base.OnConfigurationLoaded(sender, e);
		FlickrConnector.ServiceBaseUrl = Parameters.GetParameter("ServiceBaseUrl");
		FlickrConnector.PhotoSourceBaseUrl = Parameters.GetParameter("PhotoSourceBaseUrl");

		// Index i of each array describes one provider; SaveConnectors writes them in the same
		// order.
		string[] writersList = Parameters.GetParameterValues(StringDecryptor.DecryptString(-949617920));
		string[] writersUsernameList = Parameters.GetParameterValues(StringDecryptor.DecryptString(-949617695));
		string[] writersApiKeyList = Parameters.GetParameterValues(StringDecryptor.DecryptString(-949617701));
		string[] typesList = Parameters.GetParameterValues(StringDecryptor.DecryptString(-949617886));

		// Clears first, so if any array is null or the lengths differ, the list is left empty. For
		// example, two names, two usernames and three keys add nothing.
		connectorTockenProfile.ResetProviders();
		if (writersList != null)
		{
			if (writersUsernameList != null && writersApiKeyList != null &&
				(writersList.Length == writersUsernameList.Length && writersUsernameList.Length == writersApiKeyList.Length))
				for (int i = 0, l = writersList.Length; i < l; i++)
				{
					TargetProvider type = TargetProvider.Flickr;

					// Without a types array every entry defaults to Flickr. Each stored string
					// must parse as a TargetProvider name.
					if (typesList != null)
						type = (TargetProvider)Enum.Parse(typeof(TargetProvider), typesList[i]);

					connectorTockenProfile.AddProvider(type, writersList[i], writersUsernameList[i], writersApiKeyList[i]);
				}
		}
	}

	public bool GetCacheText()
	{
		return bool.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949617277)));
	}

	public void SetCacheText(bool value)
	{
		// Connectors are refreshed only when SetParameter returns true.
		if (Parameters.SetParameter(StringDecryptor.DecryptString(-949617277), value.ToString()))
			updateToken();
	}

	public bool GetCacheImages()
	{
		return bool.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949618053)));
	}

	public void SetCacheImages(bool value)
	{
		if (Parameters.SetParameter(StringDecryptor.DecryptString(-949618053), value.ToString()))
			updateToken();
	}

	public string GetToken()
	{
		// Returns null when the stored name is empty or no longer in the registry, such as after
		// its provider was dropped.
		string path = Parameters.GetParameter(StringDecryptor.DecryptString(-949642659));

		if (!string.IsNullOrEmpty(path))
			if (GetRegistry().HasKey(path))
				return path;

		return null;
	}

	public void SetToken(string value)
	{
		// Read before the write so the change event can carry both the old and the new value.
		string oldpath = Parameters.GetParameter(StringDecryptor.DecryptString(-949642659));

		// On a change it refreshes the connectors, raises the event and then saves the
		// configuration.
		if (Parameters.SetParameter(StringDecryptor.DecryptString(-949642659), value, true))
		{
			updateToken();
			Parameters.RaiseParameterChangedEvent(StringDecryptor.DecryptString(-949642659), oldpath, value);
			SaveConfiguration();
		}
	}

	public ProviderList GetRegistry()
	{
		return this.connectorTockenProfile;
	}

	public long GetMinimumCacheItemSize()
	{
		// Sizes are stored in invariant culture so they parse the same under any locale.
		return long.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949617970)), CultureInfo.InvariantCulture);
	}

	public void SetMinimumCacheItemSize(long value)
	{
		// The static CacheManager is updated only when SetParameter returns true.
		if (Parameters.SetParameter(StringDecryptor.DecryptString(-949617970), value.ToString(CultureInfo.InvariantCulture)))
			FlickrConnector.CacheManager.SetMinimumCacheItemSize(value);
	}

	public TimeSpan GetCacheTextTimeout()
	{
		return TimeSpan.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949618091)));
	}

	public void SetCacheTextTimeout(TimeSpan value)
	{
		if (Parameters.SetParameter(StringDecryptor.DecryptString(-949618091), value.ToString()))
			updateToken();
	}

	public TimeSpan GetCacheImagesTimeout()
	{
		return TimeSpan.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949618126)));
	}

	public void SetCacheImagesTimeout(TimeSpan value)
	{
		if (Parameters.SetParameter(StringDecryptor.DecryptString(-949618126), value.ToString()))
			updateToken();
	}

	public long GetCacheFolderSize()
	{
		return long.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949618158)), CultureInfo.InvariantCulture);
	}

	public void SetCacheFolderSize(long value)
	{
		if (Parameters.SetParameter(StringDecryptor.DecryptString(-949618158), value.ToString(CultureInfo.InvariantCulture)))
			FlickrConnector.CacheManager.SetCacheFolderSize(value);
	}

	public long GetCacheBufferSize()
	{
		return long.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949617949)));
	}

	public void SetCacheBufferSize(long value)
	{
		if (Parameters.SetParameter(StringDecryptor.DecryptString(-949617949), value.ToString(CultureInfo.InvariantCulture)))
			FlickrConnector.CacheManager.SetCacheBufferSize(value);
	}

	public long GetDownloadLimit()
	{
		return long.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949617762)), CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Unlike the cache setters, this only stores the value and notifies no connector.
	/// </summary>
	public void SetDownloadLimit(long value)
	{
		Parameters.SetParameter(StringDecryptor.DecryptString(-949617762), value.ToString(CultureInfo.InvariantCulture));
	}

	public string GetDownloadFolder()
	{
		return Parameters.GetParameter(StringDecryptor.DecryptString(-949617244));
	}

	public void SetDownloadFolder(string value)
	{
		Parameters.SetParameter(StringDecryptor.DecryptString(-949617244), value);
	}

	/// <summary>
	/// Created on the first call from the current token and cached for later calls.
	/// </summary>
	public FlickrConnector GetConnector()
	{
		if (flickrConnector == null)
			flickrConnector = CreateDefaultConnector();

		return flickrConnector;
	}

	public FlickrConnector CreateConnector(TargetProvider type)
	{
		// Gets an empty token name and is not tracked, so updateToken never changes it.
		FlickrConnector fc = new FlickrConnector(type, StringDecryptor.DecryptString(-949618620), StringDecryptor.DecryptString(-949618643), string.Empty);

		return fc;
	}

	public FlickrConnector CreateDefaultConnector()
	{
		string cProfile = GetToken();
		// The provider is looked up by the current token name, which may be null when none is set.
		FlickrConnector fc = new FlickrConnector(connectorTockenProfile.GetProvider(cProfile), StringDecryptor.DecryptString(-949618620), StringDecryptor.DecryptString(-949618643), cProfile);

		// Tracking it lets later setting changes reach this connector until RemoveConnector is
		// called.
		connectors.Add(fc);

		return fc;
	}

	public bool RemoveConnector(FlickrConnector fc)
	{
		return connectors.Remove(fc);
	}

	/// <summary>
	/// Reads each setting once, then applies the same token, provider and cache values to every
	/// tracked connector.
	/// </summary>
	private void updateToken()
	{
		string cProfile = GetToken();
		bool cacheText = GetCacheText();
		bool cacheImages = GetCacheImages();
		TimeSpan cacheTextTimeout = GetCacheTextTimeout();
		TimeSpan cacheImagesTimeout = GetCacheImagesTimeout();

		foreach (FlickrConnector fc in connectors)
		{
			fc.SetToken(connectorTockenProfile.GetProvider(cProfile), cProfile);

			fc.CacheText = cacheText;
			fc.CacheImages = cacheImages;
			fc.CacheTextTimeout = cacheTextTimeout;
			fc.CacheImagesTimeout = cacheImagesTimeout;
		}
	}

	/// <summary>
	/// Reports false when no provider is registered and shows a warning dialog only if asked.
	/// </summary>
	public bool ValidateConnectors(bool warning)
	{
		if (connectorTockenProfile == null || connectorTockenProfile.Count == 0)
		{
			if (warning)
				MsgBox.Show(StringDecryptor.DecryptString(-949618686), StringDecryptor.DecryptString(-949618537), MessageBoxButtons.OK, MessageBoxIcon.Warning);

			return false;
		}
		else
			return true;
	}

	public void SaveConnectors()
	{
		// Does the reverse of loading. Each provider's PhotoId, Title, Description and Provider go
		// to index i of the four arrays.
		string[] writersList = new string[connectorTockenProfile.Count];
		string[] writersUsernameList = new string[connectorTockenProfile.Count];
		string[] writersApiKeyList = new string[connectorTockenProfile.Count];
		string[] typesList = new string[connectorTockenProfile.Count];
		int i;

		for (i = 0; i < connectorTockenProfile.Count; i++)
		{
			writersList[i] = connectorTockenProfile[i].PhotoId;
			writersUsernameList[i] = connectorTockenProfile[i].Title;
			writersApiKeyList[i] = connectorTockenProfile[i].Description;
			typesList[i] = connectorTockenProfile[i].Provider.ToString();
		}

		string[] oldWritersList = Parameters.GetParameterValues(StringDecryptor.DecryptString(-949617920));
		// Only a change to the names array raises the change event; the other three are written
		// without one.
		bool updated = Parameters.SetParameter(StringDecryptor.DecryptString(-949617920), writersList, true);

		Parameters.SetParameter(StringDecryptor.DecryptString(-949617695), writersUsernameList, true);
		Parameters.SetParameter(StringDecryptor.DecryptString(-949617701), writersApiKeyList, true);
		Parameters.SetParameter(StringDecryptor.DecryptString(-949617886), typesList, true);

		if (updated)
			Parameters.RaiseParameterChangedEvent(StringDecryptor.DecryptString(-949617920), oldWritersList, writersList);
	}
}
