/*
 * Describes one registry value of a version and writes or removes it when an update is rolled
 * back. Hive, Key, ValueName, ValueKind and Value locate and define the value; RegKey opens the
 * key lazily, and Exists, SetValue and DeleteValue all go through it. Backup only sets a flag and
 * reads nothing from the registry, so Restore for Updated or Deleted writes this object's own
 * Value, and for any other state deletes it.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Xml.Serialization;

using Microsoft.Win32;

using Dranefen.General;
using Dranefen.General.DataUtilities;
using Dranefen.General.Compression;
using Dranefen.GlobalConfiguration;

namespace Dranefen.Update
{
	[Serializable]
	public sealed class VersionRegistryValue : IRestorable, IVersionComparable, IComparable
	{
		public RegistryHive Hive;
		public string Key;
		public RegistryValueKind ValueKind;
		public string ValueName;
		public string Value;
		/// <summary>
		/// When true, removing the value also deletes its key if the key is left with no values and
		/// no subkeys.
		/// </summary>
		public bool DeleteKeyIfEmpty;
		private bool m_BackupCreated = false;
		/// <summary>
		/// Records that the key lookup was attempted, so a missing key is not looked up again on
		/// each access.
		/// </summary>
		private bool m_TriedLoading;
		private RegistryKey m_RegKey;

		public VersionRegistryValue() 
		{
		}

		[XmlIgnore()]
		public string FullKeyValueString 
		{
			get
			{
				// For Hive LocalMachine, Key Software\App and ValueName Path this gives
				// HKEY_LocalMachine\Software\App\Path, using the enum name as written.
				return String.Format(@"HKEY_{1}\{2}\{0}", this.ValueName, this.Hive, this.Key);
			}
		}

		[XmlIgnore()]
		public string FullValueString 
		{
			get
			{
				return String.Format(@"HKEY_{1}\{2}\{0} - {3}", this.ValueName, this.Hive, this.Key, this.Value);
			}
		}

		/// <summary>
		/// Because the string includes Value, entries with the same name but different data sort
		/// apart.
		/// </summary>
		public int CompareTo(object obj) 
		{
			if(obj is VersionRegistryValue) 
			{
				return FullValueString.CompareTo((obj as VersionRegistryValue).FullValueString);
			} 
			else 
			{
				throw new ArgumentException("Object is not a VersionRegistryValue instance.");
			}
		}

		public string Type
		{
			get { return "VersionRegistryValue"; }
		}

		public string Id
		{
			get { return this.FullKeyValueString; }
		}

		/// <summary>
		/// Compares location and data together, so a changed Value gives a nonzero result.
		/// </summary>
		public int CompareVersionTo(IVersionComparable versionObject)
		{
			if(versionObject is VersionRegistryValue) 
			{
				return FullValueString.CompareTo((versionObject as VersionRegistryValue).FullValueString);
			} 
			else  
			{
				throw new ArgumentException("Object is not a VersionRegistryValue instance.");
			}			
		}

		void IRestorable.Backup(VersionObjectState state) 
		{
			m_BackupCreated = true;
		}

		void IRestorable.Restore(VersionObjectState state) 
		{
			if(m_BackupCreated) 
			{
				if(state == VersionObjectState.Updated || state == VersionObjectState.Deleted) 
				{
					this.SetValue();
				} 
				else 
				{
					this.DeleteValue();
				}
			}
		}
		void IRestorable.RemoveBackup(VersionObjectState state) 
		{
			m_BackupCreated = false;
		}

		/// <summary>
		/// When the value is missing, the key is created, or opened writable if it already exists,
		/// and the returned key replaces the cached one before the value is written.
		/// </summary>
		public void SetValue() 
		{
			if(!Exists)
			{
				RegKey =  this.CreateRegistryKey(this.Hive, this.Key);
			} 

			RegKey.SetValue(this.ValueName, this.Value, this.ValueKind);
		}

		/// <summary>
		/// Opens the subkey writable; returns null when the subkey does not exist or the hive is
		/// not listed.
		/// </summary>
		private RegistryKey GetRegistryKey(RegistryHive hive, string key) 
		{
			switch(hive) 
			{
				case(RegistryHive.CurrentConfig): return Registry.CurrentConfig.OpenSubKey(key, true);
				case(RegistryHive.CurrentUser): return Registry.CurrentUser.OpenSubKey(key, true);
				case(RegistryHive.DynData): return Registry.DynData.OpenSubKey(key, true);
				case(RegistryHive.LocalMachine): return Registry.LocalMachine.OpenSubKey(key, true);
				case(RegistryHive.PerformanceData): return Registry.PerformanceData.OpenSubKey(key, true);
				case(RegistryHive.Users): return Registry.Users.OpenSubKey(key, true);
				case(RegistryHive.ClassesRoot): return Registry.ClassesRoot.OpenSubKey(key, true);
				default: return null;
			}
		}

		private RegistryKey CreateRegistryKey(RegistryHive hive, string key) 
		{
			switch(hive) 
			{
				case(RegistryHive.CurrentConfig): return Registry.CurrentConfig.CreateSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree);
				case(RegistryHive.CurrentUser): return Registry.CurrentUser.CreateSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree);
				case(RegistryHive.DynData): return Registry.DynData.CreateSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree);
				case(RegistryHive.LocalMachine): return Registry.LocalMachine.CreateSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree);
				case(RegistryHive.PerformanceData): return Registry.PerformanceData.CreateSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree);
				case(RegistryHive.Users): return Registry.Users.CreateSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree);
				case(RegistryHive.ClassesRoot): return Registry.ClassesRoot.CreateSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree);
				default: return null;
			}
		}
	
		/// <summary>
		/// Passing false means a key that is already gone raises no error.
		/// </summary>
		private void DeleteKey(RegistryHive hive, string key) 
		{
			switch(hive) 
			{
				case(RegistryHive.CurrentConfig): 
				{
					Registry.CurrentConfig.DeleteSubKey(key, false);
					break;
				}
				case(RegistryHive.CurrentUser): 
				{
					Registry.CurrentUser.DeleteSubKey(key, false);
					break;
				}
				case(RegistryHive.DynData): 
				{
					Registry.DynData.DeleteSubKey(key, false);
					break;
				}
				case(RegistryHive.LocalMachine): 
				{
					Registry.LocalMachine.DeleteSubKey(key, false);
					break;
				}
				case(RegistryHive.PerformanceData): 
				{
					Registry.PerformanceData.DeleteSubKey(key, false);
					break;
				}
				case(RegistryHive.Users): 
				{
					Registry.Users.DeleteSubKey(key, false);
					break;
				}
				case(RegistryHive.ClassesRoot): 
				{
					Registry.ClassesRoot.DeleteSubKey(key, false);
					break;
				}
			}
		}

		/// <summary>
		/// A value that is present is removed first; in both branches the key is then deleted only
		/// if DeleteKeyIfEmpty is set and the key holds nothing else, so a key left empty earlier
		/// is cleaned up too.
		/// </summary>
		public void DeleteValue() 
		{
			if(Exists) 
			{
				RegKey.DeleteValue(this.ValueName);
				if(DeleteKeyIfEmpty) 
				{
					if(RegKey != null && RegKey.ValueCount == 0 && RegKey.SubKeyCount == 0) 
					{
						DeleteKey(Hive, Key);
					}
				}
			} 
			else 
			{
				if(DeleteKeyIfEmpty) 
				{
					if(RegKey != null && RegKey.ValueCount == 0 && RegKey.SubKeyCount == 0) 
					{
						DeleteKey(Hive, Key);
					}
				}
			}
		}

		public bool Exists
		{
			get 
			{
				return (RegKey != null && RegKey.GetValue(this.ValueName) != null);
			}
		}

		/// <summary>
		/// The first get opens the key through GetRegistryKey and caches the result, even null;
		/// afterwards only the setter, used by SetValue, replaces it.
		/// </summary>
		internal RegistryKey RegKey
		{
			get
			{
				if(!m_TriedLoading)
				{
					m_TriedLoading = true;
					m_RegKey = GetRegistryKey(this.Hive, this.Key);
				}
				return m_RegKey;
			}
			set
			{
				m_RegKey = value;
			}
		}
	}
}
