using System;
using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
	#pragma warning disable 0659

	/// <summary>
	/// Represents the response of flickr.photo.search method
	/// </summary>
	[Serializable]
	[XmlRoot("rsp", Namespace="", IsNullable=false)]
	public class PhotosResponse : ResponseBase
	{
		[XmlElement("photos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public Photos Photos;
	}

	/// <summary>
	/// Represents the photos element on flickr.photo.search method response
	/// </summary>
	[Serializable]
	public sealed class Photos : PageDetails1, IPageDetails, IPhotosPage 
	{
		[XmlElement("photo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public PhotoDetails[] PhotoCollection { get; set; }
		
		[XmlIgnore]
		public IPhotoID[] PhotoIDCollection
		{
			get
			{
				object o = this.PhotoCollection;
				return (IPhotoID[]) o;
			}
		}
		
		
	}
	
	
}
