/*
 * Groups what a version installs, its files and registry values, serialized as a Files list of
 * File elements and a Registry list of RegistryValue elements.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Xml.Serialization;

using Dranefen.General;
using Dranefen.General.DataUtilities;
using Dranefen.General.Compression;
using Dranefen.GlobalConfiguration;

namespace Dranefen.Update
{
	[Serializable]
	public sealed class VersionContent
	{
		[XmlArray("Files")]
		[XmlArrayItem("File")]
		public VersionFile[] Files;
		[XmlArray("Registry")]
		[XmlArrayItem("RegistryValue")]
		public VersionRegistryValue[] Registry;
	}
}
