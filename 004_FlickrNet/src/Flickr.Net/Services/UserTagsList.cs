/*
 * Maps each tag child element of a tags element to one entry in an array during XML serialization.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
	[Serializable]
	public sealed class UserTagsList 
	{
		/// <summary>
		/// List of tags.
		/// </summary>
		[XmlElement("tag", Form = XmlSchemaForm.Unqualified)]
		public SimpleValue[] Tags;
	}
}
