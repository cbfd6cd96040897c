/*
 * Caches FolderData for each folder and pattern set, both in memory and as XML files in a data
 * directory, each file named by its key's Hash. GetFolder is the entry point. Under syncRoot it
 * looks up a shared FolderKey, then checks memory, then the file, and rebuilds the data when the
 * folder's last write time differs or the file cannot be read. A rebuild releases syncRoot and
 * locks the key instead, so building one folder does not hold the collection-wide lock.
 * SaveModified and RemoveMissing take the locks in the same order: syncRoot first, then each key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml.Serialization;

using System.Runtime.CompilerServices;
namespace Dranefen.GUI
{
	public class CachedFoldersCollection
	{
		private XmlSerializer serializer;
		private object syncRoot;
		private string folderDataDirectory;
		private Dictionary<FolderKey, FolderData> foldersData;
		/// <summary>
		/// Maps a key's hash code to the FolderKey instance GetKey hands out, so that every caller
		/// locks on the same object for a given folder.
		/// </summary>
		private Dictionary<int, FolderKey> hashKeys;

		public CachedFoldersCollection(string folderDataDirectory)
		{
			this.serializer = new XmlSerializer(typeof(FolderData));
			this.syncRoot = new object();
			this.folderDataDirectory = folderDataDirectory;
			this.foldersData = new Dictionary<FolderKey, FolderData>();
			this.hashKeys = new Dictionary<int, FolderKey>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private FolderData RefreshFolder(string path, string[] patterns, FolderKey key, string fileName, FolderData data)
		{
			data = this.GetCachedFolder(path, patterns);
			// Removing first matters because AddFolder skips keys that already exist; without it
			// the old data would stay in memory.
			this.RemoveFolder(key, fileName);
			data.Serialize(fileName);
			this.AddFolder(key, data);
			return data;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveFolder(FolderKey key)
		{
			this.RemoveFolder(key, Path.Combine(this.folderDataDirectory, key.Hash));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveFolder(FolderKey key, string fileName)
		{
			// The file is deleted only when the key is loaded in memory, so a file for an unloaded
			// key remains on disk.
			if (!foldersData.ContainsKey(key))
			{
				return;
			}
			foldersData.Remove(key);
			// Dropping the hash entry makes the next GetKey create a fresh key instance.
			hashKeys.Remove(key.GetHashCode());
			if (File.Exists(fileName))
			{
				File.Delete(fileName);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddFolder(FolderKey key, FolderData data)
		{
			// AddFolder never replaces an existing entry; callers must remove the old one first.
			if (!foldersData.ContainsKey(key))
			{
				foldersData.Add(key, data);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal FolderData GetFolder(string path, string[] patterns)
		{
			FolderData result = null;
			// Records that syncRoot was released for a rebuild, so the finally block does not
			// release it a second time.
			bool flag = false;
			try
			{
				Monitor.Enter(this.syncRoot);
				FolderKey key = this.GetKey(path, patterns);
				string fileName = Path.Combine(this.folderDataDirectory, key.Hash);
				DirectoryInfo directoryInfo = new DirectoryInfo(path);
				// For a folder that no longer exists, the cached entry and its file are discarded
				// and the method returns null.
				if (!directoryInfo.Exists)
				{
					this.RemoveFolder(key, fileName);
					result = null;
				}
				else
				{
					bool flag2 = false;
					if (foldersData.ContainsKey(key))
					{
						result = foldersData[key];
						// Any difference from the saved write time, earlier or later, marks the
						// entry as stale.
						if (result.LastSavedWriteTime != directoryInfo.LastWriteTime)
						{
							flag2 = true;
						}
					}
					else
					{
						try
						{
							// A missing or unreadable file throws here, and that exception leads
							// to a rebuild instead of a failure.
							result = FolderData.Deserialize(fileName, key, this.GetSerializer());
							if (!(result.LastSavedWriteTime != directoryInfo.LastWriteTime))
							{
								this.AddFolder(key, result);
							}
							else
							{
								flag2 = true;
							}
						}
						catch
						{
							flag2 = true;
						}
					}
					if (flag2)
					{
						// Only one thread at a time builds data for a given key, while requests
						// for other folders keep going.
						Monitor.Exit(this.syncRoot);
						flag = true;
						Monitor.Enter(key);
						try
						{
							result = this.GetCachedFolder(path, patterns);
						}
						finally
						{
							Monitor.Exit(key);
						}
						Monitor.Enter(this.syncRoot);
						try
						{
							// The same remove, save and add sequence as RefreshFolder, done again
							// under syncRoot.
							this.RemoveFolder(key, fileName);
							result.Serialize(fileName);
							this.AddFolder(key, result);
						}
						finally
						{
							Monitor.Exit(this.syncRoot);
						}
					}
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				try
				{
					if (!flag)
					{
						Monitor.Exit(this.syncRoot);
					}
				}
				catch
				{
				}
			}
			// Every exception is swallowed, so callers get null or whatever result was set before
			// the failure.
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private FolderKey GetKey(string path, string[] patterns)
		{
			FolderKey result = new FolderKey(path, patterns);
			int key = result.GetHashCode();
			// Returns the existing instance for this hash code, so locks taken on it are shared
			// across calls.
			if (hashKeys.ContainsKey(key))
			{
				result = hashKeys[key];
			}
			else
			{
				hashKeys.Add(key, result);
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual FolderData GetCachedFolder(string path, string[] patterns)
		{
			return new FolderData(path, patterns);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual XmlSerializer GetSerializer()
		{
			return this.serializer;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SaveModified()
		{
			Monitor.Enter(this.syncRoot);
			try
			{
				foreach (KeyValuePair<FolderKey, FolderData> pair in foldersData)
				{
					if (pair.Key != null)
					{
						Monitor.Enter(pair.Key);
						try
						{
							// Only entries flagged Modified are written back, each one while
							// holding its key's lock.
							if (pair.Value.Modified)
							{
								pair.Value.Serialize(Path.Combine(this.folderDataDirectory, pair.Key.Hash));
							}
						}
						finally
						{
							Monitor.Exit(pair.Key);
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this.syncRoot);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RemoveMissing()
		{
			Monitor.Enter(this.syncRoot);
			try
			{
				// Keys are collected first and removed after the loop, because removing from the
				// dictionary while enumerating it throws.
				List<FolderKey> list = new List<FolderKey>();
				foreach (KeyValuePair<FolderKey, FolderData> pair in foldersData)
				{
					if (pair.Key != null)
					{
						Monitor.Enter(pair.Key);
						try
						{
							DirectoryInfo directoryInfo = new DirectoryInfo(pair.Key.Path);
							if (!directoryInfo.Exists)
							{
								list.Add(pair.Key);
							}
						}
						finally
						{
							Monitor.Exit(pair.Key);
						}
					}
				}
				foreach (FolderKey current in list)
				{
					// Also deletes each folder's XML file, if it exists.
					this.RemoveFolder(current);
				}
			}
			finally
			{
				Monitor.Exit(this.syncRoot);
			}
		}
	}
}
