/*
 * Describes one file of a version and can back it up and put it back around an update. FullName
 * joins LocalPath and Name and serves as both the sort key and the comparison Id, while MD5Hash
 * decides whether two copies of the file differ. Backup, Restore and RemoveBackup share
 * m_BackupCreated and m_BackupStream, so for one state Backup runs before the change, then Restore
 * rolls it back or RemoveBackup drops the copy.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Drawing;

using Dranefen.General;
using Dranefen.General.DataUtilities;
using Dranefen.General.Compression;
using Dranefen.GlobalConfiguration;

namespace Dranefen.Update
{
	[Serializable]
	public sealed partial class VersionFile : IRestorable, IVersionComparable, IComparable
	{
		public const string ApplicationFolderParameter = "%APPLICATION_FOLDER%";
		public const string ConfigurationFolderParameter = "%CONFIGURATION_FOLDER%";

		/// <summary>
		/// Set once a usable backup exists; Restore does nothing while it is false.
		/// </summary>
		private bool m_BackupCreated = false;
		/// <summary>
		/// In-memory copy of the file's bytes, filled only for the Deleted and Updated states.
		/// </summary>
		private MemoryStream m_BackupStream;

		[XmlElement("Name")]
		public string Name;

		[XmlElement("Compressed")]
		public bool Compressed;

		[XmlElement("CompressionMethod")]
		public CompressionMethod CompressionMethod;

		[XmlElement("MD5Hash")]
		public string MD5Hash;

		[XmlElement("LocalPath")]
		public string LocalPath;

		[XmlElement("DownloadPath")]
		public string DownloadPath;

		[XmlElement("Size")]
		public long Size;

		[XmlElement("Version")]
		public SerializableVersion Version;

		[XmlElement("Modified")]
		public DateTime Modified;

		/// <summary>
		/// Chains with Compressed set to false and the default compression method.
		/// </summary>
		public VersionFile(string localPath, string downloadPath, string name, long size, string md5Hash, SerializableVersion version, DateTime modified) 
			: this(localPath, downloadPath, false, CompressionMethod.Default, name, size, md5Hash, version, modified)
		{
		}

		[XmlIgnore()]
		public string FullName 
		{ 
			get 
			{
				return Path.Combine(LocalPath, Name); 
			} 
		}
		
		string IVersionComparable.Type
		{
			get { return "VersionFile"; }
		}

		string IVersionComparable.Id
		{
			get { return FullName; }
		}
		
		/// <summary>
		/// Returns zero when both files carry the same hash, meaning unchanged content; any other
		/// type throws.
		/// </summary>
		int IVersionComparable.CompareVersionTo(IVersionComparable versionObject)
		{
			if(versionObject is VersionFile) 
			{
				return MD5Hash.CompareTo((versionObject as VersionFile).MD5Hash);
			} 
			else  
			{
				throw new ArgumentException("Object is not a VersionFile instance.");
			}
		}

		public int CompareTo(object obj) 
		{
			if(obj is VersionFile) 
			{
				return FullName.CompareTo((obj as VersionFile).FullName);
			}	
			else  
			{
				throw new ArgumentException("Object is not a VersionFile instance.");
			}
		}

		/// <summary>
		/// Only the first call acts. A file that does not exist leaves the flag false, so a later
		/// Restore skips it; the Added state records only the flag, which lets Restore delete the
		/// new file. Any exception discards a partial backup.
		/// </summary>
		void IRestorable.Backup(VersionObjectState state) 
		{
			if(!m_BackupCreated) 
			{
				try
				{
					if(state == VersionObjectState.Deleted || state == VersionObjectState.Updated) 
					{
						if(File.Exists(FullName)) 
						{
							m_BackupStream = new MemoryStream();
							Stream reader = new FileStream(FullName, FileMode.Open, FileAccess.Read, FileShare.Read);

							int read;
							byte[] buffer = new byte[1024*16];

							while((read = reader.Read(buffer, 0, 1024*16)) > 0) 
							{
								m_BackupStream.Write(buffer, 0, read);
							}
							reader.Close();
							m_BackupCreated = true;
						}
					} 
					else if(state == VersionObjectState.Added) 
					{
						m_BackupCreated = true;
					}
				} 
				catch 
				{
					m_BackupCreated = false;
					m_BackupStream = null;
				}
			}
		}

		void IRestorable.Restore(VersionObjectState state) 
		{
			if(m_BackupCreated) 
			{
				Stream writer;

				if((state == VersionObjectState.Deleted || state == VersionObjectState.Updated)) 
				{
					// FileMode.Create truncates any existing file before the saved bytes are
					// written back.
					writer = new FileStream(FullName, FileMode.Create, FileAccess.Write, FileShare.Read);

					int read;
					byte[] buffer = new byte[1024*16];

					// Writing the backup left the position at the end, so it must be rewound
					// before copying out.
					m_BackupStream.Seek(0, SeekOrigin.Begin);

					while((read = m_BackupStream.Read(buffer, 0, 1024*16)) > 0) 
					{
						writer.Write(buffer, 0, read);
					}

					writer.Close();

				} 
				else if(state == VersionObjectState.Added && File.Exists(FullName)) 
				{
					File.Delete(FullName);
				} 
			}
		}

		void IRestorable.RemoveBackup(VersionObjectState state) 
		{
			if(m_BackupCreated) 
			{
				if(m_BackupStream != null) 
				{
					// The stream is disposed but the field keeps its reference until a later
					// Backup replaces it.
					m_BackupStream.Dispose();
				}
				m_BackupCreated = false;
			}
		}
	}
}
