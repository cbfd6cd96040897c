using System;
using System.Xml.Serialization;

namespace Dranefen.BoxNetServices
{
	/// <summary>
	/// Represents a tag as returned by the 
	/// box.net api method export_tags .
	/// </summary>
	[Serializable]
	public class Tag
	{
		[XmlAttribute("id", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int Id;

		[XmlText]
		public string Name;
	}
}
