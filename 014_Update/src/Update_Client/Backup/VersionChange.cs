/*
 * Holds one entry of a version's change list: XML serialization writes ChangeType as a Type
 * attribute and Description as the element's text content.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Xml.Serialization;

using Dranefen.General;
using Dranefen.General.DataUtilities;
using Dranefen.General.Compression;
using Dranefen.GlobalConfiguration;

namespace Dranefen.Update
{
	[Serializable]
	public sealed class VersionChange
	{
		[XmlAttribute("Type")]
		public ChangeType ChangeType;
		[XmlText]
		public string Description;

		public VersionChange() 
		{
		}
	}
}
