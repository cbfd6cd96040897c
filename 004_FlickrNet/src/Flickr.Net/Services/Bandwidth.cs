using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// The upload bandwidth of a user's Flickr account.
	/// </summary>
	[Serializable]
	public sealed class Bandwidth
	{
		private int _max;
		private long _maxBytes;
		private int _maxKB;
		private int _used;
		private long _usedBytes;
		private int _usedKB;
		private int _remaining;
		private long _remainingBytes;
		private int _remainingKB;
		private int _unlimited;

		/// <summary>
		/// Gets or sets the monthly upload bandwidth, in megabytes.
		/// </summary>
		[XmlAttribute("max", Form = XmlSchemaForm.Unqualified)]
		public int Max
		{
			get { return _max; }
			set { _max = value; }
		}

		/// <summary>
		/// Gets or sets the monthly upload bandwidth, in bytes.
		/// </summary>
		[XmlAttribute("maxbytes", Form = XmlSchemaForm.Unqualified)]
		public long MaxBytes
		{
			get { return _maxBytes; }
			set { _maxBytes = value; }
		}

		/// <summary>
		/// Gets or sets the monthly upload bandwidth, in kilobytes.
		/// </summary>
		[XmlAttribute("maxkb", Form = XmlSchemaForm.Unqualified)]
		public int MaxKB
		{
			get { return _maxKB; }
			set { _maxKB = value; }
		}

		/// <summary>
		/// Gets or sets the bandwidth used this month, in megabytes.
		/// </summary>
		[XmlAttribute("used", Form = XmlSchemaForm.Unqualified)]
		public int Used
		{
			get { return _used; }
			set { _used = value; }
		}

		/// <summary>
		/// Gets or sets the bandwidth used this month, in bytes.
		/// </summary>
		[XmlAttribute("usedbytes", Form = XmlSchemaForm.Unqualified)]
		public long UsedBytes
		{
			get { return _usedBytes; }
			set { _usedBytes = value; }
		}

		/// <summary>
		/// Gets or sets the bandwidth used this month, in kilobytes.
		/// </summary>
		[XmlAttribute("usedkb", Form = XmlSchemaForm.Unqualified)]
		public int UsedKB
		{
			get { return _usedKB; }
			set { _usedKB = value; }
		}

		/// <summary>
		/// Gets or sets the bandwidth left this month, in megabytes.
		/// </summary>
		[XmlAttribute("remaining", Form = XmlSchemaForm.Unqualified)]
		public int Remaining
		{
			get { return _remaining; }
			set { _remaining = value; }
		}

		/// <summary>
		/// Gets or sets the bandwidth left this month, in bytes.
		/// </summary>
		[XmlAttribute("remainingbytes", Form = XmlSchemaForm.Unqualified)]
		public long RemainingBytes
		{
			get { return _remainingBytes; }
			set { _remainingBytes = value; }
		}

		/// <summary>
		/// Gets or sets the bandwidth left this month, in kilobytes.
		/// </summary>
		[XmlAttribute("remainingkb", Form = XmlSchemaForm.Unqualified)]
		public int RemainingKB
		{
			get { return _remainingKB; }
			set { _remainingKB = value; }
		}

		/// <summary>
		/// Gets or sets 1 if the account has no bandwidth limit, otherwise 0.
		/// </summary>
		[XmlAttribute("unlimited", Form = XmlSchemaForm.Unqualified)]
		public int Unlimited
		{
			get { return _unlimited; }
			set { _unlimited = value; }
		}
	}
}
