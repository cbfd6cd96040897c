using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// The URLs for a user.
	/// </summary>
	[Serializable]
	[XmlRoot("rsp", Namespace="", IsNullable=false)]
	public sealed class UserPhotosUrlResponse : ResponseBase
	{
		/// <summary>
		/// Gets the user photos URL.
		/// </summary>
		/// <value>The user photos URL.</value>
		[XmlElement("user", Form = XmlSchemaForm.Unqualified)]
		public FlickrUrl UserPhotosUrl;
	}
}
