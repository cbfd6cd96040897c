using System;
using System.Xml.Serialization;

namespace Dranefen.BoxNetServices
{
	/// <summary>
	/// Represents a box.net folder as returned by the 
	/// box.net api method create_folder .
	/// </summary>
	[Serializable]
	public class SoapFolder
	{
		[XmlElement("folder_id", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int FolderId;

		[XmlElement("folder_name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string FolderName;

		[XmlElement("folder_type_id", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int FolderTypeId;

		[XmlElement("parent_folder_id", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int ParentFolderId;

		[XmlElement("password", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Password;

		[XmlElement("path", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Path;

		[XmlElement("public_name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string PublicName;

		[XmlElement("shared", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int Shared;

		[XmlElement("user_id", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int UserId;
	}
}
