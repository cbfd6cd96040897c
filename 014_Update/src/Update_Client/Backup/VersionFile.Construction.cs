using System;

namespace Dranefen.Update
{
	public sealed partial class VersionFile
	{
		public VersionFile()
		{
		}

		public VersionFile(string localPath, string downloadPath, bool compressed, CompressionMethod compressionMethod, string name, long size, string md5Hash, SerializableVersion version, DateTime modified)
		{
			LocalPath = localPath;
			DownloadPath = downloadPath;
			Compressed = compressed;
			CompressionMethod = compressionMethod;
			Name = name;
			Size = size;
			MD5Hash = md5Hash;
			Version = version;
			Modified = modified;
		}
	}
}
