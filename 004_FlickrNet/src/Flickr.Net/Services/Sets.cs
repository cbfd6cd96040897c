using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// The photosets of a user's Flickr account.
	/// </summary>
	[Serializable]
	public sealed class Sets
	{
		private int _created;
		private string _remaining;

		/// <summary>
		/// Gets or sets the number of photosets the user has created.
		/// </summary>
		[XmlAttribute("created", Form = XmlSchemaForm.Unqualified)]
		public int Created
		{
			get { return _created; }
			set { _created = value; }
		}

		/// <summary>
		/// Gets or sets how many more photosets the user may create ("lots" when there is no limit).
		/// </summary>
		[XmlAttribute("remaining", Form = XmlSchemaForm.Unqualified)]
		public string Remaining
		{
			get { return _remaining; }
			set { _remaining = value; }
		}
	}
}
