using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// Contains information about a Flickr user.
	/// </summary>
	[Serializable]
	public sealed partial class User
	{

		#region Public Methods

		/// <summary>
		/// Parses from XML.
		/// </summary>
		/// <param name="root">The root.</param>
		/// <returns></returns>
		public static User ParseFromXml( XmlNode root)
		{
			if( root == null) return null;
			User u = new User(string.Empty,
							root.Attributes["nsid"].Value);

			XmlNode usernameNode = root.SelectSingleNode("username");
			if( usernameNode != null)
				u.UserName = usernameNode.InnerText;

			return u;
		}
		#endregion
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="User"/> class.
		/// </summary>
		public User() : this(string.Empty, string.Empty)
		{

		}
		#endregion
		#region Public Properties

		/// <summary>
		/// Gets or sets the NSID of the user.
		/// </summary>
		/// <value>The NSID.</value>
		[XmlAttribute("nsid", Form = XmlSchemaForm.Unqualified)]
		public string NSID
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Gets or sets the name of the user.
		/// </summary>
		/// <value>The name of the user.</value>
		[XmlElement("username", Form = XmlSchemaForm.Unqualified)]
		public string UserName
		{
			get { return _username; }
			set { _username = value; }
		}
		#endregion
		#region Private variables

		string _username;
		string _id;
		#endregion
	}
}
