using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using Dranefen.General;
namespace Dranefen.FlickrServices
{
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class PageOfSimplePhotosResponse: ResponseBase
	{
		[XmlElement("photos")]
		public PageOfSimplePhotos Photos;
	}
	[System.Serializable]
	public sealed class Permissions
	{
		[XmlAttribute("id")]
		public string ID;
		[XmlAttribute("ispublic")]
		public int IsPublic;
		[XmlAttribute("isfriend")]
		public int IsFriend;
		[XmlAttribute("isfamily")]
		public int IsFamily;
		[XmlAttribute("permcomment")]
		public PermissionGroups PermComment;
		[XmlAttribute("permaddmeta")]
		public PermissionGroups PermAddMeta;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class PermissionsResponse: ResponseBase
	{
		[XmlElement("perms")]
		public Permissions Permissions;
	}
	[System.Serializable]
	public sealed class Person
	{
		[XmlAttribute("nsid")]
		public string ID;
		[XmlAttribute("ispro")]
		public int IsPro;
		[XmlElement("username")]
		public string UserName;
		[XmlElement("realname")]
		public string RealName;
		[XmlElement("location")]
		public string Location;
		[XmlElement("photosurl")]
		public string PhotosUrl;
		[XmlElement("profileurl")]
		public string ProfileUrl;
		[XmlElement("photos")]
		public PersonPhotos Photos;
	}
	[System.Serializable]
	public sealed class PersonPhotos
	{
		[XmlElement("firstdate")]
		public string RawFirstDate;
		[XmlElement("firstdatetaken")]
		public string RawFirstDateTaken;
		[XmlElement("count")]
		public int Count;
		[XmlIgnore]
		public DateTime FirstDate
		{
			get
			{
				return Dranefen.General.Dates.UnixTimestampToDate(RawFirstDate);
			}
		}
		[XmlIgnore]
		public DateTime FirstDateTaken
		{
			get
			{
				return Dranefen.General.Dates.MySqlDateTimeToDate(RawFirstDateTaken);
			}
		}
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class PersonResponse: ResponseBase
	{
		[XmlElement("person")]
		public Person Person;
	}
	[System.Serializable]
	public sealed class PersonOfFavorite
	{
		[XmlAttribute("nsid")]
		public string NSID;
		[XmlAttribute("username")]
		public string UserName;
		[XmlAttribute("favedate")]
		public string RawFaveDate;
	}
	[System.Serializable]
	public sealed class PhotoCommentsList
	{
		[XmlAttribute("photo_id")]
		public string PhotoID;
		[XmlElement("comment")]
		public CommentDetails[] CommentsList;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class PhotoCommentsListResponse: ResponseBase
	{
		[XmlElement("comments")]
		public PhotoCommentsList Comments;
	}
	[System.Serializable]
	public sealed class PhotoContext
	{
		[XmlAttribute("id")]
		public string ID;
		[XmlAttribute("title")]
		public string Title;
	}
	[System.Serializable]
	public sealed class PhotoCount
	{
		[XmlAttribute("count")]
		public int Count;
		[XmlAttribute("fromdate")]
		public string RawFromDate;
		[XmlAttribute("todate")]
		public string RawToDate;
	}
	[System.Serializable]
	public sealed class PhotoCounts
	{
		[XmlElement("photocount")]
		public PhotoCount[] Counts;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class PhotoCountsResponse: ResponseBase
	{
		[XmlElement("photocounts")]
		public PhotoCounts PhotoCounts;
	}
	[System.Serializable]
	public sealed class PhotoDates
	{
		[XmlAttribute("posted")]
		public string RawPosted;
		[XmlAttribute("taken")]
		public string RawTaken;
		[XmlAttribute("takengranularity")]
		public Granularity TakenGranularity;
		[XmlAttribute("lastupdate")]
		public string RawLastUpdate;
		[XmlIgnore]
		public DateTime Posted
		{
			get
			{
				return Dranefen.General.Dates.UnixTimestampToDate(RawPosted);
			}
		}
		[XmlIgnore]
		public DateTime Taken
		{
			get
			{
				return Dranefen.General.Dates.MySqlDateTimeToDate(RawTaken);
			}
		}
		[XmlIgnore]
		public DateTime LastUpdate
		{
			get
			{
				return Dranefen.General.Dates.UnixTimestampToDate(RawLastUpdate);
			}
		}
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class PhotosFullDetailsResponse: ResponseBase
	{
		[XmlElement("photo")]
		public FullPhotoDetails PhotoDetails;
	}
	[System.Serializable]
	public sealed class PhotoSets
	{
		[XmlElement("photoset")]
		public FullPhotoSetDetails[] PhotoSetList;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class PhotoSetsResponse: ResponseBase
	{
		[XmlElement("photosets")]
		public PhotoSets PhotoSets;
	}
	[System.Serializable]
	public sealed class PhotoSimpleDetails: IPhotoID
	{
		[XmlAttribute("id")]
		public string ID { get; set; }
		[XmlAttribute("secret")]
		public string Secret;
		[XmlAttribute("server")]
		public int Server;
		[XmlAttribute("farm")]
		public int Farm;
	}
	[System.Serializable]
	public sealed class PhotoSize
	{
		[XmlAttribute("label")]
		public string Label;
		[XmlAttribute("width")]
		public int Width;
		[XmlAttribute("height")]
		public int Height;
		[XmlAttribute("source")]
		public string Source;
		[XmlAttribute("url")]
		public string Url;
	}
	[System.Serializable]
	public sealed class PhotoSizes
	{
		[XmlElement("size")]
		public PhotoSize[] Sizes;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class PhotoSizesResponse: ResponseBase
	{
		[XmlElement("sizes")]
		public PhotoSizes Sizes;
	}
	[System.Serializable]
	public class PhotoTag
	{
		[XmlAttribute("id")]
		public string ID;
		[XmlAttribute("author")]
		public string Author;
		[XmlAttribute("raw")]
		public string Raw;
		[XmlAttribute("machine_tag")]
		public int MachineTag;
		[XmlText]
		public string Tag;
	}
	[System.Serializable]
	public sealed class PhotoTags
	{
		[XmlElement("tag")]
		public PhotoTag[] Tags;
		/// <summary>
		/// The tags separated by commas, or null when the photo has none
		/// </summary>
		public override string ToString()
		{
			if (Tags == null || Tags.Length == 0)
			{
				return null;
			}
			string[] texts = new string[Tags.Length];
			for (int i = 0; i < Tags.Length; i++)
			{
				texts[i] = Tags[i].Tag;
			}
			return string.Join(",", texts);
		}
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class PhotoUploadResponse: ResponseBase
	{
		[XmlElement("photoid")]
		public string PhotoID;
	}
	[System.Serializable]
	public sealed class PhotoUrl
	{
		[XmlAttribute("type")]
		public string Type;
		[XmlText]
		public string Url;
	}
	[System.Serializable]
	public sealed class PhotoUrls
	{
		[XmlElement("url")]
		public PhotoUrl[] Urls;
	}
	[System.Serializable]
	public sealed class PhotoVisibility
	{
		[XmlAttribute("ispublic")]
		public bool IsPublic;
		[XmlAttribute("isfriend")]
		public bool IsFriend;
		[XmlAttribute("isfamily")]
		public bool IsFamily;
	}
	[System.Serializable]
	public sealed class SimpleValue
	{
		[XmlText]
		public string Value;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class UploadStatusResponse: ResponseBase
	{
		[XmlElement("user")]
		public UploadStatus UploadStatus;
	}
}
