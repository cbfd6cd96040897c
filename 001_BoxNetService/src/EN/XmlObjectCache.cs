#region Using

using System;
using System.Xml.Serialization;

#endregion

namespace Dranefen.BoxNetServices
{
	/// <summary>
	/// Represents the XML response returned by the 
	/// box.net api method create_folder .
	/// </summary>
	[Serializable]
	[XmlRoot("response", Namespace = "", IsNullable = false)]
	public class CreateFolderResponse : ResponseBase
	{
		[XmlElement("folder", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public SoapFolder Folder;
	}
	
	[Serializable]
	[XmlRoot("response", Namespace = "", IsNullable = false)]
	public class ExportTagsResponse : ResponseBase
	{		
		[XmlArray("tags")]
        [XmlArrayItem("tag")]
		public Tag[] Tags;
	}
}
