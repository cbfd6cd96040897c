using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// Contains details of a users Flickr account.
	/// </summary>
	[Serializable]
	public sealed class UploadStatus
	{
		private string _id;
		private int _isPro = 0;
		private string _userName;
		private Bandwidth _bandwidth = new Bandwidth();
		private FileSize _fileSize = new FileSize();
		private Sets _sets = new Sets();

		/// <summary>
		/// Gets or sets the ID for the user this status belongs to..
		/// </summary>
		/// <value>The id.</value>
		[XmlAttribute("id", Form = XmlSchemaForm.Unqualified)]
		public string ID
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the account is a Flickr Pro account or not.
		/// </summary>
		/// <value><c>true</c> if this instance is pro; otherwise, <c>false</c>.</value>
		[XmlAttribute("ispro", Form = XmlSchemaForm.Unqualified)]
		public int IsPro
		{
			get { return _isPro; }
			set { _isPro = value; }
		}

		/// <summary>
		/// Gets or sets the name of the user.
		/// </summary>
		/// <value>The name of the user.</value>
		[XmlElement("username", Form = XmlSchemaForm.Unqualified)]
		public string UserName
		{
			get { return _userName; }
			set { _userName = value; }
		}

		/// <summary>
		/// Gets or sets the bandwidth.
		/// </summary>
		/// <value>The bandwidth.</value>
		[XmlElement("bandwidth", Form = XmlSchemaForm.Unqualified)]
		public Bandwidth Bandwidth
		{
			get { return _bandwidth; }
			set { _bandwidth = value; }
		}

		/// <summary>
		/// Gets or sets the size of the file.
		/// </summary>
		/// <value>The size of the file.</value>
		[XmlElement("filesize", Form = XmlSchemaForm.Unqualified)]
		public FileSize FileSize
		{
			get { return _fileSize; }
			set { _fileSize = value; }
		}

		/// <summary>
		/// Gets or sets the photosets.
		/// </summary>
		/// <value>The photosets.</value>
		[XmlElement("sets", Form = XmlSchemaForm.Unqualified)]
		public Sets Sets
		{
			get { return _sets; }
			set { _sets = value; }
		}

		/// <summary>
		/// Parses from XML.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <returns></returns>
		public static UploadStatus ParseFromXml( XmlNode node)
		{
			if( node == null)
				return null;

			UploadStatus lus = new UploadStatus();

			lus.ID = node.Attributes["id"].Value;

			XmlNode n = node.SelectSingleNode("username");
			if (n != null)
				lus.UserName = n.InnerText;

			XmlNode bandwidthNode = node.SelectSingleNode("bandwidth");
			
			lus.IsPro = Convert.ToInt32(node.Attributes["ispro"].Value);

			if( bandwidthNode != null)
			{
				if (bandwidthNode.Attributes["max"] != null)
					lus.Bandwidth.Max = Convert.ToInt32(bandwidthNode.Attributes["max"].Value);

				if (bandwidthNode.Attributes["maxbytes"] != null)
					lus.Bandwidth.MaxBytes = Convert.ToInt64(bandwidthNode.Attributes["maxbytes"].Value);
				
				if (bandwidthNode.Attributes["maxkb"] != null)
					lus.Bandwidth.MaxKB = Convert.ToInt32(bandwidthNode.Attributes["maxkb"].Value);
				
				if (bandwidthNode.Attributes["used"] != null)
					lus.Bandwidth.Used = Convert.ToInt32( bandwidthNode.Attributes["used"].Value);
				
				if (bandwidthNode.Attributes["usedbytes"] != null)
					lus.Bandwidth.UsedBytes = Convert.ToInt64(bandwidthNode.Attributes["usedbytes"].Value);
				
				if (bandwidthNode.Attributes["usedkb"] != null)
					lus.Bandwidth.UsedKB = Convert.ToInt32(bandwidthNode.Attributes["usedkb"].Value);
				
				if (bandwidthNode.Attributes["remaining"] != null)
					lus.Bandwidth.Remaining = Convert.ToInt32( bandwidthNode.Attributes["remaining"].Value );
				
				if (bandwidthNode.Attributes["remainingbytes"] != null)
					lus.Bandwidth.RemainingBytes = Convert.ToInt64(bandwidthNode.Attributes["remainingbytes"].Value);
				
				if (bandwidthNode.Attributes["remainingkb"] != null)
					lus.Bandwidth.RemainingKB = Convert.ToInt32(bandwidthNode.Attributes["remainingkb"].Value);
				
				if (bandwidthNode.Attributes["unlimited"] != null)
					lus.Bandwidth.Unlimited = Convert.ToInt32(bandwidthNode.Attributes["unlimited"].Value);
			}

			XmlNode fileSizeNode = node.SelectSingleNode("filesize");
			
			if( fileSizeNode != null)
			{
				if (fileSizeNode.Attributes["maxbytes"] != null)
					lus.FileSize.MaxBytes = Convert.ToInt32(fileSizeNode.Attributes["maxbytes"].Value);
				
				if (fileSizeNode.Attributes["max"] != null)
					lus.FileSize.Max = Convert.ToInt32(fileSizeNode.Attributes["max"].Value);

				if (fileSizeNode.Attributes["maxkb"] != null)
					lus.FileSize.MaxKB = Convert.ToInt32(fileSizeNode.Attributes["maxkb"].Value);
			}

			XmlNode setsNode = node.SelectSingleNode("sets");
			if( setsNode != null)
			{
				lus.Sets.Created = Convert.ToInt32( setsNode.Attributes["created"].Value);


				if( setsNode.Attributes["remaining"] != null)
					lus.Sets.Remaining = setsNode.Attributes["remaining"].Value;
			}

			return lus;
		}
	}
}
