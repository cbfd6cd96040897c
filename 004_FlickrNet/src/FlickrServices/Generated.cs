/*
 * Maps the XML of Flickr REST responses onto plain classes for XmlSerializer, each field bound to
 * an XML attribute, element or text node by name. Each class marked with an "rsp" XmlRoot derives
 * from ResponseBase and wraps one payload element, such as a group, a licence list or a page of
 * photos. A few read-only properties turn raw string attributes into typed values on every read,
 * namely the upload date and the coordinates. Paging attributes come in two spellings, so two
 * paging base classes share the page, pages and total fields and differ only in the attribute name
 * for per-page.
 */
using System;
using System.Globalization;
using System.Xml.Schema;
using System.Xml.Serialization;
using Dranefen.General;
namespace Dranefen.FlickrServices
{
	[System.Serializable]
	public sealed class FlickrUrl
	{
		/// <summary>
		/// Reused by GroupUrlResponse, where the group element carries only these two attributes.
		/// </summary>
		[XmlAttribute("nsid")]
		public string NSID;
		[XmlAttribute("url")]
		public string Url;
	}
	[System.Serializable]
	public sealed class FullPhotoDetails
	{
		[XmlAttribute("id")]
		public string ID;
		[XmlElement("owner")]
		public PhotoOwner Owner;
		[XmlAttribute("secret")]
		public string Secret;
		/// <summary>
		/// Server and Farm are parsed as integers, so a non-numeric attribute value makes
		/// deserialization of the whole response fail.
		/// </summary>
		[XmlAttribute("server")]
		public int Server;
		[XmlAttribute("farm")]
		public int Farm;
		[XmlElement("title")]
		public string Title;
		[XmlElement("description")]
		public string Description;
		[XmlElement("visibility")]
		public PhotoVisibility Visibility;
		[XmlElement("dates")]
		public PhotoDates Dates;
		/// <summary>
		/// The upload time stays the raw attribute string, and DateUploaded converts it on every
		/// read instead of caching it.
		/// </summary>
		[XmlAttribute("dateuploaded")]
		public string RawDateUploaded;
		[XmlAttribute("isfavorite")]
		public int IsFavorite;
		[XmlAttribute("license")]
		public string License;
		[XmlAttribute("rotation")]
		public int Rotation;
		/// <summary>
		/// XmlIgnore keeps this computed value out of the XML mapping, so only RawDateUploaded
		/// round-trips.
		/// </summary>
		[XmlIgnore]
		public DateTime DateUploaded
		{
			get
			{
				return Dranefen.General.Dates.UnixTimestampToDate(RawDateUploaded);
			}
		}
		[XmlElement("permissions")]
		public PhotoPermissions Permissions;
		[XmlElement("editability")]
		public PhotoEditability Editability;
		/// <summary>
		/// Unlike most counts here, Comments is read from the text of a child element rather than
		/// from an attribute.
		/// </summary>
		[XmlElement("comments")]
		public int Comments;
		[XmlAttribute("originalsecret")]
		public String OriginalSecret;
		[XmlAttribute("originalformat")]
		public String OriginalFormat;
		[XmlElement("tags")]
		public PhotoTags TagsCollection;
		[XmlElement("notes")]
		public PhotoNotes NotesCollection;
		[XmlElement("urls")]
		public PhotoUrls UrlsCollection;
		[XmlAttribute("views")]
		public int Views;
	}
	[System.Serializable]
	public sealed class FullPhotoSetDetails
	{
		[XmlAttribute("id")]
		public string ID;
		[XmlAttribute("primary")]
		public string Primary;
		[XmlAttribute("secret")]
		public string Secret;
		[XmlAttribute("server")]
		public int Server;
		[XmlAttribute("photos")]
		public int Photos;
		[XmlElement("title")]
		public string Title;
		[XmlElement("description")]
		public string Description;
	}
	[System.Serializable]
	public sealed class FullTag: PhotoTag
	{
		[XmlAttribute("authorname")]
		public string AuthorName;
	}
	[System.Serializable]
	public sealed class FullTags
	{
		/// <summary>
		/// Unqualified form binds the repeated tag elements without a namespace prefix, matching
		/// the empty namespace the response roots declare.
		/// </summary>
		[XmlElement("tag", Form = XmlSchemaForm.Unqualified)]
		public FullTag[] Tags;
	}
	[System.Serializable]
	public sealed class GeoPermissions
	{
		[XmlAttribute("id")]
		public string ID;
		[XmlAttribute("ispublic")]
		public int IsPublic;
		[XmlAttribute("iscontact")]
		public int IsContact;
		[XmlAttribute("isfriend")]
		public int IsFriend;
		[XmlAttribute("isfamily")]
		public int IsFamily;
	}
	/// <summary>
	/// Every response root is the element "rsp" in the empty namespace, so each response class
	/// differs only in the child element it maps.
	/// </summary>
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class GeoPermissionsResponse: ResponseBase
	{
		[XmlElement("perms")]
		public GeoPermissions Permissions;
	}
	[System.Serializable]
	public sealed class GroupDetails
	{
		[XmlElement("id")]
		public string ID;
		[XmlElement("iconserver")]
		public int IconServer;
		[XmlElement("name")]
		public string Name;
		[XmlElement("description")]
		public string Description;
		[XmlElement("members")]
		public int Members;
		[XmlElement("privacy")]
		public PrivacyLevel Privacy;
		/// <summary>
		/// Starts as a default instance, so Throttle is never null when the response has no
		/// throttle element; its Count is then zero and Mode and Remaining are null.
		/// </summary>
		[XmlElement("throttle")]
		public GroupThrottle Throttle = new GroupThrottle();
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class GroupDetailsResponse: ResponseBase
	{
		[XmlElement("group")]
		public GroupDetails GroupDetails;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class GroupSearchResponse: ResponseBase
	{
		[XmlElement("groups")]
		public GroupSearchResults SearchResults;
	}
	[System.Serializable]
	public sealed class GroupSearchResult
	{
		[XmlAttribute("nsid")]
		public string NSID;
		[XmlAttribute("name")]
		public string Name;
		[XmlAttribute("eighteenplus")]
		public int EighteenPlus;
	}
	[System.Serializable]
	public sealed class GroupSearchResults: PageDetails1
	{
		[XmlElement("group")]
		public GroupSearchResult[] Groups = (new GroupSearchResult[0]);
	}
	[System.Serializable]
	public sealed class GroupThrottle
	{
		[XmlAttribute("count")]
		public int Count;
		[XmlAttribute("mode")]
		public string Mode;
		[XmlAttribute("remaining")]
		public string Remaining;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class GroupUrlResponse: ResponseBase
	{
		[XmlElement("group")]
		public FlickrUrl GroupUrl;
	}
	[System.Serializable]
	public sealed class HotTag
	{
		[XmlAttribute("score")]
		public int Score;
		/// <summary>
		/// The tag name is the element's text content, while its score comes from an attribute on
		/// the same element.
		/// </summary>
		[XmlText]
		public string Tag;
	}
	[System.Serializable]
	public sealed class HotTags
	{
		/// <summary>
		/// Parsed into the TagPeriods enum, so the attribute value has to match one of that enum's
		/// serialized names or deserialization fails.
		/// </summary>
		[XmlAttribute("period")]
		public TagPeriods Period;
		[XmlAttribute("count")]
		public int Count;
		[XmlElement("tag")]
		public HotTag[] Tags;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class HotTagsResponse: ResponseBase
	{
		[XmlElement("hottags")]
		public HotTags HotTags;
	}
	[System.Serializable]
	public sealed class License
	{
		[XmlAttribute("id")]
		public string ID;
		[XmlAttribute("name")]
		public string Name;
		[XmlAttribute("url")]
		public string Url;
	}
	[System.Serializable]
	public sealed class Licenses
	{
		[XmlElement("license")]
		public License[] LicenseList;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class LicensesResponse: ResponseBase
	{
		[XmlElement("licenses")]
		public Licenses Licenses;
	}
	[System.Serializable]
	public sealed class Location
	{
		/// <summary>
		/// Coordinates are kept as the raw attribute strings and parsed only when Latitude or
		/// Longitude is read.
		/// </summary>
		[XmlAttribute("latitude")]
		public string RawLatitude;
		[XmlAttribute("longitude")]
		public string RawLongitude;
		[XmlAttribute("accuracy")]
		public AccuracyLevel Accuracy;
		[XmlIgnore]
		public decimal Latitude
		{
			get
			{
				// Invariant culture makes "37.77" parse as 37.77 even when the thread culture uses
				// a comma as its decimal separator; a null or malformed string makes decimal.Parse
				// throw on each read.
				return decimal.Parse(RawLatitude, CultureInfo.InvariantCulture);
			}
		}
		[XmlIgnore]
		public decimal Longitude
		{
			get
			{
				return decimal.Parse(RawLongitude, CultureInfo.InvariantCulture);
			}
		}
	}
	public sealed class LoginTest
	{
		[XmlAttribute("id")]
		public string ID;
		[XmlElement("username")]
		public string UserName;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class LoginTestResponse: ResponseBase
	{
		[XmlElement("user")]
		public LoginTest User;
	}
	[System.Serializable]
	public sealed class LookupGroup
	{
		[XmlAttribute("id")]
		public string ID;
		/// <summary>
		/// The user name arrives as a nested element and is mapped through SimpleValue, not as a
		/// plain string.
		/// </summary>
		[XmlElement("groupname")]
		public SimpleValue GroupName;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class LookupGroupResponse: ResponseBase
	{
		[XmlElement("group")]
		public LookupGroup LookupGroup;
	}
	[System.Serializable]
	public sealed class LookupUser
	{
		[XmlAttribute("id")]
		public string ID;
		[XmlElement("username")]
		public SimpleValue UserName;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class LookupUserResponse: ResponseBase
	{
		[XmlElement("user")]
		public LookupUser LookupUser;
	}
	[System.Serializable]
	public sealed class MemberGroupDetails
	{
		[XmlElement("nsid")]
		public string NSID;
		[XmlElement("name")]
		public string Name;
		[XmlElement("admin")]
		public int Admin;
		[XmlElement("privacy")]
		public PrivacyLevel Privacy;
		[XmlElement("photos")]
		public int Photos;
		[XmlElement("iconserver")]
		public Int32 IconServer;
	}
	[System.Serializable]
	public sealed class MemberGroups
	{
		/// <summary>
		/// MemberGroups declares its own paging fields with the "per_page" spelling instead of
		/// deriving from a paging base class.
		/// </summary>
		[XmlAttribute("page")]
		public Int64 Page;
		[XmlAttribute("pages")]
		public Int64 Pages;
		[XmlAttribute("per_page")]
		public Int64 PerPage;
		[XmlAttribute("total")]
		public Int64 Total;
		/// <summary>
		/// Defaults to an empty array, so a member with no groups gets Length zero rather than
		/// null.
		/// </summary>
		[XmlElement("group")]
		public MemberGroupDetails[] Group = (new MemberGroupDetails[0]);
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class MemberGroupsResponse: ResponseBase
	{
		[XmlElement("groups")]
		public MemberGroups Groups;
	}
	[System.Serializable]
	public sealed class MethodsList
	{
		[XmlElement("method")]
		public SimpleValue[] Methods;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class MethodsListResponse: ResponseBase
	{
		[XmlElement("methods")]
		public MethodsList Methods;
	}
	[System.Serializable]
	public sealed class NoteID
	{
		[XmlAttribute("id")]
		public string ID;
	}
	[System.Serializable]
	[XmlRoot("rsp", Namespace = "", IsNullable = false)]
	public sealed class NoteIDResponse: ResponseBase
	{
		[XmlElement("note")]
		public NoteID NoteID;
	}
	/// <summary>
	/// Binds per-page to the attribute "perpage"; PageDetails2 below binds the same property to
	/// "per_page", and both inherit Page, Pages and Total.
	/// </summary>
	public abstract class PageDetails1: PageDetailssBase, IPageDetails
	{
		[XmlAttribute("perpage")]
		public long PerPage { get; set; }
	}
	public abstract class PageDetails2: PageDetailssBase, IPageDetails
	{
		[XmlAttribute("per_page")]
		public long PerPage { get; set; }
	}
	/// <summary>
	/// Holds the paging attributes shared by both spellings; a derived class only adds the per-page
	/// attribute name that its response uses.
	/// </summary>
	public abstract class PageDetailssBase
	{
		[XmlAttribute("page")]
		public long Page { get; set; }
		[XmlAttribute("pages")]
		public long Pages { get; set; }
		[XmlAttribute("total")]
		public long Total { get; set; }
	}
	[System.Serializable]
	public sealed class PageOfSimplePhotos: PageDetails1, IPageDetails, IPhotosPage
	{
		[XmlElement("photo")]
		public PhotoSimpleDetails[] Photos;
		/// <summary>
		/// Returns the same Photos array viewed as IPhotoID[] through array covariance, so it is
		/// null when no photo elements were read, and storing a different IPhotoID type into it
		/// throws ArrayTypeMismatchException.
		/// </summary>
		[XmlIgnore]
		public IPhotoID[] PhotoIDCollection
		{
			get
			{
				return Photos;
			}
		}
	}
}
