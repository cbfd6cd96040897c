using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Dranefen.FlickrServices.Cache
{
	/// <summary>
	/// The cache of Flickr replies and photos: kept in memory up to the buffer size and written to the cache folder
	/// up to the folder size. Each item is known by its address and belongs to an entity (a photo's details, its tags, …).
	/// </summary>
	public sealed class Cache
	{
		private static Cache instance;

		private readonly Dictionary<string, CacheItem> items = new Dictionary<string, CacheItem>();
		private string folder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Visions"), "FlickrCache");
		private long bufferSize = 16L * 1024 * 1024;
		private long folderSize = 100L * 1024 * 1024;
		private long minimumItemSize;

		public static Cache Instance
		{
			get
			{
				lock (typeof(Cache))
				{
					if (instance == null)
						instance = new Cache();
					return instance;
				}
			}
		}

		/// <summary>
		/// The ID the items of an entity are kept under
		/// </summary>
		public static string GetCacheID(EntityTypes type, string id)
		{
			return type.ToString() + ":" + id;
		}

		/// <summary>
		/// The folder the cache is written to
		/// </summary>
		public string Folder
		{
			get { return folder; }
			set { folder = value; }
		}

		public void SetCacheBufferSize(long size)
		{
			bufferSize = size;
		}

		public void SetCacheFolderSize(long size)
		{
			folderSize = size;
		}

		/// <summary>
		/// Items smaller than this are kept in memory only
		/// </summary>
		public void SetMinimumCacheItemSize(long size)
		{
			minimumItemSize = size;
		}

		/// <summary>
		/// The bytes the cache's files take
		/// </summary>
		public long TotalCacheFolderSize
		{
			get
			{
				long total = 0;
				if (Directory.Exists(folder))
				{
					foreach (string path in Directory.GetFiles(folder, "*.xml"))
						total += new FileInfo(path).Length;
				}
				return total;
			}
		}

		/// <summary>
		/// The item kept for an address, from memory or from the folder; null when there is none or it expired
		/// </summary>
		public CacheItem RetrieveCacheItem(string url)
		{
			lock (items)
			{
				CacheItem item;
				if (!items.TryGetValue(url, out item))
				{
					string path = Path.Combine(folder, new CacheItem(folder, url, TimeSpan.Zero, null, CacheItemType.ByteArray).CacheFilename);
					item = File.Exists(path) ? CacheItem.Deserialize(path) : null;
					if (item == null)
						return null;
					items[url] = item;
				}
				if (item.ExpirationDate < DateTime.Now)
				{
					Remove(item);
					return null;
				}
				return item;
			}
		}

		/// <summary>
		/// Keeps an item for the entity of an ID; an item already kept for the address stays unless forced
		/// </summary>
		public void Insert(CacheItem item, bool force, string id)
		{
			lock (items)
			{
				if (!force && items.ContainsKey(item.Url))
					return;
				item.SetIdentity(id, item.UrlHash);
				items[item.Url] = item;
				TrimBuffer();
			}
		}

		public void Remove(CacheItem item)
		{
			if (item == null)
				return;
			lock (items)
			{
				items.Remove(item.Url);
				string path = Path.Combine(folder, item.CacheFilename);
				if (File.Exists(path))
					File.Delete(path);
			}
		}

		/// <summary>
		/// Drops every item of an entity
		/// </summary>
		public void RemoveEntity(string id)
		{
			lock (items)
			{
				foreach (CacheItem item in new List<CacheItem>(items.Values))
				{
					if (item.EntityKey == id)
						Remove(item);
				}
			}
		}

		/// <summary>
		/// The newest item of an entity, or null
		/// </summary>
		public CacheItem FindEntityItem(string id)
		{
			CacheItem found = null;
			lock (items)
			{
				foreach (CacheItem item in items.Values)
				{
					if (item.EntityKey == id && (found == null || item.CreationDate > found.CreationDate))
						found = item;
				}
			}
			return found;
		}

		public void Clear()
		{
			lock (items)
			{
				items.Clear();
				if (Directory.Exists(folder))
				{
					foreach (string path in Directory.GetFiles(folder, "*.xml"))
						File.Delete(path);
				}
			}
		}

		/// <summary>
		/// Writes the items in memory to the folder, newest first, as long as the folder size allows
		/// </summary>
		public void SaveState()
		{
			lock (items)
			{
				Directory.CreateDirectory(folder);
				long total = 0;
				foreach (CacheItem item in NewestFirst())
				{
					if (item.ExpirationDate < DateTime.Now || item.DataLength < minimumItemSize || total + item.DataLength > folderSize)
					{
						Remove(item);
						continue;
					}
					if (item.Serialize(folder))
						total += item.DataLength;
				}
			}
		}

		// moves the oldest items from memory to the folder while they take more than the buffer size
		private void TrimBuffer()
		{
			long total = 0;
			foreach (CacheItem item in NewestFirst())
			{
				total += item.DataLength;
				if (total <= bufferSize)
					continue;
				if (item.DataLength >= minimumItemSize && Directory.CreateDirectory(folder).Exists)
					item.Serialize(folder);
				items.Remove(item.Url);
			}
		}

		private List<CacheItem> NewestFirst()
		{
			List<CacheItem> list = new List<CacheItem>(items.Values);
			list.Sort(delegate(CacheItem a, CacheItem b) { return b.CreationDate.CompareTo(a.CreationDate); });
			return list;
		}
	}
}

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// A call's reply as the cache keeps it: the key of the call and the reply's XML
	/// </summary>
	internal sealed class FlickrIOObjectContainer
	{
		public string Key;
		public string Content;
		public CachingModes Mode;

		public static FlickrIOObjectContainer FromCallArgs(Hashtable keyArgs, string content, CachingModes mode)
		{
			FlickrIOObjectContainer container = new FlickrIOObjectContainer();
			container.Key = GetKey(keyArgs);
			container.Content = content;
			container.Mode = mode;
			return container;
		}

		/// <summary>
		/// The address a call's reply is cached under
		/// </summary>
		public static string GetKey(Hashtable keyArgs)
		{
			return FlickrConnector.ServiceBaseUrl + "rest/?" + FlickrConnector.EncodeArgs(keyArgs);
		}
	}

	/// <summary>
	/// The entity a cached reply belongs to
	/// </summary>
	internal sealed class FlickrCallDependancy
	{
		public string CacheID;

		public static FlickrCallDependancy ProduceCacheDependancy(EntityTypes type, string id)
		{
			FlickrCallDependancy dependancy = new FlickrCallDependancy();
			dependancy.CacheID = Cache.Cache.GetCacheID(type, id);
			return dependancy;
		}
	}

	/// <summary>
	/// The connector's view of the cache: replies by the entity they belong to
	/// </summary>
	internal sealed class CacheRegistry
	{
		public void Invalidate(EntityTypes type, string id)
		{
			Cache.Cache.Instance.RemoveEntity(Cache.Cache.GetCacheID(type, id));
		}

		/// <summary>
		/// When the entity's cached reply was fetched, or null when none is cached
		/// </summary>
		public object CachingBehaviourDetailsForEntity(EntityTypes type, string id)
		{
			CacheItem item = Cache.Cache.Instance.FindEntityItem(Cache.Cache.GetCacheID(type, id));
			return item == null ? null : new CallDetails(item.CallID, item.CreationDate);
		}

		/// <summary>
		/// Drops the entity's replies, which the service changed since they were fetched
		/// </summary>
		public void HandleTabularCascadingCachingBehaviours(EntityTypes type, string id)
		{
			Invalidate(type, id);
		}

		/// <summary>
		/// Keeps a reply for its entity, for the time its caching mode says (Custom: the given timeout)
		/// </summary>
		public void AddToOptionGuide(FlickrIOObjectContainer container, TimeSpan timeout, FlickrCallDependancy dependancy)
		{
			TimeSpan ttl;
			if (container.Mode == CachingModes.None)
				return;
			else if (container.Mode == CachingModes.Infinite)
				ttl = TimeSpan.MaxValue;
			else if (container.Mode == CachingModes.Custom)
				ttl = timeout;
			else
				ttl = new TimeSpan((long)container.Mode);
			Cache.Cache cache = Cache.Cache.Instance;
			cache.Insert(new CacheItem(cache.Folder, container.Key, ttl, Encoding.UTF8.GetBytes(container.Content), CacheItemType.ByteArray), true, dependancy.CacheID);
		}
	}
}
