using System;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// Names of Flickr's methods and arguments
	/// </summary>
	internal static class FlickrCalls
	{
		public const string APIMethod = "method";
		public const string Photos_GetFavorites = "flickr.photos.getFavorites";
		public const string Photos_GetInfo = "flickr.photos.getInfo";
		public const string Photos_GetUntagged = "flickr.photos.getUntagged";
		public const string Photos_GetNotInSet = "flickr.photos.getNotInSet";
		public const string Photos_GetPerms = "flickr.photos.getPerms";
		public const string Photos_GetRecent = "flickr.photos.getRecent";
		public const string Photos_GetSizes = "flickr.photos.getSizes";
		public const string Element_photo_id = "photo_id";
		public const string Element_secret = "secret";
		public const string Paging_per_page = "per_page";
		public const string Paging_page = "page";
		public const string SearchFilters_min_upload_date = "min_upload_date";
		public const string SearchFilters_max_upload_date = "max_upload_date";
		public const string SearchFilters_min_taken_date = "min_taken_date";
		public const string SearchFilters_max_taken_date = "max_taken_date";
		public const string SearchFilters_privacy_filter = "privacy_filter";
		public const string ComposedResultGeneration_extras = "extras";
	}

	/// <summary>
	/// Messages of the connector's argument checks
	/// </summary>
	internal static class FlickrErrors
	{
		public const string PhotoIdRequired = "photo_id must be specified.";
		public const string NullParameterLiteral = "photo_id";
	}
}
