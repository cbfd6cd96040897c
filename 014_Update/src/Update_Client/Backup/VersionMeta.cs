/*
 * Carries the release metadata of a version: release date, update type and level, description,
 * comments and the list of changes, each written as a named XML element.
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
	public sealed class VersionMeta 
	{
		[XmlElement("Released")]
		public DateTime Released;
		[XmlElement("UpdateContentType")]
		public UpdateContentType UpdateType;
		[XmlElement("UpdateLevel")]
		public UpdateLevels UpdateLevel;
		[XmlElement("Description")]
		public string Description;
		[XmlElement("Comments")]
		public string Comments;
		/// <summary>
		/// With no XmlArray attribute the list element takes the field name, Changes, holding
		/// Change items.
		/// </summary>
		[XmlArrayItem("Change")]
		public VersionChange[] Changes;
	}
}
