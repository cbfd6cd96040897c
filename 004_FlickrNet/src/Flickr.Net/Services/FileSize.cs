using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// The largest file a user's Flickr account may upload.
	/// </summary>
	[Serializable]
	public sealed class FileSize
	{
		private int _max;
		private int _maxBytes;
		private int _maxKB;

		/// <summary>
		/// Gets or sets the largest file that may be uploaded, in megabytes.
		/// </summary>
		[XmlAttribute("max", Form = XmlSchemaForm.Unqualified)]
		public int Max
		{
			get { return _max; }
			set { _max = value; }
		}

		/// <summary>
		/// Gets or sets the largest file that may be uploaded, in bytes.
		/// </summary>
		[XmlAttribute("maxbytes", Form = XmlSchemaForm.Unqualified)]
		public int MaxBytes
		{
			get { return _maxBytes; }
			set { _maxBytes = value; }
		}

		/// <summary>
		/// Gets or sets the largest file that may be uploaded, in kilobytes.
		/// </summary>
		[XmlAttribute("maxkb", Form = XmlSchemaForm.Unqualified)]
		public int MaxKB
		{
			get { return _maxKB; }
			set { _maxKB = value; }
		}
	}
}
