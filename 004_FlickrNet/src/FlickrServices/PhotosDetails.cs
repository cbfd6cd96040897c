/*
 * Declares the classes that XmlSerializer fills from Flickr REST replies about photos, photosets,
 * favorites, comments, tags, locations, notes and permissions. Each *Response class is bound to
 * the root "rsp" element, derives from ResponseBase and holds one child element, which maps to a
 * plain detail class whose fields correspond to XML attributes or child elements by the names
 * given in the attributes. The photoset list classes expose their photos a second time as
 * IPhotoID[] so callers can treat several listing responses alike. The date properties on
 * PhotoSetPhoto convert the raw attribute strings only when read, through the
 * Dranefen.General.Dates helpers.
 */
using System;
using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// Represents the response of the flickr.photosets.getInfo method
	/// </summary>
	[Serializable]
	[XmlRoot("rsp", Namespace="", IsNullable=false)]
	public sealed class PhotoSetDetailsResponse : ResponseBase
	{
		/// <summary>
		/// Only the child named "photoset" is read; any other child of "rsp" is not mapped by this
		/// field.
		/// </summary>
		[XmlElement("photoset", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public PhotoSetDetails PhotoSetDetails;
	}

	/// <summary>
	/// Represents a photoset returned by the flickr.photosets.getInfo method
	/// </summary>
	[Serializable]
	public sealed class PhotoSetDetails
	{
		[XmlAttribute("id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string ID;

		[XmlAttribute("owner", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Owner;

		[XmlAttribute("primary", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Primary;

		/// <summary>
		/// Holds the photo count as an integer; attribute text that is not a valid integer makes
		/// XmlSerializer throw during deserialization.
		/// </summary>
		[XmlAttribute("photos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int Photos;

		/// <summary>
		/// Title and Description are child elements wrapped in SimpleValue rather than plain
		/// strings, unlike the attributes above.
		/// </summary>
		[XmlElement("title", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public SimpleValue Title;
		
		[XmlElement("description", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public SimpleValue Description;
	}

	/// <summary>
	/// Represents the response of the following methods: 
	///		flickr.photosets.getPhotos
	///		flickr.people.getPublicPhotos
	///		flickr.photos.search
	///		flickr.people.getPhotos
	///		flickr.interestingness.getList
	///		flickr.groups.pools.getPhotos
	///		flickr.favorites.getPublicList
	/// </summary>
	[Serializable]
	[XmlRoot("rsp", Namespace="", IsNullable=false)]
	public sealed class PhotoSetPhotosResponse : ResponseBase
	{
		/// <summary>
		/// The same "photoset" element name as PhotoSetDetailsResponse, but it maps to the paged
		/// photo list instead of the set's metadata.
		/// </summary>
		[XmlElement("photoset", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public PhotoSetPhotos PhotoSetPhotos;
	}

	/// <summary>
	/// Represents the photoset element found in flickr.photosets.getPhotos returns data.
	/// </summary>
	[Serializable]
	public sealed class PhotoSetPhotos : PageDetails2, IPageDetails, IPhotosPage
	{
		[XmlAttribute("id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string ID;

		[XmlAttribute("primary", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Primary;

		[XmlAttribute("owner", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Owner;

		[XmlAttribute("ownername", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string OwnerName;

		/// <summary>
		/// Starts as an empty array, so a newly constructed instance reports zero photos rather
		/// than null.
		/// </summary>
		[XmlElement("photo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public PhotoSetPhoto[] Photos = new PhotoSetPhoto[0];

		/// <summary>
		/// Marked XmlIgnore so the serializer neither reads nor writes this second view of the same
		/// data.
		/// </summary>
		[XmlIgnore]
		public IPhotoID[] PhotoIDCollection
		{
			get
			{
				// Array covariance lets a PhotoSetPhoto[] be cast to IPhotoID[] because
				// PhotoSetPhoto implements IPhotoID. The result is the same array instance, not a
				// copy, so storing any other IPhotoID implementation into it throws
				// ArrayTypeMismatchException, and a null Photos yields null.
				object o = this.Photos;
				return (IPhotoID[]) o;
			}
		}
	}

	[Serializable]
	public sealed class PhotoSetPhoto : IPhotoID
	{
		private string _PhotoID;

		[XmlAttribute("id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string ID
		{
			get{ return _PhotoID;}
			set{ _PhotoID = value;}
		}
		
		[XmlAttribute("secret", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Secret;

		/// <summary>
		/// Server and Farm are parsed as integers; a non-numeric attribute value fails the whole
		/// deserialization.
		/// </summary>
		[XmlAttribute("server", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int Server;

		[XmlAttribute("farm", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int Farm;

		[XmlAttribute("title", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Title;

		/// <summary>
		/// Kept as an int rather than a bool, so it holds the raw numeric flag from the XML, for
		/// example 1 or 0.
		/// </summary>
		[XmlAttribute("isprimary", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int IsPrimary;

		[XmlAttribute("license", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string License;

		/// <summary>
		/// The raw strings are stored as received; DateUpload, DateTaken and LastUpdate convert
		/// them on each read, with no cached result.
		/// </summary>
		[XmlAttribute("dateupload", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string RawDateUpload;

		[XmlAttribute("datetaken", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string RawDateTaken;

		/// <summary>
		/// When the attribute is absent, the field keeps this initial value.
		/// </summary>
		[XmlAttribute("datetakengranularity", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public Granularity DateTakenGranularity = Granularity.NotSpeficied;

		/// <summary>
		/// Reads RawDateUpload at call time and passes it to UnixTimestampToDate, so a change to
		/// the raw field shows up on the next read.
		/// </summary>
		public DateTime DateUpload
		{
			get
			{
				return Dranefen.General.Dates.UnixTimestampToDate(this.RawDateUpload);
			}
		}
		
		/// <summary>
		/// DateTaken uses a different conversion from DateUpload, MySqlDateTimeToDate, which
		/// matches the raw field coming in a date-time text form rather than a timestamp.
		/// </summary>
		public DateTime DateTaken
		{
			get
			{
				return Dranefen.General.Dates.MySqlDateTimeToDate(this.RawDateTaken);
			}
		}
		
		/// <summary>
		/// Goes through the static Lastupdate helper rather than calling the Dates helper directly;
		/// the result comes from RawLastUpdate, which is declared near the end of the class.
		/// </summary>
		public DateTime LastUpdate
		{
			get
			{
				return Lastupdate(this.RawLastUpdate);
			}
		}

		/// <summary>
		/// Accepts object and casts to string, so a non-string argument throws
		/// InvalidCastException, while null passes through the cast as null to UnixTimestampToDate.
		/// </summary>
		internal static DateTime Lastupdate(object e)
		{
			return Dranefen.General.Dates.UnixTimestampToDate((string) e);
		}

		
		[XmlAttribute("ownername", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string OwnerName;

		[XmlAttribute("iconserver", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int IconServer;

		[XmlAttribute("iconfarm", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int IconFarm;

		[XmlAttribute("originalsecret", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string OriginalSecret;

		[XmlAttribute("originalformat", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string OriginalFormat;

		[XmlAttribute("lastupdate", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string RawLastUpdate;
	}

	
	/// <summary>
	/// Represents photo returned in response of the following methods: 
	///		flickr.photos.search
	///		flickr.photosets.getPhotos
	///		flickr.people.getPublicPhotos
	///		flickr.people.getPhotos
	/// NOT through flickr.photos.getInfo!
	/// </summary>
	[Serializable]
	public sealed class PhotoDetails : IPhotoID
	{
		// Attributes
		
		[XmlAttribute("id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string ID { get; set; }
	
		[XmlAttribute("owner", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Owner { get; set; }

		[XmlAttribute("secret", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Secret { get; set; }

		[XmlAttribute("server", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int Server { get; set; }

		[XmlAttribute("farm", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int Farm { get; set; }

		[XmlAttribute("title", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Title { get; set; }

		/// <summary>
		/// XmlSerializer reads xs:boolean, so "1" and "true" both give true, "0" and "false" give
		/// false, and any other text fails deserialization.
		/// </summary>
		[XmlAttribute("ispublic", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public bool IsPublic { get; set; }

		[XmlAttribute("isfriend", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public bool IsFriend { get; set; }

		[XmlAttribute("isfamily", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public bool IsFamily { get; set; }

		/// <summary>
		/// Unlike PhotoSetPhoto.License, which keeps the text as a string, this License is parsed
		/// as an integer.
		/// </summary>
		[XmlAttribute("license", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int License { get; set; }

		[XmlAttribute("dateupload", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string RawDateUpload { get; set; }

		[XmlAttribute("datetaken", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string RawDateTaken { get; set; }

		/// <summary>
		/// This property has no initializer, unlike the field in PhotoSetPhoto, so when the
		/// attribute is missing it keeps the enum's default value.
		/// </summary>
		[XmlAttribute("datetakengranularity", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public Granularity DateTakenGranularity { get; set; }

		[XmlAttribute("ownername", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string OwnerName { get; set; }

		[XmlAttribute("iconserver", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int IconServer { get; set; }

		[XmlAttribute("iconfarm", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int IconFarm { get; set; }
		
		[XmlAttribute("originalsecret", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string OriginalSecret { get; set; }

		[XmlAttribute("originalformat", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string OriginalFormat { get; set; }

		/// <summary>
		/// This LastUpdate is the raw attribute string, not a converted DateTime as on
		/// PhotoSetPhoto.
		/// </summary>
		[XmlAttribute("lastupdate", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string LastUpdate { get; set; }
		
		/// <summary>
		/// Parsed as decimal; when the attribute is absent the value stays 0, so a photo without
		/// coordinates looks like one at latitude 0 and longitude 0.
		/// </summary>
		[XmlAttribute("latitude", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public decimal Latitude { get; set; }
		
		[XmlAttribute("longitude", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public decimal Longitude { get; set; }
		
		[XmlAttribute("accuracy", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public AccuracyLevel Accuracy { get; set; }
	}
	
	
	/// <summary>
	/// Represents the response of flickr.photos.getFavorites
	/// </summary>
	[Serializable]
	[XmlRoot("rsp", Namespace="", IsNullable=false)]
	public sealed class PhotoFavoritesResponse : ResponseBase
	{
		/// <summary>
		/// Maps the "photo" child of "rsp" to PhotoFavorites, which carries both the photo
		/// attributes and the list of people who marked it as a favorite.
		/// </summary>
		[XmlElement("photo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public PhotoFavorites Favorites;
	}
	
	/// <summary>
	/// Represents the photo element returned by flickr.photos.getFavorites
	/// </summary>
	[Serializable]
	public sealed class PhotoFavorites : PageDetails1
	{
		[XmlAttribute("id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string ID;
		[XmlAttribute("secret", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Secret;
		[XmlAttribute("server", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int Server;
		[XmlAttribute("farm", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int Farm;
		/// <summary>
		/// Each "person" child element becomes one entry; the field starts as an empty array rather
		/// than null.
		/// </summary>
		[XmlElement("person", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public PersonOfFavorite[] People = new PersonOfFavorite[0];
	}
	
	
	/// <summary>
	/// Represents the response listing the comments of a photoset
	/// </summary>
	[Serializable]
	[XmlRoot("rsp", Namespace="", IsNullable=false)]
	public sealed class PhotoSetCommentsListResponse : ResponseBase
	{
		[XmlElement("comments", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public PhotoSetCommentsList Comments;
	}
	
	/// <summary>
	/// Represents the comments element of a photoset comments response
	/// </summary>
	[Serializable]
	public sealed class PhotoSetCommentsList
	{	
		/// <summary>
		/// The attribute name contains an underscore, so the XmlAttribute name must be kept exactly
		/// as written for the value to bind.
		/// </summary>
		[XmlAttribute("photoset_id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string PhotoSetID;

		/// <summary>
		/// Has no initializer, so a newly constructed instance holds null here.
		/// </summary>
		[XmlElement("comment", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public CommentDetails[] CommentsList;
	}
	
	
	
	/// <summary>
	/// Represents a response holding the full tags of a photo
	/// </summary>
	[Serializable]
	[XmlRoot("rsp", Namespace="", IsNullable=false)]
	public sealed class PhotoFullTagsResponse : ResponseBase
	{
		[XmlElement("photo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public PhotoFullTags Photo;
	}
	
	/// <summary>
	/// Represents the photo element of a full tags response
	/// </summary>
	[Serializable]
	public sealed class PhotoFullTags
	{
		[XmlAttribute("id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string ID;
		
		/// <summary>
		/// The "tags" child element maps to a FullTags object rather than a string list.
		/// </summary>
		[XmlElement("tags", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public FullTags PhotoTags;
	}
	
	/// <summary>
	/// Represents the response of flickr.photos.getLocation
	/// </summary>
	[Serializable]
	[XmlRoot("rsp", Namespace="", IsNullable=false)]
	public sealed class PhotoLocationResponse : ResponseBase
	{
		[XmlElement("photo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public PhotoLocation Location;	
	}
	
	public sealed class PhotoLocation
	{
		[XmlAttribute("id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string ID;

		/// <summary>
		/// The photo's ID comes from an attribute of the "photo" element, while the coordinates
		/// come from its nested "location" element.
		/// </summary>
		[XmlElement("location", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public Location Location;	
	}
	
	
	[Serializable]
	public sealed class PhotoNotes
	{
		[XmlElement("note", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public PhotoNote[] Notes;
	}
	
	[Serializable]
	public sealed class PhotoOwner
	{
		[XmlAttribute("nsid", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string NSID;
		
		[XmlAttribute("username", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string UserName;
		
		[XmlAttribute("realname", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string RealName;
		
		[XmlAttribute("location", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Location;
	}
	
	[Serializable]
	public sealed class PhotoSet
	{
		[XmlAttribute("id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string ID;
		[XmlAttribute("url", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Url;
	}
	
	[Serializable]
	public sealed class PhotoNote
	{
		[XmlAttribute("id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string ID;
		
		[XmlAttribute("author", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Author;
		
		[XmlAttribute("authorname", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string AuthorName;
		
		/// <summary>
		/// x, y, w and h are integer attributes of each "note" element; non-numeric text makes
		/// deserialization throw.
		/// </summary>
		[XmlAttribute("x", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int x;
		
		[XmlAttribute("y", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int y;
		
		[XmlAttribute("w", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int w;
		
		[XmlAttribute("h", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int h;
		
		/// <summary>
		/// XmlText binds the text content of the "note" element, as opposed to its attributes, to
		/// this field.
		/// </summary>
		[XmlText()]
		public string Note;
	}
	
	[Serializable]
	public sealed class PhotoEditability
	{
		[XmlAttribute("cancomment", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public bool CanComment;
		
		[XmlAttribute("canaddmeta", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public bool CanAddMeta;
	}
	
	[Serializable]
	public sealed class PhotoPermissions
	{
		/// <summary>
		/// Both attributes are read into the PermissionGroups enum, so their text must match the
		/// names that enum declares for serialization.
		/// </summary>
		[XmlAttribute("permcomment", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public PermissionGroups PermComment;
		
		[XmlAttribute("permaddmeta", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public PermissionGroups PermAddMeta;
	}
}
