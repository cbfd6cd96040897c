using System;
using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// The rsp element that wraps every Flickr reply: the status of the call and, when it failed, the error.
	/// Calls that return nothing else are read into this class directly.
	/// </summary>
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public class ResponseBase
	{
		[XmlAttribute("stat")]
		public ResponseStatus Status;
		[XmlElement("err")]
		public ResponseError Error;
	}
	/// <summary>
	/// The stat attribute of a Flickr reply
	/// </summary>
	public enum ResponseStatus
	{
		[XmlEnum("ok")]
		OK,
		[XmlEnum("fail")]
		Failed
	}
	/// <summary>
	/// The err element of a failed Flickr reply
	/// </summary>
	[System.Serializable]
	public sealed class ResponseError
	{
		[XmlAttribute("code")]
		public int Code;
		[XmlAttribute("msg")]
		public string Message;
	}
}
