using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// List of the users popular tags.
	/// </summary>
	[Serializable]
	[XmlRoot("rsp", Namespace="", IsNullable=false)]
	public sealed class UserTagsResponse : ResponseBase
	{
		/// <summary>
		/// UserTags object.
		/// </summary>
		[XmlElement("who", Form = XmlSchemaForm.Unqualified)]
		public UserTags UserTags;
	}
}
