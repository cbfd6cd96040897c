using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using Dranefen.General;
namespace Dranefen.FlickrServices
{
	[System.Serializable]
	public sealed class AllContexts
	{
		public PhotoContext[] Sets;
		public PhotoContext[] Pools;
		public AllContexts(PhotoContext[] sets, PhotoContext[] pools)
		{
			Sets = sets;
			Pools = pools;
		}
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class AllContextsResponse: ResponseBase
	{
		[XmlElement("set")]
		public PhotoContext[] Sets;
		[XmlElement("pool")]
		public PhotoContext[] Pools;
	}
	[System.Serializable]
	public sealed class Auth
	{
		[XmlElement("token")]
		public string Token;
		[XmlElement("perms")]
		public PermissionLevels Permissions;
		[XmlElement("user")]
		public User User;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class AuthFrobResponse: ResponseBase
	{
		[XmlElement("frob")]
		public string Frob;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class AuthResponse: ResponseBase
	{
		[XmlElement("auth")]
		public Auth Auth;
	}
	[System.Serializable]
	public sealed class CommentDetails
	{
		[XmlAttribute("id")]
		public string ID;
		[XmlAttribute("author")]
		public string Author;
		[XmlAttribute("authorname")]
		public string AuthorName;
		[XmlAttribute("datecreate")]
		public string RawDateCreate;
		[XmlAttribute("permalink")]
		public string Permalink;
		[XmlText]
		public string Comment;
		[XmlIgnore]
		public DateTime DateCreate
		{
			get
			{
				return Dranefen.General.Dates.UnixTimestampToDate(RawDateCreate);
			}
		}
	}
	[System.Serializable]
	public sealed class CommentID
	{
		[XmlAttribute("id")]
		public string ID;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class CommentIDResponse: ResponseBase
	{
		[XmlElement("comment")]
		public CommentID CommentID;
	}
	[System.Serializable]
	public sealed class ContextPhoto
	{
		[XmlAttribute("id")]
		public string ID;
		[XmlAttribute("secret")]
		public string Secret;
		[XmlAttribute("title")]
		public string Title;
	}
	[System.Serializable]
	public sealed class ContextPhotos
	{
		public ContextPhoto PrevPhoto;
		public ContextPhoto NextPhoto;
		public ContextPhotos(ContextPhoto prevPhoto, ContextPhoto nextPhoto)
		{
			PrevPhoto = prevPhoto;
			NextPhoto = nextPhoto;
		}
		public bool Has_Prev
		{
			get
			{
				return PrevPhoto != null && PrevPhoto.ID != "0";
			}
		}
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class ContextPhotosResponse: ResponseBase
	{
		[XmlElement("prevphoto")]
		public ContextPhoto PrevPhoto;
		[XmlElement("nextphoto")]
		public ContextPhoto NextPhoto;
	}
	[System.Serializable]
	public sealed class ExifProperties
	{
		[XmlAttribute("id")]
		public string ID;
		[XmlAttribute("secret")]
		public string Secret;
		[XmlAttribute("server")]
		public int Server;
		[XmlElement("exif")]
		public ExifProperty[] Properties;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class ExifPropertiesResponse: ResponseBase
	{
		[XmlElement("photo")]
		public ExifProperties ExifProperties;
	}
	[System.Serializable]
	public sealed class ExifProperty
	{
		[XmlAttribute("tagspace")]
		public string TagSpace;
		[XmlAttribute("tagspaceid")]
		public int TagSpaceID;
		[XmlAttribute("tag")]
		public int Tag;
		[XmlAttribute("label")]
		public string Label;
		[XmlElement("raw")]
		public string Raw;
		[XmlElement("clean")]
		public string Clean;
	}
}
