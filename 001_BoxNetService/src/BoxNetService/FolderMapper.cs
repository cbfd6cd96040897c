/*
 * Creates one remote folder under a fixed parent folder for each distinct local directory that
 * holds a listed file, and stores the local path in that folder's description. CreateFolders
 * drives the work and calls GetUniqueName, which keeps remote names distinct within one call by
 * adding ancestor directory names until no clash remains. Both methods share the two dictionaries
 * below.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Dranefen.BoxNetServices;

namespace FolderSync
{
	internal class FolderMapper
	{
		private BoxNetConnector connector;

		private int parentFolderId;

		private Dictionary<string, SoapFolder> folders;

		/// <summary>
		/// Maps each remote name already handed out to the local path it was chosen for.
		/// </summary>
		private Dictionary<string, string> remoteNames;

		public FolderMapper(BoxNetConnector connector, int parentFolderId)
		{
			this.connector = connector;
			this.parentFolderId = parentFolderId;
			folders = new Dictionary<string, SoapFolder>();
			remoteNames = new Dictionary<string, string>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Dictionary<string, SoapFolder> CreateFolders(string[] files)
		{
			// Both maps are reset here, so names are unique only within one call. The dictionary
			// returned is this same instance, and the next call empties it.
			folders.Clear();
			remoteNames.Clear();
			foreach (string path in files)
			{
				string directoryName = Path.GetDirectoryName(path);
				// Only the directory that directly holds a file gets a folder; its ancestors get
				// none. Each new folder is flat under parentFolderId.
				if (!folders.ContainsKey(directoryName))
				{
					DirectoryInfo directoryInfo = new DirectoryInfo(directoryName);
					string remoteName = GetUniqueName(directoryName, directoryInfo.Name, 0);
					SoapFolder soapFolder = connector.CreateFolder(parentFolderId, remoteName, 0L);
					connector.SetDescription("SyncFolder", soapFolder.FolderId, directoryName);
					folders.Add(directoryName, soapFolder);
				}
			}
			return folders;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetUniqueName(string localPath, string name, int depth)
		{
			string value = name;
			if (depth > 0)
			{
				string text = null;
				DirectoryInfo directoryInfo = new DirectoryInfo(localPath);
				for (int i = 0; i < depth; i++)
				{
					directoryInfo = directoryInfo.Parent;
					string child = text;
					text = directoryInfo.Name;
					if (child != null)
					{
						text = string.Concat((object)text, (object)Path.DirectorySeparatorChar);
					}
					text += child;
				}
				// For C:\a\x\docs at depth 2 the suffix is "a", a separator, then "x", with the
				// nearest ancestor last.
				value = value + TextDecoder.DecodeBase64("IABpAG4AIAA=") + text;
			}
			if (remoteNames.ContainsKey(value))
			{
				return GetUniqueName(localPath, name, depth + 1);
			}
			remoteNames.Add(value, localPath);
			return value;
		}
	}
}
