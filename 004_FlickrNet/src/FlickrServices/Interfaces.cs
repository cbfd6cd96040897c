using System;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// A photo known by its Flickr ID
	/// </summary>
	public interface IPhotoID
	{
		string ID { get; }
	}
	/// <summary>
	/// The paging attributes of a page of results
	/// </summary>
	public interface IPageDetails
	{
		long Page { get; }
		long Pages { get; }
		long Total { get; }
		long PerPage { get; }
	}
	/// <summary>
	/// A page of photos
	/// </summary>
	public interface IPhotosPage
	{
		IPhotoID[] PhotoIDCollection { get; }
	}
}
