using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// Summary description for UserTags.
	/// </summary>
	[Serializable]
	public sealed class UserTags 
	{
		/// <summary>
		/// Gets or sets the ID for the user the tags belong to.
		/// </summary>
		/// <value>The id.</value>
		[XmlAttribute("id", Form = XmlSchemaForm.Unqualified)]
		public string ID;
		/// <summary>
		/// Gets or sets the tags list.
		/// </summary>
		/// <value>The tags list.</value>
		[XmlElement("tags", Form = XmlSchemaForm.Unqualified)]
		public UserTagsList TagsList;
	}
}
