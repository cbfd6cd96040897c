using System;
using System.Xml.Serialization;

namespace Dranefen.BoxNetServices
{
	/// <summary>
	/// Base class of the XML responses returned by the box.net api.
	/// </summary>
	[Serializable]
	[XmlRoot("response", Namespace = "", IsNullable = false)]
	public class ResponseBase
	{
		[XmlElement("status", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Status;
	}
}
