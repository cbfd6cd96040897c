using System;
using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// The photo service a connector talks to
	/// </summary>
	public enum TargetProvider
	{
		Flickr,
		FreeFlickr,
		ProFlickr,
		Hq23,
		SmugMug
	}
	/// <summary>
	/// Who may comment on a photo or add notes and tags to it (Flickr's perm_comment and perm_addmeta).
	/// Some names are synonyms of others.
	/// </summary>
	public enum PermissionGroups
	{
		[XmlEnum("0")]
		Nobody = 0,
		[XmlEnum("1")]
		FriendsAndFamily = 1,
		[XmlEnum("2")]
		Contacts = 2,
		[XmlEnum("3")]
		Everybody = 3,
		[XmlIgnore]
		FamilyAndFriends = FriendsAndFamily,
		[XmlIgnore]
		MyContacts = Contacts,
		[XmlIgnore]
		Everyone = Everybody
	}
	/// <summary>
	/// How precise the date a photo was taken is (Flickr's datetakengranularity)
	/// </summary>
	public enum Granularity
	{
		NotSpeficied = -1,
		[XmlEnum("0")]
		Minute = 0,
		[XmlEnum("4")]
		Month = 4,
		[XmlEnum("6")]
		Year = 6
	}
	/// <summary>
	/// How precise a photo's location is, from 1 (world) to 16 (street)
	/// </summary>
	public enum AccuracyLevel
	{
		[XmlEnum("0")]
		NotDefined = 0,
		[XmlEnum("1")]
		World = 1,
		[XmlEnum("2")]
		Level2 = 2,
		[XmlEnum("3")]
		Country = 3,
		[XmlEnum("4")]
		Level4 = 4,
		[XmlEnum("5")]
		Level5 = 5,
		[XmlEnum("6")]
		Region = 6,
		[XmlEnum("7")]
		Level7 = 7,
		[XmlEnum("8")]
		Level8 = 8,
		[XmlEnum("9")]
		Level9 = 9,
		[XmlEnum("10")]
		Level10 = 10,
		[XmlEnum("11")]
		City = 11,
		[XmlEnum("12")]
		Level12 = 12,
		[XmlEnum("13")]
		Level13 = 13,
		[XmlEnum("14")]
		Level14 = 14,
		[XmlEnum("15")]
		Level15 = 15,
		[XmlEnum("16")]
		Street = 16
	}
	/// <summary>
	/// Privacy of a group
	/// </summary>
	public enum PrivacyLevel
	{
		[XmlEnum("1")]
		Private = 1,
		[XmlEnum("2")]
		InviteOnlyPublic = 2,
		[XmlEnum("3")]
		Public = 3
	}
	/// <summary>
	/// Period of the hot tags list
	/// </summary>
	public enum TagPeriods
	{
		[XmlEnum("day")]
		Day,
		[XmlEnum("week")]
		Week
	}
	/// <summary>
	/// Which photos a call returns by their visibility (Flickr's privacy_filter)
	/// </summary>
	public enum PrivacyFilters
	{
		NotDefined = 0,
		Public = 1,
		Friends = 2,
		Family = 3,
		FriendsAndFamily = 4,
		Private = 5
	}
	/// <summary>
	/// Order of the photos a call returns (Flickr's sort)
	/// </summary>
	public enum SortingOrder
	{
		NotDefined,
		DatePostedAscending,
		DatePostedDescending,
		DateTakenAscending,
		DateTakenDescending,
		InterestingnessDescending,
		InterestingnessAscending
	}
	/// <summary>
	/// How long a reply or a photo is kept in the cache. Any value other than the named ones is
	/// the time to keep it, in ticks.
	/// </summary>
	public enum CachingModes : long
	{
		None = 0,
		Custom = -1,
		Infinite = -2
	}
	/// <summary>
	/// What the data of a cache item holds
	/// </summary>
	public enum CacheItemType
	{
		ByteArray
	}
	/// <summary>
	/// The kinds of Flickr data the cache keeps, each under an entity ID
	/// </summary>
	public enum EntityTypes
	{
		PhotoFullDetails,
		PhotoTags,
		PhotoDates,
		PhotoExif,
		PhotoPerms,
		PhotoComments,
		PhotoContent,
		PhotoFavorites,
		PhotoContexts,
		PhotoSizes,
		UntaggedPhotoCollection,
		NotInSetPhotoCollection,
		RecentPhotosCollection,
		RecentlyUpdatesPhotoCollection,
		FavoritesList,
		ContactPhotosCollection,
		ContactPublicPhotosCollection
	}
	/// <summary>
	/// What an application may do with the account it is linked to (Flickr's perms); the order is the rank
	/// </summary>
	public enum PermissionLevels
	{
		[XmlEnum("none")]
		None = 0,
		[XmlEnum("read")]
		Read = 1,
		[XmlEnum("write")]
		Write = 2,
		[XmlEnum("delete")]
		Delete = 3
	}
	/// <summary>
	/// Whether a photo search matches any or all of the tags (Flickr's tag_mode). Some names are synonyms of others.
	/// </summary>
	public enum TagModes
	{
		Any,
		All,
		AnyTag = Any,
		AllTagsMatch = All,
		MatchAllTags = All
	}
}
